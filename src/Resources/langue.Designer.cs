namespace Visor.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis relancez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class langue {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal langue() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Visor.Resources.langue", typeof(langue).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string strA {
            get {
                return ResourceManager.GetString("strA", resourceCulture);
            }
        }
        
        internal static string strAccesInterdit {
            get {
                return ResourceManager.GetString("strAccesInterdit", resourceCulture);
            }
        }
        
        internal static string strAccesLibre {
            get {
                return ResourceManager.GetString("strAccesLibre", resourceCulture);
            }
        }
        
        internal static string strAccesPermanent {
            get {
                return ResourceManager.GetString("strAccesPermanent", resourceCulture);
            }
        }
        
        internal static string strActif {
            get {
                return ResourceManager.GetString("strActif", resourceCulture);
            }
        }
        
        internal static string strActivation {
            get {
                return ResourceManager.GetString("strActivation", resourceCulture);
            }
        }
        
        internal static string strActive {
            get {
                return ResourceManager.GetString("strActive", resourceCulture);
            }
        }
        
        internal static string strAdministrateur {
            get {
                return ResourceManager.GetString("strAdministrateur", resourceCulture);
            }
        }
        
        internal static string strAjouterContact {
            get {
                return ResourceManager.GetString("strAjouterContact", resourceCulture);
            }
        }
        
        internal static string strAjouterListe {
            get {
                return ResourceManager.GetString("strAjouterListe", resourceCulture);
            }
        }
        
        internal static string strAP {
            get {
                return ResourceManager.GetString("strAP", resourceCulture);
            }
        }
        
        internal static string strAucune {
            get {
                return ResourceManager.GetString("strAucune", resourceCulture);
            }
        }
        
        internal static string strAucuneCorrespondance {
            get {
                return ResourceManager.GetString("strAucuneCorrespondance", resourceCulture);
            }
        }
        
        internal static string strAucuneNouvelleVersion {
            get {
                return ResourceManager.GetString("strAucuneNouvelleVersion", resourceCulture);
            }
        }
        
        internal static string strAucunFiltre {
            get {
                return ResourceManager.GetString("strAucunFiltre", resourceCulture);
            }
        }
        
        internal static string strAutomatisme {
            get {
                return ResourceManager.GetString("strAutomatisme", resourceCulture);
            }
        }
        
        internal static string strAutomatismes {
            get {
                return ResourceManager.GetString("strAutomatismes", resourceCulture);
            }
        }
        
        internal static string strAutorisé {
            get {
                return ResourceManager.GetString("strAutorisé", resourceCulture);
            }
        }
        
        internal static string strAutoriser {
            get {
                return ResourceManager.GetString("strAutoriser", resourceCulture);
            }
        }
        
        internal static string strBadgeApplication {
            get {
                return ResourceManager.GetString("strBadgeApplication", resourceCulture);
            }
        }
        
        internal static string strBadgeProx {
            get {
                return ResourceManager.GetString("strBadgeProx", resourceCulture);
            }
        }
        
        internal static string strBistable {
            get {
                return ResourceManager.GetString("strBistable", resourceCulture);
            }
        }
        
        internal static string strBits {
            get {
                return ResourceManager.GetString("strBits", resourceCulture);
            }
        }
        
        internal static string strBloque {
            get {
                return ResourceManager.GetString("strBloque", resourceCulture);
            }
        }
        
        internal static string strBP {
            get {
                return ResourceManager.GetString("strBP", resourceCulture);
            }
        }
        
        internal static string strCanaux {
            get {
                return ResourceManager.GetString("strCanaux", resourceCulture);
            }
        }
        
        internal static string strCaractères {
            get {
                return ResourceManager.GetString("strCaractères", resourceCulture);
            }
        }
        
        internal static string strCentrales {
            get {
                return ResourceManager.GetString("strCentrales", resourceCulture);
            }
        }
        
        internal static string strChemin {
            get {
                return ResourceManager.GetString("strChemin", resourceCulture);
            }
        }
        
        internal static string strChoixEmplementCommun {
            get {
                return ResourceManager.GetString("strChoixEmplementCommun", resourceCulture);
            }
        }
        
        internal static string strCode {
            get {
                return ResourceManager.GetString("strCode", resourceCulture);
            }
        }
        
        internal static string strCodeDistributeur {
            get {
                return ResourceManager.GetString("strCodeDistributeur", resourceCulture);
            }
        }
        
        internal static string strCodeSite {
            get {
                return ResourceManager.GetString("strCodeSite", resourceCulture);
            }
        }
        
        internal static string strCollecteEvènements {
            get {
                return ResourceManager.GetString("strCollecteEvènements", resourceCulture);
            }
        }
        
        internal static string strCollecteurOuvert {
            get {
                return ResourceManager.GetString("strCollecteurOuvert", resourceCulture);
            }
        }
        
        internal static string strCompteur {
            get {
                return ResourceManager.GetString("strCompteur", resourceCulture);
            }
        }
        
        internal static string strCompteurs {
            get {
                return ResourceManager.GetString("strCompteurs", resourceCulture);
            }
        }
        
        internal static string strConfigurationSite {
            get {
                return ResourceManager.GetString("strConfigurationSite", resourceCulture);
            }
        }
        
        internal static string strConfirmation {
            get {
                return ResourceManager.GetString("strConfirmation", resourceCulture);
            }
        }
        
        internal static string strContactInvalide {
            get {
                return ResourceManager.GetString("strContactInvalide", resourceCulture);
            }
        }
        
        internal static string strControlePermanent {
            get {
                return ResourceManager.GetString("strControlePermanent", resourceCulture);
            }
        }
        
        internal static string strCorrespondanceTrouvee {
            get {
                return ResourceManager.GetString("strCorrespondanceTrouvee", resourceCulture);
            }
        }
        
        internal static string strCP {
            get {
                return ResourceManager.GetString("strCP", resourceCulture);
            }
        }
        
        internal static string strCreationInstallation {
            get {
                return ResourceManager.GetString("strCreationInstallation", resourceCulture);
            }
        }
        
        internal static string strCreerGestionnaire {
            get {
                return ResourceManager.GetString("strCreerGestionnaire", resourceCulture);
            }
        }
        
        internal static string strCritereBoolean {
            get {
                return ResourceManager.GetString("strCritereBoolean", resourceCulture);
            }
        }
        
        internal static string strCritereCentrale {
            get {
                return ResourceManager.GetString("strCritereCentrale", resourceCulture);
            }
        }
        
        internal static string strCritereDate {
            get {
                return ResourceManager.GetString("strCritereDate", resourceCulture);
            }
        }
        
        internal static string strCritereGroupe {
            get {
                return ResourceManager.GetString("strCritereGroupe", resourceCulture);
            }
        }
        
        internal static string strCritereHeure {
            get {
                return ResourceManager.GetString("strCritereHeure", resourceCulture);
            }
        }
        
        internal static string strCritereIdentifiant {
            get {
                return ResourceManager.GetString("strCritereIdentifiant", resourceCulture);
            }
        }
        
        internal static string strCritereLecteur {
            get {
                return ResourceManager.GetString("strCritereLecteur", resourceCulture);
            }
        }
        
        internal static string strCritereNature {
            get {
                return ResourceManager.GetString("strCritereNature", resourceCulture);
            }
        }
        
        internal static string strCriterePlage {
            get {
                return ResourceManager.GetString("strCriterePlage", resourceCulture);
            }
        }
        
        internal static string strCriterePresence {
            get {
                return ResourceManager.GetString("strCriterePresence", resourceCulture);
            }
        }
        
        internal static string strCritereTexte {
            get {
                return ResourceManager.GetString("strCritereTexte", resourceCulture);
            }
        }
        
        internal static string strDate {
            get {
                return ResourceManager.GetString("strDate", resourceCulture);
            }
        }
        
        internal static string strDe {
            get {
                return ResourceManager.GetString("strDe", resourceCulture);
            }
        }
        
        internal static string strDeconnectée {
            get {
                return ResourceManager.GetString("strDeconnectée", resourceCulture);
            }
        }
        
        internal static string strDécrémenter {
            get {
                return ResourceManager.GetString("strDécrémenter", resourceCulture);
            }
        }
        
        internal static string strDejaDeclares {
            get {
                return ResourceManager.GetString("strDejaDeclares", resourceCulture);
            }
        }
        
        internal static string strDemandeAvantExecution {
            get {
                return ResourceManager.GetString("strDemandeAvantExecution", resourceCulture);
            }
        }
        
        internal static string strDemandeRazAPB {
            get {
                return ResourceManager.GetString("strDemandeRazAPB", resourceCulture);
            }
        }
        
        internal static string strDepassementIdentifiants {
            get {
                return ResourceManager.GetString("strDepassementIdentifiants", resourceCulture);
            }
        }
        
        internal static string strDepassementUtilisateurs {
            get {
                return ResourceManager.GetString("strDepassementUtilisateurs", resourceCulture);
            }
        }
        
        internal static string strDernierPassage {
            get {
                return ResourceManager.GetString("strDernierPassage", resourceCulture);
            }
        }
        
        internal static string strDesactivation {
            get {
                return ResourceManager.GetString("strDesactivation", resourceCulture);
            }
        }
        
        internal static string strDimanche {
            get {
                return ResourceManager.GetString("strDimanche", resourceCulture);
            }
        }
        
        internal static string strDroitsInsuffisants {
            get {
                return ResourceManager.GetString("strDroitsInsuffisants", resourceCulture);
            }
        }
        
        internal static string strEchecApprentissage {
            get {
                return ResourceManager.GetString("strEchecApprentissage", resourceCulture);
            }
        }
        
        internal static string strEchecConnexion {
            get {
                return ResourceManager.GetString("strEchecConnexion", resourceCulture);
            }
        }
        
        internal static string strEchecExportation {
            get {
                return ResourceManager.GetString("strEchecExportation", resourceCulture);
            }
        }
        
        internal static string strEchecMaj {
            get {
                return ResourceManager.GetString("strEchecMaj", resourceCulture);
            }
        }
        
        internal static string strEchecRestauration {
            get {
                return ResourceManager.GetString("strEchecRestauration", resourceCulture);
            }
        }
        
        internal static string strEchecSauvegarde {
            get {
                return ResourceManager.GetString("strEchecSauvegarde", resourceCulture);
            }
        }
        
        internal static string strEffraction {
            get {
                return ResourceManager.GetString("strEffraction", resourceCulture);
            }
        }
        
        internal static string strEgaleA {
            get {
                return ResourceManager.GetString("strEgaleA", resourceCulture);
            }
        }
        
        internal static string strEmetteur {
            get {
                return ResourceManager.GetString("strEmetteur", resourceCulture);
            }
        }
        
        internal static string strEnService {
            get {
                return ResourceManager.GetString("strEnService", resourceCulture);
            }
        }
        
        internal static string strEntre {
            get {
                return ResourceManager.GetString("strEntre", resourceCulture);
            }
        }
        
        internal static string strEntrée {
            get {
                return ResourceManager.GetString("strEntrée", resourceCulture);
            }
        }
        
        internal static string strEntréeExt {
            get {
                return ResourceManager.GetString("strEntréeExt", resourceCulture);
            }
        }
        
        internal static string strErreurCanal {
            get {
                return ResourceManager.GetString("strErreurCanal", resourceCulture);
            }
        }
        
        internal static string strErreurExcel {
            get {
                return ResourceManager.GetString("strErreurExcel", resourceCulture);
            }
        }
        
        internal static string strErreurMotDePasse {
            get {
                return ResourceManager.GetString("strErreurMotDePasse", resourceCulture);
            }
        }
        
        internal static string strErreurNombreBits {
            get {
                return ResourceManager.GetString("strErreurNombreBits", resourceCulture);
            }
        }
        
        internal static string strErreurParite {
            get {
                return ResourceManager.GetString("strErreurParite", resourceCulture);
            }
        }
        
        internal static string strErreurSaisie {
            get {
                return ResourceManager.GetString("strErreurSaisie", resourceCulture);
            }
        }
        
        internal static string strEt {
            get {
                return ResourceManager.GetString("strEt", resourceCulture);
            }
        }
        
        internal static string strEvenement {
            get {
                return ResourceManager.GetString("strEvenement", resourceCulture);
            }
        }
        
        internal static string strFermetureMaintenue {
            get {
                return ResourceManager.GetString("strFermetureMaintenue", resourceCulture);
            }
        }
        
        internal static string strFichierImage {
            get {
                return ResourceManager.GetString("strFichierImage", resourceCulture);
            }
        }
        
        internal static string strFiltrerEvenements {
            get {
                return ResourceManager.GetString("strFiltrerEvenements", resourceCulture);
            }
        }
        
        internal static string strFiltrerUtilisateurs {
            get {
                return ResourceManager.GetString("strFiltrerUtilisateurs", resourceCulture);
            }
        }
        
        internal static string strFonctionnementPermanent {
            get {
                return ResourceManager.GetString("strFonctionnementPermanent", resourceCulture);
            }
        }
        
        internal static string strGestionnaire {
            get {
                return ResourceManager.GetString("strGestionnaire", resourceCulture);
            }
        }
        
        internal static string strGestionnaireHorsValidite {
            get {
                return ResourceManager.GetString("strGestionnaireHorsValidite", resourceCulture);
            }
        }
        
        internal static string strGestionnaireInterdit {
            get {
                return ResourceManager.GetString("strGestionnaireInterdit", resourceCulture);
            }
        }
        
        internal static string strGroupe {
            get {
                return ResourceManager.GetString("strGroupe", resourceCulture);
            }
        }
        
        internal static string strGroupeNonDefini {
            get {
                return ResourceManager.GetString("strGroupeNonDefini", resourceCulture);
            }
        }
        
        internal static string strGroupes {
            get {
                return ResourceManager.GetString("strGroupes", resourceCulture);
            }
        }
        
        internal static string strHeure {
            get {
                return ResourceManager.GetString("strHeure", resourceCulture);
            }
        }
        
        internal static string strHorsConnexion {
            get {
                return ResourceManager.GetString("strHorsConnexion", resourceCulture);
            }
        }
        
        internal static string strIdentifiant {
            get {
                return ResourceManager.GetString("strIdentifiant", resourceCulture);
            }
        }
        
        internal static string strIdentifiantsAjoutes {
            get {
                return ResourceManager.GetString("strIdentifiantsAjoutes", resourceCulture);
            }
        }
        
        internal static string strInactif {
            get {
                return ResourceManager.GetString("strInactif", resourceCulture);
            }
        }
        
        internal static string strInactive {
            get {
                return ResourceManager.GetString("strInactive", resourceCulture);
            }
        }
        
        internal static string strIncrémenter {
            get {
                return ResourceManager.GetString("strIncrémenter", resourceCulture);
            }
        }
        
        internal static string strIndeterminee {
            get {
                return ResourceManager.GetString("strIndeterminee", resourceCulture);
            }
        }
        
        internal static string strInferieure {
            get {
                return ResourceManager.GetString("strInferieure", resourceCulture);
            }
        }
        
        internal static string strInferieureA {
            get {
                return ResourceManager.GetString("strInferieureA", resourceCulture);
            }
        }
        
        internal static string strInitialisationEnCours {
            get {
                return ResourceManager.GetString("strInitialisationEnCours", resourceCulture);
            }
        }
        
        internal static string strInstallationDejaExistante {
            get {
                return ResourceManager.GetString("strInstallationDejaExistante", resourceCulture);
            }
        }
        
        internal static string strInstallationDistante {
            get {
                return ResourceManager.GetString("strInstallationDistante", resourceCulture);
            }
        }
        
        internal static string strInstallationLocale {
            get {
                return ResourceManager.GetString("strInstallationLocale", resourceCulture);
            }
        }
        
        internal static string strInterdire {
            get {
                return ResourceManager.GetString("strInterdire", resourceCulture);
            }
        }
        
        internal static string strInterdit {
            get {
                return ResourceManager.GetString("strInterdit", resourceCulture);
            }
        }
        
        internal static string strJeudi {
            get {
                return ResourceManager.GetString("strJeudi", resourceCulture);
            }
        }
        
        internal static string strJoursFeries {
            get {
                return ResourceManager.GetString("strJoursFeries", resourceCulture);
            }
        }
        
        internal static string strLecteur {
            get {
                return ResourceManager.GetString("strLecteur", resourceCulture);
            }
        }
        
        internal static string strLecteurs {
            get {
                return ResourceManager.GetString("strLecteurs", resourceCulture);
            }
        }
        
        internal static string strListe {
            get {
                return ResourceManager.GetString("strListe", resourceCulture);
            }
        }
        
        internal static string strLundi {
            get {
                return ResourceManager.GetString("strLundi", resourceCulture);
            }
        }
        
        internal static string strLundiADimanche {
            get {
                return ResourceManager.GetString("strLundiADimanche", resourceCulture);
            }
        }
        
        internal static string strLundiAVendredi {
            get {
                return ResourceManager.GetString("strLundiAVendredi", resourceCulture);
            }
        }
        
        internal static string strMajFirmware {
            get {
                return ResourceManager.GetString("strMajFirmware", resourceCulture);
            }
        }
        
        internal static string strMardi {
            get {
                return ResourceManager.GetString("strMardi", resourceCulture);
            }
        }
        
        internal static string strMdpAdmin {
            get {
                return ResourceManager.GetString("strMdpAdmin", resourceCulture);
            }
        }
        
        internal static string strMercredi {
            get {
                return ResourceManager.GetString("strMercredi", resourceCulture);
            }
        }
        
        internal static string strMiseAJourEnCours {
            get {
                return ResourceManager.GetString("strMiseAJourEnCours", resourceCulture);
            }
        }
        
        internal static string strModifier {
            get {
                return ResourceManager.GetString("strModifier", resourceCulture);
            }
        }
        
        internal static string strModule {
            get {
                return ResourceManager.GetString("strModule", resourceCulture);
            }
        }
        
        internal static string strModules10Entrees {
            get {
                return ResourceManager.GetString("strModules10Entrees", resourceCulture);
            }
        }
        
        internal static string strModules10Sorties {
            get {
                return ResourceManager.GetString("strModules10Sorties", resourceCulture);
            }
        }
        
        internal static string strModulesPortes {
            get {
                return ResourceManager.GetString("strModulesPortes", resourceCulture);
            }
        }
        
        internal static string strMotdePasseIncorrect {
            get {
                return ResourceManager.GetString("strMotdePasseIncorrect", resourceCulture);
            }
        }
        
        internal static string strNiveauSecurite {
            get {
                return ResourceManager.GetString("strNiveauSecurite", resourceCulture);
            }
        }
        
        internal static string strNom {
            get {
                return ResourceManager.GetString("strNom", resourceCulture);
            }
        }
        
        internal static string strNombreBits {
            get {
                return ResourceManager.GetString("strNombreBits", resourceCulture);
            }
        }
        
        internal static string strNombreBitsARecevoir {
            get {
                return ResourceManager.GetString("strNombreBitsARecevoir", resourceCulture);
            }
        }
        
        internal static string strNombreCaractères {
            get {
                return ResourceManager.GetString("strNombreCaractères", resourceCulture);
            }
        }
        
        internal static string strNombreCaractèresARecevoir {
            get {
                return ResourceManager.GetString("strNombreCaractèresARecevoir", resourceCulture);
            }
        }
        
        internal static string strNominale {
            get {
                return ResourceManager.GetString("strNominale", resourceCulture);
            }
        }
        
        internal static string strNon {
            get {
                return ResourceManager.GetString("strNon", resourceCulture);
            }
        }
        
        internal static string strNonAttribué {
            get {
                return ResourceManager.GetString("strNonAttribué", resourceCulture);
            }
        }
        
        internal static string strNonDefini {
            get {
                return ResourceManager.GetString("strNonDefini", resourceCulture);
            }
        }
        
        internal static string strNormal {
            get {
                return ResourceManager.GetString("strNormal", resourceCulture);
            }
        }
        
        internal static string strNouvelleCentrale {
            get {
                return ResourceManager.GetString("strNouvelleCentrale", resourceCulture);
            }
        }
        
        internal static string strNouvelleInstallation {
            get {
                return ResourceManager.GetString("strNouvelleInstallation", resourceCulture);
            }
        }
        
        internal static string strNumero {
            get {
                return ResourceManager.GetString("strNumero", resourceCulture);
            }
        }
        
        internal static string strOu {
            get {
                return ResourceManager.GetString("strOu", resourceCulture);
            }
        }
        
        internal static string strOui {
            get {
                return ResourceManager.GetString("strOui", resourceCulture);
            }
        }
        
        internal static string strOuverture {
            get {
                return ResourceManager.GetString("strOuverture", resourceCulture);
            }
        }
        
        internal static string strOuvertureMaintenue {
            get {
                return ResourceManager.GetString("strOuvertureMaintenue", resourceCulture);
            }
        }
        
        internal static string strPasserAu {
            get {
                return ResourceManager.GetString("strPasserAu", resourceCulture);
            }
        }
        
        internal static string strPlage {
            get {
                return ResourceManager.GetString("strPlage", resourceCulture);
            }
        }
        
        internal static string strPlageDuGroupe {
            get {
                return ResourceManager.GetString("strPlageDuGroupe", resourceCulture);
            }
        }
        
        internal static string strPlageNonDéfinie {
            get {
                return ResourceManager.GetString("strPlageNonDéfinie", resourceCulture);
            }
        }
        
        internal static string strPorte {
            get {
                return ResourceManager.GetString("strPorte", resourceCulture);
            }
        }
        
        internal static string strPrenom {
            get {
                return ResourceManager.GetString("strPrenom", resourceCulture);
            }
        }
        
        internal static string strPrintPreview {
            get {
                return ResourceManager.GetString("strPrintPreview", resourceCulture);
            }
        }
        
        internal static string strProfilAdministrateur {
            get {
                return ResourceManager.GetString("strProfilAdministrateur", resourceCulture);
            }
        }
        
        internal static string strProfilGestionnaire {
            get {
                return ResourceManager.GetString("strProfilGestionnaire", resourceCulture);
            }
        }
        
        internal static string strRaccourci {
            get {
                return ResourceManager.GetString("strRaccourci", resourceCulture);
            }
        }
        
        internal static string strRaz {
            get {
                return ResourceManager.GetString("strRaz", resourceCulture);
            }
        }
        
        internal static string strRazAPB {
            get {
                return ResourceManager.GetString("strRazAPB", resourceCulture);
            }
        }
        
        internal static string strRelais {
            get {
                return ResourceManager.GetString("strRelais", resourceCulture);
            }
        }
        
        internal static string strRequete {
            get {
                return ResourceManager.GetString("strRequete", resourceCulture);
            }
        }
        
        internal static string strRestaurationReussie {
            get {
                return ResourceManager.GetString("strRestaurationReussie", resourceCulture);
            }
        }
        
        internal static string strSamedi {
            get {
                return ResourceManager.GetString("strSamedi", resourceCulture);
            }
        }
        
        internal static string strSamediADimanche {
            get {
                return ResourceManager.GetString("strSamediADimanche", resourceCulture);
            }
        }
        
        internal static string strSauvegardeReussie {
            get {
                return ResourceManager.GetString("strSauvegardeReussie", resourceCulture);
            }
        }
        
        internal static string strSC {
            get {
                return ResourceManager.GetString("strSC", resourceCulture);
            }
        }
        
        internal static string strSelectionInstallation {
            get {
                return ResourceManager.GetString("strSelectionInstallation", resourceCulture);
            }
        }
        
        internal static string strSi {
            get {
                return ResourceManager.GetString("strSi", resourceCulture);
            }
        }
        
        internal static string strSorti {
            get {
                return ResourceManager.GetString("strSorti", resourceCulture);
            }
        }
        
        internal static string strSortie {
            get {
                return ResourceManager.GetString("strSortie", resourceCulture);
            }
        }
        
        internal static string strSqlServerNonInstalle {
            get {
                return ResourceManager.GetString("strSqlServerNonInstalle", resourceCulture);
            }
        }
        
        internal static string strSuccesExportation {
            get {
                return ResourceManager.GetString("strSuccesExportation", resourceCulture);
            }
        }
        
        internal static string strSuccesMaj {
            get {
                return ResourceManager.GetString("strSuccesMaj", resourceCulture);
            }
        }
        
        internal static string strSuperieure {
            get {
                return ResourceManager.GetString("strSuperieure", resourceCulture);
            }
        }
        
        internal static string strSuperieureEgaleA {
            get {
                return ResourceManager.GetString("strSuperieureEgaleA", resourceCulture);
            }
        }
        
        internal static string strSuppressionAutomatisme {
            get {
                return ResourceManager.GetString("strSuppressionAutomatisme", resourceCulture);
            }
        }
        
        internal static string strSuppressionCentrale {
            get {
                return ResourceManager.GetString("strSuppressionCentrale", resourceCulture);
            }
        }
        
        internal static string strSuppressionCompteur {
            get {
                return ResourceManager.GetString("strSuppressionCompteur", resourceCulture);
            }
        }
        
        internal static string strSuppressionGestionnaire {
            get {
                return ResourceManager.GetString("strSuppressionGestionnaire", resourceCulture);
            }
        }
        
        internal static string strSuppressionGroupe {
            get {
                return ResourceManager.GetString("strSuppressionGroupe", resourceCulture);
            }
        }
        
        internal static string strSuppressionIdentifiant {
            get {
                return ResourceManager.GetString("strSuppressionIdentifiant", resourceCulture);
            }
        }
        
        internal static string strSuppressionInstallation {
            get {
                return ResourceManager.GetString("strSuppressionInstallation", resourceCulture);
            }
        }
        
        internal static string strSuppressionListeJours {
            get {
                return ResourceManager.GetString("strSuppressionListeJours", resourceCulture);
            }
        }
        
        internal static string strSuppressionModule {
            get {
                return ResourceManager.GetString("strSuppressionModule", resourceCulture);
            }
        }
        
        internal static string strSuppressionPlage {
            get {
                return ResourceManager.GetString("strSuppressionPlage", resourceCulture);
            }
        }
        
        internal static string strSuppressionPlan {
            get {
                return ResourceManager.GetString("strSuppressionPlan", resourceCulture);
            }
        }
        
        internal static string strSuppressionProfil {
            get {
                return ResourceManager.GetString("strSuppressionProfil", resourceCulture);
            }
        }
        
        internal static string strSuppressionRaccourci {
            get {
                return ResourceManager.GetString("strSuppressionRaccourci", resourceCulture);
            }
        }
        
        internal static string strSuppressionRequete {
            get {
                return ResourceManager.GetString("strSuppressionRequete", resourceCulture);
            }
        }
        
        internal static string strSuppressionUtilisateur {
            get {
                return ResourceManager.GetString("strSuppressionUtilisateur", resourceCulture);
            }
        }
        
        internal static string strSuppressionUtilisateursAssocies {
            get {
                return ResourceManager.GetString("strSuppressionUtilisateursAssocies", resourceCulture);
            }
        }
        
        internal static string strSupprimer {
            get {
                return ResourceManager.GetString("strSupprimer", resourceCulture);
            }
        }
        
        internal static string strSuspendu {
            get {
                return ResourceManager.GetString("strSuspendu", resourceCulture);
            }
        }
        
        internal static string strTA {
            get {
                return ResourceManager.GetString("strTA", resourceCulture);
            }
        }
        
        internal static string strTexteCommencantPar {
            get {
                return ResourceManager.GetString("strTexteCommencantPar", resourceCulture);
            }
        }
        
        internal static string strTexteContenant {
            get {
                return ResourceManager.GetString("strTexteContenant", resourceCulture);
            }
        }
        
        internal static string strTexteFinissantPar {
            get {
                return ResourceManager.GetString("strTexteFinissantPar", resourceCulture);
            }
        }
        
        internal static string strToujoursAccompagnes {
            get {
                return ResourceManager.GetString("strToujoursAccompagnes", resourceCulture);
            }
        }
        
        internal static string strTous {
            get {
                return ResourceManager.GetString("strTous", resourceCulture);
            }
        }
        
        internal static string strTousLecteurs {
            get {
                return ResourceManager.GetString("strTousLecteurs", resourceCulture);
            }
        }
        
        internal static string strTousUtilisateurs {
            get {
                return ResourceManager.GetString("strTousUtilisateurs", resourceCulture);
            }
        }
        
        internal static string strTypeBase {
            get {
                return ResourceManager.GetString("strTypeBase", resourceCulture);
            }
        }
        
        internal static string strTypeIncompatible {
            get {
                return ResourceManager.GetString("strTypeIncompatible", resourceCulture);
            }
        }
        
        internal static string strTypesEvenements {
            get {
                return ResourceManager.GetString("strTypesEvenements", resourceCulture);
            }
        }
        
        internal static string strUtilisateur {
            get {
                return ResourceManager.GetString("strUtilisateur", resourceCulture);
            }
        }
        
        internal static string strUtilisateursAjoutes {
            get {
                return ResourceManager.GetString("strUtilisateursAjoutes", resourceCulture);
            }
        }
        
        internal static string strValeurCompteur {
            get {
                return ResourceManager.GetString("strValeurCompteur", resourceCulture);
            }
        }
        
        internal static string strValeurNiveauSecurite {
            get {
                return ResourceManager.GetString("strValeurNiveauSecurite", resourceCulture);
            }
        }
        
        internal static string strVendredi {
            get {
                return ResourceManager.GetString("strVendredi", resourceCulture);
            }
        }
        
        internal static string strVersion {
            get {
                return ResourceManager.GetString("strVersion", resourceCulture);
            }
        }
        
        internal static string strVersionIncompatible {
            get {
                return ResourceManager.GetString("strVersionIncompatible", resourceCulture);
            }
        }
        
        internal static string strVolé {
            get {
                return ResourceManager.GetString("strVolé", resourceCulture);
            }
        }
    }
}

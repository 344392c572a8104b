using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Visor
{
    /// <summary>
    /// Lien cliquable affichant une action d'un automatisme ; le clic ouvre FrmAction pour la
    /// modifier ou la supprimer. GetAction code l'action pour la centrale.
    /// </summary>
    public class ucAction : LinkLabel
    {
        public TypesAction Type;
        public int IndexRessource;
        public int Tempo;
        public int IndexCentrale;

        public delegate void ElementDeletedHandler(ucAction sender);
        public event ElementDeletedHandler ElementDeleted;

        public ucAction(TypesAction type, int indexRessource, int tempo, int indexCentrale)
        {
            this.Type = type;
            this.IndexRessource = indexRessource;
            this.Tempo = tempo;
            this.IndexCentrale = indexCentrale;
            this.AutoSize = true;
            this.Click += new EventHandler(this.ucAction_Click);
        }

        /// <summary>
        /// Action par défaut : la première sortie, premier choix (valeurs par défaut de FrmAction)
        /// </summary>
        public ucAction(int indexCentrale) : this(TypesAction.Sortie, 1, 0, indexCentrale)
        {
        }

        public void UpdateTexte()
        {
            this.Text = this.GetTypeAction();
        }

        private string GetTypeAction()
        {
            switch (this.Type)
            {
                case TypesAction.Sortie:
                    return Langues.GetTraduction("strSortie") + " " + this.GetSortie() + " " + this.GetParametre("strActivation", "strDesactivation", "strActivation");
                case TypesAction.Groupe:
                    // Tempo 1 interdit le groupe (cf. srvCommunication.TraitementActionsAutomatismes)
                    return Langues.GetTraduction("strGroupe") + " " + Groupe.GetLibelle(this.IndexRessource) + " " + Langues.GetTraduction(this.Tempo == 1 ? "strInterdire" : "strAutoriser");
                case TypesAction.Lecteur:
                    // Libellé du choix de FrmAction (cboParamLecteur), Tempo étant son rang
                    string commande = new System.ComponentModel.ComponentResourceManager(typeof(FrmAction)).GetString("cboParamLecteur.Items" + (this.Tempo > 0 ? this.Tempo.ToString() : ""));
                    return Langues.GetTraduction("strLecteur") + " " + this.GetLecteur() + " " + commande;
                case TypesAction.Compteur:
                    string[] cles = { "strIncrémenter", "strDécrémenter", "strRaz" };
                    return Langues.GetTraduction("strCompteur") + " " + this.GetCompteur() + " " + ((this.Tempo >= 0 && this.Tempo < 3) ? Langues.GetTraduction(cles[this.Tempo]) : "");
                case TypesAction.RazAPB:
                    // Tempo porte le groupe, 0 pour tous les utilisateurs
                    return Langues.GetTraduction("strRazAPB") + " " + (this.Tempo == 0 ? Langues.GetTraduction("strTous") : Groupe.GetLibelle(this.Tempo));
                case TypesAction.NiveauSecurite:
                    return Langues.GetTraduction("strNiveauSecurite") + " " + this.GetParametre("strIncrémenter", "strDécrémenter", "strPasserAu");
                default:
                    return "";
            }
        }

        /// <summary>
        /// Tempo 0 et 1 : les deux premiers choix ; au-delà : valeur Tempo - 1 (temporisation ou
        /// niveau)
        /// </summary>
        private string GetParametre(string cle0, string cle1, string cleValeur)
        {
            if (this.Tempo > 1)
                return Langues.GetTraduction(cleValeur) + " " + (this.Tempo - 1);
            return Langues.GetTraduction(this.Tempo == 0 ? cle0 : cle1);
        }

        /// <summary>
        /// Sorties 1 à 6 : relais et collecteurs des lecteurs et de l'automatisme ; au-delà, les
        /// sorties externes dans l'ordre de FrmAction
        /// </summary>
        private string GetSortie()
        {
            string relais = Langues.GetTraduction("strRelais") + " ";
            string collecteur = Langues.GetTraduction("strCollecteurOuvert") + " ";
            string lecteur = Langues.GetTraduction("strLecteur");
            string automatisme = Langues.GetTraduction("strAutomatisme");
            switch (this.IndexRessource)
            {
                case 1: return relais + lecteur + " 1";
                case 2: return relais + lecteur + " 2";
                case 3: return collecteur + lecteur + " 1";
                case 4: return collecteur + lecteur + " 2";
                case 5: return relais + automatisme;
                case 6: return collecteur + automatisme;
            }
            string str = "";
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT Libelle FROM IOExternes WHERE Type = 1 AND IdCentrale = ? ORDER BY IdIO, IdIOCentrale", this.IndexCentrale);
            for (int i = 7; db.Read(); i++)
            {
                if (i == this.IndexRessource)
                {
                    str = db.GetString("Libelle");
                    break;
                }
            }
            db.Close();
            return str;
        }

        private string GetLecteur()
        {
            // IndexRessource est la position (1 = premier) dans la liste des lecteurs de la centrale
            List<Lecteur> lecteurs = Lecteurs.GetLecteursCentrale(this.IndexCentrale);
            if (this.IndexRessource >= 1 && this.IndexRessource <= lecteurs.Count)
                return lecteurs[this.IndexRessource - 1].Libelle;
            return "";
        }

        private string GetCompteur()
        {
            string str = "";
            mdlDatabase db = new mdlDatabase();
            db.Requete("SELECT Libelle FROM Compteurs WHERE IdCompteurCentrale = ? AND IdCentrale = ?", this.IndexRessource, this.IndexCentrale);
            if (db.Read())
                str = db.GetString("Libelle");
            db.Close();
            return str;
        }

        private void ucAction_Click(object sender, EventArgs e)
        {
            FrmAction frmAction = new FrmAction(this, true);
            if (frmAction.ShowDialog() != DialogResult.OK)
                return;
            if (frmAction.DemandeSuppression)
            {
                if (this.ElementDeleted != null)
                    this.ElementDeleted(this);
            }
            else
                this.UpdateTexte();
        }

        /// <summary>
        /// Code l'action sur 12 caractères hexadécimaux : type (2), "00", ressource puis Tempo sur
        /// 16 bits octet faible en tête (4 + 4). Exemple : groupe 3 interdit donne "070003000100".
        /// </summary>
        public string GetAction()
        {
            return ((int)this.Type).ToString("X02") + "00" + Outils.GetInt16(this.IndexRessource) + Outils.GetInt16(this.Tempo);
        }
    }
}

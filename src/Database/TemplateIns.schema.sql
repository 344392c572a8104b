-- Schéma de la base d'une installation (dialecte SQLite), d'où la construction tire
-- TemplateIns.accdb (copié pour chaque installation Access) et TemplateIns.sql (restauré
-- pour une installation SQL Server).
-- Types lus par mdlDatabase : INTEGER -> Int32, DOUBLE -> double, BIT -> bool,
-- DATETIME -> DateTime (texte 'yyyy-MM-dd HH:mm:ss'), images en TEXT (chaîne encodée).
-- Version 2 : les colonnes de la migration 1.1 sont déjà présentes.
-- Gestionnaire 1 (administrateur) : mot de passe 'admin', stocké en clair.

CREATE TABLE Version (
    Version INTEGER DEFAULT 0
);
INSERT INTO Version (Version) VALUES (2);
CREATE TABLE TableIndex (
    Champ TEXT COLLATE NOCASE NOT NULL,
    Valeur INTEGER DEFAULT 1,
    PRIMARY KEY (Champ)
);
CREATE TABLE Preferences (
    Smtp TEXT COLLATE NOCASE DEFAULT '',
    PortSmtp INTEGER DEFAULT 25,
    Authentification BIT DEFAULT 0,
    Login TEXT COLLATE NOCASE DEFAULT '',
    MotDePasse TEXT COLLATE NOCASE DEFAULT '',
    Expediteur TEXT COLLATE NOCASE DEFAULT '',
    NiveauSecurite INTEGER DEFAULT 0,
    TelecommandeDemarrage BIT DEFAULT 0,
    TelecommandeSessionFermee BIT DEFAULT 0,
    Raccourcis BIT DEFAULT 0,
    BarreMenu BIT DEFAULT 0,
    ListeEvenements BIT DEFAULT 0,
    Type TEXT COLLATE NOCASE DEFAULT '',
    Valeur TEXT COLLATE NOCASE DEFAULT ''
);
INSERT INTO Preferences (Smtp,PortSmtp,Authentification,Login,MotDePasse,Expediteur,NiveauSecurite,TelecommandeDemarrage,TelecommandeSessionFermee,Raccourcis,BarreMenu,ListeEvenements) VALUES ('',25,0,'','','',0,0,0,1,1,1);
CREATE TABLE Contacts (
    IdContact INTEGER PRIMARY KEY AUTOINCREMENT,
    Email TEXT COLLATE NOCASE DEFAULT ''
);
CREATE TABLE ChampsComplementaires (
    IdChamp INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT ''
);
CREATE TABLE ProfilsGestionnaires (
    IdProfil INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT ''
);
INSERT INTO ProfilsGestionnaires (Libelle) VALUES ('Administrateur');
CREATE TABLE DroitsProfilsGestionnaires (
    IdProfil INTEGER NOT NULL,
    TypeDroit TEXT COLLATE NOCASE NOT NULL,
    Droit INTEGER DEFAULT 0,
    PRIMARY KEY (IdProfil, TypeDroit)
);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'ConfigurationSite',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FermetureLogiciel',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmAutomatisme',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmCentrale',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmCompteur',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmCreationUtilisateurs',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmEditionSynoptique',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmEtatEquipements',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmEvenements',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmGestionnaires',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmGroupes',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmHistorique',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmIdentifiants',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmJoursFeries',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmLecteur',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmListesJoursSpeciaux',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmListing',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmMajCentrales',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmMajLogiciel',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmNiveauSecurite',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmPlagesHoraires',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmProfilsGestionnaires',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmRemiseEnCycle',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmSynoptique',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmTypesEvenements',1);
INSERT INTO DroitsProfilsGestionnaires (IdProfil,TypeDroit,Droit) VALUES (1,'FrmUtilisateurs',1);
CREATE TABLE Gestionnaires (
    IdGestionnaire INTEGER PRIMARY KEY AUTOINCREMENT,
    Nom TEXT COLLATE NOCASE DEFAULT '',
    Prenom TEXT COLLATE NOCASE DEFAULT '',
    Mdp TEXT COLLATE NOCASE DEFAULT '',
    DoitChangerMdp BIT DEFAULT 0,
    DroitChangerMdp BIT DEFAULT 0,
    Interdit BIT DEFAULT 0,
    DebutValidite DATETIME,
    FinValidite DATETIME,
    IdProfil INTEGER DEFAULT 1
);
INSERT INTO Gestionnaires (Nom,Prenom,Mdp,DoitChangerMdp,DroitChangerMdp,Interdit,DebutValidite,FinValidite,IdProfil) VALUES ('Administrateur','','admin',0,1,0,'2000-01-01 00:00:00','2000-01-01 23:59:59',1);
CREATE TABLE Centrales (
    IdCentrale INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    AdresseIP TEXT COLLATE NOCASE DEFAULT '',
    PortIP INTEGER DEFAULT 0,
    DNS TEXT COLLATE NOCASE DEFAULT '',
    HorsConnexion BIT DEFAULT 0,
    APB BIT DEFAULT 0,
    ATB INTEGER DEFAULT 0,
    EntreeAP INTEGER DEFAULT 0,
    EntreeTA INTEGER DEFAULT 0,
    MotDePasse TEXT COLLATE NOCASE DEFAULT '',
    HeureEte BIT DEFAULT 0,
    LecteurTeteBeche BIT DEFAULT 0,
    Entete TEXT COLLATE NOCASE DEFAULT '',
    ProchainEvt INTEGER DEFAULT 0,
    CompteurEvt INTEGER DEFAULT 0
);
CREATE TABLE ModulesPortes (
    IdModulePortes INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCentrale INTEGER DEFAULT 0,
    PositionCentrale INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    NumeroSerie INTEGER DEFAULT 0,
    EntreeAP INTEGER DEFAULT 0,
    EntreeTA INTEGER DEFAULT 0,
    LecteurTeteBeche1 BIT DEFAULT 0,
    LecteurTeteBeche2 BIT DEFAULT 0,
    AutoriserBP BIT DEFAULT 0,
    AutoriserIdentifiants INTEGER DEFAULT 0
);
CREATE TABLE Lecteurs (
    IdLecteur INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCentrale INTEGER DEFAULT 0,
    IdModule INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    PositionCentrale INTEGER DEFAULT 0,
    LecteurMemeComportement INTEGER DEFAULT 0,
    Actif BIT DEFAULT 1,
    Etat INTEGER DEFAULT 0,
    APB INTEGER DEFAULT 0,
    FinCommande BIT DEFAULT 0,
    Type INTEGER DEFAULT 0,
    NombreBits INTEGER DEFAULT 0,
    DebutCodeSite INTEGER DEFAULT 0,
    FinCodeSite INTEGER DEFAULT 0,
    DebutDistributeur INTEGER DEFAULT 0,
    FinDistributeur INTEGER DEFAULT 0,
    DebutBadge INTEGER DEFAULT 0,
    FinBadge INTEGER DEFAULT 0,
    Parites INTEGER DEFAULT 0,
    DebutParite1 INTEGER DEFAULT 0,
    FinParite1 INTEGER DEFAULT 0,
    DebutParite2 INTEGER DEFAULT 0,
    FinParite2 INTEGER DEFAULT 0,
    DebutNumeroLecteur INTEGER DEFAULT 0,
    FinNumeroLecteur INTEGER DEFAULT 0,
    NumeroLecteur1 INTEGER DEFAULT 0,
    NumeroLecteur2 INTEGER DEFAULT 0,
    NumeroLecteur3 INTEGER DEFAULT 0,
    NumeroLecteur4 INTEGER DEFAULT 0,
    TempoCommandeOuverture INTEGER DEFAULT 0,
    EntreeBP INTEGER DEFAULT 0,
    PlageBP INTEGER DEFAULT 0,
    EntreeCP INTEGER DEFAULT 0,
    TempoCP INTEGER DEFAULT 0,
    EntreeSC INTEGER DEFAULT 0,
    NbPassageBadgeAlarme INTEGER DEFAULT 0,
    TempoBadgeAlarme INTEGER DEFAULT 0,
    SortieCommandeAlarme INTEGER DEFAULT 0,
    TempoCommandeAlarme INTEGER DEFAULT 0,
    PlageAccompagnateur INTEGER DEFAULT 0,
    TempoAccompagnateur INTEGER DEFAULT 0,
    DecomptePassages INTEGER DEFAULT 0,
    Mode1 INTEGER DEFAULT 0,
    Plage1 INTEGER DEFAULT 0,
    Mode2 INTEGER DEFAULT 0,
    Plage2 INTEGER DEFAULT 0,
    Mode3 INTEGER DEFAULT 0,
    Plage3 INTEGER DEFAULT 0,
    ConfigPerso TEXT COLLATE NOCASE DEFAULT '',
    TypeLecteur INTEGER DEFAULT 0
);
CREATE INDEX IX_Lecteurs_Centrale ON Lecteurs (IdCentrale, PositionCentrale);
CREATE TABLE Portes (
    IdPorte INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCentrale INTEGER DEFAULT 0,
    PositionCentrale INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Active BIT DEFAULT 1,
    Etat INTEGER DEFAULT 0
);
CREATE TABLE Automatismes (
    IdAutomatisme INTEGER PRIMARY KEY AUTOINCREMENT,
    IdAutomatismeCentrale INTEGER DEFAULT 0,
    IdCentrale INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Actif BIT DEFAULT 1,
    Condition1 TEXT COLLATE NOCASE DEFAULT '',
    Condition2 TEXT COLLATE NOCASE DEFAULT '',
    Condition3 TEXT COLLATE NOCASE DEFAULT '',
    Condition4 TEXT COLLATE NOCASE DEFAULT '',
    Operateur1 INTEGER DEFAULT 0,
    Operateur2 INTEGER DEFAULT 0,
    Operateur3 INTEGER DEFAULT 0,
    Action1 TEXT COLLATE NOCASE DEFAULT '',
    Action2 TEXT COLLATE NOCASE DEFAULT '',
    ActionContraire1 TEXT COLLATE NOCASE DEFAULT '',
    ActionContraire2 TEXT COLLATE NOCASE DEFAULT '',
    Etat INTEGER DEFAULT 0
);
CREATE TABLE Compteurs (
    IdCompteur INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCompteurCentrale INTEGER DEFAULT 0,
    IdCentrale INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Valeur INTEGER DEFAULT 0
);
CREATE TABLE IOExternes (
    IdIO INTEGER PRIMARY KEY AUTOINCREMENT,
    IdIOCentrale INTEGER DEFAULT 0,
    IdCentrale INTEGER DEFAULT 0,
    Type INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT ''
);
CREATE TABLE CodesSites (
    IdCode INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCentrale INTEGER DEFAULT 0,
    Code INTEGER DEFAULT 0
);
CREATE TABLE CodesDistributeurs (
    IdCode INTEGER PRIMARY KEY AUTOINCREMENT,
    IdCentrale INTEGER DEFAULT 0,
    Code INTEGER DEFAULT 0
);
CREATE TABLE Plages (
    IdPlage INTEGER NOT NULL,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Type INTEGER DEFAULT 0,
    Lundi TEXT COLLATE NOCASE DEFAULT '',
    Mardi TEXT COLLATE NOCASE DEFAULT '',
    Mercredi TEXT COLLATE NOCASE DEFAULT '',
    Jeudi TEXT COLLATE NOCASE DEFAULT '',
    Vendredi TEXT COLLATE NOCASE DEFAULT '',
    Samedi TEXT COLLATE NOCASE DEFAULT '',
    Dimanche TEXT COLLATE NOCASE DEFAULT '',
    IdListeJours1 INTEGER DEFAULT 1,
    ListeJours1 TEXT COLLATE NOCASE DEFAULT '',
    IdListeJours2 INTEGER DEFAULT 0,
    ListeJours2 TEXT COLLATE NOCASE DEFAULT '',
    PRIMARY KEY (IdPlage)
);
CREATE TABLE ListesJoursSpeciaux (
    IdListeJoursSpeciaux INTEGER NOT NULL,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    ListeJours TEXT,
    PRIMARY KEY (IdListeJoursSpeciaux)
);
CREATE TABLE Groupes (
    IdGroupe INTEGER NOT NULL,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Interdit BIT DEFAULT 0,
    CompteurMax INTEGER DEFAULT 65535,
    ValeurCompteur INTEGER DEFAULT 0,
    IdDelaiTransit INTEGER DEFAULT 0,
    FlagModif INTEGER DEFAULT 0,
    PRIMARY KEY (IdGroupe)
);
CREATE TABLE GroupeLecteurs (
    IdGroupe INTEGER NOT NULL,
    IdLecteur INTEGER NOT NULL,
    Plage INTEGER DEFAULT 0
);
CREATE INDEX IX_GroupeLecteurs ON GroupeLecteurs (IdGroupe, IdLecteur);
CREATE TABLE TypesIdentifiant (
    IdTypeIdentifiant INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT ''
);
CREATE TABLE Identifiants (
    IdIdentifiant INTEGER NOT NULL,
    Numero DOUBLE DEFAULT 0,
    Type INTEGER DEFAULT 0,
    IdUtilisateur INTEGER DEFAULT 0,
    Statut INTEGER DEFAULT 0,
    PRIMARY KEY (IdIdentifiant)
);
CREATE INDEX IX_Identifiants_Numero ON Identifiants (Numero);
CREATE INDEX IX_Identifiants_Utilisateur ON Identifiants (IdUtilisateur);
CREATE TABLE IdentifiantsUtilisateurs (
    IdUtilisateur INTEGER NOT NULL,
    IdIdentifiant INTEGER NOT NULL
);
CREATE INDEX IX_IdentifiantsUtilisateurs ON IdentifiantsUtilisateurs (IdUtilisateur, IdIdentifiant);
CREATE TABLE Utilisateurs (
    IdBase INTEGER PRIMARY KEY AUTOINCREMENT,
    IdUtilisateur INTEGER NOT NULL,
    Nom TEXT COLLATE NOCASE DEFAULT '',
    Prenom TEXT COLLATE NOCASE DEFAULT '',
    Statut INTEGER DEFAULT 0,
    Groupe1 INTEGER DEFAULT 0,
    Groupe2 INTEGER DEFAULT 0,
    Groupe3 INTEGER DEFAULT 0,
    Plage INTEGER DEFAULT 0,
    DateDebut DATETIME DEFAULT '2000-01-01 00:00:00',
    DateFin DATETIME DEFAULT '2000-01-01 00:00:00',
    Alarme BIT DEFAULT 0,
    RazAPB BIT DEFAULT 0,
    Passe BIT DEFAULT 0,
    IdAccompagnateur INTEGER DEFAULT 0,
    IdGroupeAccompagnateur INTEGER DEFAULT 0,
    Profil INTEGER DEFAULT 0,
    TypeProfil INTEGER DEFAULT 0,
    GroupeProfil1 INTEGER DEFAULT 0,
    GroupeProfil2 INTEGER DEFAULT 0,
    GroupeProfil3 INTEGER DEFAULT 0,
    StatutProfil INTEGER DEFAULT 0,
    AccompagneProfil BIT DEFAULT 0,
    PlageProfil INTEGER DEFAULT 0,
    Code DOUBLE DEFAULT 0,
    NombrePassages INTEGER DEFAULT 65535,
    FlagNombrePassages INTEGER DEFAULT 1,
    FlagRazAPB INTEGER DEFAULT 1,
    Presence INTEGER DEFAULT 0,
    IdentifiantWiegand INTEGER DEFAULT 0
);
CREATE INDEX IX_Utilisateurs_IdUtilisateur ON Utilisateurs (IdUtilisateur);
CREATE TABLE Photos (
    IdUtilisateur INTEGER NOT NULL,
    Photo TEXT,
    PRIMARY KEY (IdUtilisateur)
);
CREATE TABLE Evenements (
    IdEvenement INTEGER PRIMARY KEY AUTOINCREMENT,
    DateEvenement DATETIME,
    HeureEvenement DATETIME,
    Nature INTEGER DEFAULT 0,
    Identifiant DOUBLE DEFAULT 0,
    IdLecteur INTEGER DEFAULT 0,
    IdCentrale INTEGER DEFAULT 0,
    Nom TEXT COLLATE NOCASE DEFAULT '',
    Prenom TEXT COLLATE NOCASE DEFAULT '',
    IdUtilisateur INTEGER DEFAULT 0,
    IdGroupe INTEGER DEFAULT 0
);
CREATE INDEX IX_Evenements_Date ON Evenements (DateEvenement);
CREATE TABLE Mouvements (
    IdMouvement INTEGER PRIMARY KEY AUTOINCREMENT,
    DateMouvement DATETIME,
    IdUtilisateur INTEGER DEFAULT 0,
    IdLecteur INTEGER DEFAULT 0
);
CREATE INDEX IX_Mouvements_Utilisateur ON Mouvements (IdUtilisateur);
CREATE TABLE TypeEvenements (
    Numero INTEGER NOT NULL,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Couleur INTEGER DEFAULT 0,
    AfficherListe BIT DEFAULT 1,
    AfficherListeAdd BIT DEFAULT 1,
    AfficherTelecommande BIT DEFAULT 1,
    AfficherSynoptique BIT DEFAULT 1,
    DelaiPurge INTEGER DEFAULT 365,
    PRIMARY KEY (Numero)
);
CREATE TABLE Raccourcis (
    IdRaccourci INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Type INTEGER DEFAULT 0,
    ImageBouton TEXT,
    Parametre1 TEXT COLLATE NOCASE DEFAULT '',
    Parametre2 TEXT
);
CREATE TABLE Requetes (
    IdRequete INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Type INTEGER DEFAULT 0,
    Resultats TEXT COLLATE NOCASE DEFAULT '',
    RequeteSQL TEXT,
    Tri TEXT COLLATE NOCASE DEFAULT ''
);
CREATE TABLE FiltresRequetes (
    IdFiltre INTEGER PRIMARY KEY AUTOINCREMENT,
    IdRequete INTEGER DEFAULT 0,
    Type INTEGER DEFAULT 0,
    Champ TEXT COLLATE NOCASE DEFAULT '',
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    Critere TEXT,
    ComplementCritere INTEGER DEFAULT 0,
    ASaisir BIT DEFAULT 0
);
CREATE TABLE ImagesPlans (
    IdImage INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    ImagePlan TEXT
);
CREATE TABLE Plans (
    IdPlan INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    IdImage INTEGER DEFAULT 0
);
CREATE TABLE ElementsPlans (
    IdElement INTEGER PRIMARY KEY AUTOINCREMENT,
    IdPlan INTEGER DEFAULT 0,
    Type TEXT COLLATE NOCASE DEFAULT '',
    IndexElement INTEGER DEFAULT 0,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    X INTEGER DEFAULT 0,
    Y INTEGER DEFAULT 0,
    IdImage1 INTEGER DEFAULT 0,
    IdImage2 INTEGER DEFAULT 0,
    IdImage3 INTEGER DEFAULT 0,
    IdImage4 INTEGER DEFAULT 0,
    IdImage5 INTEGER DEFAULT 0,
    IdImage6 INTEGER DEFAULT 0,
    Police TEXT COLLATE NOCASE DEFAULT '',
    TaillePolice INTEGER DEFAULT 0,
    Gras BIT DEFAULT 0,
    Souligne BIT DEFAULT 0,
    Italic BIT DEFAULT 0,
    Couleur INTEGER DEFAULT 0,
    LargeurImage INTEGER DEFAULT 0,
    HauteurImage INTEGER DEFAULT 0,
    CouleurTexte INTEGER DEFAULT 0,
    PositionFrmEvenement INTEGER DEFAULT 0
);
CREATE TABLE OrdresClients (
    IdOrdre INTEGER PRIMARY KEY AUTOINCREMENT,
    Ordre INTEGER DEFAULT 0,
    IdElement INTEGER DEFAULT 0
);
CREATE TABLE OrdresServeur (
    IdOrdre INTEGER PRIMARY KEY AUTOINCREMENT,
    Ordre INTEGER DEFAULT 0,
    IdElement INTEGER DEFAULT 0,
    Valeur INTEGER DEFAULT 0
);

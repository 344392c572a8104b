-- Schéma de la base des installations (dialecte SQLite), d'où la construction tire
-- Installations.accdb. Langue -1 : la langue est demandée au démarrage.

CREATE TABLE Installations (
    IdInstallation INTEGER PRIMARY KEY AUTOINCREMENT,
    Libelle TEXT COLLATE NOCASE DEFAULT '',
    CheminBase TEXT COLLATE NOCASE DEFAULT '',
    CheminImages TEXT COLLATE NOCASE DEFAULT '',
    CheminInstallation TEXT COLLATE NOCASE DEFAULT '',
    Distante BIT DEFAULT 0,
    SqlServer BIT DEFAULT 0,
    ImageInstallation TEXT,
    Authentification INTEGER DEFAULT 0,
    Login TEXT COLLATE NOCASE DEFAULT '',
    MotDePasse TEXT COLLATE NOCASE DEFAULT ''
);
CREATE TABLE Langue (
    Langue INTEGER DEFAULT -1
);
INSERT INTO Langue (Langue) VALUES (-1);
CREATE TABLE IndexInstallations (
    IdInstallation INTEGER DEFAULT 1
);
INSERT INTO IndexInstallations (IdInstallation) VALUES (1);

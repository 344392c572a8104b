/*
 * A dialog that creates, edits or restores an installation: a database location (Access folder or
 * SQL Server server), a label, a logo and SQL Server credentials. The constructor chosen sets the
 * mode: new (by database type), edit (an existing Installation, with the path locked) or restore
 * (SQL Server, with the Restore button in place of OK). For a new installation, OK first creates
 * the database through CreationBaseAccess or CreationBaseSQLServer, then inserts or updates a row
 * in the Installations table of the database at Parametres.CheminBaseInstallations. Restore copies
 * Backup.sql into a folder the user picks and runs RESTORE DATABASE from it. The public
 * Installation field is filled from the controls before each step and holds the result whenever
 * DialogResult is set to OK.
 */
using System;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Text;

namespace Visor
{
    public class FrmInstallation : ucForm
    {
        /// <summary>
        /// Index 0 marks an installation not yet stored; btnOK_Click uses it to choose between
        /// database creation plus INSERT and a plain UPDATE.
        /// </summary>
        public Installation Installation = null;
        /// <summary>
        /// Set only when the user picks a new logo file; it decides whether the UPDATE also
        /// rewrites the ImageInstallation column.
        /// </summary>
        private bool ModificationLogo = false;
        /// <summary>
        /// Chooses between the folder browser and the SQL server browser, and between the Access
        /// and SQL Server creation paths; in edit and restore mode it is derived from
        /// Installation.SqlServer.
        /// </summary>
        private DataBaseTypes typeInstallation;
        /// <summary>
        /// Folder holding Backup.sql, set only by the restore constructor; after a successful
        /// restore the whole folder is moved to the installation folder.
        /// </summary>
        private string RepRestauration = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnAnnuler;
        private System.Windows.Forms.Label label1;
        private ucTextBox txtChemin;
        private ucTextBox txtLibelle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnParcourir;
        private System.Windows.Forms.Panel panelInstallationSQLServer;
        private System.Windows.Forms.RadioButton rdInstallationLocale;
        private System.Windows.Forms.RadioButton rdInstallationDistante;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Button btnModifier;
        private System.Windows.Forms.GroupBox groupBox1;
        private ucTextBox txtMotDePasse;
        private System.Windows.Forms.Label lblMotDePasse;
        private ucTextBox txtLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.ComboBox cboAuthentification;
        private System.Windows.Forms.Button btnRestaurer;
        private System.Windows.Forms.CheckBox btnConfigurationAvancee;
        private System.Windows.Forms.Panel panelConfigSqlAvancee;
        private System.Windows.Forms.Label label4;
        private ucTextBox txtFichierSQL2;
        private ucTextBox txtFichierSQL1;

        // Création
        public FrmInstallation(DataBaseTypes type)
        {
            InitializeComponent();
            typeInstallation = type;
            
            // Index 0 makes this a new installation. The label is a translated prefix plus the
            // running counter, so a counter of 3 gives "<prefix> 3". The "Admin" login is replaced
            // by "" on OK while the first authentication choice stays selected.
            Installation = new Installation(0                                    // Index
                                           , Langues.GetTraduction("strNouvelleInstallation") + " " + Parametres.GetIndexInstallation() // Libelle
                                           , false                               // Réseau
                                           , false                               // SQLServer
                                           , ""                                  // CheminBase
                                           , ""                                  // CheminImage
                                           , ""                                  // CheminInstallation
                                           , picLogo.Image                       // Image
                                           , 0                                   // Authentification
                                           , "Admin"                               // Login
                                           , ""                                  // Password
                                            );

            txtLibelle.Text = Installation.Libelle;
            Text = Installation.Libelle;
            // Setting index 0 raises SelectedIndexChanged, which hides the login and password
            // fields because the index is not above 0.
            cboAuthentification.SelectedIndex = 0;

            // Access only needs a folder, prefilled with the default installations folder; SQL
            // Server opens the server browser right away through ConfigurationDefautSQL.
            if (type == DataBaseTypes.Access)
            {
                panelInstallationSQLServer.Visible = false;
                txtChemin.Text = Parametres.RepInstallations;
            }
            else
                ConfigurationDefautSQL();

            // OK and Restore stay disabled until a path is present; btnRechercher_Click applies
            // the same rule after each browse.
            btnOK.Enabled = txtChemin.Text != "";
            btnRestaurer.Enabled = btnOK.Enabled;
        }

        // Modification
        public FrmInstallation(Installation installation)
        {
            InitializeComponent();

            // The caller's object is kept by reference, so a successful OK changes it in place.
            this.Installation = installation;

            ChargementInstallation();

            // The path is locked because neither UPDATE statement writes CheminBase, so an edited
            // path would never be stored.
            txtChemin.ReadOnly = true;
            btnParcourir.Enabled = false;
        }

        // Restauration
        public FrmInstallation(string libelle, string repRestauration) 
        {
            InitializeComponent();

            // SqlServer is true, so ChargementInstallation below sets typeInstallation to
            // SQLServer and shows the SQL panel.
            Installation = new Installation(0         // Index
                                           , libelle  // Libelle
                                           , false    // Réseau
                                           , true     // SQLServer
                                           , ""       // CheminBase
                                           , ""       // CheminImage
                                           , ""       // CheminInstallation
                                           , picLogo.Image // Image
                                           , 0        // Authentification
                                           , ""       // Login
                                           , "");     // Password

            ChargementInstallation();
            // Only Restore is offered; its handler restores Backup.sql instead of creating a
            // database.
            btnOK.Visible = false;
            btnRestaurer.Visible = true;
            // Runs after ChargementInstallation so the server picked in the browser replaces the
            // empty path loaded from the new object.
            ConfigurationDefautSQL();
            RepRestauration = repRestauration;
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a '...' literal in the SQL strings
        /// built below; for example O'Neil becomes O''Neil. Null passes through unchanged.
        /// </summary>
        private static string EchappeSql(string valeur)
        {
            return valeur == null ? null : valeur.Replace("'", "''");
        }

        /// <summary>
        /// Fills the advanced file fields with the default .mdf/.ldf paths, shows the advanced
        /// checkbox and the SQL panel, then opens the server browser to fill the path.
        /// </summary>
        private void ConfigurationDefautSQL()
        {
            txtFichierSQL1.Text = GetFichierSQL1();
            txtFichierSQL2.Text = GetFichierSQL2();
            btnConfigurationAvancee.Visible = true;
            panelInstallationSQLServer.Visible = true;
            ChoixEmplacementBaseSQLServer();
        }

        /// <summary>
        /// Default data file path in the instance DATA folder. With ProgramFiles = C:\Program Files
        /// and NomBaseSQL = X, this gives C:\Program Files\Microsoft SQL
        /// Server\MSSQL.1\MSSQL\DATA\X.mdf. An unset variable concatenates as an empty string.
        /// </summary>
        internal static string GetFichierSQL1()
        {
            return Environment.GetEnvironmentVariable("ProgramFiles") + @"\Microsoft SQL Server\MSSQL.1\MSSQL\DATA\" + Properties.Resources.NomBaseSQL + ".mdf";
        }

        /// <summary>
        /// Same folder and base name with the .ldf extension. The two paths are the MOVE targets of
        /// the RESTORE statements when advanced settings are off.
        /// </summary>
        internal static string GetFichierSQL2()
        {
            return Environment.GetEnvironmentVariable("ProgramFiles") + @"\Microsoft SQL Server\MSSQL.1\MSSQL\DATA\" + Properties.Resources.NomBaseSQL + ".ldf";
        }

        /// <summary>
        /// Copies the Installation into the controls and also resets typeInstallation, so later
        /// browse and OK steps follow the stored database type.
        /// </summary>
        private void ChargementInstallation()
        {
            txtChemin.Text = Installation.CheminBase;
            txtLibelle.Text = Installation.Libelle;
            Text = Installation.Libelle;
            picLogo.Image = Installation.ImageInstallation;
            // Both radios sit in the same panel, so checking Distante clears Locale; false leaves
            // the designer default, Locale, checked.
            rdInstallationDistante.Checked = Installation.Distante;
            // Assigning the index raises SelectedIndexChanged, which shows or hides the login
            // fields to match.
            cboAuthentification.SelectedIndex = Installation.Authentification;
            txtLogin.Text = Installation.Login;
            txtMotDePasse.Text = Installation.Password;
            typeInstallation = Installation.SqlServer ? DataBaseTypes.SQLServer : DataBaseTypes.Access ;
            panelInstallationSQLServer.Visible = Installation.SqlServer;
        }

        private void btnModifier_Click(object sender, EventArgs e)
        {
            // The dialog starts in the user's Pictures folder and lists jpg, bmp, gif and png
            // files.
            OpenFileDialog d = new OpenFileDialog();
            d.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            d.Filter = Langues.GetTraduction("strFichierImage") + " |*.jpg;*.bmp;*.gif;*.png";

            if (d.ShowDialog(this) == DialogResult.OK)
            {
                // The image is only loaded here; it reaches the database on OK, and
                // ModificationLogo makes the UPDATE include it.
                picLogo.Image = Image.FromFile(d.FileName);
                ModificationLogo = true;
            }
        }

        private void btnRechercher_Click(object sender, EventArgs e)
        {
            // Wired to btnParcourir; the browser shown depends on the database type.
            if (typeInstallation == DataBaseTypes.Access)
                ChoixEmplacementBaseAccess();
            else
                ChoixEmplacementBaseSQLServer();

            btnOK.Enabled = txtChemin.Text != "";
            btnRestaurer.Enabled = btnOK.Enabled;
        }

        private void ChoixEmplacementBaseSQLServer()
        {
            FrmSqlBrowser sql = new FrmSqlBrowser();
            // The path changes only when the SQL browser returns OK; cancelling keeps the previous
            // text.
            if (sql.LancerRecherche() == DialogResult.OK)
                txtChemin.Text = sql.CheminBase;
        }

        private void ChoixEmplacementBaseAccess()
        {
            FolderBrowserDialog d = new FolderBrowserDialog();
            // The browser starts at the default installations folder; cancelling leaves txtChemin
            // unchanged.
            d.SelectedPath = Parametres.RepInstallations;

            if (d.ShowDialog(this) == DialogResult.OK)
                txtChemin.Text = d.SelectedPath;
        }

        /// <summary>
        /// Base Access de l'installation dans le dossier chemin ; sert aussi à l'assistant
        /// </summary>
        internal static bool CreationBaseAccess(Installation installation, string chemin)
        {
            // A folder that already holds an .accdb file is adopted as is (paths rewritten to that
            // folder), and nothing is created.
            if (TestPresenceInstallation(installation, chemin, false))
                return true;

            try
            {
                // Builds a subfolder named after the label. With chemin D:\Ins and label Site:
                // CheminInstallation D:\Ins\Site\, CheminBase D:\Ins\Site\Site.accdb, CheminImages
                // D:\Ins\Site\Img\.
                installation.CheminInstallation = chemin + @"\" + installation.Libelle + @"\";
                installation.CheminBase = installation.CheminInstallation + installation.Libelle + ".accdb";
                installation.CheminImages = installation.CheminInstallation + @"Img\";

                // CreateDirectory does nothing for existing folders; File.Copy below runs without
                // overwrite, so an existing Site.accdb throws and ends in the catch.
                Directory.CreateDirectory(installation.CheminInstallation);
                Directory.CreateDirectory(installation.CheminImages);

                // Copie de la base par défaut
                File.Copy(Parametres.CheminBaseDefaut, installation.CheminBase);
                return true;
            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text and returns false, which keeps
                // btnOK_Click from writing the row.
                MessageBox.Show(ex.ToString());
                return false;
            }
        }

        private static bool TestConnexionServer(Installation installation, string serveur)
        {
            // Opens and closes a server connection just to test it. It differs from the presence
            // test only in its fifth argument (true here) and in always passing true as the last.
            mdlDatabase db = new mdlDatabase(DataBaseTypes.SQLServer, serveur, installation.Login, installation.Password, installation.Authentification, true, true);
            if (db.Open)
            {
                db.Close();
                return true;
            }

            return false;
        }

        private static bool TestPresenceInstallation(Installation installation, string chemin, bool afficheErreur)
        {
            // Access branch: the installation is present if the folder holds an .accdb file. SQL
            // Server branch: present if the database connection opens.
            if (!installation.SqlServer)
            {
                try
                {
                    // Une base .accdb est-elle présente ?
                    string[] files = Directory.GetFiles(chemin, "*.accdb");
                    // The first file GetFiles returns is adopted. A missing or unreadable folder
                    // throws and is logged to the console as "not present".
                    if (files.Count() > 0)
                    {
                        installation.CheminInstallation = chemin + @"\";
                        installation.CheminBase = files[0];
                        installation.CheminImages = installation.CheminInstallation + @"Img\";

                        return true;
                    }
                    else
                        return false;
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    return false;
                }
            }
            else
            {
                // afficheErreur is passed through, so only the remote case in
                // CreationBaseSQLServer asks for errors to be shown.
                mdlDatabase db = new mdlDatabase(DataBaseTypes.SQLServer, chemin, installation.Login, installation.Password, installation.Authentification, false, afficheErreur);

                // Teste si la base est présente
                if (db.Open)
                {
                    db.Close();
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Base SQL Server de l'installation sur le serveur, restaurée depuis TemplateIns.sql
        /// (fichiers .mdf et .ldf fichierSQL1 et fichierSQL2) ; sert aussi à l'assistant
        /// </summary>
        internal static bool CreationBaseSQLServer(Installation installation, string serveur, string fichierSQL1, string fichierSQL2, IWin32Window fenetre)
        {
            // Paths are set before the connection test, so the Installation is changed even when
            // this method returns false. CheminBase holds the server name and the local folder
            // only holds images.
            installation.CheminBase = serveur;
            installation.CheminInstallation = Parametres.RepInstallations + @"\" + installation.Libelle + @"\";
            installation.CheminImages = installation.CheminInstallation + @"Img\";
            installation.SqlServer = true;

            // An unreachable server stops creation with false before anything is written locally.
            if(!TestConnexionServer(installation, serveur))
                return false; 
                
            // A remote installation creates no local folders and restores nothing; it succeeds
            // only if the database already exists on the server.
            if(installation.Distante)
                return TestPresenceInstallation(installation, serveur, true);

            // Folders are created before the presence check, so reusing an existing local database
            // still gets its image folder.
            Directory.CreateDirectory(installation.CheminInstallation);
            Directory.CreateDirectory(installation.CheminImages);
            
            if (TestPresenceInstallation(installation, serveur, false))
                return true;

            // Shows an information message, then asks for a folder. The RESTORE DISK path is
            // opened by the SQL Server instance, not by this process, so the template is copied to
            // the chosen folder.
            MessageBox.Show(Langues.GetTraduction("strChoixEmplementCommun"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
            
            FolderBrowserDialog d = new FolderBrowserDialog();
            d.SelectedPath = Parametres.CurrentDirectory;
            if (d.ShowDialog(fenetre) != DialogResult.OK)
                return false;

            // Choosing the application folder itself makes sql equal backup, so no copy is made
            // and no delete happens in finally.
            string sql = d.SelectedPath + @"\TemplateIns.sql";
            string backup = Parametres.CurrentDirectory + @"\TemplateIns.sql";

            try
            {
                // Copie du fichier TemplateIns.sql par défaut
                if (backup != sql)
                    File.Copy(backup, sql, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // Restaure le fichier TemplateIns.sql pour créer la base SQL
            mdlDatabase db = new mdlDatabase(DataBaseTypes.SQLServer, serveur, installation.Login, installation.Password, installation.Authentification, true, true);
            try
            {
                // Restores the template backup as NomBaseSQL, moving its logical files
                // TemplateInsSQL_dat and TemplateInsSQL_log to the given .mdf and .ldf paths;
                // RequeteBase's result is returned.
                return db.RequeteBase(
                "RESTORE DATABASE [" + Properties.Resources.NomBaseSQL + "] FROM  DISK = N'" + EchappeSql(sql) + 
                "' WITH  FILE = 1,  MOVE N'TemplateInsSQL_dat' TO N'" + EchappeSql(fichierSQL1) +
                "',  MOVE N'TemplateInsSQL_log' TO N'" + EchappeSql(fichierSQL2) +
                "',  NOUNLOAD,  STATS = 10");
            }
            catch
            {
                // Any exception becomes false; finally still removes the temporary copy and closes
                // the connection.
                return false;
            }
            finally
            {
                // Deletes only the copy made above, never the template in the application folder.
                if (backup != sql)
                    File.Delete(sql);

                db.Close();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Collects the control values into the shared Installation before creation, because
            // the creation methods read Libelle, Login, Password and Distante from it.
            Installation.ImageInstallation = picLogo.Image;
            Installation.Libelle = txtLibelle.Text;
            Installation.Authentification = cboAuthentification.SelectedIndex;
            // Authentication index 0 stores an empty login and password whatever the fields
            // contain.
            Installation.Login = cboAuthentification.SelectedIndex == 0 ? "" : txtLogin.Text;
            Installation.Password = cboAuthentification.SelectedIndex == 0 ? "" : txtMotDePasse.Text;
            // Remote is kept only for SQL Server; Access installations are always local.
            Installation.Distante = typeInstallation != DataBaseTypes.Access && rdInstallationDistante.Checked ? true : false;

            // For a new installation the database is created first. On failure the method returns
            // without setting DialogResult, so the dialog stays open.
            if (Installation.Index == 0)
            {
                if (typeInstallation == DataBaseTypes.Access)
                {
                    if (!CreationBaseAccess(Installation, txtChemin.Text))
                        return;
                }
                else if (!CreationBaseSQLServer(Installation, txtChemin.Text, btnConfigurationAvancee.Checked ? txtFichierSQL1.Text : GetFichierSQL1(), btnConfigurationAvancee.Checked ? txtFichierSQL2.Text : GetFichierSQL2(), this))
                    return;
            }

            // Connects to the database listing all installations, which is separate from the
            // installation's own database.
            mdlDatabase db = new mdlDatabase(Parametres.CheminBaseInstallations);

            try
            {
                if (Installation.Index == 0)
                {
                    // The logo goes in as the ? parameter through AjouteImage; booleans are
                    // written as 1 or 0 and the text values are quote-doubled.
                    if (!db.AjouteImage("INSERT INTO Installations (Libelle,CheminBase,CheminImages,CheminInstallation,Distante,SqlServer,ImageInstallation,Authentification,Login,MotDePasse) " +
                                "VALUES ('" + EchappeSql(Installation.Libelle) + "','" + EchappeSql(Installation.CheminBase) + "','" + EchappeSql(Installation.CheminImages) + "','" + EchappeSql(Installation.CheminInstallation) + "'," + 
                                (Installation.Distante ? 1 : 0) + "," + (Installation.SqlServer ? 1 : 0) + ",?," + Installation.Authentification + ",'" + EchappeSql(Installation.Login) + "','" + EchappeSql(Installation.Password) + "')"
                                , Installation.ImageInstallation))
                        return;

                    // The new row's key read back from IdInstallation becomes the Index, and the
                    // counter used in default labels moves on.
                    Installation.Index = db.GetIndex("Installations", "IdInstallation");
                    Parametres.IncIndexInstallation();
                }
                else
                {
                    // Path and SqlServer columns are never updated; the logo column is rewritten
                    // only when a new file was picked.
                    if (ModificationLogo)
                    {
                        if (!db.AjouteImage("UPDATE Installations SET Libelle = '" + EchappeSql(Installation.Libelle) + "',Distante = " + (Installation.Distante ? 1 : 0) + ",Authentification = " + Installation.Authentification + ",Login = '" + EchappeSql(Installation.Login) +
                                                    "',MotDePasse = '" + EchappeSql(Installation.Password) + "',ImageInstallation = ? WHERE IdInstallation = " + Installation.Index, Installation.ImageInstallation))
                            return;
                    }
                    else
                    {
                        if (!db.RequeteBase("UPDATE Installations SET Libelle = '" + EchappeSql(Installation.Libelle) + "',Distante = " + (Installation.Distante ? 1 : 0) + ",Authentification = " + Installation.Authentification + ",Login = '" + EchappeSql(Installation.Login) +
                                                    "',MotDePasse = '" + EchappeSql(Installation.Password) + "' WHERE IdInstallation = " + Installation.Index))
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are shown and the dialog stays open; finally closes the connection on
                // every path.
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            finally
            {
                db.Close();
            }

            // Reached only when every step succeeded; setting DialogResult closes the modal
            // dialog.
            DialogResult = DialogResult.OK;
        }

        private void cboAuthentification_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every authentication choice above index 0 needs a login and password.
            lblLogin.Visible = cboAuthentification.SelectedIndex > 0;
            txtLogin.Visible = cboAuthentification.SelectedIndex > 0;
            lblMotDePasse.Visible = cboAuthentification.SelectedIndex > 0;
            txtMotDePasse.Visible = cboAuthentification.SelectedIndex > 0;
        }

        private void btnRestaurer_Click(object sender, EventArgs e)
        {
            // Fills the Installation from the controls as btnOK_Click does, with the installation
            // folder under RepInstallations\label\.
            Installation.CheminBase = txtChemin.Text;
            Installation.CheminInstallation = Parametres.RepInstallations + @"\" + txtLibelle.Text + @"\";
            Installation.CheminImages = Installation.CheminInstallation + @"Img\";
            Installation.Libelle = txtLibelle.Text;
            Installation.Authentification = cboAuthentification.SelectedIndex;
            Installation.Login = cboAuthentification.SelectedIndex == 0 ? "" : txtLogin.Text;
            Installation.Password = cboAuthentification.SelectedIndex == 0 ? "" : txtMotDePasse.Text;

            // An unreachable server ends the restore quietly with nothing changed.
            if (!TestConnexionServer(Installation, txtChemin.Text))
                return;

            // Restaure la base de données
            mdlDatabase db = new mdlDatabase(DataBaseTypes.SQLServer, txtChemin.Text, Installation.Login, Installation.Password, Installation.Authentification, false, false);

            try
            {
                // Shows an information message and asks for the folder the SQL Server instance
                // will read Backup.sql from; cancel returns, and finally still closes the
                // connection.
                MessageBox.Show(Langues.GetTraduction("strChoixEmplementCommun"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);

                FolderBrowserDialog d = new FolderBrowserDialog();
                d.SelectedPath = Parametres.CurrentDirectory;
                if (d.ShowDialog(this) != DialogResult.OK)
                    return;

                // Teste si la base est déjà présente
                if (db.Open)
                {
                    // Opening means the database already exists. Answering No keeps it; Yes drops
                    // it so the restore can recreate it.
                    if (MessageBox.Show(Langues.GetTraduction("strInstallationDejaExistante"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;

                    // Switches to master first, because SQL Server refuses to drop the database
                    // the connection is currently using.
                    db.RequeteBase("USE [Master]");
                    db.RequeteBase("DROP DATABASE " + Properties.Resources.NomBaseSQL);
                }
                else
                    db = new mdlDatabase(DataBaseTypes.SQLServer, txtChemin.Text, Installation.Login, Installation.Password, Installation.Authentification, true, false);


                // Backup.sql from the restore folder is copied beside the chosen path, unless both
                // are the same file.
                string sql = d.SelectedPath + @"\Backup.sql";
                string backup = RepRestauration + @"\Backup.sql";

                try
                {
                    // Copie du fichier Backup.sql par défaut
                    if (backup != sql)
                        File.Copy(backup, sql, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // RESTORE also runs from master; the MOVE targets follow the advanced fields only
                // when that checkbox is checked.
                db.RequeteBase("USE [master]");
                if (db.RequeteBase(
                       "RESTORE DATABASE [" + Properties.Resources.NomBaseSQL + "] FROM  DISK = N'" + EchappeSql(sql) + 
                       "' WITH  FILE = 1,  MOVE N'TemplateInsSQL_dat' TO N'" + EchappeSql(btnConfigurationAvancee.Checked ? txtFichierSQL1.Text : GetFichierSQL1()) +
                       "',  MOVE N'TemplateInsSQL_log' TO N'" + EchappeSql(btnConfigurationAvancee.Checked ? txtFichierSQL2.Text : GetFichierSQL2()) + 
                       "',  NOUNLOAD,  STATS = 10"))
                {
                    // After a successful restore the restore folder becomes the installation
                    // folder; Directory.Move throws if that folder already exists, and the catch
                    // below reports it.
                    Directory.Move(RepRestauration, Installation.CheminInstallation);
                    DialogResult = DialogResult.OK;
                }

                // Reached only when no exception occurred earlier in the block; the copy is
                // removed whether or not the restore succeeded.
                if (sql != backup)
                    File.Delete(sql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Closes only an open connection, since db may be the failed first attempt or the
                // second connection.
                if(db.Open)
                    db.Close();
            }
        }

        private void btnConfigurationAvancee_CheckedChanged(object sender, EventArgs e)
        {
            panelConfigSqlAvancee.Visible = btnConfigurationAvancee.Checked;
            // Form height 383 with the advanced panel shown, 275 without it.
            Height = btnConfigurationAvancee.Checked ? 383 : 275;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout and texts come from the form's resources. Cancel closes the dialog through its
        /// DialogResult without a handler. The two authentication items come from resources, Locale
        /// is checked by default, and picLogo's default image is the one the new and restore
        /// constructors copy into Installation.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmInstallation));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnAnnuler = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtChemin = new ucTextBox();
            this.txtLibelle = new ucTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnParcourir = new System.Windows.Forms.Button();
            this.panelInstallationSQLServer = new System.Windows.Forms.Panel();
            this.txtMotDePasse = new ucTextBox();
            this.lblMotDePasse = new System.Windows.Forms.Label();
            this.txtLogin = new ucTextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.cboAuthentification = new System.Windows.Forms.ComboBox();
            this.rdInstallationLocale = new System.Windows.Forms.RadioButton();
            this.rdInstallationDistante = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.btnModifier = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnRestaurer = new System.Windows.Forms.Button();
            this.btnConfigurationAvancee = new System.Windows.Forms.CheckBox();
            this.panelConfigSqlAvancee = new System.Windows.Forms.Panel();
            this.txtFichierSQL2 = new ucTextBox();
            this.txtFichierSQL1 = new ucTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.panelInstallationSQLServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.panelConfigSqlAvancee.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnAnnuler
            // 
            resources.ApplyResources(this.btnAnnuler, "btnAnnuler");
            this.btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnAnnuler.Name = "btnAnnuler";
            this.btnAnnuler.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtChemin
            // 
            resources.ApplyResources(this.txtChemin, "txtChemin");
            this.txtChemin.Name = "txtChemin";
            // 
            // txtLibelle
            // 
            resources.ApplyResources(this.txtLibelle, "txtLibelle");
            this.txtLibelle.Name = "txtLibelle";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnParcourir
            // 
            resources.ApplyResources(this.btnParcourir, "btnParcourir");
            this.btnParcourir.Name = "btnParcourir";
            this.btnParcourir.UseVisualStyleBackColor = true;
            this.btnParcourir.Click += new System.EventHandler(this.btnRechercher_Click);
            // 
            // panelInstallationSQLServer
            // 
            this.panelInstallationSQLServer.Controls.Add(this.txtMotDePasse);
            this.panelInstallationSQLServer.Controls.Add(this.lblMotDePasse);
            this.panelInstallationSQLServer.Controls.Add(this.txtLogin);
            this.panelInstallationSQLServer.Controls.Add(this.lblLogin);
            this.panelInstallationSQLServer.Controls.Add(this.cboAuthentification);
            this.panelInstallationSQLServer.Controls.Add(this.rdInstallationLocale);
            this.panelInstallationSQLServer.Controls.Add(this.rdInstallationDistante);
            this.panelInstallationSQLServer.Controls.Add(this.label3);
            resources.ApplyResources(this.panelInstallationSQLServer, "panelInstallationSQLServer");
            this.panelInstallationSQLServer.Name = "panelInstallationSQLServer";
            // 
            // txtMotDePasse
            // 
            resources.ApplyResources(this.txtMotDePasse, "txtMotDePasse");
            this.txtMotDePasse.Name = "txtMotDePasse";
            this.txtMotDePasse.UseSystemPasswordChar = true;
            // 
            // lblMotDePasse
            // 
            resources.ApplyResources(this.lblMotDePasse, "lblMotDePasse");
            this.lblMotDePasse.Name = "lblMotDePasse";
            // 
            // txtLogin
            // 
            resources.ApplyResources(this.txtLogin, "txtLogin");
            this.txtLogin.Name = "txtLogin";
            // 
            // lblLogin
            // 
            resources.ApplyResources(this.lblLogin, "lblLogin");
            this.lblLogin.Name = "lblLogin";
            // 
            // cboAuthentification
            // 
            this.cboAuthentification.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAuthentification.FormattingEnabled = true;
            this.cboAuthentification.Items.AddRange(new object[] {
            resources.GetString("cboAuthentification.Items"),
            resources.GetString("cboAuthentification.Items1")});
            resources.ApplyResources(this.cboAuthentification, "cboAuthentification");
            this.cboAuthentification.Name = "cboAuthentification";
            this.cboAuthentification.SelectedIndexChanged += new System.EventHandler(this.cboAuthentification_SelectedIndexChanged);
            // 
            // rdInstallationLocale
            // 
            resources.ApplyResources(this.rdInstallationLocale, "rdInstallationLocale");
            this.rdInstallationLocale.Checked = true;
            this.rdInstallationLocale.Name = "rdInstallationLocale";
            this.rdInstallationLocale.TabStop = true;
            this.rdInstallationLocale.UseVisualStyleBackColor = true;
            // 
            // rdInstallationDistante
            // 
            resources.ApplyResources(this.rdInstallationDistante, "rdInstallationDistante");
            this.rdInstallationDistante.Name = "rdInstallationDistante";
            this.rdInstallationDistante.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // picLogo
            // 
            this.picLogo.Image = Properties.Resources.Installation;
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Name = "picLogo";
            this.picLogo.TabStop = false;
            // 
            // btnModifier
            // 
            resources.ApplyResources(this.btnModifier, "btnModifier");
            this.btnModifier.Name = "btnModifier";
            this.btnModifier.UseVisualStyleBackColor = true;
            this.btnModifier.Click += new System.EventHandler(this.btnModifier_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnModifier);
            this.groupBox1.Controls.Add(this.picLogo);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // btnRestaurer
            // 
            resources.ApplyResources(this.btnRestaurer, "btnRestaurer");
            this.btnRestaurer.Name = "btnRestaurer";
            this.btnRestaurer.UseVisualStyleBackColor = true;
            this.btnRestaurer.Click += new System.EventHandler(this.btnRestaurer_Click);
            // 
            // btnConfigurationAvancee
            // 
            resources.ApplyResources(this.btnConfigurationAvancee, "btnConfigurationAvancee");
            this.btnConfigurationAvancee.Name = "btnConfigurationAvancee";
            this.btnConfigurationAvancee.UseVisualStyleBackColor = true;
            this.btnConfigurationAvancee.CheckedChanged += new System.EventHandler(this.btnConfigurationAvancee_CheckedChanged);
            // 
            // panelConfigSqlAvancee
            // 
            this.panelConfigSqlAvancee.Controls.Add(this.txtFichierSQL2);
            this.panelConfigSqlAvancee.Controls.Add(this.txtFichierSQL1);
            this.panelConfigSqlAvancee.Controls.Add(this.label4);
            resources.ApplyResources(this.panelConfigSqlAvancee, "panelConfigSqlAvancee");
            this.panelConfigSqlAvancee.Name = "panelConfigSqlAvancee";
            // 
            // txtFichierSQL2
            // 
            resources.ApplyResources(this.txtFichierSQL2, "txtFichierSQL2");
            this.txtFichierSQL2.Name = "txtFichierSQL2";
            // 
            // txtFichierSQL1
            // 
            resources.ApplyResources(this.txtFichierSQL1, "txtFichierSQL1");
            this.txtFichierSQL1.Name = "txtFichierSQL1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // FrmInstallation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelConfigSqlAvancee);
            this.Controls.Add(this.btnConfigurationAvancee);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panelInstallationSQLServer);
            this.Controls.Add(this.btnParcourir);
            this.Controls.Add(this.txtLibelle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtChemin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAnnuler);
            this.Controls.Add(this.btnRestaurer);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInstallation";
            this.ShowInTaskbar = false;
            this.panelInstallationSQLServer.ResumeLayout(false);
            this.panelInstallationSQLServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.panelConfigSqlAvancee.ResumeLayout(false);
            this.panelConfigSqlAvancee.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

/*
 * Edits one Raccourci through a modal form: the constructor fills the lists from the database and
 * the mail contacts, then copies the object's values into the controls. Picking a type in cboType
 * shows the matching panel, and checkboxes or combos inside each panel show or hide their
 * sub-panels. On OK, the controls of the chosen type are packed into the two strings Parametre1
 * and Parametre2, and the row is inserted into or updated in the Raccourcis table.
 * ChargementRaccourci splits those same strings to restore the controls, so both sides must keep
 * the same comma layout.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Visor
{
    public partial class FrmRaccourci : ucForm
    {
        /// <summary>
        /// The object being edited. btnOK_Click overwrites its fields before the database write, so
        /// after a failed save it already holds the new values while DialogResult stays unset.
        /// </summary>
        public Raccourci Raccourci;
        /// <summary>
        /// Set by the three image buttons. On an update it decides whether the ImageBouton column
        /// is rewritten or left as it is.
        /// </summary>
        private bool ModificationImage;
        /// <summary>
        /// Taken from the designer image right after InitializeComponent and before
        /// ChargementRaccourci can replace it, so btnDefaut can restore it later.
        /// </summary>
        private Image imageDefaut;

        public FrmRaccourci(Raccourci raccourci)
        {
            this.InitializeComponent();
            this.imageDefaut = this.picImage.Image;
            this.Raccourci = raccourci;
            // Chargement must run before ChargementRaccourci, because the latter selects requests,
            // plans and readers by id among items that Chargement adds.
            this.Chargement();
            this.ChargementContacts();
            this.ChargementRaccourci();
        }

        /// <summary>
        /// The browser opens on the current path. Cancelling leaves the text unchanged.
        /// </summary>
        private void btnChemin_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browser = new FolderBrowserDialog();
            browser.SelectedPath = this.txtChemin.Text;
            if (browser.ShowDialog(this) == DialogResult.OK)
            {
                this.txtChemin.Text = browser.SelectedPath;
            }
        }

        private void btnCheminSauvegarde_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog browser = new FolderBrowserDialog();
            browser.SelectedPath = this.txtFichierSauvegarde.Text;
            if (browser.ShowDialog(this) == DialogResult.OK)
            {
                this.txtFichierSauvegarde.Text = browser.SelectedPath;
            }
        }

        /// <summary>
        /// Only flags the change; nothing is stored until OK.
        /// </summary>
        private void btnDefaut_Click(object sender, EventArgs e)
        {
            this.picImage.Image = this.imageDefaut;
            this.ModificationImage = true;
        }

        /// <summary>
        /// Opens in the Icons folder under the current directory, with a filter whose label comes
        /// from the translation table. Cancelling keeps the current image and leaves the flag
        /// untouched.
        /// </summary>
        private void btnModifierImage_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialogue = new OpenFileDialog();
            dialogue.InitialDirectory = Parametres.CurrentDirectory + @"\Icons";
            dialogue.Filter = Langues.GetTraduction("strFichierImage") + @" |*.jpg;*.bmp;*.gif;*.png";
            if (dialogue.ShowDialog(this) == DialogResult.OK)
            {
                this.picImage.Image = Image.FromFile(dialogue.FileName);
                this.ModificationImage = true;
            }
        }

        /// <summary>
        /// The null image is passed as ImageBouton to AjouteImage on save.
        /// </summary>
        private void btnSupprimerImage_Click(object sender, EventArgs e)
        {
            this.picImage.Image = null;
            this.ModificationImage = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Raccourci.Libelle = this.txtLibelle.Text;
            // The combo index is cast straight to the enum, so the item order in cboType must
            // match the enum's numeric values.
            this.Raccourci.TypeRaccourci = (Raccourci.Type)this.cboType.SelectedIndex;
            this.Raccourci.ImageBouton = this.picImage.Image;
            // A type with no case here keeps whatever Parametre1 and Parametre2 already held.
            switch (this.Raccourci.TypeRaccourci)
            {
                case Raccourci.Type.OuvrirFenetre:
                    {
                        this.Raccourci.Parametre1 = this.cboFenetre.SelectedIndex.ToString();
                        // Window 13 is the only one that takes a plan. Parametre2 then holds the
                        // plan id, or "0" when none is chosen.
                        this.Raccourci.Parametre2 = (this.cboFenetre.SelectedIndex == 13) ? this.GetIndexPlan() : "";
                        break;
                    }
                case Raccourci.Type.Creer:
                    {
                        this.Raccourci.Parametre1 = this.cboCreer.SelectedIndex.ToString();
                        this.Raccourci.Parametre2 = "";
                        break;
                    }

                case Raccourci.Type.ApprendreIdentifiant:
                case Raccourci.Type.RechercherUtilisateur:
                    {
                        this.Raccourci.Parametre1 = "";
                        this.Raccourci.Parametre2 = "";
                        break;
                    }
                case Raccourci.Type.Historique:
                case Raccourci.Type.Listing:
                    {
                        // Historique and Listing share one panel and differ only in which request
                        // combo supplies the id.
                        ComboBox cbo = (this.Raccourci.TypeRaccourci == Raccourci.Type.Historique) ? cboRequete : cboRequeteListing;
                        // A false result returns before anything is saved, so the dialog stays
                        // open for correction.
                        if (!this.VerifieContact(cbo)) { return; }
                        this.Raccourci.Parametre1 = this.GetParametre1Historique(cbo);
                        this.Raccourci.Parametre2 = this.GetParametre2Historique(cbo);
                        break;
                    }
                case Raccourci.Type.CommandeLecteurs:
                    {
                        // Parametre1 holds the command index, and Parametre2 holds the reader list
                        // built by GetListeLecteurs.
                        this.Raccourci.Parametre1 = this.cboTypeCommande.SelectedIndex.ToString();
                        this.Raccourci.Parametre2 = this.GetListeLecteurs();
                        break;
                    }
                case Raccourci.Type.Sauvegarde:
                    {
                        // An empty Parametre1 means no location was chosen. ChargementRaccourci
                        // reads an empty value back as an unchecked box.
                        this.Raccourci.Parametre1 = this.chkChoixEmplacementSauvegarde.Checked ? this.txtFichierSauvegarde.Text : "";
                        this.Raccourci.Parametre2 = "";
                        break;
                    }
            }

            // Mise à jour de l'enregistrement
            mdlDatabase database = new mdlDatabase();
            try
            {
                // Index 0 marks a shortcut that has no row yet, so it is inserted. A positive
                // index means the existing row is updated.
                if (this.Raccourci.Index == 0)
                {
                    // The ? placeholder receives the image through AjouteImage. Text values are
                    // quoted after Echappe, and the type is written as its integer value.
                    if (database.AjouteImage("INSERT INTO Raccourcis (Libelle,Type,ImageBouton,Parametre1,Parametre2) VALUES ('" + Echappe(this.Raccourci.Libelle) + @"'," + (int)this.Raccourci.TypeRaccourci + @",?,'" + Echappe(this.Raccourci.Parametre1) + @"','" + Echappe(this.Raccourci.Parametre2) + @"')", this.Raccourci.ImageBouton))
                    {
                        // The new row's id is read back and stored, so the object is not inserted
                        // again later.
                        this.Raccourci.Index = database.GetIndex("Raccourcis", "IdRaccourci");
                        Parametres.IncIndex("Raccourcis");
                    }
                    else { return; }
                }
                else if (this.ModificationImage)
                {
                    // Rewrites every column, including the image, only when one of the image
                    // buttons was used.
                    if (!database.AjouteImage("UPDATE Raccourcis SET Libelle = '" + Echappe(this.Raccourci.Libelle) + @"',Type = " + (int)this.Raccourci.TypeRaccourci + @",ImageBouton = ?,Parametre1 = '" + Echappe(this.Raccourci.Parametre1) + @"',Parametre2 = '" + Echappe(this.Raccourci.Parametre2) + @"' WHERE IdRaccourci = " + this.Raccourci.Index, this.Raccourci.ImageBouton))
                    {
                        return;
                    }
                }
                else
                {
                    // This update leaves ImageBouton out, so the stored image stays as it was.
                    if (!database.RequeteBase("UPDATE Raccourcis SET Libelle = '" + Echappe(this.Raccourci.Libelle) + @"',Type = " + (int)this.Raccourci.TypeRaccourci + @",Parametre1 = '" + Echappe(this.Raccourci.Parametre1) + @"',Parametre2 = '" + Echappe(this.Raccourci.Parametre2) + @"' WHERE IdRaccourci = " + this.Raccourci.Index))
                    {
                        return;
                    }
                }

                // OK is set only after a successful write, which closes the modal form. Any failed
                // call or exception leaves the form open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, including the early returns inside try.
                database.Close();
            }
        }

        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' SQL literal; null becomes an
        /// empty string. Example: "l'accueil" becomes "l''accueil".
        /// </summary>
        private static string Echappe(string valeur)
        {
            return (valeur == null) ? "" : valeur.Replace("'", "''");
        }

        // Retourne vrai ssi un Contact est saisit, puis ajoute le contact dans la liste si non présent 
        private Boolean VerifieContact(ComboBox combobox)
        {
            // There is nothing to check when no request is selected, no location is chosen, or the
            // file is not to be sent.
            if (combobox.SelectedIndex == -1 || !this.chkChoixEmplacement.Checked || !this.chkEnvoyerFichier.Checked)
            {
                return true;
            }

            // Teste si format de mail correcte
            try
            {
                // The MailAddress constructor throws FormatException on a malformed address. Its
                // message is shown, the text is selected and false is returned.
                new System.Net.Mail.MailAddress(this.cboContacts.Text);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.cboContacts.SelectAll();
                this.cboContacts.Focus();
                return false;
            }

            // Si le mail n'est pas déjà présent
            if (this.Raccourci.Parametre2.IndexOf(this.cboContacts.Text) == -1 && !Preferences.Mails.IsContactDejaPresent(this.cboContacts.Text))
            {
                // Asks only when the address is neither in the saved Parametre2 nor in the contact
                // list. Yes adds it, No goes on without adding it, and Cancel aborts the save.
                DialogResult reponse = MessageBox.Show(Langues.GetTraduction("strAjouterContact"), "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (reponse == DialogResult.Cancel)
                {
                    return false;
                }
                if (reponse == DialogResult.Yes)
                {
                    Preferences.Mails.AjouteContact(this.cboContacts.Text);
                }
            }

            return true;
        }

        /// <summary>
        /// Exactly one panel matches indexes 0, 1, 3 or 4, 5 and 7. Other indexes, such as 2 or 6,
        /// show no panel.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.panelOuvrir.Visible = (this.cboType.SelectedIndex == 0);
            this.panelCreer.Visible = (this.cboType.SelectedIndex == 1);
            this.AffichePanelHistorique((this.cboType.SelectedIndex == 3) || (this.cboType.SelectedIndex == 4));
            this.panelCommandeLecteur.Visible = (this.cboType.SelectedIndex == 5);
            this.panelSauvegarde.Visible = (this.cboType.SelectedIndex == 7);
        }

        #region Panel Historique

        /// <summary>
        /// When the panel is shown, only the request combo of the current type (3 or 4) is made
        /// visible.
        /// </summary>
        private void AffichePanelHistorique(bool mode)
        {
            if (mode)
            {
                this.cboRequete.Visible = (this.cboType.SelectedIndex == 3);
                this.cboRequeteListing.Visible = (this.cboType.SelectedIndex == 4);
                this.panelHistorique.Visible = true;
            }
            else
            {
                this.panelHistorique.Visible = false;
            }            
        }
        private void cboFenetre_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same window index 13 that btnOK_Click and ChargementRaccourci treat as the
            // one needing a plan.
            this.lblPlan.Visible = (this.cboFenetre.SelectedIndex == 13);
            this.cboPlan.Visible = (this.cboFenetre.SelectedIndex == 13);
        }
        private void cboResultatsRequete_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The export options apply only to result option 2.
            this.panelExportation.Visible = (this.cboResultatsRequete.SelectedIndex == 2);
        }
        private void chkChoixEmplacement_CheckedChanged(object sender, EventArgs e)
        {
            // The path, send and contact controls exist only once a location is chosen.
            this.panelFichier.Visible = this.chkChoixEmplacement.Checked;
        }
        private void chkEnvoyerFichier_CheckedChanged(object sender, EventArgs e)
        {
            // The recipient and the compress and delete options matter only when the file is sent.
            this.lblDestinataire.Visible = this.chkEnvoyerFichier.Checked;
            this.cboContacts.Visible = this.chkEnvoyerFichier.Checked;
            this.chkCompresserFichier.Visible = this.chkEnvoyerFichier.Checked;
            this.chkSupprimerFichier.Visible = this.chkEnvoyerFichier.Checked;
        }

        #endregion Panel Historique

        #region Panel CommandeLecteur

        private void cboLecteurs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 means all readers, stored as "-1" by GetListeLecteurs, so no individual list
            // is needed.
            this.lstLecteurs.Visible = !(cboLecteurs.SelectedIndex == 0);
        }

        #endregion Panel CommandeLecteur

        #region Panel Sauvegarde

        private void chkChoixEmplacementSauvegarde_CheckedChanged(object sender, EventArgs e)
        {
            panelFichierSauvegarde.Visible = this.chkChoixEmplacementSauvegarde.Checked;
        }

        #endregion Panel Sauvegarde

        /// <summary>
        /// Fills the lists that ChargementRaccourci later selects from. Each ListBoxItem pairs a
        /// row id with its label, so selections can be saved by id and not by position.
        /// </summary>
        void Chargement()
        {
            mdlDatabase database = new mdlDatabase();

            // Chargement des requêtes
            database.Requete("SELECT IdRequete,Libelle,Type FROM Requetes");
            while (database.Read())
            {
                // Requests of type 0 go to the Historique combo; every other type goes to the
                // Listing combo.
                if (database.GetInt("Type") == 0)
                {
                    cboRequete.Items.Add(new ListBoxItem(database.GetInt("IdRequete"), database.GetString("Libelle")));
                }
                else
                {
                    cboRequeteListing.Items.Add(new ListBoxItem(database.GetInt("IdRequete"), database.GetString("Libelle")));
                }
            }

            // Chargement des plans
            database.Requete("SELECT IdPlan,Libelle FROM Plans");
            while (database.Read())
            {
                cboPlan.Items.Add(new ListBoxItem(database.GetInt("IdPlan"), database.GetString("Libelle")));
            }

            // Chargement des lecteurs
            foreach (Lecteur lecteur in database.GetLecteurs())
            {
                this.lstLecteurs.Items.Add(lecteur);
            }

            // Reached only if every query succeeds.
            database.Close();
        }

        /// <summary>
        /// The contact combo is not a drop-down list, so a new address can be typed as well as
        /// picked.
        /// </summary>
        void ChargementContacts()
        {
            foreach (string contact in Preferences.Mails.Contacts)
            {
                this.cboContacts.Items.Add(contact);
            }
        }

        /// <summary>
        /// First gives every control a default, so each panel has a valid selection even if the
        /// user switches type. Then, for a saved shortcut, it overwrites those defaults by parsing
        /// Parametre1 and Parametre2.
        /// </summary>
        private void ChargementRaccourci()
        {
            this.txtLibelle.Text = this.Raccourci.Libelle;
            // Setting the index fires cboType_SelectedIndexChanged, which shows the matching
            // panel.
            this.cboType.SelectedIndex = (int)this.Raccourci.TypeRaccourci;
            if (this.Raccourci.Index > 0)
            {
                // A new shortcut keeps the designer's default image.
                this.picImage.Image = this.Raccourci.ImageBouton;
            }
            
            this.Text = this.txtLibelle.Text;

            // These assignments fire their change handlers, which set the visibility of the
            // sub-panels before the saved values are applied.
            this.cboFenetre.SelectedIndex = 0;          
            this.cboCreer.SelectedIndex = 0;
            // The request lists can be empty, and index 0 would throw on an empty combo.
            if (this.cboRequete.Items.Count>0)
            {
                this.cboRequete.SelectedIndex = 0; 
            }
            if (this.cboRequeteListing.Items.Count >0)
            {
                this.cboRequeteListing.SelectedIndex = 0;
            }

            this.cboResultatsRequete.SelectedIndex = 0;
            this.cboFormatFichier.SelectedIndex = 0;
            this.txtChemin.Text = Parametres.RepExportations;
            this.cboTypeCommande.SelectedIndex = 0;
            this.cboLecteurs.SelectedIndex = 0;
            this.txtFichierSauvegarde.Text = Parametres.RepSauvegardes;

            if (this.Raccourci.Index > 0)
            {
                try
                {
                    switch (this.Raccourci.TypeRaccourci)
                    {
                        case Raccourci.Type.OuvrirFenetre:
                            {
                                this.cboFenetre.SelectedIndex = GetIndex(this.Raccourci.Parametre1);
                                if (this.cboFenetre.SelectedIndex == 13)
                                {
                                    GetIndexCombo(this.Raccourci.Parametre2, this.cboPlan);
                                }
                                break;
                            }

                        case Raccourci.Type.Creer:
                            {
                                this.cboCreer.SelectedIndex = GetIndex(this.Raccourci.Parametre1);
                                break;
                            }
                        case Raccourci.Type.Historique:
                        case Raccourci.Type.Listing:
                            {
                                // Parametre1 reads "requestId,result,format" or
                                // "requestId,result,format,path,compress". For example, "12,2,1"
                                // selects request 12, result 2 and format 1.
                                if (this.Raccourci.Parametre1 != "")
                                {
                                    string[] parametres = this.Raccourci.Parametre1.Split(',');
                                    GetIndexCombo(parametres[0], (this.Raccourci.TypeRaccourci == Raccourci.Type.Historique)?cboRequete:cboRequeteListing);
                                    this.cboResultatsRequete.SelectedIndex = GetIndex(parametres[1]);
                                    this.cboFormatFichier.SelectedIndex = GetIndex(parametres[2]);
                                    // Any count other than three means a location was saved. The
                                    // fifth element is not read back; the compress box comes from
                                    // Parametre2.
                                    if (parametres.Count() != 3)
                                    {
                                        this.chkChoixEmplacement.Checked = true;
                                        this.txtChemin.Text = parametres[3];
                                        if (this.Raccourci.Parametre2 != "")
                                        {
                                            this.chkEnvoyerFichier.Checked = true;
                                            // Parametre2 reads "contact,compress,delete", where 1
                                            // means checked and 0 means unchecked.
                                            parametres = this.Raccourci.Parametre2.Split(',');
                                            this.cboContacts.Text = parametres[0];
                                            this.chkCompresserFichier.Checked = GetIndex(parametres[1]) > 0;
                                            this.chkSupprimerFichier.Checked = GetIndex(parametres[2]) > 0;
                                        }
                                    }
                                }
                                break;
                            }
                        case Raccourci.Type.CommandeLecteurs:
                            {
                                this.cboTypeCommande.SelectedIndex = GetIndex(this.Raccourci.Parametre1);
                                this.SetListeLecteurs();
                                break;
                            }
                        case Raccourci.Type.Sauvegarde:
                            {
                                this.chkChoixEmplacementSauvegarde.Checked = this.Raccourci.Parametre1 != "";
                                if (this.Raccourci.Parametre1 != "")
                                {
                                    this.txtFichierSauvegarde.Text = this.Raccourci.Parametre1;
                                }
                                break;
                            }
                    }
                }
                catch (Exception ex)
                {
                    // A short parameter list throws IndexOutOfRangeException here. It is logged,
                    // and the controls not yet set keep their defaults.
                    Console.WriteLine(ex.Message);
                }
            }
        }

        /// <summary>
        /// Text that is null, not numeric or out of range falls back to 0. For example, "abc" gives
        /// 0, so the first combo item is selected.
        /// </summary>
        int GetIndex(string parametre)
        {
            try
            {
                return int.Parse(parametre);
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Compares the stored id text with each item's Index. If nothing matches, the current
        /// selection stays. Every item must be a ListBoxItem, or the foreach cast throws.
        /// </summary>
        void GetIndexCombo(string parametre, ComboBox combobox)
        {
            foreach (ListBoxItem item in combobox.Items)
            {
                if (item.Index.ToString() == parametre)
                {
                    combobox.SelectedItem=item;
                }
            }
        }
        
        string GetIndexPlan()
        {
            // "0" stands for no plan when none is selected.
            return (this.cboPlan.SelectedIndex == -1) ? "0" : ((ListBoxItem)this.cboPlan.SelectedItem).Index.ToString();
        }

        string GetIndexRequete(ComboBox combobox)
        {
            // Requires a selection. GetParametre1Historique checks SelectedIndex before calling
            // it.
            return ((ListBoxItem)combobox.SelectedItem).Index.ToString();
        }

        string GetParametre1Historique(ComboBox combobox)
        {
            if (combobox.SelectedIndex == -1)
            {
                return "";
            }
            // For example, request 12, result 2 and format 1 give "12,2,1". With a location, path
            // and compress flag are appended, such as ",C:\Exports,1".
            string parametre = GetIndexRequete(combobox) + "," + this.cboResultatsRequete.SelectedIndex + "," + this.cboFormatFichier.SelectedIndex;
            if (this.chkChoixEmplacement.Checked)
            {
                parametre = parametre + "," + this.txtChemin.Text + "," + (this.chkCompresserFichier.Checked ? 1 : 0);
            }
            return parametre;
        }

        string GetParametre2Historique(ComboBox combobox)
        {
            // Empty unless a request is selected and the file is both placed in a chosen location
            // and sent.
            return (combobox.SelectedIndex == -1 || !this.chkChoixEmplacement.Checked || !this.chkEnvoyerFichier.Checked) ? "" : this.cboContacts.Text + "," + (this.chkCompresserFichier.Checked ? 1 : 0)+ "," + (this.chkSupprimerFichier.Checked ? 1 : 0);
        }

        /// <summary>
        /// Returns "-1" for all readers, otherwise the ids of the checked rows in list order. For
        /// example, checked ids 3 and 8 give "3,8", and nothing checked gives "".
        /// </summary>
        string GetListeLecteurs()
        {
            if (this.cboLecteurs.SelectedIndex == 0)
            {
                return "-1";
            }

            string lecteurs = "";
            for (int rowIndex = 0; rowIndex < this.lstLecteurs.Items.Count; rowIndex++)
            {
                if (this.lstLecteurs.GetItemChecked(rowIndex))
                {
                    if (lecteurs != "")
                    {
                        lecteurs += ",";
                    }
                    lecteurs += GetIdLecteur(rowIndex).ToString();
                }
            }

            return lecteurs;
        }

        /// <summary>
        /// The inverse of GetListeLecteurs: "-1" selects all readers; anything else selects
        /// individual readers and checks each row whose id Outils.IndexOf reports in Parametre2.
        /// </summary>
        void SetListeLecteurs()
        {
            if (this.Raccourci.Parametre2 == "-1")
            {
                this.cboLecteurs.SelectedIndex = 0;
                return;
            }

            this.cboLecteurs.SelectedIndex = 1;

            for (int i = 0; i < this.lstLecteurs.Items.Count; i++)
            {
                this.lstLecteurs.SetItemChecked(i, Outils.IndexOf(this.Raccourci.Parametre2, GetIdLecteur(i)));
            }
        }

        /// <summary>
        /// Rows are the Lecteur objects added by Chargement, so the cast holds for every row.
        /// </summary>
        int GetIdLecteur(int rowIndex)
        {
            return ((Lecteur)this.lstLecteurs.Items[rowIndex]).Index;
        }
    }
}

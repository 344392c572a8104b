/*
 * Builds the main MDI window for managing centrales, readers, door modules, automatisms and
 * counters. At construction it loads installation data, shortcuts and preferences and opens
 * communication through srvCommunication; for a local installation it also fills the technical
 * tree from the database and from Lecteurs.Liste. Menus and toolbar items are shown or enabled
 * from Droits each time a session opens. Shortcuts, toolbar buttons and tree context menus all
 * lead to the same Affiche and creation helpers that open child windows. Other threads reach the
 * form through the static pBase, which passes event rows and the security-level label to the UI
 * thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Visor
{
  public class MDIMain : ucForm
  {
    #region Constantes

    /// <summary>
    /// Windows broadcasts this message to top-level windows when the system time changes; WndProc
    /// reacts to it by updating the centrales' clocks.
    /// </summary>
    private const int WM_TIMECHANGE = 0x1E;

    #endregion

    #region Variables

    /// <summary>
    /// Communication service owned by this window: loaded in ChargementInstallation, asked to drop
    /// a centrale when one is deleted, and stopped in MDIMain_FormClosing only when closing is
    /// allowed.
    /// </summary>
    private srvCommunication SrvCom = new srvCommunication();

    #region Communication avec les threads

    /// <summary>
    /// Delegate type for AddEvent, so that AjouteEvenement can hand it with its argument to the
    /// base form's InvokeMethod from another thread.
    /// </summary>
    private delegate void AddEventDelegateHandler(Evenement evenement);
    /// <summary>
    /// Bound in the constructor before any loading starts; AjouteEvenement relies on it being set.
    /// </summary>
    private AddEventDelegateHandler AddEventDelegate;

    /// <summary>
    /// Wraps UpdateNiveauSecurite so that MajNiveauSecurite can run it through Control.Invoke on
    /// the UI thread.
    /// </summary>
    private delegate void UpdateSecurityLevelDelagateHandler();
    private UpdateSecurityLevelDelagateHandler UpdateSecurityLevelDelegate;

    #endregion

    /// <summary>
    /// Last constructed main window, assigned first in the constructor; the static entry points
    /// MajNiveauSecurite and AjouteEvenement reach the instance only through it.
    /// </summary>
    private static MDIMain pBase;

    /// <summary>
    /// Tree node picked by the last context-menu click; every add, modify and delete handler of the
    /// tree menus reads it, so it is set before each menu is shown.
    /// </summary>
    private TreeNode SelectedNode;

    /// <summary>
    /// Remote-control window created with the form; each shortcut loaded or added also gets a plain
    /// button copy on it, and the tray menu shows or hides it.
    /// </summary>
    private FrmTelecommande Telecommande = new FrmTelecommande();

    #endregion

    #region Constructeur

    /// <summary>
    /// Construction order matters: pBase first, then the designer controls, then the delegates,
    /// then loading. The panels are sized from Preferences only after ChargementInstallation has
    /// loaded them.
    /// </summary>
    public MDIMain()
    {
      pBase = this;
      InitializeComponent();

      // Images are appended in this order, and the tree code picks them by position (for example 3
      // or 4 for an active or inactive reader), so the order here must match those indices.
      imageList1.Images.Add(Properties.Resources.defaut);
      imageList1.Images.Add(Properties.Resources.Site);
      imageList1.Images.Add(Properties.Resources.Verso);
      imageList1.Images.Add(Properties.Resources.LecteurON);
      imageList1.Images.Add(Properties.Resources.LecteurOFF);
      imageList1.Images.Add(Properties.Resources.Compteur);

      // Tray icon image; whether the icon is visible is decided by AfficheTelecommande.
      notifyIcon1.Icon = Properties.Resources.icone;

      // Bound before ChargementInstallation, which already calls UpdateNiveauSecurite and opens
      // communication.
      AddEventDelegate = AddEvent;
      UpdateSecurityLevelDelegate = UpdateNiveauSecurite;

      // Titre de la fenêtre
      Text = Properties.Resources.Nom + " - " + CurrentInstallation.Libelle;

      // Chargement de l'image de fond
      GetImageFond();

      // Chargement
      ChargementInstallation();

      // Affichage des menus en dur
      AfficheTelecommande(Preferences.TelecommandeDemarrage);
      // These read Preferences, which ChargementInstallation has just loaded; the remote-control
      // preference above only toggles the tray icon through AfficheTelecommande.
      AfficheRaccourcis(Preferences.Raccourcis);
      AfficheBarreOutils(Preferences.BarreMenu);
      AfficheListeEvenements(Preferences.ListeEvenements);

      // Stretch le fond d'écran
      if (Properties.Resources.Fond.Width > 800)
        BackgroundImageLayout = ImageLayout.Stretch;

      // Affichage du bouton Aide
      btnAide.Visible = System.IO.File.Exists(Parametres.FichierAide);
    }

    #endregion

    #region Méthodes

    /// <summary>
    /// Chargement de l'image d'arrière-plan
    /// </summary>
    private void GetImageFond()
    {
      // A missing or unreadable fond.png leaves the designer's resource background in place, and
      // any loading error is swallowed; the stretch test in the constructor measures the resource
      // image Fond, not this file.
      try
      {
        if (System.IO.File.Exists(Parametres.CurrentDirectory + "\\fond.png"))
          BackgroundImage = Image.FromFile(Parametres.CurrentDirectory + "\\fond.png");
      }
      catch { }
    }

    /// <summary>
    /// Chargement de l'installation
    /// </summary>
    private void ChargementInstallation()
    {
      // Chargement des types d'identifiants
      TypeIdentifiant.ChargementTypesParDefaut();
      // Chargement des listes de jours spéciaux
      ListeJoursSpeciaux.ChargementListeParDefaut();
      // Chargement des lecteurs
      Lecteurs.Chargement();
      // Chargement des événements
      TypeEvenements.Chargement();
      // Chargement des raccourcis
      ChargementRaccourcis();
      // Chargement des préférences
      Preferences.Chargement();
      // Purge des événements
      Evenements.PurgeEvenements();
      // Chargement du niveau de sécurité
      UpdateNiveauSecurite();

      // Compactage de la base de données
      mdlDatabase.CompactageBase(false);

      // A remote post only loads its client side: the technical tree is not built, so it keeps the
      // designer node, and UpdateDongle is not started from this path.
      if (CurrentInstallation.IsDistante)
      {
        SrvCom.ChargementPosteClient();
      }
      else
      {
        // Ouverture de la communication avec les centrales
        SrvCom.ChargementCentrales();
        // Chargement de l'arbre technique
        ChargementArbreTechnique();
      }
    }

    /// <summary>
    /// Quitte le logiciel
    /// </summary>
    private void ExitToolsStripMenuItem_Click(object sender, System.EventArgs e)
    {
      // Close raises FormClosing, where the FermetureLogiciel right decides whether the
      // application really ends or a session switch starts.
      Close();
    }

    /// <summary>
    /// Affiche ou cache la barre d'outils
    /// </summary>
    private void ToolBarToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      // btnBarreOutils has CheckOnClick, so Checked already holds the new state when this Click
      // handler runs.
      toolStrip.Visible = btnBarreOutils.Checked;
    }

    /// <summary>
    /// Affiche ou cache la barre d'états
    /// </summary>
    private void StatusBarToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      // CheckOnClick is set on this item too, so the bar follows the new check state.
      statusStrip.Visible = statusBarToolStripMenuItem.Checked;
    }

    /// <summary>
    /// Cascade les fenêtres
    /// </summary>
    private void CascadeToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      LayoutMdi(MdiLayout.Cascade);
    }

    /// <summary>
    /// Aligne les fenêtres à la verticale
    /// </summary>
    private void TileVerticalToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      LayoutMdi(MdiLayout.TileVertical);
    }

    /// <summary>
    /// Aligne les fenêtres à l'horizontale
    /// </summary>
    private void TileHorizontalToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      LayoutMdi(MdiLayout.TileHorizontal);
    }
    /// <summary>
    /// Réorganise les icônes
    /// </summary>
    private void ArrangeIconsToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      LayoutMdi(MdiLayout.ArrangeIcons);
    }

    /// <summary>
    /// Ferme toutes les fenêtres ouvertes
    /// </summary>
    private void CloseAllToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      CloseAll();
    }

    /// <summary>
    /// Ferme toutes les fenêtres ouvertes
    /// </summary>
    private void CloseAll()
    {
      // Each MDI child is asked to close. The tree panel is docked on the main form rather than
      // being an MDI child, so it is hidden separately.
      foreach (Form childForm in MdiChildren)
        childForm.Close();
      FermeArbreTechnique();
    }

    /// <summary>
    /// Veut-il vraiment fermer le logiciel ?
    /// </summary>
    private void MDIMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Fermeture des fenêtres ouvertes
      CloseAll();
      // Demande de fermer le logiciel
      if (Droits.IsAutorized("FermetureLogiciel"))
      {
        // The inherited formClosing flag is set, and communication is stopped, only on this
        // branch, where closing is allowed.
        formClosing = true;
        SrvCom.ArretCommunication();
      }
      else
      {
        // Without the right, closing turns into a session switch: the close is cancelled and the
        // logout flow runs, which loops until a login succeeds.
        e.Cancel = true;
        btnFermerSession.PerformClick();
      }
    }

    /// <summary>
    /// Affiche le menu déroulant
    /// </summary>
    private void btnTechnique_ButtonClick(object sender, EventArgs e)
    {
      // The main part of a split button raises only ButtonClick; opening the drop-down here makes
      // the whole button behave as a menu.
      btnTechnique.ShowDropDown();
    }

    /// <summary>
    /// Affiche le menu déroulant
    /// </summary>
    private void btnHorairesEtDroits_ButtonClick(object sender, EventArgs e)
    {
      btnHorairesEtDroits.ShowDropDown();
    }

    /// <summary>
    /// Affiche le menu déroulant
    /// </summary>
    private void btnUtilisateurs_ButtonClick(object sender, EventArgs e)
    {
      btnUtilisateurs.ShowDropDown();
    }

    /// <summary>
    /// Affiche le menu déroulant
    /// </summary>
    private void btnEvenements_ButtonClick(object sender, EventArgs e)
    {
      btnEvenements.ShowDropDown();
    }

    /// <summary>
    /// Affiche le menu déroulant
    /// </summary>
    private void btnAdministration_ButtonClick(object sender, EventArgs e)
    {
      btnAdministration.ShowDropDown();
    }

    /// <summary>
    /// Affiche le menu déroulant
    /// </summary>
    private void btnSynoptique_ButtonClick(object sender, EventArgs e)
    {
      btnSynoptique.ShowDropDown();
    }

    /// <summary>
    /// Affiche la configuration du site
    /// </summary>
    private void btnConfigurationSite_Click(object sender, System.EventArgs e)
    {
      AfficheConfigurationSite();
    }

    private void AfficheConfigurationSite()
    {
      // Showing the panel only changes visibility; the tree content was built during loading or by
      // a later rebuild.
      splitter1.Visible = true;
      panelGauche.Visible = true;
      Refresh();
    }

    /// <summary>
    /// Affiche l'état des équipements
    /// </summary>
    private void btnEtatEquipements_Click(object sender, System.EventArgs e)
    {
      AfficheEtatEquipements();
    }

    private void AfficheEtatEquipements()
    {
      FrmEtatEquipements frmEtatEquipements = new FrmEtatEquipements();
      // Show(this) makes the window owned rather than an MDI child, so CloseAll does not close it;
      // a new copy opens on each call.
      frmEtatEquipements.Show(this);
    }

    /// <summary>
    /// Rafraichit la fenêtre pour changer le curseur de la souris
    /// </summary>
    private void splitter1_SplitterMoved(object sender, SplitterEventArgs e)
    {
      // Shared by all three splitters; a full Refresh repaints the MDI area after a panel has been
      // resized.
      Refresh();
    }

    /// <summary>
    /// Ferme l'arbre technique
    /// </summary>
    private void btnFermerTreeConfig_Click(object sender, System.EventArgs e)
    {
      FermeArbreTechnique();
    }

    private void FermeArbreTechnique()
    {
      // Hides the panel and its splitter together so that no empty splitter bar is left docked.
      panelGauche.Visible = false;
      splitter1.Visible = false;
      Refresh();
    }

    /// <summary>
    /// Création d'une centrale
    /// </summary>
    private void créerUneCentrale_Click(object sender, System.EventArgs e)
    {
      CreationCentrale();
    }

    private void CreationCentrale()
    {
      // Passing null where modifierCentrale passes the selected node is how this file asks for a
      // new centrale; the site root node is handed over as the parent.
      FrmCentrale frmCentrale = new FrmCentrale(null, treeConfigurationSite.Nodes[0]);
      frmCentrale.Show(this);
    }

    /// <summary>
    /// Clic sur la souris dans l'arbre technique
    /// </summary>
    private void treeConfigurationSite_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      // Clicks outside the node label's horizontal span, such as on the expand glyph or the blank
      // part of the row, are ignored, so menus open only over the node text.
      Point pointMouse = e.Location;

      if (pointMouse.X < e.Node.Bounds.Left || pointMouse.X > e.Node.Bounds.Right)
        return;

      // Fixed folder names are matched exactly first. Item nodes are recognised in default by a
      // substring of their generated Name, such as Centrale3 or Lecteur12.
      switch (e.Node.Name)
      {
        case "Noeud0":
          SelectedNode = e.Node;
          MenuConfigurationSite.Show(Cursor.Position);
          break;
        case "ModulesPortes":
          SelectedNode = e.Node;
          MenuModulesPortes.Show(Cursor.Position);
          break;
        case "Automatismes":
          SelectedNode = e.Node;
          // Adding is allowed only with full control and while the folder holds fewer than 64
          // automatisms; with 64 children the item is disabled even under full control.
          btnAjouterAutomatisme.Enabled = Droits.IsTotalControl("FrmAutomatisme") ? e.Node.Nodes.Count < 64 : false;
          MenuAutomatismes.Show(Cursor.Position);
          break;
        case "Compteurs":
          SelectedNode = e.Node;
          // Same rule for counters with a limit of 32: with 31 children adding is still enabled,
          // with 32 it is not.
          btnAjouterCompteur.Enabled = Droits.IsTotalControl("FrmCompteur") ? e.Node.Nodes.Count < 32 : false;
          MenuCompteurs.Show(Cursor.Position);
          break;
        case "ModulesIN":
          SelectedNode = e.Node;
          MenuModulesIN.Show(Cursor.Position);
          break;
        case "ModulesOUT":
          SelectedNode = e.Node;
          MenuModulesOUT.Show(Cursor.Position);
          break;
        default:
          // The tests are independent, so a Name that matches several of them shows several menus
          // in turn; LecteursCentrale contains both Centrale and Lecteur.
          if (e.Node.Name.IndexOf("Centrale") != -1)
          {
            SelectedNode = e.Node;
            MenuCentrale.Show(Cursor.Position);
          }
          if (e.Node.Name.IndexOf("Lecteur") != -1)
          {
            SelectedNode = e.Node;
            MenuLecteur.Show(Cursor.Position);
          }
          if (e.Node.Name.IndexOf("Automatisme") != -1)
          {
            SelectedNode = e.Node;
            MenuAutomatisme.Show(Cursor.Position);
          }
          if (e.Node.Name.IndexOf("Compteur") != -1)
          {
            SelectedNode = e.Node;
            MenuCompteur.Show(Cursor.Position);
          }
          if (e.Node.Name.IndexOf("ModulePortes") != -1)
          {
            SelectedNode = e.Node;
            MenuModulePortes.Show(Cursor.Position);
          }
          break;
      }
    }

    /// <summary>
    /// Can be called from any thread: Control.Invoke runs UpdateNiveauSecurite synchronously on the
    /// UI thread. A failure, such as pBase still being null, is only written to the console.
    /// </summary>
    public static void MajNiveauSecurite()
    {
      try
      {
        pBase.Invoke(pBase.UpdateSecurityLevelDelegate);
      }
      catch (Exception ex) { Console.WriteLine(ex.ToString()); }
    }

    /// <summary>
    /// Chargement de l'arbre technique
    /// </summary>
    private void ChargementArbreTechnique()
    {
      // Rebuilds the whole tree from scratch, so Clear comes first and a second call does not
      // duplicate nodes. An error stops the build where it is and is written to the console, and
      // finally still expands whatever was built.
      try
      {
        treeConfigurationSite.Nodes.Clear();
        // Site
        treeConfigurationSite.Nodes.Add(Langues.GetTraduction("strConfigurationSite")).Name = "Noeud0";
        // The root site node uses image index 1 for both states, so selecting it does not change
        // its icon.
        treeConfigurationSite.Nodes[0].ImageIndex = 1;
        treeConfigurationSite.Nodes[0].SelectedImageIndex = 1;
        foreach (Centrale centrale in srvCommunication.lstCentrales)
        {
          // Centrale
          TreeNode nodeCentrale = new TreeNode(centrale.Libelle) { Tag = centrale.Index, Name = "Centrale" + centrale.Index, ImageIndex = 2, SelectedImageIndex = 2 };
          // Onglet Lecteurs
          TreeNode nodeLecteur = new TreeNode(Langues.GetTraduction("strLecteurs"), 3, 3) { Name = "LecteursCentrale", Tag = (int)0 };
          // Each centrale gets its four folders in a fixed order: LecteursCentrale at 0 (Tag 0),
          // ModulesPortes at 1, Automatismes at 2 and Compteurs at 3. GetNode(int, int) reaches
          // door modules through index 1, so this order must stay.
          nodeCentrale.Nodes.Add(nodeLecteur);
          // Modules portes
          TreeNode nodeModulesPortes = new TreeNode(Langues.GetTraduction("strModulesPortes"), 2, 2) { Name = "ModulesPortes" };
          nodeCentrale.Nodes.Add(nodeModulesPortes);
          // Automatismes
          nodeCentrale.Nodes.Add(Langues.GetTraduction("strAutomatismes")).Name = "Automatismes";
          // Compteurs
          TreeNode nodeCompteurs = new TreeNode(Langues.GetTraduction("strCompteurs"), 5, 5) { Name = "Compteurs" };
          nodeCentrale.Nodes.Add(nodeCompteurs);

          // Centrale nodes are attached under the root only after their folders exist, so the
          // later GetNode lookups by name find them.
          treeConfigurationSite.Nodes[0].Nodes.Add(nodeCentrale);
        }
        // Ajout des automatismes et des modules portes
        mdlDatabase db = new mdlDatabase();
        // One mdlDatabase object serves the three queries in turn and is closed once after the
        // last one; each query's rows are read to the end before the next Requete.
        db.Requete("SELECT IdAutomatisme,Libelle,IdCentrale FROM Automatismes");
        {
          TreeNode nodeAuto;
          // Each row becomes a node named Automatisme plus its id, with the id in Tag; a row whose
          // centrale has no node in the tree is skipped.
          while (db.Read())
          {
            nodeAuto = new TreeNode(db.GetString("Libelle"));
            nodeAuto.Tag = db.GetInt("IdAutomatisme");
            nodeAuto.Name = "Automatisme" + nodeAuto.Tag;
            TreeNode nodeCentrale = GetNode(db.GetInt("IdCentrale"), "Automatismes");
            if (nodeCentrale != null)
              nodeCentrale.Nodes.Add(nodeAuto);
          }
        }
        // Door modules come ordered by centrale and then by position, so siblings appear in
        // position order. They must exist before the reader loop, which hangs readers under
        // ModulePortes nodes.
        db.Requete("SELECT IdModulePortes,Libelle,IdCentrale FROM ModulesPortes ORDER BY IdCentrale, PositionCentrale");
        {
          TreeNode nodeModulesPortes;
          while (db.Read())
          {
            nodeModulesPortes = new TreeNode(db.GetString("Libelle"), 2, 2);
            nodeModulesPortes.Tag = db.GetInt("IdModulePortes");
            nodeModulesPortes.Name = "ModulePortes" + nodeModulesPortes.Tag;
            TreeNode nodeCentrale = GetNode(db.GetInt("IdCentrale"), "ModulesPortes");
            if (nodeCentrale != null)
              nodeCentrale.Nodes.Add(nodeModulesPortes);
          }
        }
        // Counters are ordered by their number within the centrale and get image 5 like their
        // folder.
        db.Requete("SELECT IdCompteur,Libelle,IdCentrale FROM Compteurs ORDER BY IdCentrale, IdCompteurCentrale");
        {
          TreeNode nodeCompteur;
          while (db.Read())
          {
            nodeCompteur = new TreeNode(db.GetString("Libelle"), 5, 5);
            nodeCompteur.Tag = db.GetInt("IdCompteur");
            nodeCompteur.Name = "Compteur" + nodeCompteur.Tag;
            TreeNode nodeCentrale = GetNode(db.GetInt("IdCentrale"), "Compteurs");
            if (nodeCentrale != null)
              nodeCentrale.Nodes.Add(nodeCompteur);
          }
        }
        db.Close();
        // Ajout des lecteurs
        foreach (Lecteur lecteur in Lecteurs.Liste)
        {
          // Readers come from the in-memory Lecteurs.Liste, not from the database. The icon
          // follows Actif (3 when active, 4 when inactive) and is copied to SelectedImageIndex so
          // that selecting the node keeps it.
          TreeNode nodeLecteur = new TreeNode(lecteur.Libelle) { Tag = lecteur.Index, Name = "Lecteur" + lecteur.Index, ImageIndex = lecteur.Actif ? 3 : 4 };
          nodeLecteur.SelectedImageIndex = nodeLecteur.ImageIndex;
          // IdModule 0 puts the reader directly in the centrale's LecteursCentrale folder; any
          // other value puts it under that door module's node.
          TreeNode nodeCentrale = GetNode(lecteur.IdCentrale, lecteur.IdModule);
          if (nodeCentrale != null)
            nodeCentrale.Nodes.Add(nodeLecteur);
        }
        // The dongle label and its timer are started here, once the reader count is known.
        UpdateDongle();
      }
      catch (Exception ex) { Console.WriteLine(ex.ToString()); }
      finally { treeConfigurationSite.ExpandAll(); }
    }

    /// <summary>
    /// Example: (3, 0) returns the LecteursCentrale folder of Centrale3, and (3, 7) returns
    /// ModulePortes7 under Centrale3's folder at index 1. A missing centrale makes the string
    /// indexer return null, the next .Nodes throws, and the catch turns that into null.
    /// </summary>
    private TreeNode GetNode(int idCentrale, int idModule)
    {
      try
      {
        if (idModule == 0)
          return treeConfigurationSite.Nodes[0].Nodes["Centrale" + idCentrale].Nodes["LecteursCentrale"];
        else
          return treeConfigurationSite.Nodes[0].Nodes["Centrale" + idCentrale].Nodes[1].Nodes["ModulePortes" + idModule];
      }
      catch { return null; }
    }

    /// <summary>
    /// Returns the named folder of a centrale, such as Automatismes or Compteurs. An unknown
    /// centrale throws on the null node and gives null; an unknown folder name gives null directly.
    /// </summary>
    private TreeNode GetNode(int idCentrale, string libelle)
    {
      try
      {
        return treeConfigurationSite.Nodes[0].Nodes["Centrale" + idCentrale].Nodes[libelle];
      }
      catch { return null; }
    }

    /// <summary>
    /// Modifie une centrale de l'arbre technique
    /// </summary>
    private void modifierCentrale_Click(object sender, System.EventArgs e)
    {
      // The clicked centrale node is passed as the item to edit, together with the root as the
      // parent.
      FrmCentrale frmCentrale = new FrmCentrale(SelectedNode, treeConfigurationSite.Nodes[0]);
      frmCentrale.Show(this);
    }
    /// <summary>
    /// Supprime une centrale
    /// </summary>
    private void supprimerCentrale_Click(object sender, System.EventArgs e)
    {
      if (MessageBox.Show(Langues.GetTraduction("strSuppressionCentrale"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo
          , MessageBoxIcon.Question) == DialogResult.Yes)
      {
        mdlDatabase db = new mdlDatabase();
        // The Tag is read before the node is removed, and the same index keys the database row,
        // the in-memory readers and the communication request.
        int index = (int)SelectedNode.Tag;
        db.RequeteBase("DELETE FROM Centrales WHERE IdCentrale = " + index);
        db.Close();
        Lecteurs.Remove(index);
        SelectedNode.Remove();
        // The communication side is told last, after the database, the reader list and the tree no
        // longer hold the centrale.
        SrvCom.DemandeSuppressionCentrale(index);
      }
    }

    /// <summary>
    /// Modifie un lecteur
    /// </summary>
    private void modifierLecteur_Click(object sender, EventArgs e)
    {
      // The selected reader node is passed so the form edits that reader.
      FrmLecteur frmLecteur = new FrmLecteur(SelectedNode);
      frmLecteur.Show(this);
    }

    /// <summary>
    /// A propos...
    /// </summary>
    private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
    {
      AboutBox1 aboutBox1 = new AboutBox1();
      // Modal: the main window waits until the about box closes.
      aboutBox1.ShowDialog();
    }

    /// <summary>
    /// Affiche la liste des identifiants
    /// </summary>
    private void btnVoirListeUtilisateurs_Click(object sender, System.EventArgs e)
    {
      AfficheUtilisateurs();
    }

    private void AfficheUtilisateurs()
    {
      FrmUtilisateurs frmUtilisateurs = new FrmUtilisateurs();
      frmUtilisateurs.Show(this);
    }

    /// <summary>
    /// Affiche la liste des identifiants
    /// </summary>
    private void btnIdentifiants_Click(object sender, System.EventArgs e)
    {
      AfficheIdentifiants();
    }

    private void AfficheIdentifiants()
    {
      FrmIdentifiants frmIdentifiants = new FrmIdentifiants();
      frmIdentifiants.Show(this);
    }

    /// <summary>
    /// Affiche le listing des identifiants
    /// </summary>
    private void btnListing_Click(object sender, System.EventArgs e)
    {
      AfficheListingUtilisateurs();
    }

    private void AfficheListingUtilisateurs()
    {
      FrmListing frmListing = new FrmListing();
      frmListing.Show(this);
    }

    /// <summary>
    /// Affiche la liste des groupes
    /// </summary>
    private void btnGroupes_Click(object sender, System.EventArgs e)
    {
      AfficheGroupes();
    }

    private void AfficheGroupes()
    {
      FrmGroupes frmGroupes = new FrmGroupes();
      frmGroupes.Show(this);
    }

    /// <summary>
    /// Affiche les plages horaires
    /// </summary>
    private void btnPlagesHoraires_Click(object sender, System.EventArgs e)
    {
      AffichePlagesHoraires();
    }

    private void AffichePlagesHoraires()
    {
      FrmPlages frmPlages = new FrmPlages();
      frmPlages.Show(this);
    }

    /// <summary>
    /// Affiche les listes des jours spéciaux
    /// </summary>
    private void btnListesJoursSpeciaux_Click(object sender, System.EventArgs e)
    {
      AfficheListesJoursSpeciaux();
    }

    private void AfficheListesJoursSpeciaux()
    {
      FrmListesJoursSpeciaux frmListesJoursSpeciaux = new FrmListesJoursSpeciaux();
      frmListesJoursSpeciaux.Show(this);
    }

    /// <summary>
    /// Affiche les jours fériés
    /// </summary>
    private void btnJoursFeries_Click(object sender, System.EventArgs e)
    {
      AfficheJoursFeries();
    }

    private void AfficheJoursFeries()
    {
      FrmJoursFeries frmJoursFeries = new FrmJoursFeries();
      // Opened with ShowDialog, unlike most list windows here, so the main window is blocked until
      // it closes.
      frmJoursFeries.ShowDialog();
    }

    /// <summary>
    /// Affiche la liste des événements enregistrés
    /// </summary>
    private void btnVoirEvenements_Click(object sender, System.EventArgs e)
    {
      AfficheEvenements();
    }

    private void AfficheEvenements()
    {
      FrmEvenements frmEvenements = new FrmEvenements();
      frmEvenements.Show(this);
    }

    /// <summary>
    /// Affiche la fenêtre de paramètrage des types d'événements
    /// </summary>
    private void btnParametrageEvenements_Click(object sender, EventArgs e)
    {
      FrmTypeEvenement frmTypeEvenement = new FrmTypeEvenement();
      // Modal, like the other settings dialogs opened from the Tools menu.
      frmTypeEvenement.ShowDialog();
    }

    /// <summary>
    /// Affiche l'historique des badgeages
    /// </summary>
    private void btnHistorique_Click(object sender, EventArgs e)
    {
      AfficheHistorique();
    }

    private void AfficheHistorique()
    {
      FrmHistorique frmHistorique = new FrmHistorique();
      frmHistorique.Show(this);
    }

    /// <summary>
    /// Edite le synoptique
    /// </summary>
    private void btnEditerSynoptique_Click(object sender, EventArgs e)
    {
      AfficheEditeurSynoptique();
    }

    private void AfficheEditeurSynoptique()
    {
      FrmEditionSynoptique frmEditionSynoptique = new FrmEditionSynoptique();
      frmEditionSynoptique.Show(this);
    }

    /// <summary>
    /// Affiche le synoptique
    /// </summary>
    private void btnOuvrirSynoptique_Click(object sender, EventArgs e)
    {
      // The menu button always opens plan 0; shortcuts can open another plan through GetIndexPlan.
      AfficheSynoptique(0);
    }

    private void AfficheSynoptique(int indexPlan)
    {
      FrmSynoptique frmSynoptique = new FrmSynoptique(indexPlan);
      frmSynoptique.Show(this);
    }

    /// <summary>
    /// Message du système Windows
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      // The centrales' clocks are updated first; then the message is passed on unchanged to the
      // default handling.
      if (m.Msg == WM_TIMECHANGE)
        srvCommunication.MajHeureCentrales();
      base.WndProc(ref m);
    }

    /// <summary>
    /// Fenêtre de mise à jour des centrales
    /// </summary>
    private void btnMajCentrales_Click(object sender, EventArgs e)
    {
      FrmMajCentrales frmMajCentrale = new FrmMajCentrales();
      frmMajCentrale.ShowDialog();
    }

    /// <summary>
    /// Fenêtre de mise à jour des modules
    /// </summary>
    private void btnMajModules_Click(object sender, EventArgs e)
    {
      FrmMajModules frmMajModules = new FrmMajModules();
      frmMajModules.ShowDialog();
    }

    /// <summary>
    /// Affiche les profils gestionnaires
    /// </summary>
    private void btnProfils_Click(object sender, EventArgs e)
    {
      AfficheProfilsGestionnaire();
    }

    private void AfficheProfilsGestionnaire()
    {
      FrmProfils frmProfils = new FrmProfils();
      frmProfils.Show(this);
    }

    /// <summary>
    /// Affiche les gestionnaires
    /// </summary>
    private void btnGestionnaires_Click(object sender, EventArgs e)
    {
      AfficheGestionnaires();
    }

    private void AfficheGestionnaires()
    {
      FrmGestionnaires frmGestionnaires = new FrmGestionnaires();
      frmGestionnaires.Show(this);
    }

    /// <summary>
    /// Mise à jour des droits utilisateurs
    /// </summary>
    private void MiseAJourDroits()
    {
      // Remote posts lose the technique and update menus entirely; the remaining groups below are
      // set the same way for both kinds of installation.
      if (CurrentInstallation.IsDistante)
      {
        btnTechnique.Visible = false;
        btnMisesAJour.Visible = false;
      }
      else
      {
        // Technique
        btnConfigurationSite.Visible = Droits.ConfigurationSite;
        // Creating and deleting a centrale share one total-control test, while modifying needs
        // only authorization.
        btnCreerUneCentrale.Enabled = Droits.IsTotalControl("FrmCentrale");
        modifierCentrale.Enabled = Droits.IsAutorized("FrmCentrale");
        supprimerCentrale.Enabled = btnCreerUneCentrale.Enabled;
        modifierLecteur.Enabled = Droits.IsAutorized("FrmLecteur");
        btnAjouterAutomatisme.Enabled = Droits.IsTotalControl("FrmAutomatisme");
        btnModifierAutomatisme.Enabled = Droits.IsAutorized("FrmAutomatisme");
        btnAjouterCompteur.Enabled = Droits.IsTotalControl("FrmCompteur");
        btnModifierCompteur.Enabled = Droits.IsAutorized("FrmCompteur");
        btnEtatEquipements.Visible = Droits.EtatEquipements;
        // Each top-level split button is visible when at least one of its items is, so a group
        // with no visible item is hidden.
        btnTechnique.Visible = Droits.ConfigurationSite || Droits.EtatEquipements;
        // IsLink makes the security label clickable; statusStrip_ItemClicked and shortcut window
        // code 16 both test it as the right.
        btnNiveauSecurite.IsLink = Droits.IsAutorized("FrmNiveauSecurite");
        // Mises à jour
        btnMajCentrales.Visible = Droits.MajCentrales;
        btnMajModules.Visible = Droits.MajCentrales;
        btnMajLogiciel.Visible = Droits.MajLogiciel;
        btnMisesAJour.Visible = Droits.MajCentrales || Droits.MajLogiciel;
      }

      // Horaires et droits
      btnPlagesHoraires.Visible = Droits.PlagesHoraires;
      btnJoursFeries.Visible = Droits.JoursFeries;
      btnListesJoursSpeciaux.Visible = Droits.ListesJoursSpeciaux;
      btnGroupes.Visible = Droits.Groupes;
      // On bools the | operator evaluates every operand and gives the same result as ||.
      btnHorairesEtDroits.Visible = Droits.PlagesHoraires | Droits.JoursFeries | Droits.ListesJoursSpeciaux | Droits.Groupes;
      // Utilsateurs
      btnIdentifiants.Visible = Droits.Identifiants;
      btnVoirListeUtilisateurs.Visible = Droits.VoirListeUtilisateurs;
      btnCreationUtilisateurs.Visible = Droits.CreationUtilisateurs;
      btnListing.Visible = Droits.Listing;
      btnRazAPB.Visible = Droits.RazAPB;
      btnUtilisateurs.Visible = Droits.Identifiants || Droits.VoirListeUtilisateurs || Droits.CreationUtilisateurs || Droits.Listing || Droits.RazAPB;
      // Evénements
      btnVoirEvenements.Visible = Droits.VoirEvenements;
      btnHistorique.Visible = Droits.Historique;
      btnEvenements.Visible = Droits.VoirEvenements || Droits.Historique;
      // Synoptique
      btnEditerSynoptique.Visible = Droits.EditerSynoptique;
      btnOuvrirSynoptique.Visible = Droits.OuvrirSynoptique;
      btnSynoptique.Visible = Droits.EditerSynoptique || Droits.OuvrirSynoptique;
      // Administration
      btnProfils.Visible = Droits.Profils;
      btnGestionnaires.Visible = Droits.Gestionnaires;
      btnAdministration.Visible = Droits.Profils || Droits.Gestionnaires;
      // Divers
      btnParametrageEvenements.Visible = Droits.IsAutorized("FrmTypesEvenements");
      // Quitter is only disabled, not hidden, so a user without the right still sees it greyed
      // out.
      btnQuitter.Enabled = Droits.IsAutorized("FermetureLogiciel");
      btnModifierMdp.Visible = CurrentInstallation.Gestionnaire.DroitChangerMdp;
      lblGestionnaire.Text = CurrentInstallation.Gestionnaire.ToString();
      // NotifyIcon.Text is limited to 63 characters, so a longer window title is cut.
      notifyIcon1.Text = Text.Length > 63 ? Text.Substring(0, 63) : Text;

      // Update repaints invalidated areas at once instead of waiting for the message loop.
      Update();
    }

    /// <summary>
    /// Chargement de la fenêtre
    /// </summary>
    private void MDIMain_Load(object sender, EventArgs e)
    {
      // Unless the resource value is default, the MdiClient (the area that hosts MDI children) is
      // recoloured: one special value maps to a fixed RGB colour, and any other value is read as a
      // known colour name.
      if (Properties.Resources.CouleurMenu != "default")
        foreach (Control ctrl in Controls)
          if (ctrl.GetType() == typeof(MdiClient))
            ctrl.BackColor = Properties.Resources.CouleurMenu == "Galvira" ? Color.FromArgb(27, 22, 28) : Color.FromName(Properties.Resources.CouleurMenu);

      // Rights are applied before the first-centrale check so that the menus match the signed-in
      // manager before any form opens.
      MiseAJourDroits();

      CreationPremiereCentrale();
    }

    private void CreationPremiereCentrale()
    {
      // Only a local installation with the site-configuration right goes further; remote posts and
      // other users see nothing happen.
      if (CurrentInstallation.IsDistante || !Droits.ConfigurationSite)
        return;

      // With no centrale at all, the tree is shown and the creation form opens at once on the root
      // node.
      if (srvCommunication.lstCentrales.Count == 0)
      {
        AfficheConfigurationSite();
        CreationCentrale();
      }
    }

    /// <summary>
    /// Affiche la fenêtre de commuatation d'utilisateur
    /// </summary>
    private void btnFermerSession_Click(object sender, EventArgs e)
    {
      // Fermeture des fenêtres ouvertes
      CloseAll();
      // Cache le menu
      Hide();
      // Affiche la télécommande
      if (!Preferences.TelecommandeSessionFermee)
        AfficheTelecommande(false);

      FrmSession frmSession = new FrmSession();
      // The login dialog is shown again until it returns OK, so closing or cancelling it cannot
      // leave the session closed; the main window stays hidden meanwhile.
      while (frmSession.ShowDialog() != DialogResult.OK) { }
      Show();
      BringToFront();
      // Rights are recomputed for the new manager; the tray icon hidden above is not switched back
      // on here.
      MiseAJourDroits();
    }

    /// <summary>
    /// Affiche la barre d'outils
    /// </summary>
    /// <param name="show"></param>
    private void AfficheBarreOutils(bool show)
    {
      // Keeps the menu check and the bar's visibility in step; the constructor calls it with the
      // saved preference.
      btnBarreOutils.Checked = show;
      toolStrip.Visible = show;
    }

    /// <summary>
    /// Affiche la liste des événements
    /// </summary>
    /// <param name="show"></param>
    private void AfficheListeEvenements(bool show)
    {
      // The panel and its splitter are toggled together, and the menu check mirrors them.
      btnListeEvenements.Checked = show;
      panelBas.Visible = show;
      splitter2.Visible = show;
      Refresh();
    }

    /// <summary>
    /// Fermeture de la liste des événements
    /// </summary>
    private void btnFermerListe_Click(object sender, EventArgs e)
    {
      AfficheListeEvenements(false);
    }

    /// <summary>
    /// Bouton pour afficher la liste des événements
    /// </summary>
    private void btnListeEvenements_Click(object sender, EventArgs e)
    {
      // btnListeEvenements has no CheckOnClick, so the new state is computed from Checked and
      // AfficheListeEvenements writes it back.
      AfficheListeEvenements(!btnListeEvenements.Checked);
    }

    /// <summary>
    /// Ajoute un événement à la liste qui s'affiche en bas de l'écran
    /// </summary>
    private void AddEvent(Evenement evenement)
    {
      // Runs on the UI thread through AjouteEvenement. The object array follows the grid's column
      // order: Date, Nature, Lecteur, Identifiant, Nom, Prenom, IdUtilisateur and ValIdentifiant.
      DataGridViewRowCollection lst = lstEvenements.Rows;

      // The visible Identifiant cell shows an empty string for 0, while ValIdentifiant keeps the
      // raw number; the date uses the culture's general format.
      lst.Insert(0, new object[]
      {
        evenement.Date.ToString("G"),
        TypeEvenements.GetLibelle(evenement.Nature),
        evenement.LibelleLecteur,
        evenement.Identifiant == 0 ? "" : evenement.Identifiant.ToString(),
        evenement.Nom,
        evenement.Prenom,
        evenement.IdUtilisateur,
        evenement.Identifiant
      });
      // Row 0 is the row just inserted, so it takes the colour set for its event nature.
      lstEvenements.SetRowColor(0, TypeEvenements.GetCouleur(evenement.Nature));
      // The newest event stays on top. Once an insert brings the count to 2001, RemoveLastRow
      // drops the oldest, so at most 2000 rows are kept.
      if (lstEvenements.RowCount > 2000)
        lstEvenements.RemoveLastRow();
      lstEvenements.SelectFirstRow();
    }

    /// <summary>
    /// Static entry for other code. Events are dropped while the window is hidden, for example
    /// during a session switch, or before any main window exists; otherwise AddEvent runs through
    /// the base form's InvokeMethod.
    /// </summary>
    public static void AjouteEvenement(Evenement evenement)
    {
      if (pBase != null && pBase.Visible)
        pBase.InvokeMethod(pBase.AddEventDelegate, new object[] { evenement });
    }

    /// <summary>
    /// Chargement des raccourcis
    /// </summary>
    private void ChargementRaccourcis()
    {
      // Called from ChargementInstallation during construction, before Preferences are loaded;
      // every stored shortcut is added as editable.
      mdlDatabase db = new mdlDatabase();
      db.Requete("SELECT * FROM Raccourcis");
      while (db.Read())
      {
        Raccourci raccourci = new Raccourci(db.GetInt("IdRaccourci"), db.GetString("Libelle"), db.GetInt("Type"), db.GetString("Parametre1"), db.GetString("Parametre2"), db.GetImage("ImageBouton"));
        AjouteRaccourci(raccourci, true);
      }
      db.Close();
    }

    /// <summary>
    /// Ajoute un raccourci dans le menu Raccourcis
    /// </summary>
    private void AjouteRaccourci(Raccourci raccourci, bool modifiable)
    {
      // Two separate items are built because a ToolStripItem belongs to one strip at a time. The
      // remote-control copy is never editable.
      lstRaccourcis.Items.Add(GetBoutonRaccourci(raccourci, modifiable));

      Telecommande.AjouteRaccourci(GetBoutonRaccourci(raccourci, false));
    }

    /// <summary>
    /// Transforme un raccourci en bouton
    /// </summary>
    /// <param name="raccourci"></param>
    /// <param name="modifiable"></param>
    /// <returns></returns>
    private ToolStripItem GetBoutonRaccourci(Raccourci raccourci, bool modifiable)
    {
      // Editable shortcuts are split buttons that all share the single MenuRaccourcis drop-down;
      // its OwnerItem tells the menu handler which button opened it.
      if (modifiable)
      {
        ToolStripSplitButton buttonSplit = new ToolStripSplitButton(raccourci.Libelle, raccourci.ImageBouton);
        // Tag carries the Raccourci itself; Raccourci_Click and the drop-down handler read it back
        // from there.
        buttonSplit.Tag = raccourci;
        buttonSplit.ImageAlign = ContentAlignment.MiddleLeft;
        buttonSplit.DropDown = MenuRaccourcis;
        buttonSplit.Click += new EventHandler(Raccourci_Click);

        return buttonSplit;
      }
      else
      {
        ToolStripButton button = new ToolStripButton(raccourci.Libelle, raccourci.ImageBouton);
        button.Tag = raccourci;
        button.ImageAlign = ContentAlignment.MiddleLeft;
        button.Click += new EventHandler(Raccourci_Click);

        return button;
      }
    }

    /// <summary>
    /// Decides from the current Droits whether the signed-in manager may run a shortcut. Reader
    /// commands are always allowed, and any unknown type is refused.
    /// </summary>
    private bool GetDroitRaccourci(Raccourci raccourci)
    {
      switch (raccourci.TypeRaccourci)
      {
        case Raccourci.Type.OuvrirFenetre: return GetDroitRaccourciOuvertureFenetre(raccourci.Parametre1);
        case Raccourci.Type.Creer: return GetDroitRaccourciCreation(raccourci.Parametre1);
        case Raccourci.Type.ApprendreIdentifiant: return Droits.CreationUtilisateurs;
        case Raccourci.Type.RechercherUtilisateur: return Droits.VoirListeUtilisateurs;
        case Raccourci.Type.Historique: return Droits.Historique;
        case Raccourci.Type.Listing: return Droits.Listing;
        case Raccourci.Type.CommandeLecteurs: return true;
        default: return false;
      }
    }

    /// <summary>
    /// Obtient le droit d'ouverture d'une fenêtre
    /// </summary>
    /// <param name="fenetre"></param>
    /// <returns></returns>
    private bool GetDroitRaccourciOuvertureFenetre(string fenetre)
    {
      // Codes 0 to 16 are the same as in OuvertureFenetre. A new window must be added to both
      // switches, or its shortcut is refused by the default false.
      switch (fenetre)
      {
        case "0": return Droits.ConfigurationSite;
        case "1": return Droits.EtatEquipements;
        case "2": return Droits.PlagesHoraires;
        case "3": return Droits.JoursFeries;
        case "4": return Droits.ListesJoursSpeciaux;
        case "5": return Droits.Groupes;
        case "6": return Droits.Identifiants;
        case "7": return Droits.VoirListeUtilisateurs;
        case "8": return Droits.CreationUtilisateurs;
        case "9": return Droits.Listing;
        case "10": return Droits.VoirEvenements;
        case "11": return Droits.Historique;
        case "12": return Droits.EditerSynoptique;
        case "13": return Droits.OuvrirSynoptique;
        case "14": return Droits.Profils;
        case "15": return Droits.Gestionnaires;
        // Code 16 has no Droits flag; it reuses btnNiveauSecurite.IsLink, which MiseAJourDroits
        // sets only for a local installation.
        case "16": return btnNiveauSecurite.IsLink;
        default: return false;
      }
    }

    /// <summary>
    /// Obtient le droit de création d'un élément
    /// </summary>
    /// <param name="parametre"></param>
    /// <returns></returns>
    private bool GetDroitRaccourciCreation(string parametre)
    {
      // Codes 0 to 6 match CreationElement, and each needs total control on the named right.
      switch (parametre)
      {
        case "0": return Droits.IsTotalControl("FrmGroupes");
        case "1": return Droits.IsTotalControl("FrmPlagesHoraires");
        case "2": return Droits.IsTotalControl("FrmListesJoursSpeciaux");
        case "3": return Droits.IsTotalControl("FrmIdentifiants");
        case "4": return Droits.IsTotalControl("FrmUtilisateurs");
        case "5": return Droits.IsTotalControl("FrmProfilsGestionnaires");
        case "6": return Droits.IsTotalControl("FrmGestionnaires");
        default: return false;
      }
    }

    /// <summary>
    /// Clic sur un raccourci
    /// </summary>
    private void Raccourci_Click(object sender, EventArgs e)
    {
      // A split button also raises Click when its arrow opens the drop-down. If the menu is
      // visible, the click is taken as a menu request and ignored.
      if (sender.GetType() == typeof(ToolStripSplitButton))
        if (((ToolStripSplitButton)sender).DropDown.Visible)
          return;
      ToolStripItem menu = (ToolStripItem)sender;
      Raccourci raccourci = (Raccourci)menu.Tag;

      // Rights are checked again at click time, because the shortcut bar shows every stored
      // shortcut whatever the rights.
      if (!GetDroitRaccourci(raccourci))
      {
        MessageBox.Show(Langues.GetTraduction("strDroitsInsuffisants"), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      switch (raccourci.TypeRaccourci)
      {
        case Raccourci.Type.OuvrirFenetre:
          OuvertureFenetre(raccourci.Parametre1, raccourci.Parametre2);
          break;
        case Raccourci.Type.Creer:
          CreationElement(raccourci.Parametre1);
          break;
        case Raccourci.Type.ApprendreIdentifiant:
          AfficheCreationUtilisateurs(true);
          break;
        case Raccourci.Type.RechercherUtilisateur:
          RechercheUtilisateur();
          break;
        case Raccourci.Type.Historique:
          ExecuteRequete(raccourci.Parametre1, raccourci.Parametre2);
          break;
        case Raccourci.Type.Listing:
          ExecuteRequeteListing(raccourci.Parametre1, raccourci.Parametre2);
          break;
        case Raccourci.Type.CommandeLecteurs:
          CommandeLecteurs(raccourci.Parametre1, raccourci.Parametre2);
          break;
        default: break;
      }
    }

    /// <summary>
    /// Ouverture d'une fenêtre
    /// </summary>
    private void OuvertureFenetre(string parametre1, string parametre2)
    {
      // Window codes stored in Parametre1; an unknown code does nothing.
      switch (parametre1)
      {
        case "0": AfficheConfigurationSite(); break;
        case "1": AfficheEtatEquipements(); break;
        case "2": AffichePlagesHoraires(); break;
        case "3": AfficheJoursFeries(); break;
        case "4": AfficheListesJoursSpeciaux(); break;
        case "5": AfficheGroupes(); break;
        case "6": AfficheIdentifiants(); break;
        case "7": AfficheUtilisateurs(); break;
        case "8": AfficheCreationUtilisateurs(false); break;
        case "9": AfficheListingUtilisateurs(); break;
        case "10": AfficheEvenements(); break;
        case "11": AfficheHistorique(); break;
        case "12": AfficheEditeurSynoptique(); break;
        // Only code 13 uses Parametre2, as the plan index.
        case "13": AfficheSynoptique(GetIndexPlan(parametre2)); break;
        case "14": AfficheProfilsGestionnaire(); break;
        case "15": AfficheGestionnaires(); break;
        case "16": AfficheNiveauSecurite(); break;
        default: break;
      }
    }

    /// <summary>
    /// int.Parse throws on null, non-numeric or out-of-range text, and all of these fall back to
    /// plan 0: 3 gives 3, and abc gives 0.
    /// </summary>
    private int GetIndexPlan(string paramatre)
    {
      try { return int.Parse(paramatre); }
      catch { return 0; }
    }

    /// <summary>
    /// Création d'un élément
    /// </summary>
    /// <param name="parametre"></param>
    private void CreationElement(string parametre)
    {
      // Each element is created through its edit form with id 0, and identifiers through their own
      // creation form; every one of these forms is modal.
      switch (parametre)
      {
        case "0": FrmGroupe frmGroupe = new FrmGroupe(0); frmGroupe.ShowDialog(); break;
        case "1": FrmPlage frmPlage = new FrmPlage(0); frmPlage.ShowDialog(); break;
        case "2": FrmListeJoursSpeciaux frmListeJoursSpeciaux = new FrmListeJoursSpeciaux(0); frmListeJoursSpeciaux.ShowDialog(); break;
        case "3": FrmCreationIdentifiants frmCreationIdentifiants = new FrmCreationIdentifiants(); frmCreationIdentifiants.ShowDialog(); break;
        case "4": FrmUtilisateur frmUtilisateur = new FrmUtilisateur(0); frmUtilisateur.ShowDialog(); break;
        case "5": FrmProfil frmProfil = new FrmProfil(0); frmProfil.ShowDialog(); break;
        case "6": FrmGestionnaire frmGestionnaire = new FrmGestionnaire(0); frmGestionnaire.ShowDialog(); break;
        default: break;
      }
    }

    /// <summary>
    /// Recherche un utilisateur
    /// </summary>
    private void RechercheUtilisateur()
    {
      // The search form is opened modally with true as its single argument.
      FrmRechercheUtilisateur frmRechercheUtilisateur = new FrmRechercheUtilisateur(true);
      frmRechercheUtilisateur.ShowDialog();
    }

    /// <summary>
    /// Execute la requête de l'historique des badgeages
    /// </summary>
    private void ExecuteRequete(string parametre1, string parametre2)
    {
      // The history form is built with true and asked to run the saved query with this window
      // passed along, rather than being shown empty.
      FrmHistorique frmHistorique = new FrmHistorique(true);
      frmHistorique.ExecutionRequete(parametre1, parametre2, this);
    }

    /// <summary>
    /// Execute la requête du listing des identifiants
    /// </summary>
    private void ExecuteRequeteListing(string parametre1, string parametre2)
    {
      // Same pattern as ExecuteRequete, applied to the identifier listing.
      FrmListing frmListing = new FrmListing(true);
      frmListing.ExecutionRequete(parametre1, parametre2, this);
    }

    /// <summary>
    /// Commandes sur les lecteurs directement
    /// </summary>
    private void CommandeLecteurs(string parametre1, string parametre2)
    {
      try
      {
        // A Parametre1 of 0 sends Parametre2 as a direct reader command. Any other value n writes
        // n - 1 into the Mode column of the current security level, for the readers listed in
        // Parametre2 or for all readers when it is -1, and then pushes the change to the
        // centrales.
        int index = int.Parse(parametre1);
        if (index == 0)
          srvCommunication.CommandeLecteurs(parametre2);
        else
        {
          mdlDatabase db = new mdlDatabase();
          // Example: NiveauSecurite 0, parametre1 3 and parametre2 4,x,7 build UPDATE Lecteurs SET
          // Mode1 = 2 WHERE IdLecteur IN (4,7).
          db.RequeteBase("UPDATE Lecteurs SET Mode" + (CurrentInstallation.NiveauSecurite + 1) + " = " + (index - 1) + (parametre2 == "-1" ? "" : " WHERE IdLecteur IN (" + GetListeIdentifiants(parametre2) + ")"));
          db.Close();
          srvCommunication.MajCentrales();
        }
      }
      catch (Exception ex) { Console.WriteLine(ex.Message); }
    }

    /// <summary>
    /// Ne garde que les identifiants numériques d'une liste séparée par des virgules
    /// </summary>
    private static string GetListeIdentifiants(string liste)
    {
      // Keeps only the entries that parse as int, trimmed and written back in plain form, so ' 4,
      // x,07' becomes '4,7'. null is treated as empty and gives an empty string.
      List<string> identifiants = new List<string>();
      foreach (string identifiant in (liste ?? "").Split(','))
      {
        int valeur;
        if (int.TryParse(identifiant.Trim(), out valeur))
          identifiants.Add(valeur.ToString());
      }
      return string.Join(",", identifiants);
    }

    /// <summary>
    /// Clic sur l'un des menus du raccourci
    /// </summary>
    private void Raccourci_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Le menu partagé donne le bouton qui l'a ouvert ; il se ferme avant la fenêtre qui suit
      ToolStripItem item = MenuRaccourcis.OwnerItem;
      MenuRaccourcis.Close();
      // The Tag of the owning split button holds its Raccourci. OwnerItem has been set either by
      // the drop-down itself or by lstRaccourcis_MouseDown.
      Raccourci raccourci = (Raccourci)item.Tag;

      if (e.ClickedItem == btnModifierRaccourci)
      {
        // Modification
        FrmRaccourci frmRaccourci = new FrmRaccourci(raccourci);
        // On OK only the side-bar button's text and image are refreshed; the remote-control copy
        // is not touched here.
        if (frmRaccourci.ShowDialog() == DialogResult.OK)
        {
          // Changement du nom du raccourci
          item.Text = frmRaccourci.Raccourci.Libelle;
          // Changement de l'image du raccourci
          item.Image = frmRaccourci.Raccourci.ImageBouton;
        }
      }
      else
        // Suppression
        if (MessageBox.Show(Langues.GetTraduction("strSuppressionRaccourci"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
        {
          // Only Yes deletes: the database row, the side-bar button and the remote-control copy,
          // found there by the shortcut index.
          mdlDatabase db = new mdlDatabase();
          db.RequeteBase("DELETE FROM Raccourcis WHERE IdRaccourci = " + raccourci.Index);
          db.Close();
          lstRaccourcis.Items.Remove(item);

          Telecommande.SupprimeRaccourci(raccourci.Index);
        }
    }

    /// <summary>
    /// Clic sur la barre des raccourcis : sous Mono, la flèche d'un raccourci n'ouvre pas son menu
    /// </summary>
    private void lstRaccourcis_MouseDown(object sender, MouseEventArgs e)
    {
      // Hit-tests the strip, and only a split button clicked outside ButtonBounds, that is on its
      // arrow, opens its drop-down here. OwnerItem is set first so that
      // Raccourci_DropDownItemClicked finds this button.
      ToolStripSplitButton bouton = lstRaccourcis.GetItemAt(e.Location) as ToolStripSplitButton;
      if (bouton != null && !bouton.ButtonBounds.Contains(e.Location))
      {
        MenuRaccourcis.OwnerItem = bouton;
        bouton.ShowDropDown();
      }
    }

    /// <summary>
    /// Bouton pour ajouter un raccourci
    /// </summary>
    private void btnAjouterRaccourci_Click(object sender, EventArgs e)
    {
      // The form starts from an empty Raccourci; a button is added only when the dialog returns
      // OK.
      FrmRaccourci frmRaccourci = new FrmRaccourci(new Raccourci());
      if (frmRaccourci.ShowDialog() == DialogResult.OK)
        AjouteRaccourci(frmRaccourci.Raccourci, true);
    }

    /// <summary>
    /// Affichage ou non des raccourcis
    /// </summary>
    private void btnAffichageRaccourcis_Click(object sender, EventArgs e)
    {
      // btnAffichageRaccourcis has no CheckOnClick either, so the toggle is computed from its
      // current check.
      AfficheRaccourcis(!btnAffichageRaccourcis.Checked);
    }

    /// <summary>
    /// Fermeture de la liste des raccourcis
    /// </summary>
    private void btnFermerRaccourcis_Click(object sender, EventArgs e)
    {
      AfficheRaccourcis(false);
    }

    /// <summary>
    /// Affichage ou non des raccourcis
    /// </summary>
    /// <param name="show"></param>
    private void AfficheRaccourcis(bool show)
    {
      // The strip and its splitter are toggled together, like the event panel.
      btnAffichageRaccourcis.Checked = show;
      lstRaccourcis.Visible = show;
      splitter3.Visible = show;
      Refresh();
    }

    /// <summary>
    /// Affichage ou non de la télécommande
    /// </summary>
    private void btnAffichageTelecommande_Click(object sender, EventArgs e)
    {
      AfficheTelecommande(!btnAffichageTelecommande.Checked);
    }

    /// <summary>
    /// Affiche la télécommande
    /// </summary>
    private void AfficheTelecommande(bool mode)
    {
      // mode switches only the tray icon and the menu check. True does not show the remote-control
      // window, which opens from the tray menu; false also hides it.
      notifyIcon1.Visible = mode;
      btnAffichageTelecommande.Checked = mode;
      if (!mode)
        Telecommande.Hide();
    }

    /// <summary>
    /// Masquer la télécommande
    /// </summary>
    private void btnMasquerTelecommande_Click(object sender, EventArgs e)
    {
      AfficheTelecommande(false);
    }

    /// <summary>
    /// Afficher la télécommande
    /// </summary>
    private void btnAfficherTelecommande_Click(object sender, EventArgs e)
    {
      // Shown from the tray menu; the window is created once with the form and reused.
      Telecommande.Show();
    }

    /// <summary>
    /// Création de nouveaux identifiants
    /// </summary>
    private void btnCreationUtilisateurs_Click(object sender, EventArgs e)
    {
      AfficheCreationUtilisateurs(false);
    }

    private void AfficheCreationUtilisateurs(bool modeApprentissage)
    {
      // true is the learning mode used by the ApprendreIdentifiant shortcut; the menu button and
      // window code 8 pass false.
      FrmAssistantCreationUtilisateurs frmAssistant = new FrmAssistantCreationUtilisateurs(modeApprentissage);
      frmAssistant.ShowDialog();
    }

    /// <summary>
    /// Affiche la fenêtre des préférences
    /// </summary>
    private void btnPreferences_Click(object sender, EventArgs e)
    {
      FrmPreferences frmPreferences = new FrmPreferences();
      frmPreferences.ShowDialog();
    }

    /// <summary>
    /// Clic sur un bouton de la barre d'états
    /// </summary>
    private void statusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // A click on the security label opens the dialog only while IsLink marks the right.
      if (e.ClickedItem == btnNiveauSecurite && btnNiveauSecurite.IsLink)
        AfficheNiveauSecurite();
    }

    private void AfficheNiveauSecurite()
    {
      FrmNiveauSecurite frmNiveauSecurite = new FrmNiveauSecurite();
      // The label is refreshed only when the dialog confirms with OK.
      if (frmNiveauSecurite.ShowDialog() == DialogResult.OK)
        UpdateNiveauSecurite();
    }

    /// <summary>
    /// Met à jour le niveau de sécurité
    /// </summary>
    private void UpdateNiveauSecurite()
    {
      // The level is shown one-based, so NiveauSecurite 0 displays as level 1, matching the Mode1
      // column that CommandeLecteurs writes for it.
      btnNiveauSecurite.Text = Langues.GetTraduction("strNiveauSecurite") + " " + (CurrentInstallation.NiveauSecurite + 1);
    }

    /// <summary>
    /// Met à jour le numéro de version
    /// </summary>
    private void UpdateDongle()
    {
      // Called after each tree build and on every timer tick. When the resource switch is "false"
      // the label is hidden and the timer never starts.
      if (Properties.Resources.GestionDongle == "false")
        lblVersion.Visible = false;
      else
      {
        // Example: a MaxLecteurs of 2 gives the name plus LIGHT, and 16 gives the name plus 16.
        lblVersion.Text = (CurrentInstallation.MaxLecteurs == 2 ? Properties.Resources.Nom + " LIGHT" : Properties.Resources.Nom + " " + CurrentInstallation.MaxLecteurs);
        // Over the limit, each call flips the colour between red and transparent on a 1 s timer,
        // so the label blinks and ErreurDongle stays set; within the limit the label is black and
        // rechecked every 10 s.
        if (Lecteurs.Liste.Count > CurrentInstallation.MaxLecteurs)
        {
          lblVersion.ForeColor = lblVersion.ForeColor == Color.Red ? Color.Transparent : Color.Red;
          timerDongle.Interval = 1000;
          CurrentInstallation.ErreurDongle = true;
        }
        else
        {
          lblVersion.ForeColor = Color.Black;
          timerDongle.Interval = 10000;
          CurrentInstallation.ErreurDongle = false;
        }
        // From the first call on, this overrides the designer interval of 15000 ms.
        timerDongle.Enabled = true;
      }
    }

    private void btnAjouterModulePortes_Click(object sender, EventArgs e)
    {
      // The ModulesPortes folder that was clicked is passed as the parent of the new module.
      FrmModulePortes frmModulePortes = new FrmModulePortes(null, SelectedNode);
      frmModulePortes.Show(this);
    }

    private void btnModifierModulePortes_Click(object sender, EventArgs e)
    {
      // For an existing module, the module node comes first and its folder second, the same shape
      // as for automatisms and counters.
      FrmModulePortes frmModulePortes = new FrmModulePortes(SelectedNode, SelectedNode.Parent);
      frmModulePortes.Show(this);
    }

    private void btnSupprimerModulePortes_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Langues.GetTraduction("strSuppressionModule"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        mdlDatabase db = new mdlDatabase();
        // Parent.Parent is the centrale node, whose Tag is the centrale index. The doors delete
        // reads Lecteurs in a subquery, so it must run before that module's readers are deleted.
        db.RequeteBase("DELETE FROM Portes WHERE IdCentrale = " + SelectedNode.Parent.Parent.Tag + " AND PositionCentrale IN (SELECT PositionCentrale FROM Lecteurs WHERE IdModule = " + SelectedNode.Tag + ")");
        db.RequeteBase("DELETE FROM Lecteurs WHERE IdModule = " + SelectedNode.Tag);
        db.RequeteBase("DELETE FROM ModulesPortes WHERE IdModulePortes = " + SelectedNode.Tag);
        db.Close();
        // The in-memory readers and the tree follow the database, and then the whole configuration
        // is pushed to the centrales.
        Lecteurs.RemoveModule((int)SelectedNode.Tag);
        SelectedNode.Remove();

        srvCommunication.MajCentrales();
      }
    }

    /// <summary>
    /// Création d'une automatisme
    /// </summary>
    private void btnAjouterAutomatisme_Click(object sender, EventArgs e)
    {
      FrmAutomatisme frmAutomatisme = new FrmAutomatisme(null, SelectedNode);
      frmAutomatisme.Show(this);
    }

    /// <summary>
    /// Modification d'une automatisme
    /// </summary>
    private void btnModifierAutomatisme_Click(object sender, EventArgs e)
    {
      FrmAutomatisme frmAutomatisme = new FrmAutomatisme(SelectedNode, SelectedNode.Parent);
      frmAutomatisme.Show(this);
    }

    /// <summary>
    /// Supprime une automatisme
    /// </summary>
    private void btnSupprimerAutomatisme_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Langues.GetTraduction("strSuppressionAutomatisme"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        mdlDatabase db = new mdlDatabase();
        // The automatism id comes from the node Tag; the node is removed after the database and
        // before the centrales are updated.
        db.RequeteBase("DELETE FROM Automatismes WHERE IdAutomatisme = " + SelectedNode.Tag);
        db.Close();
        SelectedNode.Remove();

        srvCommunication.MajCentrales();
      }
    }

    /// <summary>
    /// Création d'un compteur
    /// </summary>
    private void btnAjouterCompteur_Click(object sender, EventArgs e)
    {
      FrmCompteur frmCompteur = new FrmCompteur(null, SelectedNode);
      frmCompteur.Show(this);
    }

    /// <summary>
    /// Modification d'un compteur
    /// </summary>
    private void btnModifierCompteur_Click(object sender, EventArgs e)
    {
      FrmCompteur frmCompteur = new FrmCompteur(SelectedNode, SelectedNode.Parent);
      frmCompteur.Show(this);
    }

    /// <summary>
    /// Suppression d'un compteur
    /// </summary>
    private void btnSupprimerCompteur_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Langues.GetTraduction("strSuppressionCompteur"), Langues.GetTraduction("strConfirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        mdlDatabase db = new mdlDatabase();
        db.RequeteBase("DELETE FROM Compteurs WHERE IdCompteur = " + SelectedNode.Tag);
        db.Close();
        // Both Tags are read before SelectedNode.Remove(), which detaches the node so that Parent
        // is no longer available. The counter is removed on its centrale through GestionCompteur
        // rather than by a full MajCentrales.
        int indexCentrale = (int)SelectedNode.Parent.Parent.Tag;
        int idCompteur = (int)SelectedNode.Tag;
        srvCommunication.GestionCompteur(indexCentrale, new Compteur(idCompteur, 0, 0), false, false, true);
        SelectedNode.Remove();
      }
    }

    /// <summary>
    /// Changement de mot de passe
    /// </summary>
    private void btnModifierMdp_Click(object sender, EventArgs e)
    {
      FrmModificationMdp mdp = new FrmModificationMdp();
      mdp.ShowDialog();
    }

    /// <summary>
    /// Raz anti-passback
    /// </summary>
    private void btnRazAPB_Click(object sender, EventArgs e)
    {
      if (MessageBox.Show(Langues.GetTraduction("strDemandeRazAPB"), "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        mdlDatabase db = new mdlDatabase();
        // 3 - FlagRazAPB swaps 1 and 2 (and turns 0 into 3) for every user, and Presence is
        // cleared for all users; MajCentrales then sends the change.
        db.Requete("UPDATE Utilisateurs SET FlagRazAPB = 3 - FlagRazAPB, Presence = 0");
        db.Close();
        srvCommunication.MajCentrales();
      }
    }

    private void timerDongle_Tick(object sender, EventArgs e)
    {
      // Each tick re-runs the check, which also keeps the over-limit blink going.
      UpdateDongle();
    }

    private void btnMajLogiciel_Click(object sender, EventArgs e)
    {
      // Only shows the translated message; no version lookup runs here.
      MessageBox.Show(Langues.GetTraduction("strAucuneNouvelleVersion"), "", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Ouvre l'aide du logiciel
    /// </summary>
    private void btnAide_Click(object sender, EventArgs e)
    {
      // Any start failure, such as a missing file or no associated program, is ignored; the menu
      // item is shown only if the file existed when the window was built.
      try { System.Diagnostics.Process.Start(Parametres.FichierAide); }
      catch { }
    }

    #endregion

    #region Code généré par le Concepteur Windows Form

    /// <summary>
    /// Holds the non-control components created with it (context menus, timer, tray icon, image
    /// list and tooltip) so that Dispose releases them.
    /// </summary>
    private IContainer components;
    private MenuStrip menuStrip;
    private ToolStrip toolStrip;
    private ToolStripMenuItem tileHorizontalToolStripMenuItem;
    private ToolStripMenuItem fileMenu;
    private ToolStripMenuItem btnQuitter;
    private ToolStripMenuItem viewMenu;
    private ToolStripMenuItem btnBarreOutils;
    private ToolStripMenuItem statusBarToolStripMenuItem;
    private ToolStripMenuItem btnOutils;
    private ToolStripMenuItem btnPreferences;
    private ToolStripMenuItem windowsMenu;
    private ToolStripMenuItem cascadeToolStripMenuItem;
    private ToolStripMenuItem tileVerticalToolStripMenuItem;
    private ToolStripMenuItem closeAllToolStripMenuItem;
    private ToolStripMenuItem arrangeIconsToolStripMenuItem;
    private ToolTip toolTip;
    private ToolStripSplitButton btnHorairesEtDroits;
    private ToolStripMenuItem btnPlagesHoraires;
    private ToolStripMenuItem btnListesJoursSpeciaux;
    private ToolStripSplitButton btnTechnique;
    private ToolStripMenuItem btnConfigurationSite;
    private ToolStripMenuItem btnEtatEquipements;
    private ToolStripMenuItem btnGroupes;
    private ToolStripSplitButton btnUtilisateurs;
    private ToolStripMenuItem btnVoirListeUtilisateurs;
    private ToolStripSplitButton btnEvenements;
    private ToolStripMenuItem btnVoirEvenements;
    private ToolStripMenuItem btnHistorique;
    private ToolStripSplitButton btnAdministration;
    private ToolStripMenuItem btnProfils;
    private ToolStripMenuItem btnGestionnaires;
    private Panel panelGauche;
    private Splitter splitter1;
    /// <summary>
    /// Technical tree; node Names such as Centrale3 or ModulePortes7 are the keys used by GetNode
    /// and by the click dispatch.
    /// </summary>
    private TreeView treeConfigurationSite;
    private ToolStripMenuItem btnCreerUneCentrale;
    private ContextMenuStrip MenuConfigurationSite;
    private ContextMenuStrip MenuCentrale;
    private ToolStripMenuItem modifierCentrale;
    private ToolStripMenuItem supprimerCentrale;
    private ContextMenuStrip MenuLecteur;
    private ToolStripMenuItem modifierLecteur;
    private ContextMenuStrip MenuAutomatismes;
    private ToolStripMenuItem btnAjouterAutomatisme;
    private ContextMenuStrip MenuModulesIN;
    private ToolStripMenuItem ajouterModule10Entrees;
    private ContextMenuStrip MenuModulesOUT;
    private ToolStripMenuItem btnAjouterModuleEntree;
    private ToolStrip toolStrip1;
    private ToolStripButton btnFermerTreeConfig;
    private ImageList imageList1;
    private ToolStripMenuItem btnIdentifiants;
    private ToolStripMenuItem btnParametrageEvenements;
    private ToolStripSplitButton btnSynoptique;
    private ToolStripMenuItem btnEditerSynoptique;
    private ToolStripMenuItem btnOuvrirSynoptique;
    private ToolStripMenuItem btnMisesAJour;
    private ToolStripMenuItem btnMajCentrales;
    private ToolStripMenuItem btnMajLogiciel;
    private ToolStripMenuItem btnFermerSession;
    private ToolStripMenuItem btnListeEvenements;
    /// <summary>
    /// Vertical shortcut bar; its first two items are the close and add entries, and loaded
    /// shortcuts are appended after them.
    /// </summary>
    private ToolStrip lstRaccourcis;
    private Splitter splitter3;
    private StatusStrip statusStrip;
    private Panel panelBas;
    /// <summary>
    /// Bottom event grid, filled only by AddEvent with the newest row on top.
    /// </summary>
    private ucDataGridView lstEvenements;
    private ToolStrip toolStrip2;
    private ToolStripButton btnFermerListe;
    private Splitter splitter2;
    private ToolStripLabel btnAjouterRaccourci;
    private ToolStripMenuItem btnAffichageRaccourcis;
    private ToolStripButton btnFermerRaccourcis;
    /// <summary>
    /// Single drop-down shared by every editable shortcut button.
    /// </summary>
    private ContextMenuStrip MenuRaccourcis;
    private ToolStripMenuItem btnModifierRaccourci;
    private ToolStripMenuItem btnSupprimerRaccourci;
    /// <summary>
    /// Tray icon whose context menu shows or hides the remote-control window.
    /// </summary>
    private NotifyIcon notifyIcon1;
    private ContextMenuStrip MenuTelecommande;
    private ToolStripMenuItem btnMasquerTelecommande;
    private ToolStripMenuItem btnAfficherTelecommande;
    private ToolStripMenuItem btnCreationUtilisateurs;
    private ToolStripMenuItem btnJoursFeries;
    private ToolStripStatusLabel btnNiveauSecurite;
    private ToolStripMenuItem btnListing;
    private ContextMenuStrip MenuAutomatisme;
    private ToolStripMenuItem btnModifierAutomatisme;
    private ToolStripMenuItem btnSupprimerAutomatisme;
    private ContextMenuStrip MenuCompteurs;
    private ToolStripMenuItem btnAjouterCompteur;
    private ContextMenuStrip MenuCompteur;
    private ToolStripMenuItem btnModifierCompteur;
    private ToolStripMenuItem btnSupprimerCompteur;
    private ToolStripMenuItem btnModifierMdp;
    private ToolStripStatusLabel lblGestionnaire;
    private ToolStripMenuItem btnAffichageTelecommande;
    private ToolStripMenuItem btnRazAPB;
    private ContextMenuStrip MenuModulesPortes;
    private ToolStripMenuItem btnAjouterModulePortes;
    private ContextMenuStrip MenuModulePortes;
    private ToolStripMenuItem btnModifierModulePortes;
    private ToolStripMenuItem btnSupprimerModulePortes;
    /// <summary>
    /// Column order matters: AddEvent inserts rows as plain object arrays in this same order.
    /// </summary>
    private DataGridViewTextBoxColumn Date;
    private DataGridViewTextBoxColumn Nature;
    private DataGridViewTextBoxColumn Lecteur;
    private DataGridViewTextBoxColumn Identifiant;
    private DataGridViewTextBoxColumn Nom;
    private DataGridViewTextBoxColumn Prenom;
    private DataGridViewTextBoxColumn IdUtilisateur;
    private DataGridViewTextBoxColumn ValIdentifiant;
    private ToolStripStatusLabel lblVersion;
    /// <summary>
    /// Interval and enabled state are set by UpdateDongle at run time.
    /// </summary>
    private Timer timerDongle;
    private ToolStripMenuItem btnMajModules;
    private ToolStripMenuItem helpMenu;
    private ToolStripMenuItem btnAide;
    private ToolStripMenuItem aboutToolStripMenuItem;

    /// <summary>
    /// Releases the components container when disposing, then lets the base form release itself and
    /// its controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer-built layout: it creates each control, wires the handlers above and takes most
    /// property values from the form's resources. menuStrip lists MDI children under windowsMenu,
    /// and all three splitters share splitter1_SplitterMoved. The order of Controls.Add sets the
    /// docking order, so reordering changes which bar or panel takes an edge first.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIMain));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      this.menuStrip = new System.Windows.Forms.MenuStrip();
      this.fileMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.btnModifierMdp = new System.Windows.Forms.ToolStripMenuItem();
      this.btnFermerSession = new System.Windows.Forms.ToolStripMenuItem();
      this.btnQuitter = new System.Windows.Forms.ToolStripMenuItem();
      this.viewMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.btnBarreOutils = new System.Windows.Forms.ToolStripMenuItem();
      this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.btnListeEvenements = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAffichageRaccourcis = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAffichageTelecommande = new System.Windows.Forms.ToolStripMenuItem();
      this.btnOutils = new System.Windows.Forms.ToolStripMenuItem();
      this.btnParametrageEvenements = new System.Windows.Forms.ToolStripMenuItem();
      this.btnPreferences = new System.Windows.Forms.ToolStripMenuItem();
      this.windowsMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.cascadeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tileVerticalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.tileHorizontalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.closeAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.arrangeIconsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.btnMisesAJour = new System.Windows.Forms.ToolStripMenuItem();
      this.btnMajCentrales = new System.Windows.Forms.ToolStripMenuItem();
      this.btnMajModules = new System.Windows.Forms.ToolStripMenuItem();
      this.btnMajLogiciel = new System.Windows.Forms.ToolStripMenuItem();
      this.helpMenu = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAide = new System.Windows.Forms.ToolStripMenuItem();
      this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.btnTechnique = new System.Windows.Forms.ToolStripSplitButton();
      this.btnConfigurationSite = new System.Windows.Forms.ToolStripMenuItem();
      this.btnEtatEquipements = new System.Windows.Forms.ToolStripMenuItem();
      this.btnHorairesEtDroits = new System.Windows.Forms.ToolStripSplitButton();
      this.btnPlagesHoraires = new System.Windows.Forms.ToolStripMenuItem();
      this.btnJoursFeries = new System.Windows.Forms.ToolStripMenuItem();
      this.btnListesJoursSpeciaux = new System.Windows.Forms.ToolStripMenuItem();
      this.btnGroupes = new System.Windows.Forms.ToolStripMenuItem();
      this.btnUtilisateurs = new System.Windows.Forms.ToolStripSplitButton();
      this.btnIdentifiants = new System.Windows.Forms.ToolStripMenuItem();
      this.btnVoirListeUtilisateurs = new System.Windows.Forms.ToolStripMenuItem();
      this.btnCreationUtilisateurs = new System.Windows.Forms.ToolStripMenuItem();
      this.btnListing = new System.Windows.Forms.ToolStripMenuItem();
      this.btnRazAPB = new System.Windows.Forms.ToolStripMenuItem();
      this.btnEvenements = new System.Windows.Forms.ToolStripSplitButton();
      this.btnVoirEvenements = new System.Windows.Forms.ToolStripMenuItem();
      this.btnHistorique = new System.Windows.Forms.ToolStripMenuItem();
      this.btnSynoptique = new System.Windows.Forms.ToolStripSplitButton();
      this.btnEditerSynoptique = new System.Windows.Forms.ToolStripMenuItem();
      this.btnOuvrirSynoptique = new System.Windows.Forms.ToolStripMenuItem();
      this.btnAdministration = new System.Windows.Forms.ToolStripSplitButton();
      this.btnProfils = new System.Windows.Forms.ToolStripMenuItem();
      this.btnGestionnaires = new System.Windows.Forms.ToolStripMenuItem();
      this.toolTip = new System.Windows.Forms.ToolTip(this.components);
      this.panelGauche = new System.Windows.Forms.Panel();
      this.treeConfigurationSite = new System.Windows.Forms.TreeView();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.btnFermerTreeConfig = new System.Windows.Forms.ToolStripButton();
      this.splitter1 = new System.Windows.Forms.Splitter();
      this.MenuConfigurationSite = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnCreerUneCentrale = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuCentrale = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.modifierCentrale = new System.Windows.Forms.ToolStripMenuItem();
      this.supprimerCentrale = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuLecteur = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.modifierLecteur = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuAutomatismes = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnAjouterAutomatisme = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuModulesIN = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ajouterModule10Entrees = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuModulesOUT = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnAjouterModuleEntree = new System.Windows.Forms.ToolStripMenuItem();
      this.lstRaccourcis = new System.Windows.Forms.ToolStrip();
      this.btnFermerRaccourcis = new System.Windows.Forms.ToolStripButton();
      this.btnAjouterRaccourci = new System.Windows.Forms.ToolStripLabel();
      this.splitter3 = new System.Windows.Forms.Splitter();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.btnNiveauSecurite = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblGestionnaire = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblVersion = new System.Windows.Forms.ToolStripStatusLabel();
      this.panelBas = new System.Windows.Forms.Panel();
      this.lstEvenements = new ucDataGridView();
      this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Nature = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Lecteur = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Identifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Nom = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.Prenom = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.IdUtilisateur = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ValIdentifiant = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.toolStrip2 = new System.Windows.Forms.ToolStrip();
      this.btnFermerListe = new System.Windows.Forms.ToolStripButton();
      this.splitter2 = new System.Windows.Forms.Splitter();
      this.MenuRaccourcis = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnModifierRaccourci = new System.Windows.Forms.ToolStripMenuItem();
      this.btnSupprimerRaccourci = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuTelecommande = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnAfficherTelecommande = new System.Windows.Forms.ToolStripMenuItem();
      this.btnMasquerTelecommande = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuAutomatisme = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnModifierAutomatisme = new System.Windows.Forms.ToolStripMenuItem();
      this.btnSupprimerAutomatisme = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuCompteurs = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnAjouterCompteur = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuCompteur = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnModifierCompteur = new System.Windows.Forms.ToolStripMenuItem();
      this.btnSupprimerCompteur = new System.Windows.Forms.ToolStripMenuItem();
      this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
      this.MenuModulesPortes = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnAjouterModulePortes = new System.Windows.Forms.ToolStripMenuItem();
      this.MenuModulePortes = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.btnModifierModulePortes = new System.Windows.Forms.ToolStripMenuItem();
      this.btnSupprimerModulePortes = new System.Windows.Forms.ToolStripMenuItem();
      this.timerDongle = new System.Windows.Forms.Timer(this.components);
      this.menuStrip.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.panelGauche.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.MenuConfigurationSite.SuspendLayout();
      this.MenuCentrale.SuspendLayout();
      this.MenuLecteur.SuspendLayout();
      this.MenuAutomatismes.SuspendLayout();
      this.MenuModulesIN.SuspendLayout();
      this.MenuModulesOUT.SuspendLayout();
      this.lstRaccourcis.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.panelBas.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lstEvenements)).BeginInit();
      this.toolStrip2.SuspendLayout();
      this.MenuRaccourcis.SuspendLayout();
      this.MenuTelecommande.SuspendLayout();
      this.MenuAutomatisme.SuspendLayout();
      this.MenuCompteurs.SuspendLayout();
      this.MenuCompteur.SuspendLayout();
      this.MenuModulesPortes.SuspendLayout();
      this.MenuModulePortes.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip
      // 
      this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.fileMenu,
      this.viewMenu,
      this.btnOutils,
      this.windowsMenu,
      this.btnMisesAJour,
      this.helpMenu});
      resources.ApplyResources(this.menuStrip, "menuStrip");
      this.menuStrip.MdiWindowListItem = this.windowsMenu;
      this.menuStrip.Name = "menuStrip";
      // 
      // fileMenu
      // 
      this.fileMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnModifierMdp,
      this.btnFermerSession,
      this.btnQuitter});
      resources.ApplyResources(this.fileMenu, "fileMenu");
      this.fileMenu.Name = "fileMenu";
      // 
      // btnModifierMdp
      // 
      this.btnModifierMdp.Name = "btnModifierMdp";
      resources.ApplyResources(this.btnModifierMdp, "btnModifierMdp");
      this.btnModifierMdp.Click += new System.EventHandler(this.btnModifierMdp_Click);
      // 
      // btnFermerSession
      // 
      this.btnFermerSession.Name = "btnFermerSession";
      resources.ApplyResources(this.btnFermerSession, "btnFermerSession");
      this.btnFermerSession.Click += new System.EventHandler(this.btnFermerSession_Click);
      // 
      // btnQuitter
      // 
      this.btnQuitter.Name = "btnQuitter";
      resources.ApplyResources(this.btnQuitter, "btnQuitter");
      this.btnQuitter.Click += new System.EventHandler(this.ExitToolsStripMenuItem_Click);
      // 
      // viewMenu
      // 
      this.viewMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnBarreOutils,
      this.statusBarToolStripMenuItem,
      this.btnListeEvenements,
      this.btnAffichageRaccourcis,
      this.btnAffichageTelecommande});
      this.viewMenu.Name = "viewMenu";
      resources.ApplyResources(this.viewMenu, "viewMenu");
      // 
      // btnBarreOutils
      // 
      this.btnBarreOutils.Checked = true;
      this.btnBarreOutils.CheckOnClick = true;
      this.btnBarreOutils.CheckState = System.Windows.Forms.CheckState.Checked;
      this.btnBarreOutils.Name = "btnBarreOutils";
      resources.ApplyResources(this.btnBarreOutils, "btnBarreOutils");
      this.btnBarreOutils.Click += new System.EventHandler(this.ToolBarToolStripMenuItem_Click);
      // 
      // statusBarToolStripMenuItem
      // 
      this.statusBarToolStripMenuItem.Checked = true;
      this.statusBarToolStripMenuItem.CheckOnClick = true;
      this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
      this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
      resources.ApplyResources(this.statusBarToolStripMenuItem, "statusBarToolStripMenuItem");
      this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.StatusBarToolStripMenuItem_Click);
      // 
      // btnListeEvenements
      // 
      this.btnListeEvenements.Checked = true;
      this.btnListeEvenements.CheckState = System.Windows.Forms.CheckState.Checked;
      this.btnListeEvenements.Name = "btnListeEvenements";
      resources.ApplyResources(this.btnListeEvenements, "btnListeEvenements");
      this.btnListeEvenements.Click += new System.EventHandler(this.btnListeEvenements_Click);
      // 
      // btnAffichageRaccourcis
      // 
      this.btnAffichageRaccourcis.Checked = true;
      this.btnAffichageRaccourcis.CheckState = System.Windows.Forms.CheckState.Checked;
      this.btnAffichageRaccourcis.Name = "btnAffichageRaccourcis";
      resources.ApplyResources(this.btnAffichageRaccourcis, "btnAffichageRaccourcis");
      this.btnAffichageRaccourcis.Click += new System.EventHandler(this.btnAffichageRaccourcis_Click);
      // 
      // btnAffichageTelecommande
      // 
      this.btnAffichageTelecommande.Checked = true;
      this.btnAffichageTelecommande.CheckState = System.Windows.Forms.CheckState.Checked;
      this.btnAffichageTelecommande.Name = "btnAffichageTelecommande";
      resources.ApplyResources(this.btnAffichageTelecommande, "btnAffichageTelecommande");
      this.btnAffichageTelecommande.Click += new System.EventHandler(this.btnAffichageTelecommande_Click);
      // 
      // btnOutils
      // 
      this.btnOutils.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnParametrageEvenements,
      this.btnPreferences});
      this.btnOutils.Name = "btnOutils";
      resources.ApplyResources(this.btnOutils, "btnOutils");
      // 
      // btnParametrageEvenements
      // 
      this.btnParametrageEvenements.Name = "btnParametrageEvenements";
      resources.ApplyResources(this.btnParametrageEvenements, "btnParametrageEvenements");
      this.btnParametrageEvenements.Click += new System.EventHandler(this.btnParametrageEvenements_Click);
      // 
      // btnPreferences
      // 
      this.btnPreferences.Name = "btnPreferences";
      resources.ApplyResources(this.btnPreferences, "btnPreferences");
      this.btnPreferences.Click += new System.EventHandler(this.btnPreferences_Click);
      // 
      // windowsMenu
      // 
      this.windowsMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.cascadeToolStripMenuItem,
      this.tileVerticalToolStripMenuItem,
      this.tileHorizontalToolStripMenuItem,
      this.closeAllToolStripMenuItem,
      this.arrangeIconsToolStripMenuItem});
      this.windowsMenu.Name = "windowsMenu";
      resources.ApplyResources(this.windowsMenu, "windowsMenu");
      // 
      // cascadeToolStripMenuItem
      // 
      this.cascadeToolStripMenuItem.Name = "cascadeToolStripMenuItem";
      resources.ApplyResources(this.cascadeToolStripMenuItem, "cascadeToolStripMenuItem");
      this.cascadeToolStripMenuItem.Click += new System.EventHandler(this.CascadeToolStripMenuItem_Click);
      // 
      // tileVerticalToolStripMenuItem
      // 
      this.tileVerticalToolStripMenuItem.Name = "tileVerticalToolStripMenuItem";
      resources.ApplyResources(this.tileVerticalToolStripMenuItem, "tileVerticalToolStripMenuItem");
      this.tileVerticalToolStripMenuItem.Click += new System.EventHandler(this.TileVerticalToolStripMenuItem_Click);
      // 
      // tileHorizontalToolStripMenuItem
      // 
      this.tileHorizontalToolStripMenuItem.Name = "tileHorizontalToolStripMenuItem";
      resources.ApplyResources(this.tileHorizontalToolStripMenuItem, "tileHorizontalToolStripMenuItem");
      this.tileHorizontalToolStripMenuItem.Click += new System.EventHandler(this.TileHorizontalToolStripMenuItem_Click);
      // 
      // closeAllToolStripMenuItem
      // 
      this.closeAllToolStripMenuItem.Name = "closeAllToolStripMenuItem";
      resources.ApplyResources(this.closeAllToolStripMenuItem, "closeAllToolStripMenuItem");
      this.closeAllToolStripMenuItem.Click += new System.EventHandler(this.CloseAllToolStripMenuItem_Click);
      // 
      // arrangeIconsToolStripMenuItem
      // 
      this.arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
      resources.ApplyResources(this.arrangeIconsToolStripMenuItem, "arrangeIconsToolStripMenuItem");
      this.arrangeIconsToolStripMenuItem.Click += new System.EventHandler(this.ArrangeIconsToolStripMenuItem_Click);
      // 
      // btnMisesAJour
      // 
      this.btnMisesAJour.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnMajCentrales,
      this.btnMajModules,
      this.btnMajLogiciel});
      this.btnMisesAJour.Name = "btnMisesAJour";
      resources.ApplyResources(this.btnMisesAJour, "btnMisesAJour");
      // 
      // btnMajCentrales
      // 
      this.btnMajCentrales.Name = "btnMajCentrales";
      resources.ApplyResources(this.btnMajCentrales, "btnMajCentrales");
      this.btnMajCentrales.Click += new System.EventHandler(this.btnMajCentrales_Click);
      // 
      // btnMajModules
      // 
      this.btnMajModules.Name = "btnMajModules";
      resources.ApplyResources(this.btnMajModules, "btnMajModules");
      this.btnMajModules.Click += new System.EventHandler(this.btnMajModules_Click);
      // 
      // btnMajLogiciel
      // 
      this.btnMajLogiciel.Name = "btnMajLogiciel";
      resources.ApplyResources(this.btnMajLogiciel, "btnMajLogiciel");
      this.btnMajLogiciel.Click += new System.EventHandler(this.btnMajLogiciel_Click);
      // 
      // helpMenu
      // 
      this.helpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnAide,
      this.aboutToolStripMenuItem});
      this.helpMenu.Name = "helpMenu";
      resources.ApplyResources(this.helpMenu, "helpMenu");
      // 
      // btnAide
      // 
      resources.ApplyResources(this.btnAide, "btnAide");
      this.btnAide.Name = "btnAide";
      this.btnAide.Click += new System.EventHandler(this.btnAide_Click);
      // 
      // aboutToolStripMenuItem
      // 
      this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
      resources.ApplyResources(this.aboutToolStripMenuItem, "aboutToolStripMenuItem");
      this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
      // 
      // toolStrip
      // 
      this.toolStrip.ImageScalingSize = new System.Drawing.Size(48, 48);
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnTechnique,
      this.btnHorairesEtDroits,
      this.btnUtilisateurs,
      this.btnEvenements,
      this.btnSynoptique,
      this.btnAdministration});
      resources.ApplyResources(this.toolStrip, "toolStrip");
      this.toolStrip.Name = "toolStrip";
      // 
      // btnTechnique
      // 
      this.btnTechnique.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnConfigurationSite,
      this.btnEtatEquipements});
      this.btnTechnique.Image = global::Visor.Properties.Resources.MenuTechnique;
      resources.ApplyResources(this.btnTechnique, "btnTechnique");
      this.btnTechnique.Name = "btnTechnique";
      this.btnTechnique.ButtonClick += new System.EventHandler(this.btnTechnique_ButtonClick);
      // 
      // btnConfigurationSite
      // 
      this.btnConfigurationSite.Name = "btnConfigurationSite";
      resources.ApplyResources(this.btnConfigurationSite, "btnConfigurationSite");
      this.btnConfigurationSite.Click += new System.EventHandler(this.btnConfigurationSite_Click);
      // 
      // btnEtatEquipements
      // 
      this.btnEtatEquipements.Name = "btnEtatEquipements";
      resources.ApplyResources(this.btnEtatEquipements, "btnEtatEquipements");
      this.btnEtatEquipements.Click += new System.EventHandler(this.btnEtatEquipements_Click);
      // 
      // btnHorairesEtDroits
      // 
      this.btnHorairesEtDroits.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnPlagesHoraires,
      this.btnJoursFeries,
      this.btnListesJoursSpeciaux,
      this.btnGroupes});
      this.btnHorairesEtDroits.Image = global::Visor.Properties.Resources.MenuHorairesEtDroits;
      resources.ApplyResources(this.btnHorairesEtDroits, "btnHorairesEtDroits");
      this.btnHorairesEtDroits.Name = "btnHorairesEtDroits";
      this.btnHorairesEtDroits.ButtonClick += new System.EventHandler(this.btnHorairesEtDroits_ButtonClick);
      // 
      // btnPlagesHoraires
      // 
      this.btnPlagesHoraires.Name = "btnPlagesHoraires";
      resources.ApplyResources(this.btnPlagesHoraires, "btnPlagesHoraires");
      this.btnPlagesHoraires.Click += new System.EventHandler(this.btnPlagesHoraires_Click);
      // 
      // btnJoursFeries
      // 
      this.btnJoursFeries.Name = "btnJoursFeries";
      resources.ApplyResources(this.btnJoursFeries, "btnJoursFeries");
      this.btnJoursFeries.Click += new System.EventHandler(this.btnJoursFeries_Click);
      // 
      // btnListesJoursSpeciaux
      // 
      this.btnListesJoursSpeciaux.Name = "btnListesJoursSpeciaux";
      resources.ApplyResources(this.btnListesJoursSpeciaux, "btnListesJoursSpeciaux");
      this.btnListesJoursSpeciaux.Click += new System.EventHandler(this.btnListesJoursSpeciaux_Click);
      // 
      // btnGroupes
      // 
      this.btnGroupes.Name = "btnGroupes";
      resources.ApplyResources(this.btnGroupes, "btnGroupes");
      this.btnGroupes.Click += new System.EventHandler(this.btnGroupes_Click);
      // 
      // btnUtilisateurs
      // 
      this.btnUtilisateurs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnIdentifiants,
      this.btnVoirListeUtilisateurs,
      this.btnCreationUtilisateurs,
      this.btnListing,
      this.btnRazAPB});
      this.btnUtilisateurs.Image = global::Visor.Properties.Resources.MenuUtilisateurs;
      resources.ApplyResources(this.btnUtilisateurs, "btnUtilisateurs");
      this.btnUtilisateurs.Name = "btnUtilisateurs";
      this.btnUtilisateurs.ButtonClick += new System.EventHandler(this.btnUtilisateurs_ButtonClick);
      // 
      // btnIdentifiants
      // 
      this.btnIdentifiants.Name = "btnIdentifiants";
      resources.ApplyResources(this.btnIdentifiants, "btnIdentifiants");
      this.btnIdentifiants.Click += new System.EventHandler(this.btnIdentifiants_Click);
      // 
      // btnVoirListeUtilisateurs
      // 
      this.btnVoirListeUtilisateurs.Name = "btnVoirListeUtilisateurs";
      resources.ApplyResources(this.btnVoirListeUtilisateurs, "btnVoirListeUtilisateurs");
      this.btnVoirListeUtilisateurs.Click += new System.EventHandler(this.btnVoirListeUtilisateurs_Click);
      // 
      // btnCreationUtilisateurs
      // 
      this.btnCreationUtilisateurs.Name = "btnCreationUtilisateurs";
      resources.ApplyResources(this.btnCreationUtilisateurs, "btnCreationUtilisateurs");
      this.btnCreationUtilisateurs.Click += new System.EventHandler(this.btnCreationUtilisateurs_Click);
      // 
      // btnListing
      // 
      this.btnListing.Name = "btnListing";
      resources.ApplyResources(this.btnListing, "btnListing");
      this.btnListing.Click += new System.EventHandler(this.btnListing_Click);
      // 
      // btnRazAPB
      // 
      this.btnRazAPB.Name = "btnRazAPB";
      resources.ApplyResources(this.btnRazAPB, "btnRazAPB");
      this.btnRazAPB.Click += new System.EventHandler(this.btnRazAPB_Click);
      // 
      // btnEvenements
      // 
      this.btnEvenements.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnVoirEvenements,
      this.btnHistorique});
      this.btnEvenements.Image = global::Visor.Properties.Resources.MenuEvenements;
      resources.ApplyResources(this.btnEvenements, "btnEvenements");
      this.btnEvenements.Name = "btnEvenements";
      this.btnEvenements.ButtonClick += new System.EventHandler(this.btnEvenements_ButtonClick);
      // 
      // btnVoirEvenements
      // 
      this.btnVoirEvenements.Name = "btnVoirEvenements";
      resources.ApplyResources(this.btnVoirEvenements, "btnVoirEvenements");
      this.btnVoirEvenements.Click += new System.EventHandler(this.btnVoirEvenements_Click);
      // 
      // btnHistorique
      // 
      this.btnHistorique.Name = "btnHistorique";
      resources.ApplyResources(this.btnHistorique, "btnHistorique");
      this.btnHistorique.Click += new System.EventHandler(this.btnHistorique_Click);
      // 
      // btnSynoptique
      // 
      this.btnSynoptique.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnEditerSynoptique,
      this.btnOuvrirSynoptique});
      this.btnSynoptique.Image = global::Visor.Properties.Resources.MenuSynoptique;
      resources.ApplyResources(this.btnSynoptique, "btnSynoptique");
      this.btnSynoptique.Name = "btnSynoptique";
      this.btnSynoptique.ButtonClick += new System.EventHandler(this.btnSynoptique_ButtonClick);
      // 
      // btnEditerSynoptique
      // 
      this.btnEditerSynoptique.Name = "btnEditerSynoptique";
      resources.ApplyResources(this.btnEditerSynoptique, "btnEditerSynoptique");
      this.btnEditerSynoptique.Click += new System.EventHandler(this.btnEditerSynoptique_Click);
      // 
      // btnOuvrirSynoptique
      // 
      this.btnOuvrirSynoptique.Name = "btnOuvrirSynoptique";
      resources.ApplyResources(this.btnOuvrirSynoptique, "btnOuvrirSynoptique");
      this.btnOuvrirSynoptique.Click += new System.EventHandler(this.btnOuvrirSynoptique_Click);
      // 
      // btnAdministration
      // 
      this.btnAdministration.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnProfils,
      this.btnGestionnaires});
      this.btnAdministration.Image = global::Visor.Properties.Resources.MenuAdmin;
      resources.ApplyResources(this.btnAdministration, "btnAdministration");
      this.btnAdministration.Name = "btnAdministration";
      this.btnAdministration.ButtonClick += new System.EventHandler(this.btnAdministration_ButtonClick);
      // 
      // btnProfils
      // 
      this.btnProfils.Name = "btnProfils";
      resources.ApplyResources(this.btnProfils, "btnProfils");
      this.btnProfils.Click += new System.EventHandler(this.btnProfils_Click);
      // 
      // btnGestionnaires
      // 
      this.btnGestionnaires.Name = "btnGestionnaires";
      resources.ApplyResources(this.btnGestionnaires, "btnGestionnaires");
      this.btnGestionnaires.Click += new System.EventHandler(this.btnGestionnaires_Click);
      // 
      // panelGauche
      // 
      this.panelGauche.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelGauche.Controls.Add(this.treeConfigurationSite);
      this.panelGauche.Controls.Add(this.toolStrip1);
      resources.ApplyResources(this.panelGauche, "panelGauche");
      this.panelGauche.Name = "panelGauche";
      // 
      // treeConfigurationSite
      // 
      this.treeConfigurationSite.BorderStyle = System.Windows.Forms.BorderStyle.None;
      resources.ApplyResources(this.treeConfigurationSite, "treeConfigurationSite");
      this.treeConfigurationSite.ImageList = this.imageList1;
      this.treeConfigurationSite.ItemHeight = 20;
      this.treeConfigurationSite.Name = "treeConfigurationSite";
      this.treeConfigurationSite.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
      ((System.Windows.Forms.TreeNode)(resources.GetObject("treeConfigurationSite.Nodes")))});
      this.treeConfigurationSite.ShowRootLines = false;
      this.treeConfigurationSite.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeConfigurationSite_NodeMouseClick);
      // 
      // imageList1
      // 
      this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
      resources.ApplyResources(this.imageList1, "imageList1");
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnFermerTreeConfig});
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.Name = "toolStrip1";
      // 
      // btnFermerTreeConfig
      // 
      this.btnFermerTreeConfig.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.btnFermerTreeConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnFermerTreeConfig, "btnFermerTreeConfig");
      this.btnFermerTreeConfig.Name = "btnFermerTreeConfig";
      this.btnFermerTreeConfig.Click += new System.EventHandler(this.btnFermerTreeConfig_Click);
      // 
      // splitter1
      // 
      resources.ApplyResources(this.splitter1, "splitter1");
      this.splitter1.Name = "splitter1";
      this.splitter1.TabStop = false;
      this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
      // 
      // MenuConfigurationSite
      // 
      this.MenuConfigurationSite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnCreerUneCentrale});
      this.MenuConfigurationSite.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuConfigurationSite, "MenuConfigurationSite");
      // 
      // btnCreerUneCentrale
      // 
      this.btnCreerUneCentrale.Name = "btnCreerUneCentrale";
      resources.ApplyResources(this.btnCreerUneCentrale, "btnCreerUneCentrale");
      this.btnCreerUneCentrale.Click += new System.EventHandler(this.créerUneCentrale_Click);
      // 
      // MenuCentrale
      // 
      this.MenuCentrale.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.modifierCentrale,
      this.supprimerCentrale});
      this.MenuCentrale.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuCentrale, "MenuCentrale");
      // 
      // modifierCentrale
      // 
      this.modifierCentrale.Name = "modifierCentrale";
      resources.ApplyResources(this.modifierCentrale, "modifierCentrale");
      this.modifierCentrale.Click += new System.EventHandler(this.modifierCentrale_Click);
      // 
      // supprimerCentrale
      // 
      this.supprimerCentrale.Name = "supprimerCentrale";
      resources.ApplyResources(this.supprimerCentrale, "supprimerCentrale");
      this.supprimerCentrale.Click += new System.EventHandler(this.supprimerCentrale_Click);
      // 
      // MenuLecteur
      // 
      this.MenuLecteur.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.modifierLecteur});
      this.MenuLecteur.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuLecteur, "MenuLecteur");
      // 
      // modifierLecteur
      // 
      this.modifierLecteur.Name = "modifierLecteur";
      resources.ApplyResources(this.modifierLecteur, "modifierLecteur");
      this.modifierLecteur.Click += new System.EventHandler(this.modifierLecteur_Click);
      // 
      // MenuAutomatismes
      // 
      this.MenuAutomatismes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnAjouterAutomatisme});
      this.MenuAutomatismes.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuAutomatismes, "MenuAutomatismes");
      // 
      // btnAjouterAutomatisme
      // 
      this.btnAjouterAutomatisme.Name = "btnAjouterAutomatisme";
      resources.ApplyResources(this.btnAjouterAutomatisme, "btnAjouterAutomatisme");
      this.btnAjouterAutomatisme.Click += new System.EventHandler(this.btnAjouterAutomatisme_Click);
      // 
      // MenuModulesIN
      // 
      this.MenuModulesIN.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.ajouterModule10Entrees});
      this.MenuModulesIN.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuModulesIN, "MenuModulesIN");
      // 
      // ajouterModule10Entrees
      // 
      resources.ApplyResources(this.ajouterModule10Entrees, "ajouterModule10Entrees");
      this.ajouterModule10Entrees.Name = "ajouterModule10Entrees";
      // 
      // MenuModulesOUT
      // 
      this.MenuModulesOUT.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnAjouterModuleEntree});
      this.MenuModulesOUT.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuModulesOUT, "MenuModulesOUT");
      // 
      // btnAjouterModuleEntree
      // 
      resources.ApplyResources(this.btnAjouterModuleEntree, "btnAjouterModuleEntree");
      this.btnAjouterModuleEntree.Name = "btnAjouterModuleEntree";
      // 
      // lstRaccourcis
      // 
      resources.ApplyResources(this.lstRaccourcis, "lstRaccourcis");
      this.lstRaccourcis.ImageScalingSize = new System.Drawing.Size(32, 32);
      this.lstRaccourcis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnFermerRaccourcis,
      this.btnAjouterRaccourci});
      this.lstRaccourcis.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
      this.lstRaccourcis.Name = "lstRaccourcis";
      this.lstRaccourcis.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lstRaccourcis_MouseDown);
      // 
      // btnFermerRaccourcis
      // 
      this.btnFermerRaccourcis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnFermerRaccourcis, "btnFermerRaccourcis");
      this.btnFermerRaccourcis.Name = "btnFermerRaccourcis";
      this.btnFermerRaccourcis.Click += new System.EventHandler(this.btnFermerRaccourcis_Click);
      // 
      // btnAjouterRaccourci
      // 
      this.btnAjouterRaccourci.IsLink = true;
      this.btnAjouterRaccourci.Name = "btnAjouterRaccourci";
      resources.ApplyResources(this.btnAjouterRaccourci, "btnAjouterRaccourci");
      this.btnAjouterRaccourci.Click += new System.EventHandler(this.btnAjouterRaccourci_Click);
      // 
      // splitter3
      // 
      resources.ApplyResources(this.splitter3, "splitter3");
      this.splitter3.Name = "splitter3";
      this.splitter3.TabStop = false;
      this.splitter3.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
      // 
      // statusStrip
      // 
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnNiveauSecurite,
      this.lblGestionnaire,
      this.lblVersion});
      resources.ApplyResources(this.statusStrip, "statusStrip");
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.statusStrip_ItemClicked);
      // 
      // btnNiveauSecurite
      // 
      this.btnNiveauSecurite.BackColor = System.Drawing.Color.Transparent;
      this.btnNiveauSecurite.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.btnNiveauSecurite.IsLink = true;
      this.btnNiveauSecurite.Name = "btnNiveauSecurite";
      resources.ApplyResources(this.btnNiveauSecurite, "btnNiveauSecurite");
      // 
      // lblGestionnaire
      // 
      this.lblGestionnaire.BackColor = System.Drawing.Color.Transparent;
      this.lblGestionnaire.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
      this.lblGestionnaire.Name = "lblGestionnaire";
      resources.ApplyResources(this.lblGestionnaire, "lblGestionnaire");
      // 
      // lblVersion
      // 
      this.lblVersion.BackColor = System.Drawing.Color.Transparent;
      this.lblVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
      this.lblVersion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.lblVersion.Name = "lblVersion";
      resources.ApplyResources(this.lblVersion, "lblVersion");
      // 
      // panelBas
      // 
      this.panelBas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panelBas.Controls.Add(this.lstEvenements);
      this.panelBas.Controls.Add(this.toolStrip2);
      resources.ApplyResources(this.panelBas, "panelBas");
      this.panelBas.Name = "panelBas";
      // 
      // lstEvenements
      // 
      this.lstEvenements.AllowUserToAddRows = false;
      this.lstEvenements.AllowUserToDeleteRows = false;
      this.lstEvenements.AllowUserToResizeRows = false;
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.lstEvenements.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
      this.lstEvenements.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.lstEvenements.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
      this.Date,
      this.Nature,
      this.Lecteur,
      this.Identifiant,
      this.Nom,
      this.Prenom,
      this.IdUtilisateur,
      this.ValIdentifiant});
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
      dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
      dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
      this.lstEvenements.DefaultCellStyle = dataGridViewCellStyle2;
      resources.ApplyResources(this.lstEvenements, "lstEvenements");
      this.lstEvenements.MultiSelect = false;
      this.lstEvenements.Name = "lstEvenements";
      this.lstEvenements.ReadOnly = true;
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
      dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
      dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
      dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
      dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
      dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
      this.lstEvenements.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
      this.lstEvenements.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      // 
      // Date
      // 
      resources.ApplyResources(this.Date, "Date");
      this.Date.Name = "Date";
      this.Date.ReadOnly = true;
      // 
      // Nature
      // 
      resources.ApplyResources(this.Nature, "Nature");
      this.Nature.Name = "Nature";
      this.Nature.ReadOnly = true;
      // 
      // Lecteur
      // 
      resources.ApplyResources(this.Lecteur, "Lecteur");
      this.Lecteur.Name = "Lecteur";
      this.Lecteur.ReadOnly = true;
      // 
      // Identifiant
      // 
      resources.ApplyResources(this.Identifiant, "Identifiant");
      this.Identifiant.Name = "Identifiant";
      this.Identifiant.ReadOnly = true;
      // 
      // Nom
      // 
      resources.ApplyResources(this.Nom, "Nom");
      this.Nom.Name = "Nom";
      this.Nom.ReadOnly = true;
      // 
      // Prenom
      // 
      resources.ApplyResources(this.Prenom, "Prenom");
      this.Prenom.Name = "Prenom";
      this.Prenom.ReadOnly = true;
      // 
      // IdUtilisateur
      // 
      resources.ApplyResources(this.IdUtilisateur, "IdUtilisateur");
      this.IdUtilisateur.Name = "IdUtilisateur";
      this.IdUtilisateur.ReadOnly = true;
      // 
      // ValIdentifiant
      // 
      resources.ApplyResources(this.ValIdentifiant, "ValIdentifiant");
      this.ValIdentifiant.Name = "ValIdentifiant";
      this.ValIdentifiant.ReadOnly = true;
      // 
      // toolStrip2
      // 
      this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnFermerListe});
      resources.ApplyResources(this.toolStrip2, "toolStrip2");
      this.toolStrip2.Name = "toolStrip2";
      // 
      // btnFermerListe
      // 
      this.btnFermerListe.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.btnFermerListe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      resources.ApplyResources(this.btnFermerListe, "btnFermerListe");
      this.btnFermerListe.Name = "btnFermerListe";
      this.btnFermerListe.Click += new System.EventHandler(this.btnFermerListe_Click);
      // 
      // splitter2
      // 
      resources.ApplyResources(this.splitter2, "splitter2");
      this.splitter2.Name = "splitter2";
      this.splitter2.TabStop = false;
      this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
      // 
      // MenuRaccourcis
      // 
      this.MenuRaccourcis.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnModifierRaccourci,
      this.btnSupprimerRaccourci});
      this.MenuRaccourcis.Name = "MenuRaccourcis";
      resources.ApplyResources(this.MenuRaccourcis, "MenuRaccourcis");
      this.MenuRaccourcis.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.Raccourci_DropDownItemClicked);
      // 
      // btnModifierRaccourci
      // 
      this.btnModifierRaccourci.Name = "btnModifierRaccourci";
      resources.ApplyResources(this.btnModifierRaccourci, "btnModifierRaccourci");
      // 
      // btnSupprimerRaccourci
      // 
      this.btnSupprimerRaccourci.Name = "btnSupprimerRaccourci";
      resources.ApplyResources(this.btnSupprimerRaccourci, "btnSupprimerRaccourci");
      // 
      // MenuTelecommande
      // 
      this.MenuTelecommande.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnAfficherTelecommande,
      this.btnMasquerTelecommande});
      this.MenuTelecommande.Name = "MenuTelecommande";
      resources.ApplyResources(this.MenuTelecommande, "MenuTelecommande");
      // 
      // btnAfficherTelecommande
      // 
      this.btnAfficherTelecommande.Name = "btnAfficherTelecommande";
      resources.ApplyResources(this.btnAfficherTelecommande, "btnAfficherTelecommande");
      this.btnAfficherTelecommande.Click += new System.EventHandler(this.btnAfficherTelecommande_Click);
      // 
      // btnMasquerTelecommande
      // 
      this.btnMasquerTelecommande.Name = "btnMasquerTelecommande";
      resources.ApplyResources(this.btnMasquerTelecommande, "btnMasquerTelecommande");
      this.btnMasquerTelecommande.Click += new System.EventHandler(this.btnMasquerTelecommande_Click);
      // 
      // MenuAutomatisme
      // 
      this.MenuAutomatisme.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnModifierAutomatisme,
      this.btnSupprimerAutomatisme});
      this.MenuAutomatisme.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuAutomatisme, "MenuAutomatisme");
      // 
      // btnModifierAutomatisme
      // 
      this.btnModifierAutomatisme.Name = "btnModifierAutomatisme";
      resources.ApplyResources(this.btnModifierAutomatisme, "btnModifierAutomatisme");
      this.btnModifierAutomatisme.Click += new System.EventHandler(this.btnModifierAutomatisme_Click);
      // 
      // btnSupprimerAutomatisme
      // 
      this.btnSupprimerAutomatisme.Name = "btnSupprimerAutomatisme";
      resources.ApplyResources(this.btnSupprimerAutomatisme, "btnSupprimerAutomatisme");
      this.btnSupprimerAutomatisme.Click += new System.EventHandler(this.btnSupprimerAutomatisme_Click);
      // 
      // MenuCompteurs
      // 
      this.MenuCompteurs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnAjouterCompteur});
      this.MenuCompteurs.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuCompteurs, "MenuCompteurs");
      // 
      // btnAjouterCompteur
      // 
      this.btnAjouterCompteur.Name = "btnAjouterCompteur";
      resources.ApplyResources(this.btnAjouterCompteur, "btnAjouterCompteur");
      this.btnAjouterCompteur.Click += new System.EventHandler(this.btnAjouterCompteur_Click);
      // 
      // MenuCompteur
      // 
      this.MenuCompteur.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnModifierCompteur,
      this.btnSupprimerCompteur});
      this.MenuCompteur.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuCompteur, "MenuCompteur");
      // 
      // btnModifierCompteur
      // 
      this.btnModifierCompteur.Name = "btnModifierCompteur";
      resources.ApplyResources(this.btnModifierCompteur, "btnModifierCompteur");
      this.btnModifierCompteur.Click += new System.EventHandler(this.btnModifierCompteur_Click);
      // 
      // btnSupprimerCompteur
      // 
      this.btnSupprimerCompteur.Name = "btnSupprimerCompteur";
      resources.ApplyResources(this.btnSupprimerCompteur, "btnSupprimerCompteur");
      this.btnSupprimerCompteur.Click += new System.EventHandler(this.btnSupprimerCompteur_Click);
      // 
      // notifyIcon1
      // 
      this.notifyIcon1.ContextMenuStrip = this.MenuTelecommande;
      resources.ApplyResources(this.notifyIcon1, "notifyIcon1");
      // 
      // MenuModulesPortes
      // 
      this.MenuModulesPortes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnAjouterModulePortes});
      this.MenuModulesPortes.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuModulesPortes, "MenuModulesPortes");
      // 
      // btnAjouterModulePortes
      // 
      this.btnAjouterModulePortes.Name = "btnAjouterModulePortes";
      resources.ApplyResources(this.btnAjouterModulePortes, "btnAjouterModulePortes");
      this.btnAjouterModulePortes.Click += new System.EventHandler(this.btnAjouterModulePortes_Click);
      // 
      // MenuModulePortes
      // 
      this.MenuModulePortes.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
      this.btnModifierModulePortes,
      this.btnSupprimerModulePortes});
      this.MenuModulePortes.Name = "MenuConfigurationSite";
      resources.ApplyResources(this.MenuModulePortes, "MenuModulePortes");
      // 
      // btnModifierModulePortes
      // 
      this.btnModifierModulePortes.Name = "btnModifierModulePortes";
      resources.ApplyResources(this.btnModifierModulePortes, "btnModifierModulePortes");
      this.btnModifierModulePortes.Click += new System.EventHandler(this.btnModifierModulePortes_Click);
      // 
      // btnSupprimerModulePortes
      // 
      this.btnSupprimerModulePortes.Name = "btnSupprimerModulePortes";
      resources.ApplyResources(this.btnSupprimerModulePortes, "btnSupprimerModulePortes");
      this.btnSupprimerModulePortes.Click += new System.EventHandler(this.btnSupprimerModulePortes_Click);
      // 
      // timerDongle
      // 
      this.timerDongle.Interval = 15000;
      this.timerDongle.Tick += new System.EventHandler(this.timerDongle_Tick);
      // 
      // MDIMain
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.White;
      this.BackgroundImage = global::Visor.Properties.Resources.Fond;
      this.Controls.Add(this.splitter2);
      this.Controls.Add(this.panelBas);
      this.Controls.Add(this.splitter3);
      this.Controls.Add(this.lstRaccourcis);
      this.Controls.Add(this.splitter1);
      this.Controls.Add(this.panelGauche);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.menuStrip);
      this.DoubleBuffered = true;
      this.IsMdiContainer = true;
      this.MainMenuStrip = this.menuStrip;
      this.Name = "MDIMain";
      this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
      this.Load += new System.EventHandler(this.MDIMain_Load);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIMain_FormClosing);
      this.menuStrip.ResumeLayout(false);
      this.menuStrip.PerformLayout();
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.panelGauche.ResumeLayout(false);
      this.panelGauche.PerformLayout();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.MenuConfigurationSite.ResumeLayout(false);
      this.MenuCentrale.ResumeLayout(false);
      this.MenuLecteur.ResumeLayout(false);
      this.MenuAutomatismes.ResumeLayout(false);
      this.MenuModulesIN.ResumeLayout(false);
      this.MenuModulesOUT.ResumeLayout(false);
      this.lstRaccourcis.ResumeLayout(false);
      this.lstRaccourcis.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.panelBas.ResumeLayout(false);
      this.panelBas.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.lstEvenements)).EndInit();
      this.toolStrip2.ResumeLayout(false);
      this.toolStrip2.PerformLayout();
      this.MenuRaccourcis.ResumeLayout(false);
      this.MenuTelecommande.ResumeLayout(false);
      this.MenuAutomatisme.ResumeLayout(false);
      this.MenuCompteurs.ResumeLayout(false);
      this.MenuCompteur.ResumeLayout(false);
      this.MenuModulesPortes.ResumeLayout(false);
      this.MenuModulePortes.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
  }
}

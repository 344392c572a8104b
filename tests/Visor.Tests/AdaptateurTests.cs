using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Xunit;
using static Visor.Tests.Prive;

namespace Visor.Tests
{
    /// <summary>
    /// Configuration de l'adaptateur Ethernet (stubs/adaptateur.py) comme après sa recherche : lecture du
    /// fichier par FrmAutoDetection, saisie dans FrmMatchPort, envoi. La recherche, une diffusion, n'est
    /// pas lancée ; le programme parle FTP sur le port 21, l'adaptateur écoute donc sur une adresse de
    /// bouclage tirée au sort (127.x.y.z) pour ne pas gêner un autre essai.
    /// </summary>
    public class AdaptateurTests : IDisposable
    {
        readonly string Hote, DossierAdaptateur;
        readonly Process Adaptateur;

        public AdaptateurTests()
        {
            var hasard = new Random();
            Hote = "127." + hasard.Next(1, 255) + "." + hasard.Next(1, 255) + "." + hasard.Next(1, 255);
            DossierAdaptateur = Path.Combine(Path.GetTempPath(), "visor-adaptateur-" + Guid.NewGuid().ToString("N"));
            string racine = Path.GetDirectoryName(typeof(AdaptateurTests).Assembly.Location);
            while (!File.Exists(Path.Combine(racine, "stubs", "adaptateur.py")))
                racine = Path.GetDirectoryName(racine);
            Adaptateur = Process.Start(new ProcessStartInfo("/usr/bin/python3", "\"" + Path.Combine(racine, "stubs", "adaptateur.py") +
                "\" --dossier \"" + DossierAdaptateur + "\" --hote " + Hote) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            Adaptateur.BeginOutputReadLine();
            Adaptateur.BeginErrorReadLine();
            if (!CentraleSimulee.Attendre(() => { try { new TcpClient(Hote, 21).Close(); return true; } catch (SocketException) { return false; } }))
                throw new InvalidOperationException("L'adaptateur simulé n'écoute pas");
        }

        public void Dispose()
        {
            try { Adaptateur.Kill(); Adaptateur.WaitForExit(5000); }
            catch (InvalidOperationException) { }
            Adaptateur.Dispose();
            Directory.Delete(DossierAdaptateur, true);
        }

        /// <summary>
        /// OK de FrmMatchPort ; rend le nombre de messages affichés (fermés dès qu'ils s'ouvrent)
        /// </summary>
        static int Valider(FrmMatchPort fiche)
        {
            return Reponses(DialogResult.OK, () => Clic(fiche, "btnOK_Click")).Count;
        }

        [Fact]
        public void UneAdresseInvalideEstRefuseeUneValideParvientALAdaptateur()
        {
            // Ce que FrmAutoDetection fait de l'adaptateur trouvé : fichier lu en FTP, puis FrmMatchPort
            var recherche = new FrmAutoDetection();
            string xml = (string)Appelle(recherche, "GetInfoMatchPort", Hote, Hote);
            var fiche = new FrmMatchPort(xml);
            Assert.Equal("10.200.0.2", Champ<TextBox>(fiche, "txtAdresseIP").Text);
            Assert.Equal("255.255.255.0", Champ<TextBox>(fiche, "txtMasque").Text);

            Champ<TextBox>(fiche, "txtAdresseIP").Text = "10.200.0.300";
            Assert.Equal(1, Valider(fiche));
            Assert.NotEqual(DialogResult.OK, fiche.DialogResult);

            Champ<TextBox>(fiche, "txtAdresseIP").Text = "10.200.0.7";
            Champ<NumericUpDown>(fiche, "numPortIP").Value = 10002;
            Assert.Equal(0, Valider(fiche));
            Assert.Equal(DialogResult.OK, fiche.DialogResult);
            Assert.True((bool)Appelle(recherche, "SetInfoMatchPort", Hote, Hote, fiche.StringXML));

            var recu = new XmlDocument();
            recu.Load(Path.Combine(DossierAdaptateur, "matchport_ar.xcr"));
            Assert.Equal("10.200.0.7/24", recu.SelectSingleNode("//configgroup[@name='interface']/configitem[@name='ip address']/value").InnerText);
            Assert.Equal("10002", recu.SelectSingleNode("//configgroup[@name='tunnel accept']/configitem[@name='local port']/value").InnerText);
            recherche.Dispose();
            fiche.Dispose();
        }
    }
}

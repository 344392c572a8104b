using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace Visor.Tests
{
    /// <summary>
    /// Centrale simulée (stubs/simcentrale.py) lancée sur des ports libres de 127.0.0.1, arrêtée à la fin de l'essai.
    /// </summary>
    sealed class CentraleSimulee : IDisposable
    {
        public readonly int Port, PortControle;
        readonly Process processus;
        readonly List<string> sortie = new List<string>();

        public CentraleSimulee()
        {
            int[] ports = PortsLibres(2);
            Port = ports[0];
            PortControle = ports[1];
            // Le dossier du dépôt est le premier parent de l'assemblage des tests qui contient stubs/
            string racine = Path.GetDirectoryName(typeof(CentraleSimulee).Assembly.Location);
            while (!File.Exists(Path.Combine(racine, "stubs", "simcentrale.py")))
                racine = Path.GetDirectoryName(racine);
            processus = new Process
            {
                StartInfo = new ProcessStartInfo("python3", "\"" + Path.Combine(racine, "stubs", "simcentrale.py") + "\" --port " + Port + " --controle " + PortControle)
                { UseShellExecute = false, RedirectStandardOutput = true }
            };
            processus.OutputDataReceived += (s, e) => { if (e.Data != null) lock (sortie) sortie.Add(e.Data); };
            processus.Start();
            processus.BeginOutputReadLine();
            // Le port de la centrale s'ouvre après celui de contrôle
            if (!Attendre(() => { try { new TcpClient("127.0.0.1", Port).Close(); return true; } catch (SocketException) { return false; } }))
                throw new InvalidOperationException("La centrale simulée n'écoute pas");
        }

        /// <summary>
        /// Ce que la centrale a écrit sur sa sortie
        /// </summary>
        public string Sortie
        {
            get { lock (sortie) return string.Join("\n", sortie); }
        }

        /// <summary>
        /// Une commande du port de contrôle et sa ligne de réponse
        /// </summary>
        public string Controle(string commande)
        {
            using (var client = new TcpClient("127.0.0.1", PortControle))
            {
                var flux = client.GetStream();
                new StreamWriter(flux) { AutoFlush = true }.WriteLine(commande);
                return new StreamReader(flux).ReadLine();
            }
        }

        public static int[] PortsLibres(int nombre)
        {
            var ecoutes = new TcpListener[nombre];
            var ports = new int[nombre];
            for (int i = 0; i < nombre; i++)
            {
                ecoutes[i] = new TcpListener(IPAddress.Loopback, 0);
                ecoutes[i].Start();
                ports[i] = ((IPEndPoint)ecoutes[i].LocalEndpoint).Port;
            }
            foreach (TcpListener ecoute in ecoutes) ecoute.Stop();
            return ports;
        }

        /// <summary>
        /// Attend que la condition soit vraie, au plus le nombre de secondes donné
        /// </summary>
        public static bool Attendre(Func<bool> condition, int secondes = 10)
        {
            var chrono = Stopwatch.StartNew();
            while (!condition())
            {
                if (chrono.Elapsed.TotalSeconds > secondes) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        /// <summary>
        /// Le programme ne démarre la communication qu'une fois par processus : l'arrêt de l'essai précédent est levé
        /// </summary>
        public static void LeveArret()
        {
            typeof(srvCommunication).GetField("Arret", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        }

        /// <summary>
        /// Arrête la communication comme MDIMain à sa fermeture ; les listes statiques sont vidées pour l'essai suivant
        /// </summary>
        public static void Arret(srvCommunication serveur)
        {
            serveur.ArretCommunication();
            Thread.Sleep(300);
            srvCommunication.lstCentrales.Clear();
            srvCommunication.lstOperations.Clear();
            CurrentInstallation.ErreurDongle = false;
        }

        /// <summary>
        /// Attend que la centrale soit connectée et configurée
        /// </summary>
        public static bool Configuree(Centrale centrale)
        {
            return Attendre(() => centrale.Statut == Centrale.Statuts.Nominale && !centrale.BesoinMAJ);
        }

        public void Dispose()
        {
            try { processus.Kill(); processus.WaitForExit(5000); }
            catch (InvalidOperationException) { }
            processus.Dispose();
        }
    }
}

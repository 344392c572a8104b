/*
 * Searches the local networks for devices that answer a UDP broadcast, and lists them so the user
 * can pick one or reconfigure it. At construction the form gathers every non-loopback, non-IPv6
 * unicast address. Loading the form starts a search, which resets the UI and launches a worker
 * thread. For each local address, that thread binds a UDP socket on port 30718, broadcasts a short
 * command and collects 30-byte replies until the receive times out. It fetches each new device's
 * configuration text by FTP and posts the device to the grid through InvokeMethod. Grid rows and
 * LstMatchPort are appended in the same order, so a selected row's index locates its MatchPort.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Net.NetworkInformation;
using System.Text;
using System.Diagnostics;

namespace Visor
{
	public partial class FrmAutoDetection : ucForm
	{
		/// <summary>
		/// Devices found during the current search, in grid-row order; cleared at the start of each
		/// worker run.
		/// </summary>
		List<MatchPort> LstMatchPort             = new List<MatchPort>();
		/// <summary>
		/// Local addresses to broadcast from; if empty, the search button stays disabled.
		/// </summary>
		List<IPAddress> LstAdressesIP            = new List<IPAddress>();
		delegate void AddUTLDelegateHandler      (MatchPort matchPort);
		private AddUTLDelegateHandler AddUTLDelegate;
		delegate void EndOfSearchDelegateHandler ();
		private EndOfSearchDelegateHandler EndOfSearchDelegate;

		/// <summary>
		/// True from Rechercher until EndOfSearch; while set, the form refuses to close.
		/// </summary>
		private bool RechercheEnCours;
		/// <summary>
		/// Socket for the address currently being scanned; it is reopened and closed once per
		/// address.
		/// </summary>
		private UdpClient SocketUDP;

		/// <summary>
		/// Milliseconds the next worker run sleeps before broadcasting; it is reset to 0 after use.
		/// </summary>
		private int Pause;

		public MatchPort SelectedMatchPort;

		public FrmAutoDetection()
		{
			InitializeComponent();

  			AddUTLDelegate           += AddUTL;
			EndOfSearchDelegate      += EndOfSearch;

			GetAdressesIP ();

			// LancerRecherche relies on this flag to decide whether a network exists at all.
			btnRechercher.Enabled = LstAdressesIP.Count > 0;
		}

		/// <summary>
		/// Runs on the UI thread via AddUTLDelegate; columns are image, MAC, IP.
		/// </summary>
		private void AddUTL (MatchPort matchPort)
		{
			lstUTL.Rows.Add (imageList1.Images [0], matchPort.AdresseMAC, matchPort.AdresseIP);
		}

		/// <summary>
		/// Runs on the UI thread once the worker finishes all addresses; it undoes the locks set by
		/// Rechercher.
		/// </summary>
		private void EndOfSearch ()
		{
			timer1.Enabled       = false;
			progressBar1.Visible = false;
			RechercheEnCours     = false;
			Menus.Enabled        = true;
			btnAnnuler.Enabled   = true;
			btnOK.Enabled        = lstUTL.SelectedRows.Count > 0;
			btnConfigurer.Enabled = btnOK.Enabled;
		}

		/// <summary>
		/// Linear scan by MAC text; it drops repeat replies, including a device heard again through
		/// a second local address, because the list is only cleared per search.
		/// </summary>
		private bool IsAlreadyListed (String adresseMAC)
		{
			foreach (MatchPort matchPort in LstMatchPort)
				if (matchPort.AdresseMAC == adresseMAC)
					return true;
			
			return false;
		}

		private void Rechercher ()
		{
			RechercheEnCours            = true;

			progressBar1.Value       = 0;
			// Five timer ticks per address, matching the ceiling the tick handler counts to; e.g.
			// 2 addresses give a maximum of 10.
			progressBar1.Maximum     = 5 * LstAdressesIP.Count;

			progressBar1.Visible     = true;
			timer1.Enabled           = true;
			Menus.Enabled            = false;
			btnAnnuler.Enabled       = false;
			btnOK.Enabled            = false;
			lstUTL.Rows.Clear();

			// The broadcast and receive loop blocks for seconds per address, so it runs off the UI
			// thread.
			Thread thread            = new Thread(Thread_Detection);
			thread.Start ();
		}

		private	void GetAdressesIP ()
		{
			LstAdressesIP.Clear();

			foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
			{
				IPInterfaceProperties properties = networkInterface.GetIPProperties();

				foreach (IPAddressInformation address in properties.UnicastAddresses)
				{
					// Only non-loopback addresses that are not IPv6 are kept, and each is also
					// shown in the drop-down as "name - address".
					if (!IPAddress.IsLoopback (address.Address) && address.Address.AddressFamily != AddressFamily.InterNetworkV6)
					{
						btnVosAdressesIP.DropDown.Items.Add (networkInterface.Name + " - " + address.Address.ToString ());
						LstAdressesIP.Add (address.Address);
					}
				}
			}
		}

		void Thread_Detection ()
		{
			LstMatchPort.Clear();

			// Set by EditionMatchPort after a successful upload, giving the device time before it
			// is probed again.
			if (Pause > 0)
			{
				Thread.Sleep (Pause);
				Pause = 0;
			}

			// Addresses are scanned one after another, each taking at least the 3-second receive
			// timeout.
			foreach (IPAddress host in LstAdressesIP)
				SendTrameUDP (host, "000000F6", true);

			// Marshalled to the UI thread, because EndOfSearch touches controls.
			InvokeMethod (EndOfSearchDelegate, null);
		}

		/// <summary>
		/// Binds to the given local address on port 30718; if the bind fails, the message is logged
		/// and false is returned, so that address is skipped.
		/// </summary>
		bool OuvertureSocket (IPAddress host)
		{
			try
			{
				IPEndPoint ipep = new IPEndPoint (host, 30718);
				SocketUDP = new UdpClient(ipep);
				// The 3-second timeout is what ends the receive loop below.
				SocketUDP.Client.ReceiveTimeout = 3000;

				return true;
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				return false;
			}
		}

		/// <summary>
		/// Converts the hex text into bytes, broadcasts them on port 30718 and, when asked, gathers
		/// replies until Receive throws.
		/// </summary>
		private void SendTrameUDP(IPAddress host, String trame, Boolean AttenteReponse)
		{
			//= Opératiojn d'envoi ---------------------

			if (OuvertureSocket (host))
			{
				List<Byte> Commande = new List<Byte>();

				//= Recherche des informations par adresse MAC ---
				while (trame.Length > 0)
				{
					// Each pair of hex digits becomes one byte, e.g. "AB12" gives 0xAB then 0x12;
					// an odd length would leave one character for Substring(0, 2).
					Commande.Add(Byte.Parse(trame.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
					trame = trame.Substring(2);
				}
				//==================================================

				try
				{
					//= On envoie la commande de consultation ------
					SocketUDP.Send(Commande.ToArray(), Commande.Count , IPAddress.Broadcast.ToString(), 30718);
					//========================================

					if (AttenteReponse)
					{
						//= Attente de réponses -------------------
						try
						{
							// Only the timeout exception from Receive leaves this loop; it is
							// caught and logged just below.
							while (true)
							{
								//= récupérer les réponses des UTL
								IPEndPoint endPoint  = null;
								byte[] data          = SocketUDP.Receive(ref endPoint);

								// Replies that are not exactly 30 bytes long, or whose fourth byte
								// is not 0xF7, are ignored.
								if (data.Count () == 30)
								{
									// DataRecue = 30 octets
									if (data [3] == 0xF7)
									{
										string adresseMAC = GetMacAddress (data);

										if (!IsAlreadyListed (adresseMAC))
										{
											// Récupérer les informations du MatchPort
											string ip   = endPoint.Address.ToString ();
											// An empty result means the device could not be
											// reached or read, so it is not listed.
											string info = GetInfoMatchPort (ip, host.ToString ());
											if (info != "")
											{
												MatchPort matchPort = new MatchPort (adresseMAC, endPoint.Address.ToString (), host, info);
												// The grid row is added before the list entry; both
												// grow together, keeping indexes aligned.
												InvokeMethod(AddUTLDelegate, new object[] { matchPort });
												LstMatchPort.Add(matchPort);
											}
										}
									}	
								}
							}
						}
						catch (Exception e)
						{
							Console.WriteLine(e.Message);
						}
					}
				}
				catch (Exception e)
				{
					Console.WriteLine(e.Message);
				}
				finally
				{
					// Runs whether or not sending or receiving failed, so the port is free for the
					// next address.
					SocketUDP.Close();
				}
			}
		}

		/// <summary>
		/// Formats bytes 24 to 29 as upper-case hex joined by colons, e.g. 0A 1B 2C 3D 4E 5F
		/// becomes "0A:1B:2C:3D:4E:5F".
		/// </summary>
		private string GetMacAddress (byte [] array)
		{
			string adresseMAC ="";

			for (int i = 24 ; i < 30 ; i++)
			{
				if (adresseMAC != "")
					adresseMAC += ":";
				adresseMAC += array [i].ToString ("X02");
			}
			return adresseMAC;
		}

		private void btnRechercher_Click (object sender, EventArgs e)
		{
			Rechercher ();
		}

		/// <summary>
		/// Fires every second while a search runs, cycling the bar back to 0 once it is full, as a
		/// busy indicator.
		/// </summary>
		private void timer1_Tick (object sender, EventArgs e)
		{
			if (progressBar1.Value == progressBar1.Maximum)
				progressBar1.Value = 0;
			else
				progressBar1.Increment (1);
		}

		private void FrmAutoDetection_FormClosing (object sender, FormClosingEventArgs e)
		{
			if (RechercheEnCours)
				e.Cancel = true;
		}

		private void FrmAutoDetection_Load (object sender, EventArgs e)
		{
			Rechercher ();
		}

		/// <summary>
		/// When no usable address exists, it shows the translated warning instead of the dialog and
		/// reports Cancel.
		/// </summary>
		public DialogResult LancerRecherche ()
		{
			if (btnRechercher.Enabled)
			{
				return ShowDialog ();
			}
			else
			{
				MessageBox.Show (Langues.GetTraduction ("strAucunReseau"), "", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return DialogResult.Cancel;
			}
		}

		private void btnConfigurer_Click(object sender, EventArgs e)
		{
			EditionMatchPort ();
		}

		private void lstUTL_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (lstUTL.SelectedRows.Count > 0)
			{
				SelectedMatchPort = GetMatchPort();
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// After the edit dialog returns OK, it uploads the text and, only if the upload succeeds,
		/// delays the next probe by 12 seconds; a new search runs either way.
		/// </summary>
		private void EditionMatchPort ()
		{
			if (lstUTL.SelectedRows.Count == 0)
				return;

			MatchPort matchPort = GetMatchPort (); 
			FrmMatchPort frmMatchPort = new FrmMatchPort (matchPort.StringXML);

			if (frmMatchPort.ShowDialog () == DialogResult.OK)
			{
				if (SetInfoMatchPort (matchPort.AdresseIP, matchPort.Host.ToString (), frmMatchPort.StringXML))
					Pause = 12000;
				Rechercher ();
			}
		}

		/// <summary>
		/// A 200 ms ping; the result decides whether a temporary route is needed.
		/// </summary>
		private bool IsMatchPortReachable (string adresseIP)
		{
			Ping pingSender = new Ping ();
			PingReply reply = pingSender.Send (IPAddress.Parse (adresseIP), 200);
			                                                   
			return reply.Status == IPStatus.Success;
		}

		/// <summary>
		/// Feeds one command to a hidden cmd.exe; closing stdin lets the shell exit so ReadToEnd
		/// returns.
		/// </summary>
		private void Execute (string commande)
		{
			try
			{
				Process process             = new Process();
				process.StartInfo.FileName  = "cmd.exe"; 
				process.StartInfo.RedirectStandardInput  = true;
				process.StartInfo.RedirectStandardOutput = true;
				process.StartInfo.CreateNoWindow = true;
				process.StartInfo.UseShellExecute = false;

				process.Start();
				process.StandardInput.WriteLine(commande);
				process.StandardInput.Flush();
				process.StandardInput.Close();

				Console.WriteLine(process.StandardOutput.ReadToEnd());
			}
			catch (Exception e)
			{
				Console.WriteLine (e.Message);
			}
		}

		private bool AddRoute (string ip, string host)
		{
			IPAddress adresseIP, adresseHost;
			if (!IPAddress.TryParse (ip, out adresseIP) || !IPAddress.TryParse (host, out adresseHost))
				return false;

			Execute ("route add " + adresseIP + " mask 255.255.255.255 " + adresseHost);
			
			if (IsMatchPortReachable (ip))
				return true;

			DeleteRoute (ip);
			return false;
		}

		private void DeleteRoute (string ip)
		{
			IPAddress adresseIP;
			if (!IPAddress.TryParse (ip, out adresseIP))
				return;

			Execute ("route delete " + adresseIP);
		}

		/// <summary>
		/// Reads the device's configuration file over FTP, adding a temporary route first if the
		/// device is not directly reachable.
		/// </summary>
		private string GetInfoMatchPort (string ip, string host)
		{
			bool DoDeleteRoute = false;

			if (!IsMatchPortReachable (ip))
			{
				if (!AddRoute (ip, host))
					return "";

				DoDeleteRoute = true;
			}

			string Infos = "";

			try
			{
				FtpWebRequest request    = (FtpWebRequest)WebRequest.Create("ftp://" + ip + "/matchport_ar.xcr");
				request.Method           = WebRequestMethods.Ftp.DownloadFile;
				request.Credentials      = new NetworkCredential("admin", "<ftp-password>");

				FtpWebResponse response  = (FtpWebResponse)request.GetResponse();
				Stream responseStream    = response.GetResponseStream();
				StreamReader reader      = new StreamReader(responseStream);

				Infos                    = reader.ReadToEnd();
            
				reader.Close();
				response.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}

			// The route is removed only if this call added it, even after a failed download.
			if (DoDeleteRoute) DeleteRoute (ip);

			return Infos;
		}

		/// <summary>
		/// Uploads the text as UTF-8 to the same file, returning true only when the FTP exchange
		/// completes.
		/// </summary>
		private bool SetInfoMatchPort (string ip, string host, string infos)
		{
			bool DoDeleteRoute = false;

			if (!IsMatchPortReachable (ip))
			{
				if (!AddRoute (ip, host))
					return false;

				DoDeleteRoute = true;
			}

			try
			{
				FtpWebRequest request    = (FtpWebRequest)WebRequest.Create("ftp://" + ip + "/matchport_ar.xcr");
				request.Method           = WebRequestMethods.Ftp.UploadFile;
				request.Credentials      = new NetworkCredential("admin", "<ftp-password>");

				byte [] file             = Encoding.UTF8.GetBytes(infos);

				request.ContentLength    = file.Length;
				Stream writer            = request.GetRequestStream();
				writer.Write(file, 0, file.Length);
				writer.Close();

				FtpWebResponse response  = (FtpWebResponse)request.GetResponse();
				response.Close();
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				// A route added here is removed on the failure path as well as on success.
				if (DoDeleteRoute) DeleteRoute (ip);
				return false;
			}

			if (DoDeleteRoute) DeleteRoute (ip);

			return true;
		}

		/// <summary>
		/// This assumes the grid row order still matches LstMatchPort.
		/// </summary>
		private MatchPort GetMatchPort ()
		{
			return LstMatchPort [lstUTL.SelectedRows [0].Index];
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			if (lstUTL.SelectedRows.Count > 0)
			{
				SelectedMatchPort = GetMatchPort();
				DialogResult = DialogResult.OK;
			}
		}
	}
}

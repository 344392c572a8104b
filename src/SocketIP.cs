/*
 * Wraps a TcpClient to exchange frames with a device: outgoing frames are given as hex strings and
 * sent as raw bytes, and incoming bytes are unescaped and returned as a hex string running from
 * the 0x02 start byte to the 0x03 end byte. Open with arguments stores the host, port and DNS
 * mode, which the parameterless Open reuses to reconnect on demand before each send. Close always
 * replaces the client with a fresh TcpClient so a later Open can connect again. Try checks
 * connection settings without opening anything.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Visor
{
    class SocketIP
    {
        /// <summary>
        /// Replaced by a new instance in Close, so code must not keep a reference to an earlier
        /// client or its stream.
        /// </summary>
        private TcpClient Socket = new TcpClient();
        private string Host = "";
        private int PortIP;
        private bool DNS;

        public bool Open(string host, int portIP, bool dns)
        {
            Host = host;
            PortIP = portIP;
            DNS = dns;
            try
            {
                Close();

                if (dns)
                    Socket.Connect(host, portIP);
                else
                    Socket.Connect(IPAddress.Parse(host), portIP);
                Thread.Sleep(200);
                return true;
            }
            catch (Exception e) { Close(); Console.WriteLine(e.ToString()); }

            return false;
        }

        public bool IsConnected()
        {
            try
            {
                return Socket.Connected;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return false;
            }
        }

        public bool Open()
        {
            try
            {
                // Reconnects only when the current client reports no connection, using the
                // settings stored by the three-argument Open.
                if (IsConnected())
                    return true;
                Close();

                if (DNS)
                    Socket.Connect(Host, PortIP);
                else
                    Socket.Connect(IPAddress.Parse(Host), PortIP);
                Thread.Sleep(200);
                return true;
            }
            catch (Exception e) { Console.WriteLine(e.ToString()); Close(); }

            return false;
        }

        public void Close()
        {
            try
            {
                Socket.Client.Close();
                Socket.Close();
            }
            catch (Exception e) { Console.WriteLine(e.ToString()); }
            finally { Socket = new TcpClient(); }
        }

        public bool Emettre(string trame)
        {
            // Opening first means a send also restores a dropped connection.
            if (!this.Open()) return false;
            try
            {
                List<byte> bTrame = new List<byte>();
                // Takes two hex characters per byte: "0241" gives bytes 0x02 and 0x41. An
                // odd-length string makes Substring throw, which closes the connection and returns
                // false.
                while (trame.Length > 0)
                {
                    bTrame.Add(byte.Parse(trame.Substring(0, 2), System.Globalization.NumberStyles.HexNumber));
                    trame = trame.Substring(2);
                }
                // Discards any bytes already waiting, so the next Recevoir does not read a
                // leftover reply.
                Flush();
                Socket.GetStream().Write(bTrame.ToArray(), 0, bTrame.Count);
                return true;
            }
            catch (Exception e) { Console.WriteLine(e.ToString()); Close(); return false; }
        }

        public bool Recevoir(ref string reponse,int timeOut)
        {
            reponse = "";
            int flagChr10 = 0;
            try
            {
                Socket.ReceiveTimeout = timeOut;
                while (true)
                {
                    int i = (byte)Socket.GetStream().ReadByte();
                    switch (i)
                    {
                        // 0x02 restarts the reply, so bytes before the last start byte are
                        // dropped.
                        case 0x02: reponse = "02"; continue;
                        case 0x03: reponse += "03"; return true;
                        // 0x10 is an escape: the next byte is stored minus 0x10, so 0x10 0x12
                        // yields "02"; two 0x10 in a row yield "10".
                        case 0x10: if (flagChr10 == 0) { flagChr10 = 0x10; continue; } else { reponse += "10"; flagChr10 = 0; continue; }
                    }
                    // Gives up without closing once the hex text exceeds 1000 characters, about
                    // 500 bytes. A read timeout throws instead and closes the connection.
                    if (reponse.Length > 1000) return false;
                    if (flagChr10 == 0)
                        reponse += i.ToString("X02");
                    else
                    {
                        reponse += (i - 0x10).ToString("X02");
                        flagChr10 = 0;
                    }
                }
            }
            catch (Exception e) { Console.WriteLine(e.ToString()); Close(); return false; }
        }

        private void Flush()
        {
            try
            {
                while (Socket.GetStream().DataAvailable)
                {
                    Socket.GetStream().ReadByte();
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns 3 for a non-numeric port, 4 for an empty DNS name in DNS mode, 2 for an
        /// unparsable IP address otherwise, and 1 when valid. The port is checked first, so it wins
        /// when several fields are wrong.
        /// </summary>
        public static int Try(string adresseIP, string dns, string portIP, bool modeDNS)
        {
            try { int.Parse(portIP); }
            catch { return 3; }

            if (modeDNS)
            {
                if (dns == "") return 4;
            }
            else
            {
                try { IPAddress.Parse(adresseIP); }
                catch { return 2; }
            }

            return 1;
        }
    }
}

/*
 * Bundles a device's MAC and IP addresses, host and XML description, and reads the IP port out of
 * that XML once in the constructor.
 */
using System.Net;

namespace Visor
{
    public class MatchPort
    {
        public string AdresseMAC, AdresseIP;
        public IPAddress Host;
        public string StringXML;
        public int PortIP;

        public MatchPort(string adresseMAC, string adresseIP, IPAddress host, string stringXML)
        {
            AdresseMAC = adresseMAC;
            AdresseIP = adresseIP;
            Host = host;
            StringXML = stringXML;
            // Later changes to StringXML do not update PortIP.
            PortIP = Outils.XmlParser(StringXML, "tunnel accept", "local port");
        }
    }
}

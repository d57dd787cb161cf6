// Stand-in for the manifest classes of the panel's device layer (LowLevel): what the install
// program reads from Manifest.xml with IO.LoadXml, checked against Manifest.xsd (embedded here;
// the same schema as 013's Upgrade).
using System.Xml.Serialization;

namespace LowLevel
{
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class Manifest
    {
        public string Slogan;
        [XmlElement("Firmware")]
        public Firmware[] Firmware;
        [XmlElement("Software")]
        public Software[] Software;
        public string Autostart;
        public string StartWhenFinnished;
    }

    public class Firmware
    {
        public string HexFile;
        [XmlElement("NodeId")]
        public int[] NodeId;
    }

    public class Software
    {
        public string Source;
        public string Target;
    }
}

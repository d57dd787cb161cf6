using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Licensing
{
    /// <summary>
    /// The licence file (XML): product, model, option, the serial number of the panel it was
    /// issued for, and the features it unlocks. A feature entry may list several features
    /// separated by '/'.
    /// </summary>
    [XmlRoot("license")]
    public class license
    {
        public string product;
        public string model;
        public string option;
        public string serialnumber;
        [XmlElement("feature")]
        public string[] feature;

        [XmlIgnore]
        public IEnumerable<string> FeatureCollection
        {
            get { return (feature ?? new string[0]).SelectMany(f => (f ?? string.Empty).Split('/')).Where(f => f.Length > 0); }
        }

        public static license Load(string path)
        {
            using (TextReader reader = File.OpenText(path))
                return (license)new XmlSerializer(typeof(license)).Deserialize(reader);
        }

        /// <summary>
        /// A licence verifies only by the maker's signature over it, checked with the maker's
        /// public key. That key is not part of this project, so no licence verifies here.
        /// </summary>
        public bool Verify()
        {
            return false;
        }
    }
}

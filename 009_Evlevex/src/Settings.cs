/*
 * Keeps process-wide string settings in one static collection, filled from an XML file and read
 * back as int or bool with a caller-supplied default. Load replaces the contents, taking the key
 * and value attributes from the children of the root's first child element. SetParam adds or
 * overwrites entries in memory only.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Xml;
using System.Linq;
using System.Xml.Serialization;

namespace Evlevex
{ 
    public class Settings
    {
        private static NameValueCollection m_settings = new NameValueCollection();

        public static void Load(string filePath)
        {            
            // The collection is cleared before the existence check, so a missing file leaves no
            // settings and every GetParam returns its default.
            m_settings.Clear();
            if (!File.Exists(filePath)) return;

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(filePath);

            XmlElement root = doc.DocumentElement;
			XmlNodeList nl = root.ChildNodes.Item(0).ChildNodes;
			foreach (XmlNode node in nl) {
				m_settings.Add (node.Attributes ["key"].Value, node.Attributes ["value"].Value);
			}
        }


        public static int GetParam(string name, int defRet)
        {
            return gp<int>(name, defRet);
        }

        public static bool GetParam(string name, bool defRet)
        {
            return gp<bool>(name, defRet);
        }

        public static void SetParam<T>(string name, T param)
        {
            sp<T>(name, param);
        }

        private static void sp<T>(string name, T param)
        {
            if (m_settings.AllKeys.Contains(name))  m_settings[name] = param.ToString();
            else  m_settings.Add(name, param.ToString());            
        }
        private static T gp<T>(string name, T defRet)
        {
            if (m_settings.AllKeys.Contains(name))
            {
                string str = m_settings.Get(name);
                // The type is chosen from the default's runtime type. A stored "abc" read with an
                // int default makes int.Parse throw FormatException.
                if (defRet is int) return (T)(object)int.Parse(str);
                if (defRet is bool) return (T)(object)bool.Parse(str);

				throw new ArgumentException("Unsupported type: " + defRet.GetType().ToString() + " used in Settings.gp");
            }
            return defRet;
        }
    }
}

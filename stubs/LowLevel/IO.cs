// Stand-in for the file helpers of the panel's device layer (LowLevel): an XML file read as a
// type and checked against a schema embedded beside that type, a folder copy, a Windows CE
// shortcut and a text file.
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace LowLevel
{
    public static class IO
    {
        /// <summary>Reads path as a T, validated against the schema embedded beside T as xsdName.</summary>
        public static T LoadXml<T>(string path, string xsdName)
        {
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.ValidationType = ValidationType.Schema;
            using (XmlReader schema = XmlReader.Create(typeof(T).Assembly.GetManifestResourceStream(typeof(T), xsdName)))
                settings.Schemas.Add(null, schema);
            using (XmlReader xml = XmlReader.Create(path, settings))
                return (T)new XmlSerializer(typeof(T)).Deserialize(xml);
        }

        /// <summary>Copies the files and folders of source into target, made when missing; files there are replaced.</summary>
        public static void XCopy(string source, string target)
        {
            Directory.CreateDirectory(target);
            foreach (string file in Directory.GetFiles(source))
                File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
            foreach (string folder in Directory.GetDirectories(source))
                XCopy(folder, Path.Combine(target, Path.GetFileName(folder)));
        }

        /// <summary>Writes a Windows CE shortcut: the length of the target, '#', the target.</summary>
        public static void CreateShortcut(string location, string target)
        {
            File.WriteAllText(location, target.Length + "#" + target + "\r\n");
        }

        public static void WriteAllText(string path, string text)
        {
            File.WriteAllText(path, text);
        }
    }
}

using System;
using System.Xml.Serialization;
using System.Xml;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;
using System.Linq;
using System.Text;
using HardwareAbstractionLayer;
using LowLevel;

namespace Upgrade {
    public class Installer {
        public static ValidationType ValidationType = ValidationType.Auto;

        public readonly string Source;
        public readonly string Target;

        Manifest Manifest = null;
        List<Task> Tasks = new List<Task>();

        public Installer(string source, string target) {
            Source = source;
            Target = target;
        }

        public Installer LoadManifest(string path) {
            var settings = new XmlReaderSettings();

            using (var schemaReader = XmlReader.Create(typeof(Manifest).Assembly.GetManifestResourceStream(typeof(Manifest), "Manifest.xsd")))
                settings.Schemas.Add(null, schemaReader);

            settings.ValidationType = ValidationType;

            using (TextReader reader = File.OpenText(path))
            using (XmlReader xml = XmlReader.Create(reader, settings))
                Manifest = new XmlSerializer(typeof(Manifest)).Deserialize(xml) as Manifest;

            return this;
        }

        public Installer BuildTasks() {
            if (Manifest.Firmware != null)
                foreach (var fw in Manifest.Firmware) {
                    var exe = new Executable();
                    exe.LoadHex(Path.Combine(Source, fw.HexFile));
                    foreach (int node in fw.NodeId)
                        Tasks.Add(new FirmwareTask(exe, node));
                }

            if (Manifest.Software != null)
                foreach (var sw in Manifest.Software)
                    Tasks.Add(new SoftwareTask(
                        source: Path.Combine(Source, sw.Source),
                        target: CombineTarget(sw.Target)));

            if (Manifest.Autostart != null)
                Tasks.Add(new AutostartTask(Path.Combine(Target, "Autoexec.lnk"), Path.Combine(Target, Manifest.Autostart.Value)));

            return this;
        }

        public Installer Run() {
            foreach (var task in Tasks)
                task.Install();

            return this;
        }

        private string CombineTarget(string relative) {
            var root = Path.GetFullPath(string.IsNullOrEmpty(Target) ? "." : Target);
            var full = Path.GetFullPath(Path.Combine(root, relative));
            var separators = new[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            var prefix = root.TrimEnd(separators) + Path.DirectorySeparatorChar;
            if (!full.StartsWith(prefix, StringComparison.OrdinalIgnoreCase) &&
                !string.Equals(full.TrimEnd(separators), root.TrimEnd(separators), StringComparison.OrdinalIgnoreCase))
                throw new InvalidDataException("Software target lies outside the target folder: " + relative);
            return Path.Combine(Target, relative);
        }
    }

    public abstract class Task {
        public abstract bool Install();
    }

    public class FirmwareTask : Task {
        Executable exe;
        int node;

        public FirmwareTask(Executable exe, int node) {
            this.exe = exe;
            this.node = node;
        }

        public override bool Install() {
            Console.WriteLine("Programming {0}...", node);
            using (var can = CANopen.Create()) {
                exe.Program(can, node, s => Console.Write("\r{0}", s));
            }
            Console.WriteLine();
            return true;
        }
    }

    public class SoftwareTask : Task {
        string source;
        string target;

        public SoftwareTask(string source, string target) {
            this.source = source;
            this.target = target;
        }

        public override bool Install() {
            XCopy(source, target);
            Console.WriteLine("Copied {0} to {1}", source, target);
            return true;
        }

        public static void XCopy(string source, string dest) {
            if (Directory.Exists(dest))
                Directory.Delete(dest, true);

            Directory.CreateDirectory(dest);

            foreach (FileInfo info in new DirectoryInfo(source).GetFiles()) {
                var file = Path.Combine(dest, info.Name);
                File.Copy(info.FullName, file);
            }

            foreach (DirectoryInfo dir in new DirectoryInfo(source).GetDirectories())
                XCopy(dir.FullName, Path.Combine(dest, dir.Name));
        }
    }

    public class AutostartTask : Task {
        string location;
        string target;

        public AutostartTask(string location, string autostart) {
            this.location = location;
            this.target = autostart;
        }

        public override bool Install() {
            File.Delete(location);
            using (TextWriter writer = File.CreateText(location))
                writer.WriteLine("{0}#{1}", target.Length, target);
            return true;
        }
    }

    public class Memory<T> {
        public readonly T Uninitialized;

        public readonly int PageMask;

        public readonly SortedList<int, Range<T>> Ranges = new SortedList<int, Range<T>>();

        public Memory(int pageSize, T uninitialized) {
            PageMask = ~(pageSize - 1);
            Uninitialized = uninitialized;
        }

        public void Add(int address, T[] cells, int cellIndex, int cellCount) {
            foreach (var range in Ranges.Values)
                if (range.Contains(address) || range.Contains(address + cellCount - 1))
                    throw new IndexOutOfRangeException();

            Probe(address).Cells.AddRange(Enumerate(cells, cellIndex, cellCount));
        }

        static IEnumerable<T> Enumerate(T[] cells, int cellIndex, int cellCount) {
            while (cellCount-- > 0)
                yield return cells[cellIndex++];
        }

        private int Page(int address) {
            return address & PageMask;
        }

        private Range<T> Probe(int end) {
            foreach (var range in Ranges.Values)
                if (Page(range.Start) == Page(end) && range.End == end)
                    return range;

            var newrange = new Range<T>(end);
            Ranges.Add(end, newrange);
            return newrange;
        }

        public T this[int address] {
            get {
                foreach (var range in Ranges.Values)
                    if (range.Contains(address))
                        return range[address];

                return Uninitialized;
            }
            set {
                foreach (var range in Ranges.Values)
                    if (range.Contains(address)) {
                        range[address] = value;
                        return;
                    }

                Probe(address).Cells.Add(value);
            }
        }

        public int Count {
            get {
                var len = 0;
                foreach (var range in Ranges.Values)
                    len += range.Cells.Count;
                return len;
            }
        }
    }

    public class Range<T> {
        public readonly int Start;
        public int End { get { return Start + Cells.Count; } }
        public readonly List<T> Cells = new List<T>();

        public Range(int start) {
            Start = start;
        }

        public bool Contains(int address) {
            return address >= Start && address < End;
        }

        public T this[int address] {
            get { return Cells[address - Start]; }
            set { Cells[address - Start] = value; }
        }

        public List<T> SubRange(int address, int maxCount) {
            return Cells.GetRange(address - Start, Math.Min(maxCount, End - address));
        }
    }

    public class Executable {
        public readonly Memory<ushort> Memory = new Memory<ushort>(0x4000, 0);

        public void LoadHex(string path) {
            using (TextReader reader = File.OpenText(path)) {
                int baseAddress = 0;
                for (string line = reader.ReadLine(); line != null; line = reader.ReadLine()) {
                    ushort[] words = new ushort[16];
                    int address, type;
                    int length = HexRecord.Parse(line, out address, out type, words);
                    switch (type) {
                        case HexRecord.DATA:
                            try {
                                // This might cause an IndexOutOfRange exception.
                                Memory.Add(baseAddress | address, words, 0, length);
                            } catch (IndexOutOfRangeException) {
                                // Slowly re-add the values.
                                for (int i = 0; i < length; i++)
                                    Memory[baseAddress | address++] = words[i];
                            }
                            break;
                        case HexRecord.EOF:
                            return;
                        case HexRecord.ELA:
                            baseAddress = words[0] << 16;
                            break;
                        default:
                            throw new NotImplementedException();
                    }
                }
            }
        }

        public void SaveHex(string path) {
            using (TextWriter writer = File.CreateText(path)) {
                foreach (Range<ushort> range in Memory.Ranges.Values) {
                    writer.WriteLine(HexRecord.Format(0, HexRecord.ELA, (ushort)(range.Start >> 16)));
                    for (int address = range.Start; address < range.End; address += 16)
                        writer.WriteLine(HexRecord.Format(address & 0xFFFF, HexRecord.DATA, range.SubRange(address, 0x10).ToArray()));
                }
                writer.WriteLine(HexRecord.Format(0, HexRecord.EOF));
            }
        }

        public void Program(CANopen can, int nodeId, Action<string> SetStatus) {
            int wordsWritten = 0;
            int startTime = Environment.TickCount;
            SetStatus(string.Format("{0}% - {1} of {2}", 100 * wordsWritten / Memory.Count, wordsWritten, Memory.Count));
            can.SdoDownload(nodeId, 0x6400, 1, 0);
            foreach (Range<ushort> range in Memory.Ranges.Values) {
                can.SdoDownload(nodeId, 0x6400, 2, range.Start);
                can.SdoBlockDownload(nodeId, 0x6400, 3, range.Cells.ToArray(), 0, range.Cells.Count);
                can.SdoDownload(nodeId, 0x6400, 4, 0, 5000);
                wordsWritten += range.Cells.Count;
                SetStatus(string.Format("{0}% - {1} of {2}", 100 * wordsWritten / Memory.Count, wordsWritten, Memory.Count));
            }
            can.SdoDownload(nodeId, 0x6400, 5, 0);
            can.SdoDownload(nodeId, 0x6300, 0, 0);
            SetStatus(string.Format("{0} words in {1} seconds", Memory.Count, (Environment.TickCount - startTime) / 1000));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class Manifest {
        [System.Xml.Serialization.XmlElementAttribute("Firmware", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Firmware[] Firmware;
        [System.Xml.Serialization.XmlElementAttribute("Software", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Software[] Software;
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Autostart Autostart;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Firmware {        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string HexFile;
        [System.Xml.Serialization.XmlElementAttribute("NodeId", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int[] NodeId;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Autostart {
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Software {        
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Source;
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Target;
    }

    public class HexRecord {
        public const int DATA = 0;
        public const int EOF = 1;
        public const int ELA = 4;

        public static int Parse(string line, out int address, out int type, ushort[] words) {
            if (line[0] != ':')
                throw new FormatException(line);

            int length = byte.Parse(line.Substring(1, 2), NumberStyles.HexNumber) / 2;
            address = ushort.Parse(line.Substring(3, 4), NumberStyles.HexNumber);
            type = byte.Parse(line.Substring(7, 2), NumberStyles.HexNumber);

            for (int i = 0; i < length; i++)
                words[i] = ushort.Parse(line.Substring(9 + i * 4, 4), NumberStyles.HexNumber);

            int querysum = byte.Parse(line.Substring(line.Length - 2, 2), NumberStyles.HexNumber);
            if (querysum != Checksum(address, type, words, 0, length))
                throw new FormatException();

            return length;
        }

        static int Checksum(int address,int type,  ushort[] words, int wordIndex, int wordCount) {
            int checksum = (2 * wordCount) + (address >> 8) + (address & 0xFF) + type;

            while (wordCount-- > 0)
                checksum += (words[wordIndex] >> 8) + (words[wordIndex++] & 0xFF);

            return (-checksum) & 0xFF;
        }

        public static string Format(int address, int type, ushort[] words, int wordIndex, int wordCount) {
            int checksum = Checksum(address, type, words, wordIndex, wordCount);
            var builder = new StringBuilder();
            builder.AppendFormat(":{0:X2}{1:X4}{2:X2}", 2 * wordCount, address, type);
            while (wordCount-- > 0)
                builder.AppendFormat("{0:X4}", words[wordIndex++]);
            builder.AppendFormat("{0:X2}", checksum);
            return builder.ToString();
        }

        public static string Format(int address, int type, params ushort[] words) {
            return Format(address, type, words, 0, words.Length);
        }
    }
}

/*
 * Finds language files by a file pattern in a system directory and an import directory, and loads
 * the chosen language's key/value pairs through an abstract Load. GetText looks a key up, falls
 * back to a supplied default, and records the key under the current Context string. Export can
 * then write every requested key, grouped by context. LngLocalizer implements the ".lng" format,
 * where each entry is "[key] = {value}" and may span lines. Context builds a tree of named items
 * and controls, and its Localize sets the localizer's Context and pushes texts down that tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Localization {

    /// <summary>
    /// Subclasses supply Load, Export, Extension and FilterFormat. The constructor runs Scan, so
    /// both directories must exist or DirectoryInfo.GetFiles throws.
    /// </summary>
    public abstract class Localizer {
       
        public readonly string SystemDirectory;
		public readonly string ImportDirectory;
		
		public readonly string SearchPattern;

        public IEnumerable<string> Imports { get { return this.imports; } }
		private List<string> imports = new List<string>();
		
		public IEnumerable<string> All { get { return this.paths.Keys; } }
		/// <summary>
		/// Keyed by the file name up to its last dot, e.g. "de.lng" gives "de", with the full path
		/// as value.
		/// </summary>
		private Dictionary<string, string> paths = new Dictionary<string, string>();

        private string language;

        /// <summary>
        /// Entries loaded from the current language file; it stays empty while Language is null or
        /// empty.
        /// </summary>
        protected Dictionary<string, string> valuesByKey = new Dictionary<string, string>();
        
		/// <summary>
		/// Keys requested through GetText, grouped by the Context in effect at request time and
		/// kept in first-request order; Export walks this.
		/// </summary>
		protected Dictionary<string, List<string>> keysByContext = new Dictionary<string, List<string>>();
        
		/// <summary>
		/// Default text for each requested key that valuesByKey lacks, which Export writes for
		/// untranslated entries.
		/// </summary>
		protected Dictionary<string, string> defaultsByKey = new Dictionary<string, string>();

        public string Context = String.Empty;
        
        protected Localizer(string systemDirectory, string importDirectory, string searchPattern) {
            this.SystemDirectory = systemDirectory;
            this.ImportDirectory = importDirectory;
			this.SearchPattern = searchPattern;

            this.Scan();
        }

		/// <summary>
		/// Import files are scanned after system files, so an import with the same name replaces
		/// the system path. If the current Language no longer has a file, for example after Remove,
		/// Language is reset to null, which clears the loaded values.
		/// </summary>
		private void Scan() {
			this.paths.Clear();
			this.imports.Clear();

			foreach (FileInfo info in new DirectoryInfo(this.SystemDirectory).GetFiles(this.SearchPattern))
				this.paths[info.Name.Substring(0, info.Name.LastIndexOf('.'))] = info.FullName;

			foreach (FileInfo info in new DirectoryInfo(this.ImportDirectory).GetFiles(this.SearchPattern)) {
				this.paths[info.Name.Substring(0, info.Name.LastIndexOf('.'))] = info.FullName;
				this.imports.Add(info.Name.Substring(0, info.Name.LastIndexOf('.')));
			}

			if (!String.IsNullOrEmpty(this.Language) && !this.paths.ContainsKey(this.Language))
				this.Language = null;
		}
		
		/// <summary>
		/// Setting a language reloads values and clears recorded keys, defaults and Context, so
		/// texts must be requested again after a switch. A name not in All throws
		/// KeyNotFoundException from the paths lookup.
		/// </summary>
		public string Language {
            get { return this.language; }
            set {
                this.language = value;

                this.valuesByKey.Clear();
                if (!String.IsNullOrEmpty(Language))
                    this.Load(this.paths[Language]);

                this.keysByContext.Clear();
                this.defaultsByKey.Clear();

                this.Context = String.Empty;
            }
        }
		protected abstract void Load(string path);
		
		/// <summary>
		/// Overwrites any same-named file in ImportDirectory, then rescans so the name appears in
		/// All and Imports.
		/// </summary>
		public void Import(string path) {
			File.Copy(path, Path.Combine(this.ImportDirectory, new FileInfo(path).Name), true);
			this.Scan();
		}

		/// <summary>
		/// Deletes whichever file the name maps to, which is the system file unless an import
		/// overrides it; an unknown name throws KeyNotFoundException.
		/// </summary>
		public void Remove(string name) {
			File.Delete(this.paths[name]);
			this.Scan();
		}
        
        /// <summary>
        /// With Context "Main" and a missing key "ok", this returns defaultValue, stores it in
        /// defaultsByKey, and adds "ok" to the "Main" list only once.
        /// </summary>
        public string GetText(string key, string defaultValue) {
            string value;
            if (!this.valuesByKey.TryGetValue(key, out value))
                this.defaultsByKey[key] = value = defaultValue;

            List<string> keys;
            if (!this.keysByContext.TryGetValue(this.Context, out keys))
                this.keysByContext[this.Context] = keys = new List<string>();

            if (!keys.Contains(key)) 
                keys.Add(key);

            return value;
        }
        
        public void SetText(string key, ref string text) {
            text = this.GetText(key, text);
        }
        
        public void SetControlText(string key, Control c) {
            c.Text = this.GetText(key, c.Text);
        }

        public abstract void Export(string path);
        public abstract string Extension { get; }
		public abstract string FilterFormat { get; }
    }

    public class LngLocalizer : Localizer {

        public LngLocalizer(string systemDirectory, string importDirectory) : base(systemDirectory, importDirectory, "*.lng") { }

        /// <summary>
        /// An unmatched line starting with "[" gets the next line appended with CRLF until the
        /// closing brace arrives, so values may span lines. Comment lines, blank lines and lines
        /// not starting with "[" are skipped. A duplicate key throws ArgumentException.
        /// </summary>
        protected override void Load(string path) {
            using (TextReader localizer = File.OpenText(path)) {
                string line = localizer.ReadLine();

                while (line != null) {
                    // Group 1 is the text between the brackets. Group 2 is greedy up to the last
                    // closing brace, and (.|\n) lets it cross the joined line breaks.
                    Match match = Regex.Match(line, @"^\s*\[([^\[\]]*)\]\s*=\s*{((.|\n)*)}.*");

                    if (match.Success) {
                        string key = match.Groups[1].Captures[0].Value;
                        string value = match.Groups[2].Captures[0].Value;
                        
                        if (this.valuesByKey.TryGetValue(key, out value))
                            throw new ArgumentException("Key exists: " + key);
                        
                        this.valuesByKey.Add(match.Groups[1].Captures[0].Value, match.Groups[2].Captures[0].Value);
                    }

                    string nextLine = localizer.ReadLine();
                    // At end of file an entry still lacking its closing brace is dropped, because
                    // line becomes null and the loop ends.
                    if (match.Success|| line.StartsWith("//") || line.Trim() == String.Empty || nextLine == null || !line.StartsWith("["))
                        line = nextLine;
                    else
                        line = line + "\r\n" + nextLine;
                }
            }
        }

        public override void Export(string path) {
            using (TextWriter localizer = File.CreateText(path)) {
                foreach (KeyValuePair<string, List<string>> kvp in this.keysByContext) {
                    localizer.WriteLine();
                    localizer.WriteLine("// {0}", kvp.Key);

                    foreach (string key in kvp.Value) {
                        string value;
                        if (!this.valuesByKey.TryGetValue(key, out value))
                            localizer.WriteLine("[{0}]\t=\t{{{1}}}\t// TODO", key, this.defaultsByKey[key]);
                        else
                            localizer.WriteLine("[{0}]\t=\t{{{1}}}", key, value);
                    }
                }
            }
        }

        public override string Extension { get { return ".lng"; } }
		public override string FilterFormat { get { return "{0} (*.lng)|*.lng"; } }
    }

    /// <summary>
    /// Sub-context names join the parent's name and the child's with no separator, e.g. "Main" and
    /// "Options" give "MainOptions".
    /// </summary>
    public class Context {
        public string Name { get; private set; }
        private List<Context> SubContext = new List<Context>();
        private List<localizableItem> Item = new List<localizableItem>();

        public Context(string name) {
            this.Name = name;
        }

        public Context CreateSubContext(string name) {
            Context newContext = new Context(this.Name + name);
            this.SubContext.Add(newContext);
            return newContext;
        }

        public void ReleaseSubContext(Context c) {
            this.SubContext.Remove(c);
        }

        public Element AddText(string key, string fallback) {
            Element e = new Element(key, fallback);
            this.Item.Add(e);
            return e;
        }

        public void AddControl(string key, Control ctrl) {
            FormControl fc = new FormControl(ctrl, key, this.Item);
            this.Item.Add(fc);
        }

        /// <summary>
        /// Sets lng.Context before its own items, then recurses depth-first, so each key is
        /// recorded under its owning context's name.
        /// </summary>
        public void Localize(Localizer lng) {
            lng.Context = this.Name;

            foreach (localizableItem item in this.Item)
                item.Localize(lng);

            foreach (Context c in this.SubContext)
                c.Localize(lng);
        }


        /// <summary>
        /// Text starts as the fallback until Localize replaces it from the localizer.
        /// </summary>
        public abstract class localizableItem {
            protected string Key;
            protected string Fallback;

            public virtual string Text { get; protected set; }

            internal localizableItem(string key, string fallback) {
                this.Key = key;
                this.Text = this.Fallback = fallback;
            }

            internal void Localize(Localizer lng) {
                this.Text = lng.GetText(this.Key, this.Fallback);
            }
        }

        public class Element :localizableItem {
            internal Element(string key, string fallback) : base(key, fallback) { }
        }

        /// <summary>
        /// Text reads and writes the wrapped control's Text, so Localize puts translated text
        /// straight on the control. When the control is disposed, the item removes itself from its
        /// owning list.
        /// </summary>
        class FormControl : localizableItem {
            Control Ctrl;
            List<localizableItem> Container;
            string tempText;

            /// <summary>
            /// The control's current text becomes the fallback.
            /// </summary>
            internal FormControl(Control ctrl, string key, List<localizableItem> container) : base(key, ctrl.Text) {
                this.Ctrl = ctrl;
                this.Ctrl.Text = tempText;
                this.Container = container;
                this.Ctrl.Disposed += Ctrl_Disposed;
            }

            void Ctrl_Disposed(object sender, EventArgs e) {
                Container.Remove(this);
            }

            public override string Text {
                get { return this.Ctrl.Text; }
                protected set { if (this.Ctrl != null) this.Ctrl.Text = value; else this.tempText = value; }
            }
        }
    }
}

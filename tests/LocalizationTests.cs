using System.IO;
using Localization;
using Xunit;

namespace Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void LanguageFileTranslatesContextsAndExportMarksMissingKeys()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string import = Path.Combine(dir, "import");
            Directory.CreateDirectory(import);
            // Entries are "[key]\t=\t{text}", a "//" line is a comment, and a text in braces may
            // span lines, as "two\r\nlines" does.
            File.WriteAllText(Path.Combine(dir, "Svenska.lng"),
                "// comment\r\n[Start]\t=\t{Starta}\r\n[Note]\t=\t{two\r\nlines}\r\n");
            LngLocalizer lng = new LngLocalizer(dir, import);
            // Setting Language to "Svenska" picks Svenska.lng from dir.
            lng.Language = "Svenska";

            Context main = new Context("Main");
            Context.Element start = main.AddText("Start", "Start");
            Context.Element note = main.CreateSubContext("Menu").AddText("Note", "Note");
            Context.Element stop = main.AddText("Stop", "Stop");
            main.Localize(lng);

            Assert.Equal("Starta", start.Text);
            Assert.Equal("two\r\nlines", note.Text);
            Assert.Equal("Stop", stop.Text);

            string export = Path.Combine(dir, "out.lng");
            lng.Export(export);
            string text = File.ReadAllText(export);
            Assert.Contains("// Main", text);
            // A subcontext's heading joins the names, so Menu under Main becomes "MainMenu".
            Assert.Contains("// MainMenu", text);
            Assert.Contains("[Stop]\t=\t{Stop}\t// TODO", text);
        }
    }
}

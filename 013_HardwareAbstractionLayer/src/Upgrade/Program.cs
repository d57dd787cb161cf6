using System.IO;

namespace Upgrade {
    /// <summary>Console start of the Installer: args[0] is the source folder holding Manifest.xml,
    /// args[1] the target folder.</summary>
    public static class Program {
        public static void Main(string[] args) {
            new Installer(args[0], args[1]).LoadManifest(Path.Combine(args[0], "Manifest.xml")).BuildTasks().Run();
        }
    }
}

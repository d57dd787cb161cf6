/*
 * Runs the upgrade end to end on a drive built by the InstallTests helpers, checks that a manifest
 * target outside the target folder is refused once tasks are built, and round-trips a hex data
 * record through format and parse.
 */
using System;
using System.IO;
using Upgrade;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Sharing the "Console" collection keeps xunit from running these in parallel with other tests
    /// that capture console output.
    /// </summary>
    [Collection("Console")]
    public class UpgradeTests
    {
        [Fact]
        public void UpgradeProgramsEachNodeCopiesTheSoftwareAndWritesTheAutostart()
        {
            string usb = InstallTests.Drive(InstallTests.Manifest, InstallTests.Hex), target = Path.Combine(usb, "target");
            string output = InstallTests.Console(() => Program.Main(new[] { usb, target }));

            Assert.Contains("Programming 1...", output);
            Assert.Contains("Programming 2...", output);
            Assert.Contains("13 words in", output);
            Assert.Equal("two", File.ReadAllText(Path.Combine(target, "Tester", "Tester.cfg")));
            string start = Path.Combine(target, "Tester\\Start.exe");
            // The autostart file holds the path length, a '#', then the full path to
            // Tester\Start.exe and a newline.
            Assert.Equal(start.Length + "#" + start + Environment.NewLine, File.ReadAllText(Path.Combine(target, "Autoexec.lnk")));
        }

        [Fact]
        public void SoftwareTargetOutsideTheTargetFolderIsRefused()
        {
            // Rewriting the target to "../Tester" points it one level above the target folder.
            string usb = InstallTests.Drive(InstallTests.Manifest.Replace("<Target>Tester<", "<Target>../Tester<"), InstallTests.Hex);
            Installer installer = new Installer(usb, Path.Combine(usb, "target")).LoadManifest(Path.Combine(usb, "Manifest.xml"));
            // Loading the manifest does not throw; the refusal comes only when tasks are built.
            Assert.Throws<InvalidDataException>(() => installer.BuildTasks());
        }

        [Fact]
        public void HexRecordParsesWhatItFormatsAndRefusesABadChecksum()
        {
            string line = HexRecord.Format(0x8000, HexRecord.DATA, 0x0BAD, 0xF00D, 0xCAFE);
            // Byte count 06 covers three words; FD is the two's complement of the low byte of
            // 06+80+00+00+0B+AD+F0+0D+CA+FE = 0x403.
            Assert.Equal(":068000000BADF00DCAFEFD", line);
            ushort[] words = new ushort[16];
            int address, type;
            Assert.Equal(3, HexRecord.Parse(line, out address, out type, words));
            Assert.Equal(new ushort[] { 0x0BAD, 0xF00D, 0xCAFE }, new[] { words[0], words[1], words[2] });
            Assert.Equal(0x8000, address);
            Assert.Equal(HexRecord.DATA, type);
            // Changing the checksum to FE no longer matches the bytes' sum, so Parse throws.
            Assert.Throws<FormatException>(() => HexRecord.Parse(line.Replace("FD", "FE"), out address, out type, words));
        }
    }
}

/*
 * Runs the Install program's non-public Main through reflection against a temporary drive folder
 * holding a manifest, a hex file and an App folder. Console output is captured in a string, and
 * the test checks both that text and the files written under the target folder. Drive, Hex,
 * Manifest and Console are internal so other test classes can reuse them, as the console tests do
 * with Console.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Classes in the "Console" collection run one after the other. They redirect the process-wide
    /// Console streams, so running them in parallel would mix their output.
    /// </summary>
    [Collection("Console")]
    public class InstallTests
    {
        /// <summary>
        /// Written as Disc.hex by Drive. The first test expects the programming output to report 13
        /// words from it.
        /// </summary>
        internal const string Hex = ":020000040000FA\r\n:100000000001000030313030303230301234567858\r\n" +
            ":04000800AAAABBBB2A\r\n:02000004003FBB\r\n:068000000BADF00DCAFEFD\r\n:00000001FF\r\n";
        /// <summary>
        /// The manifest names Disc.hex for nodes 1 and 2, copies App into Tester under the target,
        /// and sets Tester\Start.exe as the autostart and "Tester 2.0" as the slogan.
        /// </summary>
        internal const string Manifest = "<Manifest><Slogan>Tester 2.0</Slogan>" +
            "<Firmware><HexFile>Disc.hex</HexFile><NodeId>1</NodeId><NodeId>2</NodeId></Firmware>" +
            "<Software><Source>App</Source><Target>Tester</Target></Software><Autostart>Tester\\Start.exe</Autostart></Manifest>";

        /// <summary>A drive folder holding Manifest.xml, Disc.hex and App with two files.</summary>
        internal static string Drive(string manifest, string hex)
        {
            string usb = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(usb, "App"));
            File.WriteAllText(Path.Combine(usb, "App", "Start.exe"), "one");
            File.WriteAllText(Path.Combine(usb, "App", "Tester.cfg"), "two");
            File.WriteAllText(Path.Combine(usb, "Manifest.xml"), manifest);
            File.WriteAllText(Path.Combine(usb, "Disc.hex"), hex);
            // The target folder is created inside the drive folder, so one temporary folder holds
            // both and the tests pass it as the second argument.
            Directory.CreateDirectory(Path.Combine(usb, "target"));
            return usb;
        }

        /// <summary>Runs main with the console written to a string, which it returns.</summary>
        internal static string Console(Action main)
        {
            StringWriter output = new StringWriter();
            TextWriter old = System.Console.Out;
            System.Console.SetOut(output);
            // MethodInfo.Invoke wraps anything Main throws in a TargetInvocationException.
            // Capturing and rethrowing the inner exception lets the test fail on the real error
            // with its original stack.
            try { main(); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            finally { System.Console.SetOut(old); }
            return output.ToString();
        }

        static string Install(params string[] args)
        {
            // The assembly is loaded by the name "Install", and Main is looked up as a static
            // non-public method taking the argument array.
            MethodInfo main = Assembly.Load("Install").GetType("Install.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            return Console(() => main.Invoke(null, new object[] { args }));
        }

        [Fact]
        public void InstallProgramsEachNodeCopiesTheSoftwareAndWritesShortcutAndSlogan()
        {
            string usb = Drive(Manifest, Hex), target = Path.Combine(usb, "target");
            string output = Install(usb, target);

            Assert.Contains("Programming node 1 from start address 000000", output);
            Assert.Contains("Programming node 2 from start address 000000", output);
            Assert.Contains("13 words in", output);
            Assert.Equal("two", File.ReadAllText(Path.Combine(target, "Tester", "Tester.cfg")));
            string start = Path.Combine(target, "Tester\\Start.exe");
            // The shortcut holds the path's length, "#", the path and CRLF. A 30-character path
            // gives "30#" followed by the path. Path.Combine keeps the backslash inside
            // "Tester\Start.exe".
            Assert.Equal(start.Length + "#" + start + "\r\n", File.ReadAllText(Path.Combine(target, "Autoexec.lnk")));
            Assert.Equal("Tester 2.0", File.ReadAllText(Path.Combine(target, "Slogan.txt")));
        }

        [Fact]
        public void NodeThatDoesNotAnswerItsVersionFailsAndLeavesNoSlogan()
        {
            string usb = Drive(Manifest, Hex), target = Path.Combine(usb, "target");
            File.WriteAllText(Path.Combine(target, "Slogan.txt"), "old");
            // With the two extra "false" arguments, the test expects node 2 not to answer its
            // version read.
            string output = Install(usb, target, "false", "false");

            Assert.Contains("SDO timeout: node 02 6304.0", output);
            // The old Slogan.txt written above must be gone after the failure, while the software
            // copy still took place.
            Assert.False(File.Exists(Path.Combine(target, "Slogan.txt")));
            Assert.True(File.Exists(Path.Combine(target, "Tester", "Start.exe")));
        }
    }
}

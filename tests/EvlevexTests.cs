/*
 * Tests Logger.RecycleOldLog on numbered log files in a fresh temporary folder. The live log and
 * the numbered logs move up by one. The log at the limit is either kept under a dated LOG_ name
 * or, when its text ends with the power button, deleted.
 */
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Evlevex;
using Xunit;

namespace Tests
{
    public class EvlevexTests
    {
        static string NewDir()
        {
            // A random folder name keeps each test's log files apart from the other tests and from
            // earlier runs.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void RecycleOldLogShiftsLogsAndKeepsTheOldestUnderADatedName()
        {
            // Pins the thread's culture, so the outcome does not depend on the machine's regional
            // settings.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            string dir = NewDir();
            string log = Path.Combine(dir, "LOG");
            File.WriteAllText(log + "0.TXT", "live");
            File.WriteAllText(log + "1.TXT", "first");
            File.WriteAllText(log + "3.TXT", "oldest\r\nlast line");

            // With limit 3, LOG0 moves to LOG1 and LOG1 to LOG2; LOG2 did not exist, so nothing
            // collides. LOG3, at the limit, leaves the numbered series and is kept with its text
            // unchanged.
            Logger.RecycleOldLog(log + "0.TXT", log, "LOG", ".TXT", 3);

            Assert.False(File.Exists(log + "0.TXT"));
            Assert.Equal("live", File.ReadAllText(log + "1.TXT"));
            Assert.Equal("first", File.ReadAllText(log + "2.TXT"));
            string dated = Directory.GetFiles(dir, "LOG_*.TXT").Single();
            Assert.Equal("oldest\r\nlast line", File.ReadAllText(dated));
        }

        [Fact]
        public void RecycleOldLogDeletesTheOldestWhenItEndedByThePowerButton()
        {
            string dir = NewDir();
            string log = Path.Combine(dir, "LOG");
            File.WriteAllText(log + "0.TXT", "live");
            File.WriteAllText(log + "2.TXT", "x\tPower Button");

            Logger.RecycleOldLog(log + "0.TXT", log, "LOG", ".TXT", 2);

            Assert.Empty(Directory.GetFiles(dir, "LOG_*.TXT"));
            // Only LOG1.TXT is left: the live log moved up and LOG2, at the limit, is gone instead
            // of dated.
            Assert.Equal(new[] { "LOG1.TXT" }, Directory.GetFiles(dir).Select(Path.GetFileName).ToArray());
        }
    }
}

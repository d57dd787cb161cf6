using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    [Collection("Console")]
    public class HalConsoleTests
    {
        // Lines typed at the console, with the pauses a user leaves between them.
        class TypedLines : TextReader
        {
            readonly IEnumerator<string> lines;
            public TypedLines(IEnumerable<string> lines) { this.lines = lines.GetEnumerator(); }
            public override string ReadLine() { return lines.MoveNext() ? lines.Current : null; }
        }

        static IEnumerable<string> Session()
        {
            yield return "SETI 7.5";
            yield return "SETI";
            yield return "FOO";
            yield return "CONNECTED TRUE";
            Thread.Sleep(2500); // the simulated unit is ready 2 s after the battery is connected
            yield return "MODE I";
            Thread.Sleep(1000);
            yield return "";
            yield return "EXIT";
            yield return "SETI 7";
        }

        [Fact]
        public void HalConsoleRunsEachTypedLineOverTheSimulatorUntilExitAndTheUnitDrawsTheSetCurrent()
        {
            TextReader old = Console.In;
            Console.SetIn(new TypedLines(Session()));
            string output;
            try { output = InstallTests.Console(() => HalConsole.Program.Main()); }
            finally { Console.SetIn(old); }

            string nl = Environment.NewLine;
            Assert.StartsWith("HAL>HAL>7.500 A" + nl + "HAL>FOO?" + nl + "HAL>HAL>Mode ", output);
            Assert.Equal(7, output.Split(new[] { "HAL>" }, StringSplitOptions.None).Length - 1); // no line read after EXIT
            // The last monitor line: mode, U, duty, I, R, P (kW).
            double[] line = output.Split('\r').Last(l => l.StartsWith("   I ")).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Take(5).Select(double.Parse).ToArray();
            Assert.Equal(7.5, line[2], 2);
            Assert.Equal(line[0] * line[2] / 1000, line[4], 2);
        }
    }
}

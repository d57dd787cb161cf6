using System;
using System.IO;
using Xunit;

namespace Tests
{
    [Collection("Console")]
    public class HalConsoleTests
    {
        [Fact]
        public void HalConsoleRunsEachTypedLineOverTheSimulatorUntilExit()
        {
            TextReader old = Console.In;
            Console.SetIn(new StringReader("SETI 5\nSETI\nFOO\nEXIT\nSETI 7\n"));
            string output;
            try { output = InstallTests.Console(() => HalConsole.Program.Main()); }
            finally { Console.SetIn(old); }

            string nl = Environment.NewLine;
            Assert.Equal("HAL>HAL>5.000 A" + nl + "HAL>FOO?" + nl + "HAL>", output);
        }
    }
}

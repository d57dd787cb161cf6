/*
 * An interactive text console for a hardware abstraction layer: SendLine takes one command line,
 * splits it on spaces and dispatches the first word to a handler that reads, sets or drives a
 * property of the IEltatixHal, or of the EltatixHal or EltatixSim behind it. Output goes only
 * through the Write delegate given to the constructor, and a "HAL>" prompt follows each command.
 * Monitor, VAM and Clock start timers that keep rewriting one output line with a leading carriage
 * return, and Monitor may also start a background stress reader. SendLine stops all of them before
 * it runs the next command, so each live display lasts until the next line is typed.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;

namespace HardwareAbstractionLayer.Test
{
    /// <summary>
    /// Most handlers follow one pattern: one word reads and prints the value, one argument sets it,
    /// and more arguments print the syntax.
    /// </summary>
    public class EltatixHalCmd
    {
        /// <summary>
        /// Sink for all console output; it is called from the command thread, the timer callbacks
        /// and the flash progress delegate.
        /// </summary>
        private Action<string> Write;

        private IEltatixHal hal;
        private string revision;

        /// <summary>
        /// System.Threading timers are started with Change(0, period) and stopped with Change(-1,
        /// -1).
        /// </summary>
        private Timer monitorTimer;
        private Timer vamTimer;
        private Timer clockTimer;

        /// <summary>
        /// Clock keeps startTime and the tick count taken with it, so the callback can show a time
        /// derived only from elapsed ticks next to the clock readings.
        /// </summary>
        private DateTime startTime;
        private int then;

        /// <summary>
        /// Folder in which Flash reads hex files and Revisions writes its file; it is public and
        /// static, so one setting covers every instance.
        /// </summary>
        public static string Directory = Path.GetTempPath();

        /// <summary>
        /// Stress state: stress is the flag set by the STRESS command, stressRun keeps the reader
        /// thread looping, and stressCount counts its passes for the monitor line.
        /// </summary>
        private int stressCount = 0;
        private Thread stressThread = null;
        private bool stressRun = false;
        private bool stress = false;

        /// <summary>
        /// The hal decides which commands are offered, because many branches in SendLine and Help
        /// test for EltatixHal or EltatixSim.
        /// </summary>
        public EltatixHalCmd(Action<string> write, IEltatixHal hal, string revision)
        {
            Write = write;
            this.hal = hal;
            this.revision = revision;

            // A due time and period of -1 create each timer stopped, so no callback runs until a
            // command starts it.
            monitorTimer = new Timer(monitorTimerCallback, null, -1, -1);
            vamTimer = new Timer(vamTimerCallback, null, -1, -1);
            clockTimer = new Timer(clockTimerCallback, null, -1, -1);

            Write("HAL>");
        }

        /// <summary>
        /// With no args the text is written as is, so braces in messages such as exception text are
        /// never taken as format items.
        /// </summary>
        private void WriteLine(string format, params object[] args)
        {
            Write(args.Length == 0 ? format : string.Format(format, args));
            Write(Environment.NewLine);
        }

        /// <summary>
        /// Returns false only for EXIT, and then no prompt is written; for every other line, errors
        /// included, it returns true after writing the prompt.
        /// </summary>
        public bool SendLine(string line)
        {
            // Stopping the timers and joining the stress thread first means a new command never
            // runs while a live display is still reading the hal.
            monitorTimer.Change(-1, -1);
            vamTimer.Change(-1, -1);
            clockTimer.Change(-1, -1);

            stressRun = false;
            if (stressThread != null) stressThread.Join();
            stressThread = null;

            try
            {
                // Split always yields at least one element, so argv[0] is valid; double spaces
                // produce empty arguments, and an empty line gives an empty argv[0] that the final
                // branch ignores.
                string[] argv = line.Split(new char[] { ' ' });

                // The tests run in order and the first match wins, so a new command must be placed
                // where no earlier test can take its word.
                if (argv[0].Matches("ALARM")) Alarm(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("BOOT", 2)) Boot(argv);
                else if (argv[0].Matches("BUZZER", 2)) Buzzer(argv);
                else if ((hal is EltatixSim) && argv[0].Matches("CHARGING", 2)) Charging(argv);
                else if (argv[0].Matches("CLOCK", 2)) Clock(argv);
                else if ((hal is EltatixSim) && argv[0].Matches("CONNECTED", 2)) Connected(argv);
                else if ((hal is EltatixSim) && argv[0].Matches("ERROR", 2)) Error(argv);
                else if (argv[0].Matches("EXIT", 2)) return false;
                else if (argv[0].Matches("FAN", 2)) Fan(argv);
                else if (argv[0].Matches("FLASH", 2)) Flash(argv);
                else if (argv[0].Matches("HELP", 2)) Help(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("HWREVISION", 2)) HWRevision(argv);
                else if (argv[0].Matches("ISOURCE")) ISource(argv);
                else if (argv[0].Matches("LOCALTIME")) LocalTime(argv);
                else if (argv[0].Matches("MANUAL", 2)) Manual(argv);
                else if (argv[0].Matches("MODE", 3)) Mode(argv);
                else if (argv[0].Matches("MONITOR", 3)) Monitor(argv);
                else if (argv[0].Matches("NOW")) WriteLine(DateTime.Now.ToString("O"));
                else if ((hal is EltatixHal) && argv[0].Matches("POST", 3)) Post(argv);
                else if (argv[0].Matches("POWERHINT", 3)) PowerHint(argv);
                else if (argv[0].Matches("REDRING", 3)) RedRing(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("RESET", 3)) Reset(argv);
                else if (argv[0].Matches("REVISIONS", 3)) Revisions(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("RX", 2)) Rx(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("S4", 2)) S4(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("SDO", 2)) Sdo(argv);
                else if (argv[0].Matches("SHUNT", 2)) Shunt(argv);
                else if (argv[0].Matches("SETD", 4)) SetD(argv);
                else if (argv[0].Matches("SETI", 4)) SetI(argv);
                else if (argv[0].Matches("SETP", 4)) SetP(argv);
                else if (argv[0].Matches("SETR", 4)) SetR(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("SN", 2)) Sn(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("START", 4)) Start(argv);
                else if (argv[0].Matches("STATUS", 4)) WriteLine(hal.Status.ToString());
                else if ((hal is EltatixHal) && argv[0].Matches("STORE", 3)) Store(argv);
                else if (argv[0].Matches("STRESS", 3)) Stress(argv);
                else if (argv[0].Matches("SYSTEMTIME", 2)) SystemTime(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("TRACE", 2)) Trace(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("TX", 2)) Tx(argv);
                else if (argv[0].Matches("TXL", 3)) Txl(argv);
                else if (argv[0].Matches("USOURCE")) USource(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("VAM")) VAM(argv);
                else if (argv[0].Length > 0) WriteLine("{0}?", argv[0]);
            }
            catch (Exception ex)
            {
                // Any handler error, such as a failed Parse or a short argv, ends up here; the
                // full trace goes to the debug output and only the message goes to the console.
                Debug.WriteLine(ex.ToString());
                WriteLine(ex.Message);
            }

            Write("HAL>");

            return true;
        }

        /// <summary>
        /// One argument prints the value, two set it with bool.Parse, which accepts "true" or
        /// "false" in any case, and more print the syntax.
        /// </summary>
        private void Alarm(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: A[larm] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine(hal.Alarm.ToString());
            else hal.Alarm = bool.Parse(argv[1]);
        }

        private void Boot(string[] argv)
        {
            // The node is read as hex by xtoi, so "10" is node 16.
            if (argv.Length != 2) WriteLine("Syntax: BO[ot] node");
            else (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x6301, 0, 0);
        }

        private void Buzzer(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: B[uzzer] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine(hal.Buzzer.ToString());
            else hal.Buzzer = bool.Parse(argv[1]);
        }

        private void Charging(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: CH[harging] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine((hal as EltatixSim).Charging.ToString());
            else (hal as EltatixSim).Charging = bool.Parse(argv[1]);
        }

        private void Clock(string[] argv)
        {
            // The start values are taken once here; the callback adds the ticks elapsed since then
            // to startTime.
            startTime = SystemTimes.LocalTime;
            then = Environment.TickCount;
            WriteLine("DateTime.Now\tSystemTime\tLocalTime\tCeRawTime\tTickCount");
            // Ticks every 200 ms from now on; the "\r" in the callback overwrites the same line
            // until SendLine stops the timer.
            clockTimer.Change(0, 200);
        }

        private void clockTimerCallback(object state)
        {
            // Example: 1500 ticks after Clock, this is startTime plus 1.5 s.
            DateTime now = startTime.AddMilliseconds(Environment.TickCount - then);
            // The invariant culture keeps the T time pattern the same on every system.
            Write(string.Format(CultureInfo.InvariantCulture, "\r{0:T}\t{1:T}\t{2:T}\t{3:T}\t{4:T}", DateTime.Now, SystemTimes.SystemTime, SystemTimes.LocalTime, SystemTimes.RawTime, now));
        }

        private void Connected(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: CO[nnected] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine((hal as EltatixSim).Connected.ToString());
            else (hal as EltatixSim).Connected = bool.Parse(argv[1]);
        }

        private void LocalTime(string[] argv)
        {
            // RoundtripKind keeps the kind written in the text, so a trailing Z parses to a UTC
            // value.
            if (argv.Length > 2) WriteLine("Syntax: L[ocaltime] [iso8601]");
            else if (argv.Length < 2) WriteLine(SystemTimes.LocalTime.ToString("O"));
            else SystemTimes.LocalTime = DateTime.Parse(argv[1], null, DateTimeStyles.RoundtripKind);
        }

        private void SystemTime(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: SY[stemtime] [iso8601]");
            else if (argv.Length < 2) WriteLine(SystemTimes.SystemTime.ToString("O"));
            else SystemTimes.SystemTime = DateTime.Parse(argv[1], null, DateTimeStyles.RoundtripKind);
        }

        private void Error(string[] argv)
        {
            // Two arguments read the flag with the given index, three set it.
            if (argv.Length > 3) WriteLine("Syntax: ER[ror] 0 | 1 | 2 | 3 [TRUE FALSE]");
            else if (argv.Length < 3) WriteLine((hal as EltatixSim).Error[int.Parse(argv[1])].ToString());
            else (hal as EltatixSim).Error[int.Parse(argv[1])] = bool.Parse(argv[2]);
        }

        private void Fan(string[] argv)
        {
            // The console works in percent and the hal in fractions: typing 50 stores 0.5, and 0.5
            // prints as "50.000 %".
            if (argv.Length > 2) WriteLine("Syntax: FA[n] [%]");
            else if (argv.Length < 2) WriteLine("{0:F3} %", 100 * hal.Fan);
            else hal.Fan = double.Parse(argv[1]) / 100;
        }

        private void Flash(string[] argv)
        {
            // Unlike Boot, Reset and the SDO commands, the node here is parsed as decimal with
            // int.Parse.
            if (argv.Length != 3) WriteLine("Syntax: FL[ash] node filename");
            else
            {
                Upgrade.Executable exe = new Upgrade.Executable();
                // The file name is taken relative to Directory.
                exe.LoadHex(Path.Combine(Directory, argv[2]));
                // Progress text starts with "\r" so each message replaces the previous one on the
                // same line, and the WriteLine after it ends that line.
                exe.Program((hal as EltatixHal).CANopen, int.Parse(argv[1]), delegate(string s) { Write(string.Format("\r{0}", s)); });
                WriteLine("");
            }
        }

        /// <summary>
        /// Lists the commands in their short form; the lines tied to EltatixHal or EltatixSim
        /// appear only for that hal.
        /// </summary>
        private void Help(string[] argv)
        {
            WriteLine("A[larm] [TRUE | FALSE]");
            if (hal is EltatixHal) WriteLine("BO[ot] node");
            if (hal is EltatixHal) WriteLine("BU[zzer] [TRUE | FALSE]");
            if (hal is EltatixSim) WriteLine("CH[arging] [TRUE | FALSE]");
            if (hal is EltatixSim) WriteLine("CO[nnected] [TRUE | FALSE]");
            WriteLine("CL[ock]");
            if (hal is EltatixSim) WriteLine("ER[ror] 0 | 1 | 2 | 3 [TRUE FALSE]");
            WriteLine("EX[it]");
            WriteLine("FA[n] [%]");
            WriteLine("FL[ash] node filename");
            WriteLine("HE[lp]");
            if (hal is EltatixHal) WriteLine("HW[revision] node [revision]");
            WriteLine("I[source] [Internal | External]");
            WriteLine("L[ocaltime] [iso8601]");
            WriteLine("MA[nual] [TRUE | FALSE]");
            WriteLine("MOD[e] [ D | R | I | P | OFF ]");
            WriteLine("MON[itor]");
            if (hal is EltatixHal) WriteLine("POS[t]");
            WriteLine("POW[erhint] [kW]");
            WriteLine("RED[ring] [TRUE | FALSE]");
            if (hal is EltatixHal) WriteLine("RES[et] node");
            WriteLine("REV[isions] [filename]");
            if (hal is EltatixHal) WriteLine("S4 node index subindex [value]");
            if (hal is EltatixHal) WriteLine("SD[o] node index subindex [value]");
            WriteLine("SETD [%]");
            WriteLine("SETI [A]");
            WriteLine("SETP [kW]");
            WriteLine("SETR [ohm]");
            WriteLine("SH[unt] [ohm]");
            if (hal is EltatixHal) WriteLine("SN node index");
            if (hal is EltatixHal) WriteLine("STAR[t]");
            WriteLine("STAT[us]");
            if (hal is EltatixHal) WriteLine("STO[re] node");
            WriteLine("STR[ess] [TRUE | FALSE]");
            WriteLine("SY[stemtime] [iso8601]");
            if (hal is EltatixHal) WriteLine("TR[ace] [TRUE | FALSE]");
            WriteLine("TXL [TRUE | FALSE]");
            WriteLine("U[source] [Internal | External | Auto]");
            if (hal is EltatixHal) WriteLine("V[am]");
        }

        private void HWRevision(string[] argv)
        {
            // Object 0x1009 is the CANopen manufacturer hardware version; reading goes through the
            // hal's S4 call, and writing packs four ASCII characters with S4(string).
            if (argv.Length > 3) WriteLine("Syntax: HW[revision] node [revision]");
            else if (argv.Length < 3) WriteLine((hal as EltatixHal).S4(xtoi(argv[1]), 0x1009, 0));
            else (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x1009, 0, S4(argv[2]));
        }

        /// <summary>
        /// Enum.Parse with ignoreCase accepts "internal" as well as "Internal".
        /// </summary>
        private void ISource(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: I[source] [Internal | External]");
            else if (argv.Length < 2) WriteLine(hal.ISource.ToString());
            else hal.ISource = (EltatixSource)Enum.Parse(typeof(EltatixSource), argv[1], true);
        }

        private void USource(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: U[source] [Internal | External | Auto]");
            else if (argv.Length < 2) WriteLine(hal.USource.ToString());
            else hal.USource = (EltatixSource)Enum.Parse(typeof(EltatixSource), argv[1], true);
        }

        private void Manual(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: MA[nual] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine(hal.ManualFanControl.ToString());
            else hal.ManualFanControl = bool.Parse(argv[1]);
        }

        private void Mode(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: MOD[e] [ D | R | I | P | OFF ]");
            else if (argv.Length < 2) WriteLine(hal.Mode.ToString());
            else
            {
                // Any name of EltatixMode is accepted, ignoring case.
                hal.Mode = (EltatixMode)Enum.Parse(typeof(EltatixMode), argv[1], true);
                // Every mode other than Off goes straight into the live monitor.
                if (hal.Mode != EltatixMode.Off) Monitor(argv);
            }
        }

        /// <summary>
        /// Prints the column header and then starts the monitor timer; the bool from Timer.Change
        /// is passed back to the caller.
        /// </summary>
        private bool Monitor(string[] argv)
        {
            // Tracing is cleared so trace lines do not break into the monitor line.
            CANopen.Trace = null;

            Write("Mode    U(V) Duty(%)    I(A)  R(ohm)   P(kW)   Q(Ah)");

            double[] T = hal.T;
            // At most one temperature column, T1, is shown, and only when T has two or more
            // entries; T[0] is never shown.
            for (int i = 1; i < Math.Min(T.Length, 2); i++) Write(string.Format("  T{0}", i));

            WriteLine(" Status");

            // In stress mode a background thread also reads the hal while the timer runs, and
            // SendLine stops it with stressRun and Join.
            if (stress)
            {
                stressRun = true;
                stressThread = new Thread(stressThreadProc);
                stressThread.IsBackground = true;
                stressThread.Start();
            }

            // The period is 200 ms in stress mode and 500 ms otherwise.
            return monitorTimer.Change(0, stress ? 200 : 500);
        }

        private void stressThreadProc()
        {
            while (stressRun)
            {
                EltatixMode mode = hal.Mode;
                EltatixStatus status = hal.Status;
                double U = hal.U;
                double I = hal.I;

                // stressCount is printed in place of the status while stress is on.
                stressCount++;
                Thread.Sleep(87);
            }
        }

        /// <summary>
        /// Builds one monitor row from live hal readings and overwrites the previous row with "\r".
        /// </summary>
        private void monitorTimerCallback(object state)
        {
            try
            {
                EltatixStatus status = hal.Status;

                // In stress mode the status is read four extra times, and four more while the mode
                // is Off.
                if (stress) for (int k = 0; k < 4; k++) status = hal.Status;

                EltatixMode mode = hal.Mode;

                if (stress)
                {
                    if (mode == EltatixMode.Off)
                    {
                        for (int k = 0; k < 4; k++) status = hal.Status;
                    }
                }

                // A new NumberFormatInfo uses culture-neutral settings, so "." is always the
                // decimal point, and the infinity symbols are made short for the 8-wide columns.
                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NegativeInfinitySymbol = "-INF";
                nfi.PositiveInfinitySymbol = "+INF";

                Write(string.Format(nfi, "\r{0,4}{1,8:F3}{2,8:F3}{3,8:F3}{4,8:F3}{5,8:F3}{6,8:F3}", mode, hal.U, 100 * hal.D, hal.I, hal.U / hal.I, hal.U * hal.I / 1e3, hal.Q / 3600));

                double[] T = hal.T;
                // Matches the header loop, so the row has the same columns.
                for (int i = 1; i < Math.Min(T.Length, 2); i++) Write(string.Format("{0,4:F0}", T[i]));

                Write(" ");

                if (stress) Write(stressCount.ToString());
                else Write(status.ToString());
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                WriteLine(ex.Message);
                // The timer is stopped after one error, so a failing read is reported once rather
                // than on every tick.
                monitorTimer.Change(-1, -1);
            }
        }

        private void Post(string[] argv)
        {
            (hal as EltatixHal).Post();
        }

        private void PowerHint(string[] argv)
        {
            // kW on the console, watts in the hal: typing 2.5 stores 2500.
            if (argv.Length > 2) WriteLine("Syntax: POW[erhint] [kW]");
            else if (argv.Length < 2) WriteLine("{0:F3} kW", hal.PowerHint / 1e3);
            else hal.PowerHint = 1e3 * double.Parse(argv[1]);
        }

        private void RedRing(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: RED[ring] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine(hal.RedRing.ToString());
            else hal.RedRing = bool.Parse(argv[1]);
        }

        private void Reset(string[] argv)
        {
            if (argv.Length != 2) WriteLine("Syntax: RES[et] node");
            else (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x6300, 0, 0);
        }

        private void Revisions(string[] argv)
        {
            // With no argument it prints the revision given to the constructor and the hal's
            // revisions.
            if (argv.Length > 2) WriteLine("Syntax: REV[isions] [filename]");
            else if (argv.Length < 2)
            {
                WriteLine(revision);
                WriteLine(hal.Revisions);
            }
            else
            {
                // File.CreateText replaces any file of that name in Directory.
                using (TextWriter writer = File.CreateText(Path.Combine(Directory, argv[1])))
                {
                    // The file gets the executing assembly's full name, not the revision string
                    // shown on the console.
                    writer.WriteLine(Assembly.GetExecutingAssembly().GetName().FullName);
                    writer.WriteLine(hal.Revisions);
                }
            }
        }

        private void Rx(string[] argv)
        {
            if (argv.Length != 2) WriteLine("Syntax: RX canId");
            else
            {
                // Rx fills an 8-byte buffer, which prints as hex pairs joined by dashes, such as
                // "01-02-00-00-00-00-00-00".
                byte[] data = new byte[8];
                (hal as EltatixHal).CANopen.Rx(xtoi(argv[1]), data);
                WriteLine(BitConverter.ToString(data));
            }
        }

        private void Shunt(string[] argv)
        {
            // Shown with six decimals, since shunt values are small.
            if (argv.Length > 2) WriteLine("Syntax: SHUNT [ohm]");
            else if (argv.Length < 2) WriteLine("{0:F6} ohm", hal.Shunt);
            else hal.Shunt = double.Parse(argv[1]);
        }

        /// <summary>
        /// Parses hex text without a "0x" prefix: "1A" is 26 and "10" is 16.
        /// </summary>
        private int xtoi(string s)
        {
             return int.Parse(s, NumberStyles.AllowHexSpecifier | NumberStyles.HexNumber);
        }

        /// <summary>
        /// Packs the last four ASCII characters of value into an int, the first of them in the top
        /// byte; fewer than four characters make ToInt32 throw.
        /// </summary>
        private int S4(string value)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(value);
            // Example on a little-endian machine: "AB12" gives bytes 41 42 31 32, reversed to 32
            // 31 42 41, which ToInt32 reads as 0x41423132.
            Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Four arguments read the value through the hal's S4 call; five write the packed string
        /// from S4(string).
        /// </summary>
        private void S4(string[] argv)
        {
            if (argv.Length > 5) WriteLine("Syntax: S4 node index subindex [value]");

            else if (argv.Length < 5) WriteLine((hal as EltatixHal).S4(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3])));
            else (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3]), S4(argv[4]));
        }

        /// <summary>
        /// Reads a string kept in four-character pieces: subindex 0 gives the piece count,
        /// subindexes 1 to n give the pieces.
        /// </summary>
        private void Sn(string[] argv)
        {
            if (argv.Length == 3)
            {
                int node = xtoi(argv[1]);
                int index = xtoi(argv[2]);
                StringBuilder sb = new StringBuilder();

                int n = (hal as EltatixHal).CANopen.SdoUpload(node, index, 0);

                for (int i = 0; i < n; i++)
                {
                    // Undoes the packing of S4(string): 0x41423132 gives bytes 32 31 42 41, so the
                    // chars "21BA", which the reverse turns into "AB12".
                    char[] chars = Encoding.ASCII.GetChars(BitConverter.GetBytes((hal as EltatixHal).CANopen.SdoUpload(node, index, i + 1)));
                    Array.Reverse(chars);
                    sb.Append(chars);
                }

                // Trailing or leading NUL characters from padding are removed.
                WriteLine(sb.ToString().Trim(new char[] { '\0' }));
            }
            else WriteLine("Syntax: SN node index");
        }

        /// <summary>
        /// All four or five arguments are hex; an upload is printed in hex as well.
        /// </summary>
        private void Sdo(string[] argv)
        {
            if (argv.Length == 4) WriteLine("{0:X}", (hal as EltatixHal).CANopen.SdoUpload(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3])));
            else if (argv.Length == 5) (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3]), xtoi(argv[4]));
            else WriteLine("Syntax: SD[o] node index subindex [value]");
        }

        /// <summary>
        /// Percent on the console, fraction in the hal, as in Fan.
        /// </summary>
        private void SetD(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: SETD [%]");
            else if (argv.Length < 2) WriteLine("{0:F3} %", 100 * hal.SetD);
            else hal.SetD = double.Parse(argv[1]) / 100;
        }

        private void SetI(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: SETI [A]");
            else if (argv.Length < 2) WriteLine("{0:F3} A", hal.SetI);
            else hal.SetI = double.Parse(argv[1]);
        }

        /// <summary>
        /// kW on the console, watts in the hal, as in PowerHint.
        /// </summary>
        private void SetP(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: SETP [kW]");
            else if (argv.Length < 2) WriteLine("{0:F3} kW", hal.SetP / 1e3);
            else hal.SetP = 1e3 * double.Parse(argv[1]);
        }

        private void SetR(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: SETR [ohm]");
            else if (argv.Length < 2) WriteLine("{0:F3} ohm", hal.SetR);
            else hal.SetR = double.Parse(argv[1]);
        }

        /// <summary>
        /// CANopen tracing goes to the console for the length of Start, and the previous trace
        /// target is put back afterwards.
        /// </summary>
        private void Start(string[] argv)
        {
            Action<string> trace = CANopen.Trace;
            CANopen.Trace = Write;
            (hal as EltatixHal).Start();
            CANopen.Trace = trace;
        }

        /// <summary>
        /// Object 0x1010 is the CANopen store-parameters object on the given hex node.
        /// </summary>
        private void Store(string[] argv)
        {
            if (argv.Length != 2) WriteLine("Syntax: STO[re] node");
            else (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x1010, 0, 0, 3000);
        }

        /// <summary>
        /// Only sets the flag; it takes effect the next time Monitor or Mode starts the monitor.
        /// </summary>
        private void Stress(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: STR[ess] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine(stress.ToString());
            else stress = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Tracing is on when CANopen.Trace holds a delegate; on sends it to this console.
        /// </summary>
        private void Trace(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: TRA[ce] [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine((CANopen.Trace != null).ToString());
            else CANopen.Trace = bool.Parse(argv[1]) ? Write : null;
        }

        /// <summary>
        /// The bytes after canId are hex and fill data from the start; missing ones stay zero, and
        /// a ninth byte is past the array, so SendLine reports the exception and nothing is sent.
        /// </summary>
        private void Tx(string[] argv)
        {
            if (argv.Length < 2) WriteLine("Syntax: TX canId [x0 x1 x2 x3 x4 x5 x6 x7]");
            else
            {
                byte[] data = new byte[8];
                for (int i = 2; i < argv.Length; i++)
                    data[i - 2] = byte.Parse(argv[i], NumberStyles.AllowHexSpecifier | NumberStyles.HexNumber);
                (hal as EltatixHal).CANopen.Tx(xtoi(argv[1]), data);
            }
        }

        private void Txl(string[] argv)
        {
            if (argv.Length > 2) WriteLine("Syntax: TXL [TRUE | FALSE]");
            else if (argv.Length < 2) WriteLine(hal.Txl.ToString());
            else hal.Txl = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Starts a live voltage and current readout taken straight from CANopen node 116, with
        /// tracing turned off as in Monitor.
        /// </summary>
        private void VAM(string[] argv)
        {
            CANopen.Trace = null;

            WriteLine("    U(V)    I(A)");

            vamTimer.Change(0, 500);
        }

        private void vamTimerCallback(object state)
        {
            try
            {
                // The raw SDO values are in thousandths: 230500 shows as 230.500.
                double U = (hal as EltatixHal).CANopen.SdoUpload(116, 0x3201, 0) / 1e3;
                double I = (hal as EltatixHal).CANopen.SdoUpload(116, 0x3200, 0) / 1e3;

                NumberFormatInfo nfi = new NumberFormatInfo();
                nfi.NegativeInfinitySymbol = "-INF";
                nfi.PositiveInfinitySymbol = "+INF";

                Write(string.Format(nfi, "\r{0,8:F3}{1,8:F3}", U, I));
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                WriteLine(ex.Message);
                // Stops on the first error, as the monitor timer does.
                vamTimer.Change(-1, -1);
            }
        }
    }
}

/*
 * Runs a text command console that drives and inspects an IEltatixHal. SendLine splits one input
 * line on spaces, stops any running periodic display, picks a handler by the first word, and
 * prints the prompt again. Most handlers follow one pattern: with no argument they print a hal
 * property, with one argument they parse and assign it, and with too many they print a syntax
 * line. Commands that use CANopen SDO access or simulator-only flags are dispatched only when hal
 * is of the matching concrete type. Three timers drive live displays that overwrite one console
 * line, and an optional stress thread reads hal alongside the monitor; the next SendLine halts all
 * of them.
 */
using System;
using System.Text;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Reflection;
using LowLevel;

namespace HardwareAbstractionLayer.Test
{
    /// <summary>
    /// Line-oriented service console over an IEltatixHal. Each SendLine call runs one command and
    /// prints the "HAL&gt;" prompt again. Commands that need a real EltatixHal or a EltatixSim are
    /// only dispatched when the injected hal is of that type. Otherwise the command falls through
    /// and is echoed back with "?".
    /// </summary>
    public class EltatixHalCmd
    {
        /// <summary>
        /// Output sink for all console text. TRACE and START also hand it to CANopen.Trace, so
        /// trace text reaches the same console.
        /// </summary>
        private Action<string> Write;
        private IEltatixHal hal;
        /// <summary>
        /// Revision text supplied by the caller; REVISIONS prints it ahead of hal.Revisions.
        /// </summary>
        private string revision;
        /// <summary>
        /// The constructor creates all three timers stopped. MONITOR (or MODE), VAM and CLOCK start
        /// them, and SendLine disables them again before every command.
        /// </summary>
        private Timer monitorTimer;
        private Timer vamTimer;
        private Timer clockTimer;
        /// <summary>
        /// startTime and then are captured together by Clock: the local time and the tick count at
        /// the same moment. The clock callback uses them to extrapolate a local time from elapsed
        /// ticks.
        /// </summary>
        private DateTime startTime;
        private int then;
        /// <summary>
        /// Counts passes of the stress loop. While stress is on, the monitor display shows this
        /// count in place of the status. Only stressThreadProc writes it.
        /// </summary>
        private int stressCount;
        private Thread stressThread;
        /// <summary>
        /// stressRun keeps the stress thread looping. stress is the user setting from STRESS and
        /// decides whether Monitor starts that thread and uses the faster period.
        /// </summary>
        private bool stressRun = false;
        private bool stress;

        /// <summary>
        /// Base directory for files written by REVISIONS. It is static, so one assignment applies
        /// to every console instance.
        /// </summary>
        public static string Directory = Path.GetTempPath();

        public EltatixHalCmd(Action<string> write, IEltatixHal hal, string revision)
        {
            Write = write;
            this.hal = hal;
            this.revision = revision;
            // Timeout.Infinite for both due time and period creates each timer stopped, so no
            // callback runs before a command starts it.
            monitorTimer = new Timer(monitorTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            vamTimer = new Timer(vamTimerCallback, null, Timeout.Infinite, Timeout.Infinite);
            clockTimer = new Timer(clockTimerCallback, null, Timeout.Infinite, Timeout.Infinite);

            // First prompt; every later prompt is printed at the end of SendLine.
            Write("HAL>");
        }

        /// <summary>
        /// Formats only when arguments are given. Text passed alone, such as exception messages or
        /// revision strings containing braces, is then written verbatim instead of being parsed as
        /// a format string.
        /// </summary>
        private void WriteLine(string format, params object[] args)
        {
            Write(args.Length == 0 ? format : string.Format(format, args));
            Write(Environment.NewLine);
        }

        /// <summary>
        /// Returns false only for EXIT. Every other line, including unknown words and commands that
        /// throw, prints the prompt and returns true.
        /// </summary>
        public bool SendLine(string line)
        {
            #region Stop Timers and Stress Thread
            // Any new line ends a running live display, so MONITOR, CLOCK and VAM keep refreshing
            // only until the user enters the next line.
            monitorTimer.Change(Timeout.Infinite, Timeout.Infinite);
            vamTimer.Change(Timeout.Infinite, Timeout.Infinite);
            clockTimer.Change(Timeout.Infinite, Timeout.Infinite);
            stressRun = false;
            // Join waits for the stress loop to see stressRun false, which can take up to its 87
            // ms sleep. This way no stress reads overlap the next command.
            if (stressThread != null)
                stressThread.Join();
            stressThread = null;
            #endregion

            try
            {
                // Splitting on single spaces turns doubled spaces into empty tokens that still
                // count toward argv.Length, so a handler sees more arguments than were typed.
                var argv = line.Split(' ');

                // Branches guarded by a type test on hal are skipped when the type differs, and
                // testing continues with later branches; words that reach the end are echoed with
                // "?".
                if (argv[0].Matches("ALARM"))
                    Alarm(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("BOOT", 2))
                    Boot(argv);
                else if (argv[0].Matches("BUZZER", 2))
                    Buzzer(argv);
                else if ((hal is EltatixSim) && argv[0].Matches("CHARGING", 2))
                    Charging(argv);
                else if (argv[0].Matches("CLOCK", 2))
                    Clock(argv);
                else if ((hal is EltatixSim) && argv[0].Matches("CONNECTED", 2))
                    Connected(argv);
                else if ((hal is EltatixSim) && argv[0].Matches("ERROR", 2))
                    Error(argv);
                else if (argv[0].Matches("EXIT", 2))
                    return false;
                else if (argv[0].Matches("FAN", 2))
                    Fan(argv);
                else if (argv[0].Matches("HEARTBEAT", 3))
                    hal.Heartbeat();
                else if (argv[0].Matches("HELP", 3))
                    Help(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("HWREVISION", 2))
                    HWRevision(argv);
                else if (argv[0].Matches("ISOURCE"))
                    ISource(argv);
                else if (argv[0].Matches("LOCALTIME"))
                    LocalTime(argv);
                else if (argv[0].Matches("MANUAL", 2))
                    Manual(argv);
                else if (argv[0].Matches("MODE", 3))
                    Mode(argv);
                else if (argv[0].Matches("MONITOR", 3))
                    Monitor(argv);
                else if (argv[0].Matches("NOW"))
                    WriteLine(DateTime.Now.ToString("O"));
                else if (argv[0].Matches("POFF", 3))
                    Poff(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("POST", 3))
                    Post(argv);
                else if (argv[0].Matches("REDRING", 3))
                    RedRing(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("RESET", 3))
                    Reset(argv);
                else if (argv[0].Matches("REVISIONS", 3))
                    Revisions(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("S4", 2))
                    S4(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("SDO", 2))
                    Sdo(argv);
                else if (argv[0].Matches("SHUNT", 2))
                    Shunt(argv);
                else if (argv[0].Matches("SETD", 4))
                    SetD(argv);
                else if (argv[0].Matches("SETI", 4))
                    SetI(argv);
                else if (argv[0].Matches("SETP", 4))
                    SetP(argv);
                else if (argv[0].Matches("SETR", 4))
                    SetR(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("SN", 2))
                    Sn(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("START", 4))
                    Start(argv);
                else if (argv[0].Matches("STATUS", 4))
                    WriteLine(hal.Status.ToString());
                else if ((hal is EltatixHal) && argv[0].Matches("STORE", 3))
                    Store(argv);
                else if (argv[0].Matches("STRESS", 3))
                    Stress(argv);
                else if (argv[0].Matches("SYSTEMTIME", 2))
                    SystemTime(argv);
                else if (argv[0].Matches("TIMEOUT", 2))
                    HeartbeatTimeout(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("TRACE", 2))
                    Trace(argv);
                else if (argv[0].Matches("TXL", 3))
                    Txl(argv);
                else if (argv[0].Matches("USOURCE"))
                    USource(argv);
                else if ((hal is EltatixHal) && argv[0].Matches("VAM"))
                    VAM(argv);
                else if (argv[0].Length > 0)
                    WriteLine(argv[0] + "?");
            }
            catch (Exception ex)
            {
                // Parse failures, absent arguments (index out of range) and errors from hal all
                // land here. Only the message is shown, and the console stays usable.
                WriteLine(ex.Message);
            }

            Write("HAL>");
            return true;
        }

         /// <summary>
         /// No argument prints the value, one argument goes through bool.Parse (which accepts TRUE
         /// or FALSE in any case), and more prints the syntax; the other flag commands follow the
         /// same pattern.
         /// </summary>
         private void Alarm(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: A[larm] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.Alarm.ToString());
                return;
            }

            hal.Alarm = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Writes 0 to object 0x6301 subindex 0 of the given node. The node is read as hex by xtoi,
        /// so "BOOT 74" addresses node 116.
        /// </summary>
        private void Boot(string[] argv)
        {
            if (argv.Length != 2)
            {
                WriteLine("Syntax: BO[ot] node");
                return;
            }

            (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x6301, 0, 0);
            return;
        }

        private void Buzzer(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: B[uzzer] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.Buzzer.ToString());
                return;
            }

            hal.Buzzer = bool.Parse(argv[1]);
        }

        /// <summary>
        /// The cast to EltatixSim always succeeds here, because SendLine routes CHARGING only when
        /// hal is that type.
        /// </summary>
        private void Charging(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: CH[harging] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine((hal as EltatixSim).Charging.ToString());
                return;
            }

            (hal as EltatixSim).Charging = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Takes a local-time and tick-count baseline, prints the column header once, and starts
        /// refreshing every 200 ms, beginning immediately.
        /// </summary>
        private void Clock(string[] argv)
        {
            startTime = SystemTimes.LocalTime;
            then = Environment.TickCount;
            WriteLine("Now       Universal SysTime   LocalTime CeRawTime TickCount+");

            clockTimer.Change(0, 200);
        }

        private void clockTimerCallback(object state)
        {
            // Baseline plus elapsed ticks: if startTime was 12:00:00 and 1500 ms of ticks have
            // passed, the last column shows 12:00:01. Drift between the tick counter and the other
            // clocks thus becomes visible.
            var tc = startTime.AddMilliseconds(Environment.TickCount - then);
            // The leading carriage return with no newline makes each refresh overwrite the same
            // console line.
            Write(string.Format(CultureInfo.InvariantCulture,
                "\r{0:T}  {1:T}  {2:T}  {3:T}  {4:T}  {5:T}",
                DateTime.Now,
                DateTime.Now.ToUniversalTime(),
                SystemTimes.SystemTime,
                SystemTimes.LocalTime,
                SystemTimes.RawTime,
                tc));
        }

        private void Connected(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: CO[nnected] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine((hal as EltatixSim).Connected.ToString());
                return;
            }

            (hal as EltatixSim).Connected = bool.Parse(argv[1]);
        }

        /// <summary>
        /// RoundtripKind keeps the kind given in the text: a trailing Z yields a UTC value and text
        /// without an offset yields Unspecified. The "O" output of the read form can be pasted back
        /// unchanged.
        /// </summary>
        private void LocalTime(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: L[ocaltime] [iso8601]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(SystemTimes.LocalTime.ToString("O"));
                return;
            }
            SystemTimes.LocalTime = DateTime.Parse(argv[1], null, DateTimeStyles.RoundtripKind);
        }

        private void SystemTime(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: SY[stemtime] [iso8601]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(SystemTimes.SystemTime.ToString("O"));
                return;
            }
            SystemTimes.SystemTime = DateTime.Parse(argv[1], null, DateTimeStyles.RoundtripKind);
        }
 
        /// <summary>
        /// argv[1] is a decimal index into the simulator's Error indexer. Two tokens read the entry
        /// and three write it; a lone ERROR fails on argv[1], and SendLine prints the message.
        /// </summary>
        private void Error(string[] argv)
        {
            if (argv.Length > 3)
            {
                WriteLine("Syntax: ER[ror] 0 | 1 | 2 | 3 [TRUE FALSE]");
                return;
            }
            if (argv.Length < 3)
            {
                WriteLine((hal as EltatixSim).Error[int.Parse(argv[1])].ToString());
                return;
            }

            (hal as EltatixSim).Error[int.Parse(argv[1])] = bool.Parse(argv[2]);
        }

        /// <summary>
        /// The console works in percent while hal.Fan holds a fraction: "FAN 75" stores 0.75, and
        /// reading it back prints "75.000 %". double.Parse follows the current culture's decimal
        /// separator.
        /// </summary>
        private void Fan(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: FA[n] [%]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine("{0:F3} %", 100 * hal.Fan);
                return;
            }

            hal.Fan = double.Parse(argv[1]) / 100;
        }

        /// <summary>
        /// Lines for type-specific commands are printed only when hal has the matching type,
        /// mirroring the type tests in SendLine.
        /// </summary>
        private void Help(string[] argv)
        {
            WriteLine("A[larm] [TRUE | FALSE]");
            if (hal is EltatixHal)
                WriteLine("BO[ot] node");
            if (hal is EltatixHal)
                WriteLine("BU[zzer] [TRUE | FALSE]");
            if (hal is EltatixSim)
                WriteLine("CH[arging] [TRUE | FALSE]");
            if (hal is EltatixSim)
                WriteLine("CO[nnected] [TRUE | FALSE]");
            WriteLine("CL[ock]");
            if (hal is EltatixSim)
                WriteLine("ER[ror] 0 | 1 | 2 | 3 [TRUE FALSE]");
            WriteLine("EX[it]");
            WriteLine("FA[n] [%]");
            WriteLine("HEL[p]");
            WriteLine("HEA[rtbeat]");
            if (hal is EltatixHal)
                WriteLine("HW[revision] node [revision]");
            WriteLine("I[source] [Internal | External]");
            WriteLine("L[ocaltime] [iso8601]");
            WriteLine("MA[nual] [TRUE | FALSE]");
            WriteLine("MOD[e] [ D | R | I | P | OFF ]");
            WriteLine("MON[itor]");
            if (hal is EltatixHal)
                WriteLine("POF[f]");
            if (hal is EltatixHal)
                WriteLine("POS[t]");
            WriteLine("POW[erhint] [kW]");
            WriteLine("RED[ring] [TRUE | FALSE]");
            if (hal is EltatixHal)
                WriteLine("RES[et] node");
            WriteLine("REV[isions] [filename]");
            if (hal is EltatixHal)
                WriteLine("S4 node index subindex [value]");
            if (hal is EltatixHal)
                WriteLine("SD[o] node index subindex [value]");
            WriteLine("SETD [%]");
            WriteLine("SETI [A]");
            WriteLine("SETP [kW]");
            WriteLine("SETR [ohm]");
            WriteLine("SH[unt] [ohm]");
            if (hal is EltatixHal)
                WriteLine("SN node index");
            if (hal is EltatixHal)
                WriteLine("STAR[t]");
            WriteLine("STAT[us]");
            if (hal is EltatixHal)
                WriteLine("STO[re] node");
            WriteLine("STR[ess] [TRUE | FALSE]");
            WriteLine("SY[stemtime] [iso8601]");
            WriteLine("TI[meout] [seconds]");
            if (hal is EltatixHal)
                WriteLine("TR[ace] [TRUE | FALSE]");
            WriteLine("TXL [TRUE | FALSE]");
            WriteLine("U[source] [Internal | External | Auto]");
            if (hal is EltatixHal)
                WriteLine("V[am]");
        }

        /// <summary>
        /// 0x1009 is the CANopen manufacturer hardware version object. Reading goes through
        /// EltatixHal.S4; writing packs the text into one 32-bit value with S4(string).
        /// </summary>
        private void HWRevision(string[] argv)
        {
            if (argv.Length > 3)
            {
                WriteLine("Syntax: HW[revision] node [revision]");
                return;
            }
            if (argv.Length < 3)
            {
                WriteLine((hal as EltatixHal).S4(xtoi(argv[1]), 0x1009, 0));
                return;
            }

            (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x1009, 0, S4(argv[2]));
            return;
        }

        /// <summary>
        /// Enum.Parse runs with ignoreCase true, so "internal" also works. A name not defined in
        /// EltatixSource throws, and the message is printed.
        /// </summary>
        private void ISource(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: I[source] [Internal | External]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.ISource.ToString());
                return;
            }
            hal.ISource = (EltatixSource)Enum.Parse(typeof(EltatixSource), argv[1], true);
        }

        private void USource(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: U[source] [Internal | External | Auto]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.USource.ToString());
                return;
            }
            hal.USource = (EltatixSource)Enum.Parse(typeof(EltatixSource), argv[1], true);
        }

        private void Manual(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: MA[nual] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.ManualFanControl.ToString());
                return;
            }

            hal.ManualFanControl = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Reads or sets hal.Mode, with the name parsed case-insensitively into EltatixMode.
        /// </summary>
        private void Mode(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: MOD[e] [ D | R | I | P | OFF ]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.Mode.ToString());
                return;
            }

            // Any mode other than Off immediately starts the monitor display. argv is passed along
            // only to match Monitor's signature.
            hal.Mode = (EltatixMode)Enum.Parse(typeof(EltatixMode), argv[1], true);
            if (hal.Mode != EltatixMode.Off)
                Monitor(argv);
        }

        /// <summary>
        /// Clears CANopen tracing so trace output cannot break the refreshed line, then prints a
        /// header matching the callback's columns. It then optionally starts the stress thread and
        /// starts the monitor timer at 200 ms under stress or 500 ms otherwise. Both callers
        /// discard the returned bool.
        /// </summary>
        private bool Monitor(string[] argv)
        {
            CANopen.Trace = null;
            Write("Mode    U(V) Duty(%)    I(A)  R(ohm)   P(kW)   Q(Ah)");
            var T = hal.T;
            // Uses the same loop bounds as monitorTimerCallback so header and values stay aligned;
            // entry 0 of T is not shown.
            for (int i = 1; i < Math.Min(T.Length, 2); i++)
                Write(string.Format("  T{0}", i));
            WriteLine(" Status");

            if (stress)
            {
                // Disturb
                stressRun = true;
                // A background thread does not keep the process alive. The next SendLine clears
                // stressRun and joins it.
                stressThread = new Thread(stressThreadProc);
                stressThread.IsBackground = true;
                stressThread.Start();
            }
            return monitorTimer.Change(0, stress ? 200 : 500);
        }

        /// <summary>
        /// Reads into unused locals only to load hal with accesses that run concurrently with the
        /// timer callback. Each pass increments stressCount and then sleeps 87 ms.
        /// </summary>
        private void stressThreadProc()
        {
            while (stressRun)
            {
                // Disturb
                var d1 = hal.Mode;
                var d2 = hal.Status;
                var d3 = hal.U;
                var d4 = hal.I;
                stressCount++;

                Thread.Sleep(87);
            }
        }

        private void monitorTimerCallback(object state)
        {
            try
            {
                var status = hal.Status;
                // Under stress, extra Status reads (four, plus four more when the mode is Off) add
                // contention; only the last value read is kept.
                if (stress)
                    for (int i = 0; i < 4; i++)
                        // Disturb
                        status = hal.Status;
                var mode = hal.Mode;
                if (stress && (mode == EltatixMode.Off))
                    for (int i = 0; i < 4; i++)
                        // Disturb
                        status = hal.Status;

                // A new NumberFormatInfo carries invariant defaults, so the decimal point is
                // always "." whatever the culture. Infinities print as "+INF" or "-INF" to fit the
                // 8-character columns.
                var nfi = new NumberFormatInfo();
                nfi.NegativeInfinitySymbol = "-INF";
                nfi.PositiveInfinitySymbol = "+INF";
                // U=400 and I=25 give R 16.000 ohm and P 10.000 kW, while I=0 with positive U
                // prints +INF for R. Q is divided by 3600 for the Ah column, so 7200 prints 2.000.
                // Properties are read again for each column rather than cached.
                Write(string.Format(nfi,
                    "\r{0,4}{1,8:F3}{2,8:F3}{3,8:F3}{4,8:F3}{5,8:F3}{6,8:F3}",
                    mode,
                    hal.U,
                    100.0 * hal.D,
                    hal.I,
                    hal.U / hal.I, // R
                    hal.U * hal.I / 1000, // P kW
                    hal.Q / 3600)); // Q Ah
                var T = hal.T;
                for (int i = 1; i < Math.Min(T.Length, 2); i++)
                    Write(string.Format("{0,4:F0}", T[i]));
                Write(" ");
                // Under stress the last column shows stressCount, so progress of the stress thread
                // is visible.
                if (stress)
                    Write(stressCount.ToString());
                else
                    Write(status.ToString());
            }
            catch (Exception ex)
            {
                // Stopping the timer on the first failure keeps the same error from being printed
                // every period.
                WriteLine(ex.Message);
                monitorTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }

        /// <summary>
        /// The Power object from LowLevel.Power.Create is disposed by the using block right after
        /// Off is called; argv is ignored.
        /// </summary>
        private void Poff(string[] argv)
        {
            using (var power = LowLevel.Power.Create())
                power.Off();
        }

        private void Post(string[] argv)
        {
            (hal as EltatixHal).Post();
        }

        private void RedRing(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: RED[ring] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(hal.RedRing.ToString());
                return;
            }

            hal.RedRing = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Writes 0 to object 0x6300 subindex 0 of the node, which is given in hex.
        /// </summary>
        private void Reset(string[] argv)
        {
            if (argv.Length != 2)
            {
                WriteLine("Syntax: RES[et] node");
                return;
            }

            (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x6300, 0, 0);
            return;
        }

        /// <summary>
        /// With a filename, writes the executing assembly's full name (not the revision string
        /// shown on screen) and hal.Revisions to a file under Directory, and File.CreateText
        /// replaces any existing file. An absolute filename is used as is, because Path.Combine
        /// returns a rooted second path unchanged.
        /// </summary>
        private void Revisions(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: REV[isions] [filename]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(revision);
                WriteLine(hal.Revisions);
                return;
            }

            using (TextWriter textWriter = File.CreateText(Path.Combine(Directory, argv[1])))
            {
                textWriter.WriteLine(Assembly.GetExecutingAssembly().GetName().FullName);
                textWriter.WriteLine(hal.Revisions);
            }
        }

        /// <summary>
        /// Reads or sets hal.Shunt in ohm; the read form shows six decimals.
        /// </summary>
        private void Shunt(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: SHUNT [ohm]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine("{0:F6} ohm", hal.Shunt);
                return;
            }

            hal.Shunt = double.Parse(argv[1]);
        }

        /// <summary>
        /// All node, index, subindex and value arguments are hexadecimal: "1009" parses as 0x1009
        /// and "74" as 116. AllowHexSpecifier does not accept a 0x prefix, so "0x74" throws.
        /// </summary>
        private int xtoi(string s)
        {
            return int.Parse(s, NumberStyles.AllowHexSpecifier | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite);
        }

        /// <summary>
        /// Packs ASCII text into an int with the first character in the most significant byte.
        /// "ABCD" gives bytes 41 42 43 44, reversed to 44 43 42 41, which ToInt32 reads on a
        /// little-endian machine as 0x41424344. Fewer than four characters make ToInt32 throw; with
        /// more, only the last four survive, since they come first after reversing.
        /// </summary>
        private int S4(string value)
        {
            var bytes = Encoding.ASCII.GetBytes(value);
            Array.Reverse(bytes);
            return BitConverter.ToInt32(bytes, 0);
        }

        /// <summary>
        /// Four tokens read and print the value through EltatixHal.S4; five write the packed text
        /// of argv[4]. Fewer than four fail on the missing index, and SendLine prints the message.
        /// </summary>
        private void S4(string[] argv)
        {
            if (argv.Length > 5)
            {
                WriteLine("Syntax: S4 node index subindex [value]");
                return;
            }
            if (argv.Length < 5)
            {
                WriteLine((hal as EltatixHal).S4(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3])));
                return;
            }

            (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3]), S4(argv[4]));
            return;
        }

        /// <summary>
        /// Reads subindex 0 as an entry count, then uploads subindexes 1 through count, each a
        /// 32-bit word turned back into four characters. GetBytes yields the low byte first, so
        /// reversing restores the order S4 packs. With count 2 and words 0x41424344 and 0x45460000,
        /// the text is "ABCDEF" once the NUL padding is trimmed.
        /// </summary>
        private void Sn(string[] argv)
        {
            if (argv.Length == 3)
            {
                var node = xtoi(argv[1]);
                var index = xtoi(argv[2]);
                var stringBuilder = new StringBuilder();
                var count = (hal as EltatixHal).CANopen.SdoUpload(node, index, 0);
                for (int i = 0; i < count; i++)
                {
                    var chars = Encoding.ASCII.GetChars(BitConverter.GetBytes((hal as EltatixHal).CANopen.SdoUpload(node, index, i + 1)));
                    Array.Reverse(chars);
                    stringBuilder.Append(chars);
                }
                WriteLine(stringBuilder.ToString().Trim('\0'));
            }
            else
                WriteLine("Syntax: SN node index");

        }

        /// <summary>
        /// Four tokens upload and print the value in hex, five download a hex value, and any other
        /// count prints the syntax.
        /// </summary>
        private void Sdo(string[] argv)
        {
            if (argv.Length == 4)
            {
                WriteLine("{0:X}", (hal as EltatixHal).CANopen.SdoUpload(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3])));
            }
            else if (argv.Length == 5)
            {
                (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), xtoi(argv[2]), xtoi(argv[3]), xtoi(argv[4]));
            }
            else
                WriteLine("Syntax: SD[o] node index subindex [value]");

        }

        /// <summary>
        /// Same percent-to-fraction conversion as FAN: "SETD 40" stores 0.4.
        /// </summary>
        private void SetD(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: SETD [%]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine("{0:F3} %", 100 * hal.SetD);
                return;
            }

            hal.SetD = double.Parse(argv[1]) / 100;
        }

        private void SetI(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: SETI [A]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine("{0:F3} A", hal.SetI);
                return;
            }

            hal.SetI = double.Parse(argv[1]);
        }

        /// <summary>
        /// Kilowatts on the console, watts in hal: "SETP 2.5" stores 2500 and reads back as "2.500
        /// kW".
        /// </summary>
        private void SetP(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: SETP [kW]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine("{0:F3} kW", hal.SetP / 1000);
                return;
            }

            hal.SetP = 1000 * double.Parse(argv[1]);
        }

        private void SetR(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: SETR [ohm]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine("{0:F3} ohm", hal.SetR);
                return;
            }

            hal.SetR = double.Parse(argv[1]);
        }

        /// <summary>
        /// CANopen trace output goes to this console only while Start runs; afterwards the previous
        /// trace target is restored.
        /// </summary>
        private void Start(string[] argv)
        {
            var trace = CANopen.Trace;
            CANopen.Trace = Write;
            (hal as EltatixHal).Start();
            CANopen.Trace = trace;
        }

       /// <summary>
       /// 0x1010 is the CANopen store-parameters object. The extra 3000 argument is passed straight
       /// through to SdoDownload.
       /// </summary>
       private void Store(string[] argv)
        {
            if (argv.Length != 2)
            {
                WriteLine("Syntax: STO[re] node");
                return;
            }

            (hal as EltatixHal).CANopen.SdoDownload(xtoi(argv[1]), 0x1010, 0, 0, 3000);
        }

        /// <summary>
        /// Only stores the flag; it takes effect the next time Monitor starts, through MONITOR or a
        /// MODE change.
        /// </summary>
        private void Stress(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: STR[ess] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(this.stress.ToString());
                return;
            }

            this.stress = bool.Parse(argv[1]);
        }

        /// <summary>
        /// The timeout is given and shown in seconds and parsed as a double, so fractional values
        /// are allowed.
        /// </summary>
        private void HeartbeatTimeout(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: TI[meout] [seconds]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(this.hal.HeartbeatTimeout.ToString());
                return;
            }

            this.hal.HeartbeatTimeout = double.Parse(argv[1]);
        }

        /// <summary>
        /// TRUE routes CANopen trace text to this console's Write and FALSE clears it. The read
        /// form reports whether any target is set, including one set elsewhere. MONITOR and VAM
        /// also clear it.
        /// </summary>
        private void Trace(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: TRA[ce] [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine((CANopen.Trace != null).ToString());
                return;
            }

            LowLevel.CANopen.Trace = bool.Parse(argv[1]) ? Write : null;
        }

        /// <summary>
        /// Sends one CAN frame: argv[1] is the hex CAN id, followed by up to eight hex data bytes.
        /// The buffer is always eight bytes, so omitted bytes are sent as 0, and a ninth data byte
        /// runs past the array and throws.
        /// </summary>
        private void Tx(string[] argv)
        {
            if (argv.Length < 2)
            {
                WriteLine("Syntax: TX canId [x0 x1 x2 x3 x4 x5 x6 x7]");
                return;
            }

            var data = new byte[8];
            for (int i = 2; i < argv.Length; i++)
                data[i - 2] = byte.Parse(argv[i], NumberStyles.AllowHexSpecifier | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite);

            (hal as EltatixHal).CANopen.Tx(xtoi(argv[1]), data);
        }

        /// <summary>
        /// Reads or sets hal.Txl using the same TRUE or FALSE pattern as the other flag commands.
        /// </summary>
        private void Txl(string[] argv)
        {
            if (argv.Length > 2)
            {
                WriteLine("Syntax: TXL [TRUE | FALSE]");
                return;
            }
            if (argv.Length < 2)
            {
                WriteLine(this.hal.Txl.ToString());
                return;
            }
            this.hal.Txl = bool.Parse(argv[1]);
        }

        /// <summary>
        /// Clears tracing so it cannot break the refreshed line, prints the header, and polls every
        /// 500 ms, starting immediately.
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
                // Polls node 116 (hex 74), objects 0x3201 and 0x3200 at subindex 0. Raw values are
                // divided by 1000, so 400000 prints 400.000.
                double U = (hal as EltatixHal).CANopen.SdoUpload(116, 0x3201, 0) / 1000.0;
                double I = (hal as EltatixHal).CANopen.SdoUpload(116, 0x3200, 0) / 1000.0;

                var nfi = new NumberFormatInfo();
                nfi.NegativeInfinitySymbol = "-INF";
                nfi.PositiveInfinitySymbol = "+INF";
                Write(string.Format(nfi,
                    "\r{0,8:F3}{1,8:F3}",
                    U, I));
            }
            catch (Exception ex)
            {
                // As in the monitor callback, the first failure stops polling so the error is
                // printed once.
                WriteLine(ex.Message);
                vamTimer.Change(Timeout.Infinite, Timeout.Infinite);
            }
        }
    }
}

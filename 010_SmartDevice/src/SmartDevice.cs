/*
 * Builds and runs the battery-test application. The constructor loads log levels from a text file
 * and opens the test database. It creates either the real hardware layer or its simulator behind
 * blocking progress screens, clamps the hardware limits to the license, and opens the supervisor
 * if the license allows it. It then wires a TestManager, a Logic and a FormBatteryView together,
 * and Run hands that form to the Windows Forms message loop. With the simulator, a context menu
 * lets a user flip simulator flags and error bits, and a timer-driven monkey tester sends random
 * input. Failures in the constructor, in Run, or anywhere unhandled in the AppDomain are logged
 * and shown through FatalErrorMsg.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using BVMsys;

using HardwareAbstractionLayer;

using LogicPart;

using Evlevex;

using SmartDeviceGUI;
using SmartDeviceGUI.Tools;

using TestManager;

using EltatixStorage;

namespace SmartDevice
{
    /// <summary>
    /// Holds the objects created at startup so Run and the simulator handlers can reach them after
    /// the constructor returns.
    /// </summary>
    public class SmartDevice
    {
        /// <summary>
        /// Module name passed to every Logger.Write here, so a "module level" line in the log
        /// config can target it; it is also copied into simMenuItem.mod before the simulator menu
        /// is built.
        /// </summary>
        static string mod = "Application";
        /// <summary>
        /// Seeded from the clock so each start gives a different monkey sequence; the long-to-int
        /// cast keeps only the low 32 bits in the default unchecked context.
        /// </summary>
        Random RND = new Random((int)DateTime.Now.Ticks);


        Storage.Instrument Store = null;
        IEltatixHal EltatixHal;
        /// <summary>
        /// Same object as EltatixHal when the simulator is in use; it is only assigned in the
        /// simulator branch, so otherwise it stays null.
        /// </summary>
        EltatixSim eltatixSim;
        Supervisor Bvm;
        FormBatteryView form;
        bool DesktopMode;
        /// <summary>
        /// Created only for the simulator, which is why every handler checks it for null before
        /// disabling it.
        /// </summary>
        System.Windows.Forms.Timer tmrMonkeyTest;

        /// <summary>
        /// The whole body sits in one try, so a failure at any step logs "Ctor" and shows the fatal
        /// message, and every field assigned after that step stays at its default.
        /// </summary>
        public SmartDevice(string currentDir, string persistentDir, string removableDir, bool desktopMode, string dbPath, string dbName, int dbMaxTests, int dbSize, ValidationType valtype, bool forceSim, bool bvmSim, string simSelDlgFile)
        {
            try
            {
                // Appending "\\Logconf.txt" doubles the separator when currentDir already ends in
                // one, and Replace collapses it: "C:\App\" gives "C:\App\\Logconf.txt", then
                // "C:\App\Logconf.txt".
                string logConfPath = (currentDir + "\\Logconf.txt").Replace("\\\\", "\\");
                // Loaded first so the startup lines below are already filtered by the levels from
                // the file.
                ConfigLog(logConfPath); // Load logging settings
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), DateTime.Now.ToShortDateString() + " : " + DateTime.Now.ToShortTimeString());
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), Assembly.GetExecutingAssembly().GetName().FullName);
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Version: " + Assembly.GetExecutingAssembly().GetName().Version);
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Host: " + Dns.GetHostName() + Environment.NewLine);
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Thread ID: 0x" + Thread.CurrentThread.ManagedThreadId.ToString("X"));
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Process ID: 0x" + Process.GetCurrentProcess().Id.ToString("X"));

                // A setting of 0, which is also the default, turns memory logging off, as does a
                // reported total memory of 0; the threshold defaults to 4 kb.
                int loginterval = Settings.GetParam("MemLogInterval_ms", 0);
                if (Evlevex.Memory.Checker.TotalMemory > 0 && loginterval > 0)
                {
                    // Start logging memory foot print
                    mlog = new Evlevex.Memory.Logger(loginterval, Settings.GetParam("MemLogThreshold_kb", 4), "MEMLOG", Logger.LogLevel.Debug);
                }

                // The chained assignment gives the field and the static wheel flag the same
                // desktopMode value.
                SmartDeviceGUI.Controls.MouseWheelControl.Aware = DesktopMode = desktopMode;

                // Open database
                Store = Storage.DAO.Open(dbName, dbPath, dbMaxTests, dbSize);

                // Open hal
                SmartDeviceGUI.Tools.GuiBlocker.ShowBlocker(() =>
                    {
                        // forceSim selects the simulator whatever hardware is attached; otherwise
                        // the real layer is built.
                        if (forceSim)
                        {
                            EltatixHal = new EltatixSim(110, 48, 30, 1, true);
                        }
                        else
                        {
                            EltatixHal = new EltatixHal(true);
                        }

                        // Wait for the display to settle
                        if (EltatixHal is EltatixSim)
                        {
                            Thread.Sleep(2000);
                        }

                        // Each blocker action closes its own blocker as its last step. The code
                        // after each ShowBlocker reads EltatixHal or ret, so it relies on the
                        // action having finished by then.
                        SmartDeviceGUI.Tools.GuiBlocker.CloseBlocker();
                    }, "");

                SmartDeviceGUI.Tools.GuiBlocker.ShowBlocker(() =>
                {
                    // Runs for the real layer and the simulator alike, followed by a fixed 20 s
                    // wait while the blocker stays up.
                    EltatixHal.RunFanCalib();
                    Thread.Sleep(20000);
                    SmartDeviceGUI.Tools.GuiBlocker.CloseBlocker();
                }, "Recalibrates Fan, will beep");

                
                // The license limits are written first and then read back, because the layer may
                // keep different values than requested.
                EltatixHal.MaxAllowedCurrent = Licensing.EltatixLicense.MaxCurrent;
                EltatixHal.MaxAllowedPower = Licensing.EltatixLicense.MaxPower;
                EltatixHal.MaxAllowedVoltage = Licensing.EltatixLicense.MaxVoltage;

                // If any limit read back differs, the user is told the values actually in force.
                // For example, a license current of 500 stored as 300 would be listed as 300.
                if (EltatixHal.MaxAllowedCurrent != Licensing.EltatixLicense.MaxCurrent ||
                    EltatixHal.MaxAllowedPower != Licensing.EltatixLicense.MaxPower ||
                    EltatixHal.MaxAllowedVoltage != Licensing.EltatixLicense.MaxVoltage)
                {
                    string str = "Max Current = " + EltatixHal.MaxAllowedCurrent;
                    str += "\r\nMax Power = " + EltatixHal.MaxAllowedPower;
                    str += "\r\nMax Voltage = " + EltatixHal.MaxAllowedVoltage;
                    SmartDeviceGUI.Tools.MsgBox.Show("License will not run on this HW\r\nThe following limits will be used\r\n" + str,
                        MessageBoxIcon.Exclamation, SmartDeviceGUI.Tools.MsgBox.Buttons.OK);
                }

                #region open bvm if enabled

                // Without the license Bvm stays null, and Logic is constructed with that null.
                if (Licensing.EltatixLicense.HaveBVM)
                {
                    // The simulated supervisor casts the HAL to EltatixSim, so bvmSim only works
                    // together with forceSim. Otherwise the cast throws and the constructor's
                    // catch reports it as fatal.
                    Bvm = bvmSim ?
                        new SupervisorSim((EltatixSim)EltatixHal, new List<string> { "Sim2" }) :
                        new Supervisor(new List<string> { "Port2", "Port3" });
                    // Opened here, before Logic receives it.
                    Bvm.Open();
                }

                #endregion

                // Setup the GUI logic
                FormBatteryView.CurrentDirectory = currentDir;
                // These static paths are set before FormBatteryView is constructed further down.
                FormBatteryView.PersistentDirectory = persistentDir;
                FormBatteryView.RemovableDirectory = removableDir;
                FormBatteryView.SimSelDlgFilePath = simSelDlgFile;

                // Directory.CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(FormBatteryView.PersistentDirectory))
                {
                    Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Creating PersistentDirectory: " + FormBatteryView.PersistentDirectory);
                    Directory.CreateDirectory(FormBatteryView.PersistentDirectory);
                }

                GlobalAssemblyInfo.headAssemblyFullName = Assembly.GetExecutingAssembly().FullName;

                // Actual cultureinfo used in the GUI
                CultureInfo ci = (CultureInfo)CultureInfo.InvariantCulture.Clone();
                ci.NumberFormat.NumberDecimalSeparator = ".";  // Force display dot as separator
                FormBatteryView.ActualCultureInfo = ci;

                // Construction order follows the dependencies: TestManager on the store, Logic on
                // the layer, supervisor and manager, then the form on all of them.
                TestManager.TestManager Tm = new TestManager.TestManager(Store);
                Tm.ValidationType = valtype;
                
                LogicPart.Logic logic = new LogicPart.Logic(EltatixHal, Bvm, Tm, false);

                form = new SmartDeviceGUI.FormBatteryView(EltatixHal, logic, Tm, DesktopMode);

                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Emptying Trash");
                // Starts as UNKNOWN_ERROR, so if the blocker action never assigns ret, the error
                // message is still shown.
                DELETE_RES ret = DELETE_RES.UNKNOWN_ERROR;

                DateTime started = DateTime.Now;
                SmartDeviceGUI.Tools.GuiBlocker.ShowBlocker(() =>
                {
                    ret = Tm.EmptyTrash();
                    SmartDeviceGUI.Tools.GuiBlocker.CloseBlocker();
                }, "Database maintenance...");

                // Only these two results are reported to the user; any other result passes
                // silently.
                if (ret == DELETE_RES.UNKNOWN_ERROR || ret == DELETE_RES.DB_CORRUPT)
                {
                    SmartDeviceGUI.Tools.MsgBox.Show("Failed to remove old tests from storage.", "Error", MessageBoxIcon.Error, SmartDeviceGUI.Tools.MsgBox.Buttons.OK);
                }

                // The measured time covers the whole blocker call, including showing and closing
                // it.
                Logger.Write(mod, (Logger.LogLevel.Test | Logger.LogLevel.Debug), "EmptyTrash() took " + (DateTime.Now - started).TotalSeconds + "s");

                // Checks the actual type, so the menu also appears when the simulator was chosen
                // by forceSim.
                if (EltatixHal is EltatixSim)
                {
                    Logger.Write(mod, (Logger.LogLevel.Test | Logger.LogLevel.Debug2), "Creating Sim Menu");
                    // Set before any item is created, because the simMenuItem constructor already
                    // logs with this module name.
                    simMenuItem.mod = mod;

                    tmrMonkeyTest = new System.Windows.Forms.Timer();
                    // A 20 ms placeholder; starting the monkey test replaces it with the interval
                    // from the dialog.
                    tmrMonkeyTest.Interval = 20;
                    tmrMonkeyTest.Tick += tmrMonkeyTest_Tick;

                    eltatixSim = (EltatixSim)EltatixHal;

                    simMenuItem[] items = new simMenuItem[]
                    {
                        new simFlagMenuItem("Connected", (setFlag, value) => 
                            { if (setFlag) { eltatixSim.Connected = value; } return eltatixSim.Connected; }),
                        new simFlagMenuItem("Charging", (setFlag, value) => 
                            { if (setFlag) { eltatixSim.Charging = value; } return eltatixSim.Charging; })
                    };

                    // Every error item shares the simulator's Error array and toggles the slot
                    // given by its code.
                    if (Settings.GetParam("SIM_StdErrorsAvail", false))
                    {
                        items = items.Concat(new simMenuItem[]{
                            new simErrorMenuItem("Emergency stop", eltatixSim.Error, (int)EltatixErrorCode.EmergencyStop),
                            new simErrorMenuItem("Fan Error", eltatixSim.Error, (int)EltatixErrorCode.FanError),
                            new simErrorMenuItem("Temp Switch Open", eltatixSim.Error, (int)EltatixErrorCode.TempSwitchOpen),
                            new simErrorMenuItem("Over Temp", eltatixSim.Error, (int)EltatixErrorCode.OverTemp),
                            new simErrorMenuItem("Lost Clamp", eltatixSim.Error, (int)EltatixErrorCode.LostClamp),
                            new simErrorMenuItem("Over Power", eltatixSim.Error, (int)EltatixErrorCode.OverPower),
                            new simErrorMenuItem("Cannot Regulate", eltatixSim.Error, (int)EltatixErrorCode.CannotRegulate),
                            new simErrorMenuItem("Lost Ext Volt", eltatixSim.Error, (int)EltatixErrorCode.LostExtVolt)
                        }).ToArray();
                    }

                    if (Settings.GetParam("SIM_DebugMode", false))
                    {
                        items = items.Concat(new simMenuItem[]{
                            new simErrorMenuItem("Lost Boards", eltatixSim.Error, (int)EltatixErrorCode.LostBoards),
                            new simErrorMenuItem("Calculation Error", eltatixSim.Error, (int)EltatixErrorCode.SomethingElse), 
                            new simErrorMenuItem("Add Noise", eltatixSim.Error, (int)EltatixErrorCode.AddNoise),
                            new simErrorMenuItem("WD Timeout", eltatixSim.Error, (int)EltatixErrorCode.WDTimeout),
                            new simErrorMenuItem("Wrong Polarity", eltatixSim.Error, (int)EltatixErrorCode.WrongPolarity),
                            new simErrorMenuItem("vcm > vint", eltatixSim.Error, (int)EltatixErrorCode.VcmGtVint),
                            new simErrorMenuItem("throw DB corrupt exception", eltatixSim.Error, (int)EltatixErrorCode.ThrowDbCorrupt),
                            new simErrorMenuItem("throw DB Full Exception", eltatixSim.Error, (int)EltatixErrorCode.ThrowDbFull),
                            new simErrorMenuItem("throw HAL Timeout Exception", eltatixSim.Error, (int)EltatixErrorCode.ThrowHalTimeout),
                            new simActionMenuItem("Just show error message", () => FatalErrorMsg.UnhandledException(new Exception("Just show error message"))),
                            new simErrorMenuItem("T2M Over Temp", eltatixSim.Error, (int)EltatixErrorCode.Over2MTemp),
                            new simErrorMenuItem("Heat Protection", eltatixSim.Error, (int)EltatixErrorCode.HeatProtection),
                            new simErrorMenuItem("Wrong Polarity (EXT)", eltatixSim.Error, (int)EltatixErrorCode.ExtWrongPolarity),
                            new simErrorMenuItem("Fan recalibration needed", eltatixSim.Error, (int)EltatixErrorCode.FanRecalibrationNeeded),
                            new simErrorMenuItem("Fan blocked error", eltatixSim.Error, (int)EltatixErrorCode.FanBlockedError),
                            new simFlagMenuItem("Monkey TEST", (setFlag, value) => 
                    { 
                        // Defaults handed by ref to the dialog; they are applied only when the
                        // dialog returns OK.
                        int interval = 1000;
                        int time = 0;
                        int percentage = 0;
                        int provokeTime = 0;
                        // A click always passes setFlag true, so unchecking also opens the dialog.
                        // Cancelling leaves the timer untouched, and the returned Enabled state
                        // resets the check mark.
                        if (setFlag && GetIntervalAndTime.Get(ref interval, ref time, ref percentage, ref provokeTime) == DialogResult.OK) 
                        {
                            Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey tester started");
                            tmrMonkeyTest.Interval = interval; 
                            tmrMonkeyTest.Enabled = value;
                            knobPercentage = percentage;
                            // A provoke time of -1 turns off random simulator changes.
                            ProvokeSimulator = provokeTime > -1;
                            ProvokeSimTime = provokeTime;
                            // Minutes converted to a TickCount deadline: a time of 5 gives now +
                            // 300000 ms.
                            monekyStopTime = Environment.TickCount + (time * 60000);
                        } 
                        return tmrMonkeyTest.Enabled; }),
                            new simErrorMenuItem("Over Voltage", eltatixSim.Error, (int)EltatixErrorCode.OverVoltage)
                        }).ToArray();
                    }
                    
                    // create our own menu and fill it with items in this.items
                    form.statusDisplayCtrl.ContextMenu = new ContextMenu();
                    // Every entry is a simMenuItem, which ContextMenu_Popup and the click handler
                    // depend on when they cast.
                    foreach (MenuItem item in items) form.statusDisplayCtrl.ContextMenu.MenuItems.Add(item);

                    //Update items when popup
                    //used for example to keep checked mark according to state at popup
                    form.statusDisplayCtrl.ContextMenu.Popup += ContextMenu_Popup;
                }

                // This is where all unhandled exceptions end up, log them
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((sender, e) =>
                    {
                        // Stops the monkey first so no further random input arrives while the
                        // fatal message is shown.
                        if (tmrMonkeyTest != null) tmrMonkeyTest.Enabled = false;                        
                        Logger.Write(mod, (Logger.LogLevel.Error | Logger.LogLevel.Test), "CurrentDomain_UnhandledException", (Exception)e.ExceptionObject);
                        // Storage status is checked against the exception before the fatal message
                        // is shown.
                        Storage.DAO.CheckStorageStatus((Exception)e.ExceptionObject);
                        SmartDeviceGUI.FatalErrorMsg.UnhandledException(e.ExceptionObject as Exception);
                    });
            }
            catch (Exception e)
            {
                Logger.Write(mod, (Logger.LogLevel.Error | Logger.LogLevel.Test), "Ctor", e);

                SmartDeviceGUI.FatalErrorMsg.UnhandledException(e);
            }
        }

        /// <summary>
        /// Refreshes every check mark when the menu opens, because simulator state can change
        /// elsewhere, for example through the monkey tester.
        /// </summary>
        void ContextMenu_Popup(object sender, EventArgs e)
        {
            Menu menu = sender as Menu;
            Logger.Write(mod, (Logger.LogLevel.Debug2), "ContextMenu_Popup");
            foreach (MenuItem item in menu.MenuItems)
            {
                var smit = item as simMenuItem;
                smit.UpdateFromSource();
            }
        }

        #region "Temporary handles (simulator)"

        bool ProvokeSimulator = false;
        int ProvokeSimTime;
        Evlevex.Memory.Logger mlog;
        int monekyStopTime = 0;

        int knobPercentage = 0;

        int timeSinceLastProvoke;

        /// <summary>
        /// Runs on the UI thread as a Forms timer tick. With probability knobPercentage it sends
        /// key presses, and otherwise it clicks a random point. A knob of 30 sends keys when
        /// NextDouble is below 0.3.
        /// </summary>
        void tmrMonkeyTest_Tick(object sender, EventArgs e)
        {
            if (RND.NextDouble() < (double)knobPercentage / 100)
            {
                int Number = RND.Next(0, 2);
                // Next(-10, 20) yields -10 to 19, and values below 1 become 1. Count therefore
                // ranges from 1 to 19, with 1 taking 12 of the 30 outcomes.
                int Count = RND.Next(-10, 20); if (Count < 1) { Count = 1; }
                // Number comes from Next(0, 2), which gives 0 or 1 and so chooses between right
                // and left presses.
                switch (Number)
                {
                    case 0:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey hitting Send Right x" + Count);
                        for (int i = 0; i< Count; i++)
                        {
                            KeySender.Right();
                        }
                        break;
                    case 1:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey hitting Send Left x" + Count);
                        for (int i = 0; i < Count; i++)
                        {
                            KeySender.Left();
                        }
                        break;
                    case 2:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey hitting Send enter");
                        KeySender.Select();
                        break;
                }

            }
            else
            {
                // click at a random location
                int x = (int)(RND.NextDouble() * form.Width);
                int y = (int)(RND.NextDouble() * form.Height);
                Logger.Write("Monkey", Logger.LogLevel.Debug2, "Monkey hitting (x,y) (" + x + "," + y + ")");
                // The click is a Windows CE system call (coredll), so elsewhere it is skipped.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    InputHelper.MouseClick(x, y);
                else
                    Logger.Write("Monkey", Logger.LogLevel.Debug2, "Monkey click skipped, not on Windows CE");
            }

            // Milliseconds since the last provocation; the field starts at 0, so the first tick
            // measures from system start.
            int Delay = Environment.TickCount - timeSinceLastProvoke;
            // ProvokeSimTime is in seconds: a value of 10 requires more than 10000 ms since the
            // last change.
            if (ProvokeSimulator && Delay > ProvokeSimTime * 1000)
            {
                timeSinceLastProvoke = Environment.TickCount;
                // Picks a value from 0 to 20. Case 4 sets Connected, case 15 sets Charging, cases
                // 16 to 18 clear every error, and any other value sets that error slot. Status is
                // true for roughly half of the draws.
                int Simulator = RND.Next(0, 21);
                bool Status = RND.Next(0, 100) >= 50;
                switch (Simulator)
                {
                    case 4:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey setting sim Connected to " + Status);
                        eltatixSim.Connected = Status;
                        break;
                    case 15:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey setting sim Charging to " + Status);
                        eltatixSim.Charging = Status;
                        break;
                    case 16:
                    case 17:
                    case 18:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey setting all sim errors to false");
                        // Clears slots 0 through 20, the same range the default case can set.
                        for (int i = 0; i < 21; i++)
                        {
                            eltatixSim.SetError(i, false);
                        }
                        break;
                    default:
                        Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey setting sim Error " + Simulator + " to " + Status);
                        eltatixSim.SetError(Simulator, Status);
                        break;
                }

            }
            if (Environment.TickCount > monekyStopTime)
            {
                tmrMonkeyTest.Enabled = false;
                Logger.Write("Monkey", Logger.LogLevel.Debug, "Monkey tester stopped");
                // Shown on the UI thread once the deadline from the monkey dialog has passed.
                MessageBox.Show("Monkey test stopped at " + DateTime.Now.ToLocalTime());
            }
        }
        #endregion
        /// <summary>
        /// Just a wrapper to make the static log set-up testable
        /// </summary>
        /// <param name="filePath"></param>
        void ConfigLog(string filePath)
        {
            try
            {
                // A missing file leaves the logger at its defaults without any warning.
                if (File.Exists(filePath))
                {
                    using (StreamReader sr = new StreamReader(filePath))
                    {
                        string line;
                        // Read lines from the file until the end of the file is reached.
                        while ((line = sr.ReadLine()) != null)
                        {
                            // Each line is either "module level" or just "level", split on spaces
                            // and tabs; a line with any other token count is ignored.
                            string[] splitline = line.Split(new char[] { ' ', '\t' });
                            foreach (var s in splitline) { s.Trim(); }
                            try
                            {
                                // For example, "Application Debug" sets the level for this class's
                                // module, while a single word such as "Warning" sets the global
                                // level.
                                if (splitline.Length == 2) // module, loglevel
                                {
                                    // Parsing ignores case. An unknown level name throws, and the
                                    // inner catch keeps the remaining lines working.
                                    Logger.SetModuleLogLevel(splitline[0], (Logger.LogLevel)Enum.Parse(typeof(Logger.LogLevel), splitline[1], true));
                                }
                                else if (splitline.Length == 1 && splitline[0].Length > 0) // loglevel only, applies to all modules
                                {
                                    Logger.GlobalLogLevel = (Logger.LogLevel)Enum.Parse(typeof(Logger.LogLevel), splitline[0], true);
                                }
                            }
                            catch (Exception e)
                            {
                                Logger.Write(mod, Logger.LogLevel.Warning, "Failed to read log config", e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Covers failures while opening or reading the file, as opposed to the per-line
                // parse failures handled above.
                Logger.Write(mod, Logger.LogLevel.Warning, "Trouble with log config: " + filePath, e);
            }
        }
        /// <summary>
        /// Blocks until the form closes and uses the form built by the constructor.
        /// </summary>
        public void Run()
        {
            try
            {
                Logger.Write(mod, (Logger.LogLevel.Info | Logger.LogLevel.Test), "Starting GUI");
                Application.Run(form);
            }
            catch (Exception e)
            {
                // Same shutdown steps as the AppDomain handler: stop the monkey, log, check
                // storage, show the fatal message.
                if (tmrMonkeyTest != null) tmrMonkeyTest.Enabled = false;
                Logger.Write(mod, (Logger.LogLevel.Error | Logger.LogLevel.Test), "@Run", e);
                Storage.DAO.CheckStorageStatus(e);
                SmartDeviceGUI.FatalErrorMsg.UnhandledException(e);
            }
        }

        /// <summary>
        /// Static entry point that forwards to FatalErrorMsg so callers need no instance.
        /// </summary>
        public static void UnhandledException(Exception e)
        {
            SmartDeviceGUI.FatalErrorMsg.UnhandledException(e);
        }

        #region MenuItems used by simulator context menu

        /// <summary>
        /// Base class for the simulator menu entries. A click toggles Checked, lets the subclass
        /// push the new state, then refreshes every sibling from its source.
        /// </summary>
        abstract class simMenuItem : MenuItem
        {
            public static string mod = "SmartDev";
            protected simMenuItem(string name)
            {
                Logger.Write(mod, Logger.LogLevel.Debug2, "Creating simMenuItem: " + name);
                Text = name;
                Click += new EventHandler(simMenuItem_Click);
            }

            public virtual void UpdateFromSource() { }
            protected virtual void Clicked() { }

            void simMenuItem_Click(object sender, EventArgs e)
            {
                // Toggled before Clicked runs, so subclasses read Checked as the value being
                // requested.
                Checked = !Checked;
                Logger.Write(mod, Logger.LogLevel.Debug, "simMenuItem: " + this.Text + " clicked. Checked = " + Checked);
                Clicked();
                // Casts each sibling, so the menu must contain only simMenuItem entries. The
                // refresh runs after Clicked, so a setter that refused the change resets the mark.
                foreach (var item in this.Parent.MenuItems)
                {
                    ((simMenuItem)item).UpdateFromSource();
                }
            }
        }

        sealed class simErrorMenuItem : simMenuItem
        {
            /// <summary>
            /// Holds a reference to the simulator's own array, so writes here change the
            /// simulator's error state directly.
            /// </summary>
            bool[] flagLst;
            int Nr;
            public simErrorMenuItem(string name, bool[] errFlags, int errNr)
                : base(name)
            {
                Nr = errNr;
                flagLst = errFlags;
            }

            public override void UpdateFromSource()
            {
                // Nr must be a valid index into flagLst, or both this method and Clicked throw.
                Checked = flagLst[Nr];
            }

            protected override void Clicked()
            {
                flagLst[Nr] = Checked;
            }
        }

        sealed class simFlagMenuItem : simMenuItem
        {
            /// <summary>
            /// When setFlag is true the value is written; the return is the state to display either
            /// way.
            /// </summary>
            public delegate bool bSetOrGet(bool setFlag, bool value);

            private bSetOrGet SetOrGet;
            public simFlagMenuItem(string name, bSetOrGet u)
                : base(name)
            {
                SetOrGet = u;
            }

            public override void UpdateFromSource()
            {
                // A read-only call: with setFlag false the value argument is ignored.
                Checked = SetOrGet(false, false);
            }

            protected override void Clicked()
            {
                // The return value is not used here, because the sibling refresh that follows
                // re-reads it through UpdateFromSource.
                SetOrGet(true, Checked);
            }

        }

        sealed class simActionMenuItem : simMenuItem
        {
            public delegate void execute();
            private execute Do;
            public simActionMenuItem(string name, execute e)
                : base(name)
            {
                Do = e;
            }

            /// <summary>
            /// Action items have no source to read, so Checked simply alternates with each click.
            /// </summary>
            protected override void Clicked()
            {
                if (Do != null) Do();
            }

        }
        #endregion
    }
}

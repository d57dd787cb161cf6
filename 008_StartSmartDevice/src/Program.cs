/*
 * Starts the device application. It recycles old logs, loads settings and deploys native parts,
 * then watches the power button and adjusts the registry for the input panel and keyboard layouts.
 * It may then show an app-mode dialog before it builds and runs SmartDevice. Up to three
 * command-line arguments choose the working, persistent and removable directories, and fixed
 * defaults fill in the missing ones. Any exception from setup or from Run is logged and handed to
 * SmartDevice.UnhandledException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SmartDevice;
using SmartDeviceGUI;
using System.Xml;
using System.Threading;
using LowLevel;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.IO;
using System.ComponentModel;
using Evlevex;
using Tools = SmartDeviceGUI.Tools;

namespace Start_SmartDevice
{
    static partial class Program
    {
        /// <summary>
        /// Defaults used only when args[1] or args[2] is absent.
        /// </summary>
        private const string PersistentDir = "\\SDMemory\\Translation";
        private const string RemovableDir = "\\Hard Disk";
        // Handed to SmartDevice for its TestManager: the exported and imported tests are read
        // against the schema Test.xsd, which gives each value its type.
        private const ValidationType XmlValidation = ValidationType.Schema;

        static event EventHandler onReadingChanged;
        static Action onTempReadingChanged;
        static string mod = "Main";
        public static string CurrentDirectory = null;
        public static string PersistentDirectory = null;


        [DllImport("coredll.dll", SetLastError = true)]
        extern static void GwesPowerOffSystem();

        [MTAThread]
        static void Main(string[] args)
        {
            // Old logs are recycled before the log path is set, and before anything is logged in
            // this run.
            Logger.RecycleOldLog("\\SDMemory\\LOG0.TXT", "\\SDMemory\\LOG", "LOG", ".TXT", 10);
            Logger.LogFilePath = "LOG0:";
            // Settings must be loaded before the Settings.GetParam call that decides whether the
            // mode dialog is shown.
            Settings.Load("\\SDMemory\\Settings.xml");

            Native.Deploy();

            string dbName = "db1";
            string storagePath = "\\SDMemory\\Storage\\EltatixStorage";
            int storageSizeMB = 256;
            int backupIntervalSec = 30;
            string currentDirectory;
            // The arguments are positional: args[0] is the current directory, args[1] the
            // persistent one and args[2] the removable one. For example, with two arguments the
            // removable directory falls back to "\Hard Disk".
            if (args.Length > 0)
                currentDirectory = args[0];
            else
                currentDirectory = GetAssamblyDirectoryPath();
            // A marker file whose existence forces the mode dialog. It is deleted before
            // SmartDevice is built, and its path is also passed to SmartDevice.
            string selectFile = @"\SDMemory\ShowSimSelDlg";

            
            string persistentDirectory;
            if (args.Length > 1)
                persistentDirectory = args[1];
            else
                persistentDirectory = PersistentDir;
            string removableDirectory;
            if (args.Length > 2)
                removableDirectory = args[2];
            else
                removableDirectory = RemovableDir;

            bool alwaysShowDlg = false;
            bool bvmCheckBox = false;



            // Power monitoring starts outside the try block, so it is already active while the
            // mode dialog is open.
            Power power = Power.Create();
            power.Button += new CancelEventHandler(power_Button);
            power.Loss += delegate {  Logger.Write("Power", Logger.LogLevel.PLC_IO, "Power Loss");  };
            power.Start();

            try
            {
                // CreateSubKey opens the key or creates it, and the value is written as the
                // integer 1.
                RegistryKey regKey = Registry.CurrentUser.CreateSubKey("ControlPanel\\SIP"); 
                if(regKey != null)
                {
                    regKey.SetValue("TurnOffAutoDeploy", 1);//string value cannot be passed
                    regKey.Close();
                }



                TurnOffChineseInput();
                // The memory status comes from Windows CE's own API; elsewhere none is reported.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    Evlevex.Memory.Checker.RegStatus(new Evlevex.Memory.StatusCE());

                // The dialog appears if the marker file exists or if the setting is true; the
                // setting defaults to false when it is missing.
                if (File.Exists(selectFile) || Settings.GetParam("ShowHardwareSimulatorSelectionDlg", false))
                {
                    using (SmartDeviceGUI.Tools.AppModeSelector mode = new SmartDeviceGUI.Tools.AppModeSelector())
                    {
                        using (SmartDeviceGUI.Tools.TForm_Generic<SmartDeviceGUI.Tools.AppModeSelector> form = 
                            new SmartDeviceGUI.Tools.TForm_Generic<SmartDeviceGUI.Tools.AppModeSelector>(mode, SmartDeviceGUI.Tools.ScreenPositions.Center))
                        {
                            form.Child.SendSelectedAppMode += new Action<object, SmartDeviceGUI.Tools.AppModeSelector.AppMode>(SelectedAppModeHandler);
                            // Any dialog result other than Yes sets alwaysShowDlg, which is then
                            // passed on to SmartDevice.
                            alwaysShowDlg = (form.ShowDialog() != DialogResult.Yes);
                            bvmCheckBox = mode.BvmSimcheckBox.Checked;
                            // Returning here skips the File.Delete below, so the marker file stays
                            // and the dialog shows again on the next start.
                            if (mode.Exit)
                            {
                                return;
                            }
                        }
                    }
                }

                // File.Delete does not throw when the marker file does not exist.
                File.Delete(selectFile);
                SmartDevice.SmartDevice smartDevice = new SmartDevice.SmartDevice(currentDirectory, persistentDirectory, removableDirectory, false, storagePath, dbName, backupIntervalSec, storageSizeMB, XmlValidation, alwaysShowDlg, bvmCheckBox, selectFile);
                smartDevice.Run();
            }
            catch (Exception ex)
            {
                Logger.Write(mod, Logger.LogLevel.ERROR, "Exception caught in main", ex);
                SmartDevice.SmartDevice.UnhandledException(ex);
            }
        }



        /// <summary>
        /// Ligar fixa problemet med framilla och hangul i sippanelen
        /// </summary>
        private static void TurnOffChineseInput()
        {
            // Registry values are upper-cased before they are compared, so the match ignores case.
            List<string> foreignLanguageIds = new List<string> { "E0010804", "E0020804" };//Romanja pinyin och Hangul

            try
            {
                using (RegistryKey preloadKey = Registry.CurrentUser.OpenSubKey("keyboard layout\\Preload", true))
                {
                    // With no Default value under Preload, the method leaves the registry as it
                    // is.
                    string defaultLang = preloadKey.GetValue("Default") as string;
                    if (defaultLang == null)
                    {
                        return;
                    }

                    List <string> langs = new List<string>();

                    string[] preloadSubKeyNamnes = preloadKey.GetSubKeyNames();

                    // Every numbered subkey is read and then deleted, and the kept values are
                    // collected so the list can be rewritten from scratch below.
                    foreach (string subKeyName in preloadSubKeyNamnes)
                    {
                        RegistryKey subKey = preloadKey.OpenSubKey(subKeyName);
                        string langValue = subKey.GetValue("Default") as string;
                        if (!foreignLanguageIds.Contains(langValue.ToUpper()))
                        {
                            langs.Add(langValue);
                        }
                        subKey.Close();
                        preloadKey.DeleteSubKey(subKeyName);
                    }

                    // "00000409" is always kept in the rebuilt list. For example, subkeys
                    // 1="00000409" and 2="E0010804" become langs ["00000409"], which is written
                    // back as subkey "1" only.
                    if (!langs.Contains("00000409"))
                    {
                        langs.Add("00000409");
                    }
                    langs.Sort();

                    // Subkeys are renumbered from 1 in sorted order, with no gaps left by removed
                    // entries.
                    for (int i = 1; i <= langs.Count; i++)
                    {
                        using (RegistryKey subKey = preloadKey.CreateSubKey(i.ToString()))
                        {
                            subKey.SetValue("Default", langs[i - 1]);
                        }
                    }

                    // The Default value is replaced only if it pointed at one of the removed ids.
                    if (foreignLanguageIds.Contains(defaultLang.ToUpper()))
                    {
                        preloadKey.SetValue("Default", "00000409");
                    }

                }

            }
            catch (Exception)
            {
            }
        }

        #region PowerStatusMonitoring
        /// <summary>
        /// Answering No sets e.Cancel. Otherwise a blocker is shown, and its delegate waits 10000
        /// ms before closing it.
        /// </summary>
        static void power_Button(object sender, CancelEventArgs e)
        {
            Logger.Write("Power", Logger.LogLevel.PLC_IO, "Power Button");
            string msg = SmartDeviceGUI.SystemSettingsUC.getMsgTurnEltatixOff();
            if (Tools.MsgBox.Show(msg, MessageBoxIcon.Question, Tools.MsgBox.Buttons.YesNo) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            Tools.GuiBlocker.ShowBlocker(delegate
            {
                Thread.Sleep(10000);
                Tools.GuiBlocker.CloseBlocker();
            }, "Please wait while powering off", true);
            
        }
        #endregion

        /// <summary>
        /// Returns the folder of the running assembly with a trailing backslash. For example, a
        /// local path "\Program Files\App\App.exe" gives "\Program Files\App\".
        /// </summary>
        static string GetAssamblyDirectoryPath()
        {
            string _currentDirectory;

            string _sString = string.Empty;
            // CodeBase is a URI string, so it goes through Uri.LocalPath before
            // Path.GetDirectoryName.
            _currentDirectory = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
            // The folder of the code base's local path, as it is spelled: an upper-cased path is not
            // found on a file system that tells case apart.
            _sString = Path.GetDirectoryName(new Uri(_currentDirectory).LocalPath) + "\\";
            return _sString;

        }
    }
}

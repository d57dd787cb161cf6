/*
 * Runs a tabbed settings panel that edits one SystemSettings object: ID labels, current source and
 * ratio, voltage and temperature units, UI language, keyboard layout, system clock, factory and
 * simulator switches, license upgrade and calibration. The host sets the static directory paths
 * and globalLng, constructs the control, then calls Initiate, which copies the settings into the
 * controls. The static Localize loads translated strings into static fields, and SetFormTexts then
 * pushes those strings onto the controls. OK writes the clock, keyboard layout and control values
 * back into the same settings object and raises SendSystemSettings. Cancel reconciles only the
 * language and raises SendCancelNotification; both close the parent form first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using Localization;
using LogicPart.Model;
using SmartDeviceGUI.Controls;
using SmartDeviceGUI.Tools;
using SmartDeviceGUI.Utils;
using Licensing;
using System.Runtime.InteropServices;

using Evlevex;

namespace SmartDeviceGUI
{
    public class SystemSettingsUC : UserControl
    {
        #region Variables
        /// <summary>
        /// These static paths are shared by every instance and are not assigned in this class.
        /// CurrentDirectory and PersistentDirectory must be set before construction, because the
        /// constructor hands them to LngLocalizer.
        /// </summary>
        public static string CurrentDirectory = null;
        public static string PersistentDirectory = null;
        /// <summary>
        /// Folder used for language import and export, the license dialog and the log copy.
        /// UpdateClock enables those buttons only while Directory.Exists reports the folder
        /// present.
        /// </summary>
        public static string RemovableDirectory = null;
        /// <summary>
        /// Marker file path for the simulator switch. When it is null, LoadControls hides the
        /// switch. Otherwise the switch shows whether the file exists, and OK creates or deletes
        /// the file to match.
        /// </summary>
        public static string SimSelDlgFilePath = null;

        /// <summary>
        /// Raised by OnSendSystemSettings after the parent form is closed. It carries the settings
        /// object that Initiate stored, after UpdateSystemSettings has written the control values
        /// into it.
        /// </summary>
        public event Action<object, SystemSettings> SendSystemSettings = null;
        public event CancelEventHandler SendCancelNotification = null;
        /// <summary>
        /// Keyboard layout numbers paired with their localized names. LoadKeyBoardLayoutTexts
        /// rebuilds it and LoadKeyBoardLayoutToCmdBox reads it; the numbers are used only as keys
        /// and as the value passed to ActivateKeyboardLayout.
        /// </summary>
        private readonly Dictionary<uint, string> KBLayoutLangTextDict = new Dictionary<uint, string>();
        /// <summary>
        /// Culture used to parse the ratio text in UpdateSystemSettings. It is taken from
        /// FormBatteryView.ActualCultureInfo during construction.
        /// </summary>
        private CultureInfo  cultureInfo;

        //Localization Strings
        private static string VOLTAGE_QUANTITY_LBL                  = "Voltage Quantity";
        /// <summary>
        /// These static fallback texts are shared by all instances. Localize overwrites them and
        /// SetFormTexts copies them onto the controls, so Localize must run before SetFormTexts for
        /// a translation to appear.
        /// </summary>
        private static string COMMAND_TAB_LBL                       = "Settings";
        private static string ID_LABELS_TAB_LBL                     = "ID Labels";
        private static string ABOUT_TAB_LBL                         = "About";
        private static string LANGUAGE_TAB_LBL                      = "Language";
        private static string TRASH_TAB_LBL                         = "Trash"; 
        
        private static string CURRENT_MEASUREMENT_LBL               = "Current Measurement";
        private static string EXTERNAL_RB                           = "External";
        private static string INTERNAL_RB                           = "Internal";
        private static string RATIO_LBL                             = "Ratio";
        private static string RATIO_UNIT_LBL                        = "mV/A";
        private static string VOLTAGE_MEASUREMENT_LBL               = "Voltage Measurement";
        private static string U_SOURCE_AUTO_RB                      = "Auto";
        private static string U_SOURCE_INTERNAL_RB                  = "Internal";
        private static string U_SOURCE_EXTERNAL_RB                  = "External";
        
        private static string ID_1_LBL                              = "IDLabel 1:";
        private static string ID_2_LBL                              = "IDLabel 2:";
        private static string ID_3_LBL                              = "IDLabel 3:";
        private static string ID_4_LBL                              = "IDLabel 4:";
        
        private static string SERIAL_NUMBER_LBL                     = "Serial Number:";
        private static string SW_VERSION_LBL                        = "Software Version:";
        private static string REVISION_LBL                          = "Revisions:";
        
        private static string LANGUAGE_LBL                          = "Language:";
        private static string EXPORT_BTN                            = "Export";
        private static string LANG_IMPORT_BTN                       = "Import";
        private static string LANG_REMOVE_BTN                       = "Remove";

        private static string TRASH_UNDELETE_BTN                    = "Undelete all";
        private static string TRASH_EMPTY_BTN                       = "Remove all";

        //Failer messages from import export
        private static string SSF_LNG_LANG_DRIVE_ACCESS_DENIED_MSG  = "Access to the drive was denied.";
        private static string SSF_LNG_LANG_FILE_NOTFOUND_MSG        = "The selected language file could not be found.";
        private static string SSF_LNG_LANG_FILE_NOT_IMPORTED_MSG    = "The selected language file could not be imported.";
        private static string SSF_LNG_LANG_FILE_NOT_EXPORTED_MSG    = "The language file could not be exported.";
        /// <summary>
        /// Shown in btnExportClick, followed by a line break and the export path that CheckFileName
        /// chose.
        /// </summary>
        private static string SSF_LNG_LANG_FILE_EXPORTEDTO_MSG      = "The specified language was exported to a file named ";
        private static string SSF_LNG_TRY_AGAIN_MSG                 = "Please try again.";

        private static string SYSTEMSETUP                           = "System Setup";
        private static string KB_LAYOUT_TEXT                        = "Keyboard Layout";
        private static string KB_LAYOUT_LANG_US                     = "US";
        private static string KB_LAYOUT_LANG_GERMAN                 = "German";
        private static string KB_LAYOUT_LANG_SPANISH                = "Spanish";
        private static string KB_LAYOUT_LANG_FRENCH                 = "French";
        private static string KB_LAYOUT_LANG_SWEDISH                = "Swedish";
        private static string KB_LAYOUT_LANG_ITALIAN                = "Italian";
        private static string KB_LAYOUT_LANG_RUSSIAN                = "Russian";
        private static string LBL_TIMESETTINGS                      = "Time Settings:";
        private static string LBL_FACTORYENABLED                    = "Factory Mode Enabled:";
        private static string LBL_SIMULATOR_AVAILIBLE               = "Simulator Available:";
        private static string TEMPERATURE_COMPENSATION_ENABLED      = "Temperature compensation ON/OFF";
        private static string TEMPERATURE_UNIT                      = "Temperature unit";
        private static string POSITION_CELL_NUMBERING_ENABLED       = "Cell numbering from plus";
        private static string TEMP_COMPENSATION_TAB_LBL             = "Compensation";
        /// <summary>
        /// Set by Initiate. Every load in LoadControls and every save in UpdateSystemSettings goes
        /// through this one object, and OK passes it to SendSystemSettings.
        /// </summary>
        private SystemSettings SystemSettings { get; set; }

        private static string CALIBRATION_TAB_LBL                   = "Calibration";
        private static string MSG_SYS_RECALIBRATING_FANS            = "Recalibrating Fans, will beep";

        /// <summary>
        /// The license messages are not touched by Localize, so they always show these texts.
        /// btnUpgradeLicense_Click and SetNewLicenseLimits display them.
        /// </summary>
        private static string LIC_MSG_UPDATE_CURRENT_LICENSE        = "License Upgrade";
        private static string LIC_MSG_UPDATE_CURRENT_LICENSE_QUESTION1 = "Update from current license: ";
        private static string LIC_MSG_UPDATE_CURRENT_LICENSE_QUESTION2 = " to: ";
        private static string LIC_MSG_SERIAL_NO_MISSMATCH           = "Serial number on the new license and the machine does not match";
        private static string LIC_MSG_VERIFY_FAILS                  = "The license file does not verify as a valid license file, is it corrupt?";
        private static string LIC_MSG_CANNOT_SET_MAXALLOWEDCURRENT  = "Cannot set the new maximum allowed current on this machine\r\nWill revert to original license";
        private static string LIC_MSG_CANNOT_SET_MAXALLOWEDPOWER    = "Cannot set the new maximum allowed power on this machine\r\nWill revert to original license";
        private static string LIC_MSG_CANNOT_SET_MAXALLOWEDVOLTAGE  = "Cannot set the new maximum allowed voltage on this machine\r\nWill revert to original license";
        private static string MSG_TURN_ELTATIX_OFF                   = "Really sure that you want to turn Eltatix off?";
        /// <summary>
        /// Returns the current value of the field, which Localize may have replaced with a
        /// translation.
        /// </summary>
        public  static string getMsgTurnEltatixOff()
        {
            return MSG_TURN_ELTATIX_OFF;
        }

        /// <summary>
        /// The field order and the ushort widths follow the system time structure that GetLocalTime
        /// and SetLocalTime fill and read, so the fields must keep this order.
        /// </summary>
        private struct SYSTEMTIME
        {
            public ushort  wYear;
            public ushort  wMonth;
            public ushort  wDayOfWeek;
            public ushort  wDay;
            public ushort  wHour;
            public ushort  wMinute;
            public ushort  wSecond;
            public ushort  wMilliseconds;
        };

        /// <summary>
        /// These imports are called only behind PlatformID.WinCE checks: in LoadControls, SetClock
        /// and SetSelectedKeyboardLayout.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern void GetLocalTime(ref SYSTEMTIME  lpSystemTime);

        [DllImport("coredll.dll")]
        private static extern uint SetLocalTime(ref SYSTEMTIME  lpSystemTime);
        [DllImport("coredll.dll")]
        private static extern uint ActivateKeyboardLayout(uint hkl, uint Flags);


        /// <summary>
        /// _closing stops tmrUpdateTimeTick from advancing the clock once OK or Cancel has started.
        /// _clockChanged records whether any +/- button was used; SetClock writes the system time
        /// only when it is set.
        /// </summary>
        bool                _closing                = false;
        bool                _clockChanged           = false;
        /// <summary>
        /// _clockUpdate holds the real time of the last advance, and _clockValue holds the
        /// displayed time, which the user may have shifted. Each tick adds the real time elapsed
        /// since _clockUpdate to _clockValue.
        /// </summary>
        DateTime            _clockUpdate;
        DateTime            _clockValue;
        LogicPart.Model.Battery SysSettingBattery;

        /// <summary>
        /// Message-box texts that Localize replaces. The {0} in deleteFormat receives the language
        /// name in btnDeleteClick, e.g. "Deutsch" gives "dELETE Deutsch?" with the fallback text.
        /// </summary>
        static string       deleteFormat            = "dELETE {0}?";
        static string       languageFiles           = "lANGUAGE fILES";
        static string       dataLoss                = "pOSSIBLE dATA lOSS!";

        /// <summary>
        /// localLng previews languages for this panel's own texts while the user picks them.
        /// globalLng is the application-wide localizer. It must be set before Initiate, because
        /// SetupLanguageMenu reads its list, and its Language changes only on OK or Cancel.
        /// </summary>
        private Localization.Localizer localLng;
        static public Localization.Localizer globalLng;

        /// <summary>
        /// Passed to calibrationUC1 and switched off around long operations. The result of each
        /// SetState(false) call is passed back to SetState afterwards, which restores the earlier
        /// state.
        /// </summary>
        ThreadMonitor FreezeDetector = null;

        /// <summary>
        /// Reads the same "ShowExportLogs" parameter that the constructor uses for the log-copy
        /// button, so on Windows CE the factory switch and log copy appear or hide together.
        /// </summary>
        private bool ShowFactoryTab { get { return Evlevex.Settings.GetParam("ShowExportLogs", false); } }

        #endregion

        #region Controls

        private IContainer components;
        private TabControl tabCtrSystemSettings;
        private TabPage tabLanguage;
        private Label lblLanguageHeader;
        private ComboBox cmbLanguage;
        private TabPage tabCommands;
        private Label lblCurrentMeasurement;
        private Panel panel1;
        private Label lblRatioUnit;
        private Label lblRatio;
        private RadioButton rbExternal;
        private RadioButton rbInternal;
        private TabPage tabAbout;
        private SpinNumericBox tboxMeasRatio;
        private ImageButton bntStop;
        private ImageButton btnOk;
        private TabPage tabIDLabels;
        private Label lblID4;
        private Label lblID3;
        private Label lblID2;
        private Label lblID1;
        private VKeyBoardTextBox tboxIDStr1;
        private VKeyBoardTextBox tboxIDStr4;
        private VKeyBoardTextBox tboxIDStr3;
        private VKeyBoardTextBox tboxIDStr2;
        private Label lblRevisions;
        private Label lblSWVersion;
        private Label lblSWVersionHeader;
        private Label lblRevisionsHeader;
        private Label FactoryModeAvailLabel;
        private ComboBox cmbVoltageUnit;
        private ComboBox cmbTempUnit;
        private Label lblVoltageQuantity;
        private Button btnDelete;
        private Button btnImport;
        private Button btnExport;
        private TabPage tabSystemSetup;
        private Button _btnMinuteAdd;
        private Button _btnSecondAdd;
        private Button _btnHourAdd;
        private Button _btnDayAdd;
        private Button _btnMontAdd;
        private Button _btnYearAdd;
        private Button _btnMinuteSub;
        private Button _btnSecondSub;
        private Button _btnHourSub;
        private Button _btnDaySub;
        private Button _btnMontSub;
        private Button _btnYearSub;
        private Timer _tmrUpdateTime;
        private ComboBox cmbKeyboardLang;
        private Label lblKeyBoardLayout;
        private TextBox _tbxDateTime;
        private Label lblTimeSettings;
        private Label lblFactory;
        private ActivationBox aboxFactory;
        private Panel pnlTempComp;
        private Label lblTemperatureCompensationEnabled;
        private ActivationBox aBoxTemperatureCompensationEnabled;
        private Label lblPosCellNumb;
        private ActivationBox aboxPosCellNumb;
        private ImageButton btnCopy2Usb;
        private TabPage tabCalibration;
        private Label lblEltatixType;
        private Label lblSimMode;
        private ActivationBox aboxSimulatorSelection;
        private CalibrationUC calibrationUC1;
        private ImageButton btnUpgradeLicense;
        private Label lblSerialNumberHeader;
        private Label lblSerialNumber;
        private ComboBox comboBox1;
        private Label TemperatureUnitLabel;

        #endregion


        #region CTOR and Dispose
        
        public SystemSettingsUC(ThreadMonitor freezeDetector)
            :   base()
        {
            // The localizer is created before InitializeComponent. SetFormTexts, further down,
            // needs both the controls and the strings that Localize has already put into the
            // static fields.
            localLng = new LngLocalizer(CurrentDirectory, PersistentDirectory);
            InitializeComponent();
            

            // On Windows CE the factory switch and the log-copy button start hidden and appear
            // only when "ShowExportLogs" is set. On other platforms they and the simulator switch
            // stay hidden here, but LoadControls later sets the simulator switch's visibility from
            // SimSelDlgFilePath alone.
            if(Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                aboxFactory.Visible = false;
                lblFactory.Visible = false;

                btnCopy2Usb.Visible = false;

                if (ShowFactoryTab)
                {
                    aboxFactory.Visible = true;
                    lblFactory.Visible = true;
                }

                if (Evlevex.Settings.GetParam("ShowExportLogs", false))
                {
                    btnCopy2Usb.Visible = true;
                }

            }
            else
            {
                aboxFactory.Visible = false;
                lblFactory.Visible = false;

                btnCopy2Usb.Visible = false;
                lblSimMode.Visible = false;
                aboxSimulatorSelection.Visible = false;
            }

            FreezeDetector = freezeDetector;

            // --- Set parameters that should be visible or not ---
            aBoxTemperatureCompensationEnabled.Visible = true;
            lblTemperatureCompensationEnabled.Visible = true;

            // --- Enable/Disable Fields ---
            cmbKeyboardLang.Enabled = (Environment.OSVersion.Platform == PlatformID.WinCE); //not enabled on PC
            lblKeyBoardLayout.Enabled = (Environment.OSVersion.Platform == PlatformID.WinCE);    //not enabled on PC

            // SetFormTexts also fills KBLayoutLangTextDict, which LoadControls needs when Initiate
            // runs, so it must come before Initiate. cultureInfo is captured now and used only
            // when OK saves the ratio.
            SetHighLightColorToTextFields();
            SetFormTexts();
            cultureInfo = FormBatteryView.ActualCultureInfo;

            // Internal becomes the default current source. LoadControls leaves it in place when
            // the saved source is Auto.
            SetDefaultToControls();

            tabCtrSystemSettings.SelectedIndex = 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Methods

        // Hands over the system settings and fills the controls
        public void Initiate(ref SystemSettings sysSettings, bool tempCompensationButtonEnable)
        {
            // The settings must be stored before SetupLanguageMenu and LoadControls read them. The
            // hardware layer is passed to calibrationUC1 through an "as" cast, so it arrives as
            // null if the object is not an EltatixHal. Every call adds another pair of OnStart and
            // OnStop handlers.
            SystemSettings = sysSettings;
            SetupLanguageMenu();
            LoadControls(tempCompensationButtonEnable);
            calibrationUC1.Initiate(FreezeDetector, SystemSettings.GetEltatixHAL() as HardwareAbstractionLayer.EltatixHal);
            calibrationUC1.UpdateUC();
            calibrationUC1.OnStart += new EventHandler(OnCalibrationStart);
            calibrationUC1.OnStop += new EventHandler(OnCalibrationStop);
        }

        // Blocks the OK and cancel buttons while a calibration runs
        private void OnCalibrationStart(object Object, EventArgs eventArgs)
        {
            // While both buttons are disabled the panel cannot be closed with OK or Cancel.
            // OnCalibrationStop turns them back on.
            btnOk.Enabled = false;
            bntStop.Enabled = false;
        }

        private void OnCalibrationStop(object Object, EventArgs eventArgs)
        {
            btnOk.Enabled = true;
            bntStop.Enabled = true;
        }

        // Sets the color of the border when textfields is focused
        private void SetHighLightColorToTextFields()
        {
            tboxMeasRatio.FocusedBorderColor    = LayoutSettings.HIGHLIGHT_COLOR;
            tboxIDStr1.FocusedBorderColor       = LayoutSettings.HIGHLIGHT_COLOR;
            tboxIDStr2.FocusedBorderColor       = LayoutSettings.HIGHLIGHT_COLOR;
            tboxIDStr3.FocusedBorderColor       = LayoutSettings.HIGHLIGHT_COLOR;
            tboxIDStr4.FocusedBorderColor       = LayoutSettings.HIGHLIGHT_COLOR;
        }

        // Populates the language menu
        private void SetupLanguageMenu()
        {
            // Rebuilds the list with "None" at index 0, followed by every name in globalLng.All.
            // The default is "None" when no language exists, otherwise the first real language.
            // The saved SystemSettings.Language then wins if it is in the list. E.g. with All =
            // {English, Deutsch}, a saved "Deutsch" selects Deutsch, while a saved unknown name
            // stays on English.
            cmbLanguage.Items.Clear();
            cmbLanguage.Items.Add("None");

            foreach (string lang in globalLng.All)
            {
                cmbLanguage.Items.Add(lang);
            }

            // Equals is called on this value below, so SystemSettings.Language must not be null.
            string langStr = SystemSettings.Language;

            if (cmbLanguage.Items.Count == 1)
            {
                cmbLanguage.SelectedItem = cmbLanguage.Items[0];
            }
            else
            {
                cmbLanguage.SelectedItem = cmbLanguage.Items[1];
            }

            // Assigning SelectedItem can raise cmbLanguageSelectedIndexChanged, which may switch
            // localLng to that language and re-localize the texts.
            foreach (string item in cmbLanguage.Items)
            {
                if (langStr.Equals(item))
                {
                    cmbLanguage.SelectedItem = item;
                    break;
                }
            }

            btnDelete.Enabled = true;

            // With "None" selected, the preview localizer is reset to no language and Localize
            // reloads the strings, so the fallback texts are shown.
            if (((string)cmbLanguage.SelectedItem).Equals("None"))
            {
                localLng.Language   = null;
                Localize(localLng);
                SetFormTexts();
                btnDelete.Enabled   = false;
            }

            // This final check decides the Remove button, overriding the earlier assignments. Only
            // names in globalLng.Imports can be removed, so built-in languages and "None" leave it
            // disabled.
            if (globalLng.Imports.Contains((string)cmbLanguage.SelectedItem))
            {
                btnDelete.Enabled   = true;
            }
            else
            {
                btnDelete.Enabled   = false;
            }
        }

        // Set default values in controls
        private void SetDefaultToControls()
        {
            //Set Default values to controles
            rbInternal.Checked = true;
        }

        // Loads system settings that have been saved ealier into the controls
        private void LoadControls(bool tempCompensationButtonEnable)
        {
            // Items are appended to the combos, not cleared first. The catch only rethrows, so any
            // failure here reaches the caller of Initiate unchanged.
            try
            {
                //-------voltage--------------
                string vuStr = SystemSettings.SelectedVoltageQuantity;
                // Every available unit is added, and the one equal to the saved choice is
                // selected. If none matches, nothing is selected, and UpdateSystemSettings would
                // then save null, because the string cast of a null SelectedItem gives null.
                foreach (var item in SystemSettings.VoltageQuantityTypes)
                {
                    cmbVoltageUnit.Items.Add(item);
                    if (item.Equals(vuStr))
                    {
                        cmbVoltageUnit.SelectedItem = item;
                    }
                }

                //------Temperature-----------
                string tuStr = SystemSettings.SelectedTempQuantity;
                foreach (var item in SystemSettings.TempQuantityTypes)
                {
                    cmbTempUnit.Items.Add(item);
                    if (item.Equals(tuStr))
                    {
                        cmbTempUnit.SelectedItem = item;
                    }
                }

                //------I Source------
                switch (SystemSettings.ISource)
                {
                    // Auto has no radio button, so the Internal default from SetDefaultToControls
                    // stays checked. Pressing OK would then save Internal.
                    case HardwareAbstractionLayer.EltatixSource.Internal:
                        rbInternal.Checked = true;
                        break;
                    case HardwareAbstractionLayer.EltatixSource.External:
                        rbExternal.Checked = true;
                        break;
                    case HardwareAbstractionLayer.EltatixSource.Auto:
                        break;
                }

                //MeasRatio
                tboxMeasRatio.Value = (decimal)SystemSettings.ExternalCurrentMeasRatio;

                // SW Version
                lblSWVersion.Text = string.Empty;
                if (File.Exists("\\SDMemory\\Slogan.txt"))
                {
                    string slogan;
                    using (var sr = new StreamReader("\\SDMemory\\Slogan.txt",  Encoding.ASCII))                
                    {
                        slogan = sr.ReadToEnd();
                    }
                    if (slogan.Trim().Length > 0)
                    {
                        lblSWVersion.Text = slogan.Trim();
                    }
                    if (lblSWVersion.Text.Length > 0)
                    {
                        lblSWVersion.Text = "[ " + lblSWVersion.Text + " ]";
                    }
                    lblSWVersion.Text += " ";
                }
                lblSWVersion.Text += GlobalAssemblyInfo.headAssemblyFullName.Split(',')[1].Split('=')[1];
                // The About header shows the license type followed by the system revision,
                // separated by one space.
                lblEltatixType.Text = EltatixLicense.EltatixType;  
                lblEltatixType.Text += " " + SystemSettings.SystemRevision;
                lblRevisions.Text = SystemSettings.HALRevisions;

                lblSerialNumber.Text = EltatixLicense.GetUISerial();
                // Labels
                tboxIDStr1.Text = SystemSettings.ID1;
                tboxIDStr2.Text = SystemSettings.ID2;
                tboxIDStr3.Text = SystemSettings.ID3;
                tboxIDStr4.Text = SystemSettings.ID4;

                // Options Tab
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // Load KeyBoardLayout as last system setting as get Errors before if loaded earler                    
                    LoadKeyBoardLayoutToCmdBox(SystemSettings);
                    // Applies the saved layout at once. If the system refuses it,
                    // SetSelectedKeyboardLayout shows an error and leaves KeyboardLayoutNr
                    // unchanged.
                    SetSelectedKeyboardLayout();
                }


                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // Reads the system clock through the CE call, dropping milliseconds.
                    // _clockUpdate is the anchor from which the timer measures real elapsed time.
                    SYSTEMTIME  time = new SYSTEMTIME();

                    GetLocalTime(ref time);
                    _clockUpdate        = DateTime.Now;
                    _clockChanged       = false;
                    _clockValue         = new DateTime((int)time.wYear, (int)time.wMonth, (int)time.wDay,
                                                            (int)time.wHour, (int)time.wMinute, (int)time.wSecond, DateTimeKind.Local);
                    _tmrUpdateTime.Enabled  = true;
                    _closing                = false;
                }
                else
                {
                    // Off Windows CE the display only follows DateTime.Now. SetClock never writes
                    // it back.
                    _clockValue = DateTime.Now;
                    _clockUpdate            = DateTime.Now;
                    _clockChanged           = false;
                    _closing                = false;
                    _tmrUpdateTime.Enabled  = true; 
                    
                }
                
                // The caller's flag gates the whole panel as well as the switch. With false, the
                // temperature unit, cell order and compensation controls inside pnlTempComp all
                // become unusable.
                pnlTempComp.Enabled                          = tempCompensationButtonEnable;
                aBoxTemperatureCompensationEnabled.Activated = SystemSettings.TemperatureCompensationEnabled;
                aBoxTemperatureCompensationEnabled.Enabled   = tempCompensationButtonEnable;

                
                // The factory switch only displays the parameter. Nothing in this control saves
                // aboxFactory back to any setting.
                aboxFactory.Activated = ShowFactoryTab; //factorymode
                // With no path the simulator switch is hidden and stays inactive. With a path, the
                // switch shows whether the marker file currently exists.
                aboxSimulatorSelection.Visible = (SimSelDlgFilePath != null) ? true : false;
                if (aboxSimulatorSelection.Visible)
                {
                    aboxSimulatorSelection.Activated = System.IO.File.Exists(SimSelDlgFilePath);
                }

                aboxPosCellNumb.Activated = SystemSettings.PositiveCellOrder;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        private void LoadKeyBoardLayoutTexts()
        {
            // The dictionary is cleared first, because Add throws on an existing key and
            // SetFormTexts calls this method after every language change. Each call replaces the
            // names with the current translations.
            KBLayoutLangTextDict.Clear();
            KBLayoutLangTextDict.Add(((uint)0x00000409), KB_LAYOUT_LANG_US);
            KBLayoutLangTextDict.Add(((uint)0x00000407), KB_LAYOUT_LANG_GERMAN);
            KBLayoutLangTextDict.Add(((uint)0x0000040A), KB_LAYOUT_LANG_SPANISH);
            KBLayoutLangTextDict.Add(((uint)0x0000040C), KB_LAYOUT_LANG_FRENCH);
            KBLayoutLangTextDict.Add(((uint)0x0000041D), KB_LAYOUT_LANG_SWEDISH);
            KBLayoutLangTextDict.Add(((uint)0x00000410), KB_LAYOUT_LANG_ITALIAN);
            KBLayoutLangTextDict.Add(((uint)0x00000419), KB_LAYOUT_LANG_RUSSIAN);
        }

        private void LoadKeyBoardLayoutToCmdBox(SystemSettings ss)
        {
            // Rebuilds the combo from KBLayoutLangTextDict and selects the saved layout. First()
            // throws InvalidOperationException when KeyboardLayoutNr is not one of the keys, and
            // the catch in LoadControls rethrows it.
            cmbKeyboardLang.Items.Clear();

            uint selectedLayout = (uint)ss.KeyboardLayoutNr;

            var selectedLanguage = KBLayoutLangTextDict.Where(x => x.Key == selectedLayout).First();

            ComboBoxItem selectedCBI = new ComboBoxItem(){ Value = selectedLanguage.Key, Text = selectedLanguage.Value };
            //Items in Cmb
            int currentSelectedIndex = -1;
            int counter = 0; //to get index for the actual setting values
            // counter follows the position each item takes in the combo, because items are added
            // in this same loop. E.g. a saved 0x00000407, the second key added, ends up at index
            // 1.
            foreach (KeyValuePair<uint, string> secondPair in KBLayoutLangTextDict)
            {
                ComboBoxItem cbItem     = new ComboBoxItem();
                cbItem.Value            = (uint)secondPair.Key;
                cbItem.Text             = secondPair.Value;
                cmbKeyboardLang.Items.Add(cbItem);
                if ((uint)selectedCBI.Value == (uint)cbItem.Value)
                {
                    currentSelectedIndex = counter;
                }
                counter++;
            }


            // Without a match the selection is left empty. SetSelectedKeyboardLayout then does
            // nothing.
            if (currentSelectedIndex != -1)
            {
                cmbKeyboardLang.SelectedIndex = currentSelectedIndex;
            }
        }

        private void SetSelectedKeyboardLayout()
        {
            // No selection means nothing to apply. This is also the case off Windows CE, where the
            // combo is never filled, so the keyboard step of OK does nothing there.
            if (cmbKeyboardLang.SelectedItem != null)
            {
                uint rtnsKBLayout = 0; // the keyboard layout that is actually loaded
                ComboBoxItem cbi = (ComboBoxItem)cmbKeyboardLang.SelectedItem;
                uint selectedKBLayOut = (uint)cbi.Value;
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // rtnsKBLayout would stay 0 off Windows CE. This branch is reached only when
                    // the combo has a selection, which happens on Windows CE alone.
                    rtnsKBLayout = ActivateKeyboardLayout(selectedKBLayOut, 0x00000100);
                }

                // A zero result shows the message and returns, leaving KeyboardLayoutNr as it was.
                // Any other result stores the chosen layout in the settings.
                if (rtnsKBLayout == 0)
                {
                    //if return value 0, then the selested KB is not supported
                    MsgBox.Show("Keyboard layout " + cbi.Value.ToString() + " is not supported in this version!.",
                        "Error",
                        MessageBoxIcon.Error,
                        MsgBox.Buttons.OK);
                    return;
                }
                else
                {
                    //if return is not 0 the returning value is the current irst active keyboard layout
                    //Make sure CMB List is updated with actual setting for next connection
                    SystemSettings.KeyboardLayoutNr = (int)selectedKBLayOut;
                }
            }
        }

        #endregion

        #region Localize

        //This method is static as it needs to be called before the constructor of the form
        //This is due to the fact that the strings should be loaded before items visible are built
        public static void Localize(Localization.Localizer lng)
        {
            // Context is changed before each group, so each key is looked up within its tab's
            // context. The second argument of GetText is the text used when the key is missing.
            // Besides this panel's strings, the method also localizes the file dialogs,
            // QuickGuideUC and CalibrationUC through the same localizer.
            lng.Context                             = "SystemSettingsUC";

            // Some fallbacks here differ from the field initializers, e.g. "Voltage Symbol"
            // against "Voltage Quantity". The text shown without a translation therefore depends
            // on whether Localize has run.
            VOLTAGE_QUANTITY_LBL                    = lng.GetText("SSF_VOLTAGE_UNIT_LBL",                       "Voltage Symbol");
            COMMAND_TAB_LBL                         = lng.GetText("SSF_TAB_LBL_COMMAND",                        "Settings");
            CALIBRATION_TAB_LBL                     = lng.GetText("SSF_TAB_LBL_CALIBRATION",                    "Calibration");
            ID_LABELS_TAB_LBL                       = lng.GetText("SSF_TAB_LBL_ID_LABELS",                      "ID Labels");
            ABOUT_TAB_LBL                           = lng.GetText("SSF_TAB_LBL_ABOUT",                          "About");
            LANGUAGE_TAB_LBL                        = lng.GetText("SSF_TAB_LBL_LANGUAGE",                       "Language");
            TRASH_TAB_LBL                           = lng.GetText("SSF_TAB_LBL_TRASH",                          "Trash");

            lng.Context                             = "SystemSettingsUC_COMMAND_TAB";
            
            CURRENT_MEASUREMENT_LBL                 = lng.GetText("SSF_CMD_CURRENT_MEASUREMENT_LBL",            "Current Measurement");
            EXTERNAL_RB                             = lng.GetText("SSF_CMD_EXTERNAL_RB",                        "External");
            INTERNAL_RB                             = lng.GetText("SSF_CMD_INTERNAL_RB",                        "Internal");
            RATIO_LBL                               = lng.GetText("SSF_CMD_RATIO_LBL",                          "Ratio");
            RATIO_UNIT_LBL                          = lng.GetText("SSF_CMD_RATIO_UNIT_LBL",                     "mV/A");
            VOLTAGE_MEASUREMENT_LBL                 = lng.GetText("SSF_CMD_VOLTAGE_MEASUREMENT_LBL",            "Voltage Measurement");
            U_SOURCE_AUTO_RB                        = lng.GetText("SSF_CMD_U_SOURCE_AUTO_RB",                   "Auto");
            U_SOURCE_INTERNAL_RB                    = lng.GetText("SSF_CMD_U_SOURCE_INTERNAL_RB",               "Internal");
            U_SOURCE_EXTERNAL_RB                    = lng.GetText("SSF_CMD_U_SOURCE_EXTERNAL_RB",               "External");

            lng.Context                             = "SystemSettingsUC_CALIBRATION_TAB";

            MSG_SYS_RECALIBRATING_FANS              = lng.GetText("MSG_SYS_RECALIBRATING_FANS",                 "Recalibrating Fans, will beep");
            lng.Context                             = "SystemSettingsUC_ID_LABEL_TAB";

            ID_1_LBL                                = lng.GetText("SSF_LABEL_ID_1_LBL",                         "IDLabel 1:");
            ID_2_LBL                                = lng.GetText("SSF_LABEL_ID_2_LBL",                         "IDLabel 2:");
            ID_3_LBL                                = lng.GetText("SSF_LABEL_ID_3_LBL",                         "IDLabel 3:");
            ID_4_LBL                                = lng.GetText("SSF_LABEL_ID_4_LBL",                         "IDLabel 4:");

            lng.Context                             = "SystemSettingsUC_ABOUT_TAB";
            
            SW_VERSION_LBL                          = lng.GetText("SSF_ABOUT_SW_VERSION_LBL",                   "Software Version:");
            SERIAL_NUMBER_LBL                       = lng.GetText("SSF_ABOUT_SERIAL_NUMBER_LBL",                "Serial Number:");
            REVISION_LBL                            = lng.GetText("SSF_ABOUT_REVISION_LBL",                     "Revisions:");

            lng.Context                             = "SystemSettingsUC_LANGUAGE_TAB";

            LANGUAGE_LBL                            = lng.GetText("SSF_LNG_LANGUAGE_LBL",                       "Language:");
            EXPORT_BTN                              = lng.GetText("SSF_LNG_EXPORT_BTN",                         "Export");
            LANG_IMPORT_BTN                         = lng.GetText("SSF_LNG_IMPORT_BTN",                         "Import");
            LANG_REMOVE_BTN                         = lng.GetText("SSF_LNG_REMOVE_BTN",                         "Remove");
            deleteFormat                            = lng.GetText("SSF_LNG_DELETE_FORMAT_DELETE_MBOX",          "dELETE {0}?");
            languageFiles                           = lng.GetText("SSF_LNG_LNGFILES_IMPORT_MBOX",               "lANGUAGE fILES");
            dataLoss                                = lng.GetText("SSF_LNG_DATA_LOSS_DELETE_MBOX",              "pOSSIBLE dATA lOSS!");
            
            //Failer messages from import export
            SSF_LNG_LANG_DRIVE_ACCESS_DENIED_MSG    = lng.GetText("SSF_LNG_LANG_DRIVE_ACCESS_DENIED_MSG",       "Access to the drive was denied.");
            SSF_LNG_LANG_FILE_NOTFOUND_MSG          = lng.GetText("SSF_LNG_LANG_FILE_NOTFOUND_MSG",             "The selected language file could not be found!");
            SSF_LNG_LANG_FILE_NOT_IMPORTED_MSG      = lng.GetText("SSF_LNG_LANG_FILE_NOT_IMPORTED_MSG",         "The selected language file could not be imported!");
            SSF_LNG_LANG_FILE_NOT_EXPORTED_MSG      = lng.GetText("SSF_LNG_LANG_FILE_NOT_EXPORTED_MSG",         "The language file could not be exported!");
            SSF_LNG_TRY_AGAIN_MSG                   = lng.GetText("SSF_LNG_TRY_AGAIN_MSG",                      "Please try again.");
            SSF_LNG_LANG_FILE_EXPORTEDTO_MSG        = lng.GetText("SSF_LNG_LANG_FILE_EXPORTEDTO_MSG",           "The specified language was exported to ");

            lng.Context                             = "SystemSettingsUC_TRASH_TAB";

            TRASH_UNDELETE_BTN                      = lng.GetText("SSF_TRASH_UNDELETE_BTN",                     "Undelete all");
            TRASH_EMPTY_BTN                         = lng.GetText("SSF_TRASH_EMPTY_BTN",                        "Remove all");

            lng.Context                             = "SystemSettingsUC_SYSTEMSETUP_TAB";

            SYSTEMSETUP                             = lng.GetText("SYSTEMSETUP",                                "System");
            KB_LAYOUT_TEXT                          = lng.GetText("KB_LAYOUT_TEXT",                             "Keyboard Layout:");
            KB_LAYOUT_LANG_US                       = lng.GetText("KB_LAYOUT_LANG_US",                          "US");
            KB_LAYOUT_LANG_GERMAN                   = lng.GetText("KB_LAYOUT_LANG_GERMAN",                      "German");
            KB_LAYOUT_LANG_SPANISH                  = lng.GetText("KB_LAYOUT_LANG_SPANISH",                     "Spanish");
            KB_LAYOUT_LANG_FRENCH                   = lng.GetText("KB_LAYOUT_LANG_FRENCH",                      "French");
            KB_LAYOUT_LANG_SWEDISH                  = lng.GetText("KB_LAYOUT_LANG_SWEDISH",                     "Swedish");
            KB_LAYOUT_LANG_ITALIAN                  = lng.GetText("KB_LAYOUT_LANG_ITALIAN",                     "Italian");
            KB_LAYOUT_LANG_RUSSIAN                  = lng.GetText("KB_LAYOUT_LANG_RUSSIAN",                     "Russian");
            LBL_FACTORYENABLED                      = lng.GetText("LBL_FACTORYENABLED",                         "Factory Mode Enabled:");
            LBL_TIMESETTINGS                        = lng.GetText("LBL_TIMESETTINGS",                           "Set System Time:");
            TEMPERATURE_COMPENSATION_ENABLED        = lng.GetText("SSF_LBL_TEMP_COMPENSATION_ENABLED",          "Temperature compensation ON/OFF");
            TEMPERATURE_UNIT                        = lng.GetText("SSF_LBL_TEMP_UNIT",                          "Temperature unit");
            TEMP_COMPENSATION_TAB_LBL               = lng.GetText("SSF_TAB_LBL_TEMP_COMPENSATION",              "Compensation");
            POSITION_CELL_NUMBERING_ENABLED         = lng.GetText("SSF_LBL_POSITION_CELL_NUMBERING_ENABLED",    "Cell numbering from plus");
            // The current field value serves as the fallback. A missing key therefore keeps
            // whatever text the previous language set.
            LBL_SIMULATOR_AVAILIBLE                 = lng.GetText("LBL_SIMULATOR_AVAILIBLE",                    LBL_SIMULATOR_AVAILIBLE);

            MSG_TURN_ELTATIX_OFF                     = lng.GetText("MSG_TURN_ELTATIX_OFF",                        "Really sure that you want to turn Eltatix off?");

            OpenSmDFileDialog.Localize(lng);
            SaveSmDFileDialog.Localize(lng);

            QuickGuideUC.Localize(lng);

            CalibrationUC.Localize(lng);
        }

        // Sets form texts on strings localized
        private void SetFormTexts()
        {
            //Labels on tabs
            lblVoltageQuantity.Text = VOLTAGE_QUANTITY_LBL + ":";
            
            // These assignments only copy the static strings, so calling this method again after
            // Localize refreshes all labels shown here.
            tabCommands.Text        = COMMAND_TAB_LBL;
            tabIDLabels.Text        = ID_LABELS_TAB_LBL;
            tabAbout.Text           = ABOUT_TAB_LBL;
            tabLanguage.Text        = LANGUAGE_TAB_LBL;
            //Labels in Commands tab
            lblCurrentMeasurement.Text  = CURRENT_MEASUREMENT_LBL;
            rbExternal.Text             = EXTERNAL_RB;
            rbInternal.Text             = INTERNAL_RB;
            lblRatio.Text               = RATIO_LBL;
            lblRatioUnit.Text           = RATIO_UNIT_LBL;
            //Labels in ID_LABEL tab
            lblID1.Text = ID_1_LBL;
            lblID2.Text = ID_2_LBL;
            lblID3.Text = ID_3_LBL;
            lblID4.Text = ID_4_LBL;
            //Labels in About Tab
            lblSerialNumberHeader.Text  = SERIAL_NUMBER_LBL;
            lblSWVersionHeader.Text     = SW_VERSION_LBL;
            lblRevisionsHeader.Text     = REVISION_LBL;
            //Labels in Languqge tab
            lblLanguageHeader.Text      = LANGUAGE_LBL;
            btnExport.Text              = EXPORT_BTN;
            btnImport.Text              = LANG_IMPORT_BTN;
            btnDelete.Text              = LANG_REMOVE_BTN;
            // The spin box header joins the ratio text and unit, e.g. "Ratio (mV/A)".
            tboxMeasRatio.InternalHeader = RATIO_LBL + " (" + RATIO_UNIT_LBL + ")";
            tabSystemSetup.Text = SYSTEMSETUP;
            lblKeyBoardLayout.Text = KB_LAYOUT_TEXT;
            // Refreshes the layout names for the next LoadKeyBoardLayoutToCmdBox. Items already in
            // the keyboard combo keep the text they were created with.
            LoadKeyBoardLayoutTexts();
            lblFactory.Text = LBL_FACTORYENABLED;
            lblSimMode.Text = LBL_SIMULATOR_AVAILIBLE;
            lblTimeSettings.Text = LBL_TIMESETTINGS;
            lblTemperatureCompensationEnabled.Text = TEMPERATURE_COMPENSATION_ENABLED;
            lblPosCellNumb.Text = POSITION_CELL_NUMBERING_ENABLED;
            TemperatureUnitLabel.Text = TEMPERATURE_UNIT;

            tabCalibration.Text = CALIBRATION_TAB_LBL;
        }

        // Update the system settings class instance with values from the controls
        private void UpdateSystemSettings()
        {
            //Language
            if (((string)cmbLanguage.SelectedItem).Equals("None"))
            {
                // "None" clears the global language and saves the literal "None".
                // SetupLanguageMenu later matches that string to item 0.
                if (globalLng.Language != null)
                {
                    globalLng.Language = null;
                }
                SystemSettings.Language = "None";
            }
            else
            {
                try
                {
                    // The name is saved first. If globalLng then rejects it with
                    // ArgumentException, the message is shown and the saved name stays as it is.
                    SystemSettings.Language = (string)cmbLanguage.SelectedItem;
                    if (globalLng.Language != SystemSettings.Language)
                    {
                        globalLng.Language = SystemSettings.Language;
                    }
                }
                catch (ArgumentException ex)
                {
                    MsgBox.Show(ex.Message,
                                "Error",
                                MessageBoxIcon.Error,
                                MsgBox.Buttons.OK);
                    // Something went wrong when setting the local
                }
            }

            // Selected VQ
            SystemSettings.SelectedVoltageQuantity = (string)cmbVoltageUnit.SelectedItem; //Symbol
            // If no unit is selected in a combo, these casts store null.
            SystemSettings.SelectedTempQuantity = (string)cmbTempUnit.SelectedItem; //Temperature

            // Current source selection
            if (rbExternal.Checked == true)
            {
                // The ratio is parsed from the box's text with the captured culture, and only when
                // External is chosen. With Internal the previous ratio stays. E.g. "2,5" becomes
                // 2.5 under a culture whose decimal separator is a comma.
                SystemSettings.ExternalCurrentMeasRatio = Convert.ToDouble(tboxMeasRatio.Text, cultureInfo);
                SystemSettings.ISource = HardwareAbstractionLayer.EltatixSource.External;
            }
            else if (rbInternal.Checked == true)
            {
                SystemSettings.ISource = HardwareAbstractionLayer.EltatixSource.Internal;
            }

            // IDLabels
            SystemSettings.ID1 = tboxIDStr1.Text;
            SystemSettings.ID2 = tboxIDStr2.Text;
            SystemSettings.ID3 = tboxIDStr3.Text;
            SystemSettings.ID4 = tboxIDStr4.Text;
            //Temperature Compensation
            SystemSettings.TemperatureCompensationEnabled = aBoxTemperatureCompensationEnabled.Activated;
            // The marker file is created empty when the switch is on. Its stream is closed at once
            // so the file is not left open.
            if (aboxSimulatorSelection.Activated)
            {
                if (!File.Exists(SimSelDlgFilePath))
                {
                    FileStream file = File.Create(SimSelDlgFilePath);
                    file.Close(); // close it so that it doesn't steal the write operation
                }
            }
            // When SimSelDlgFilePath is null the switch is hidden and inactive, and
            // File.Exists(null) returns false, so nothing is deleted.
            if (!aboxSimulatorSelection.Activated)
            {
                if (File.Exists(SimSelDlgFilePath))
                {
                    File.Delete(SimSelDlgFilePath);
                }
            }
        }

        #endregion

        #region Import/Export
        // Checks if the chars that are to be used to save the resulting (export) file is valid
        // If not, invalid chars will be replaced by "_"
        // return a valid filepath on the form "dir+filename(n)"
        private string CheckFileName(string fileName, string dir, string extension, bool ovrride)
        {
            // Replaces each character that is invalid in Windows file names with '_'. E.g. "A/B:C"
            // becomes "A_B_C". A trailing backslash is then added to the folder if it is missing.
            char[] c = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            foreach (char i in c)
            {
                fileName = fileName.Replace(i, '_');
            }

            if (!dir.EndsWith("\\"))
            {
                dir = dir + "\\";
            }

            // With ovrride true, the first free path is returned, tried in this order:
            // "EXPORT.lng", "EXPORT(2).lng", "EXPORT(3).lng" and so on up to "(100)". If all 100
            // exist, the cleaned name is returned without folder or extension.
            if (ovrride == true) //overrides, e.g. adds (n) if there is already a file with that name...
            {
                for (int n = 0; n < 100; n++)
                {
                    string path = dir + fileName + (n == 0 ? "" : "(" + (n + 1).ToString() + ")") + extension;

                    if (!File.Exists(path))
                    {
                        return path;
                    }
                }
            }
            else //... or ignoves and writes over existing file if existing...
            {
                // Without ovrride, only the cleaned file name comes back, with no folder or
                // extension added.
                return fileName;
            }

            return fileName;

        }
        #endregion

        #region. Control Event Handlers
        // Sets the enable-stat in the text boc when the radiobutton are swithed
        private void rbInternalCheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler. The ratio box is editable only when the
            // external current source is chosen.
            if (rbExternal.Checked)
            {
                tboxMeasRatio.Enabled = true;
            }
            else
            {
                tboxMeasRatio.Enabled = false;
            }
        }

        // Sends the SystemSettings event
        protected void OnSendSystemSettings(object sender, SystemSettings sysSett)
        {
            // The parent form is closed before subscribers are called. Nothing is raised when no
            // one subscribed, but the form is closed anyway.
            Close();
            if (SendSystemSettings != null)
            {
                SendSystemSettings(sender, sysSett);
            }
        }

        // Sends the system Cancel event
        protected void OnSendCancelNotification(object sender, CancelEventArgs e)
        {
            Close();
            if (SendCancelNotification != null)
            {
                SendCancelNotification(sender, e);                
            }
        }

        // Event handler for the OK button
        private void btnOkClick(object sender, EventArgs e)
        {
            // The timer is stopped and _closing is set first, so no tick changes _clockValue
            // before SetClock writes it. Calibration stops before any value is saved. The freeze
            // detector's earlier state is restored at the end.
            bool ret = FreezeDetector.SetState(false);
            _tmrUpdateTime.Enabled = false;
            _closing = true;
            calibrationUC1.Stop();
            SetClock();
            SetSelectedKeyboardLayout();
            UpdateSystemSettings();
            // PositiveCellOrder is written only on this OK path, so Cancel never changes it.
            SystemSettings.PositiveCellOrder = aboxPosCellNumb.Activated;
            OnSendSystemSettings(this, SystemSettings);
            FreezeDetector.SetState(ret);
        }

        // Event handler for the stop button
        private void bntStopClick(object sender, EventArgs e)
        {
            // Cancel calls neither UpdateSystemSettings nor SetClock, so control edits and clock
            // changes are dropped. Only the language is reconciled below.
            bool ret = FreezeDetector.SetState(false);
            _tmrUpdateTime.Enabled = false;
            _closing = true;

            calibrationUC1.Stop();

            // With "None" selected and a different saved language, the global language is cleared
            // and "None" is saved. With a real language selected, the saved language is replaced
            // only if globalLng.All no longer lists it, e.g. after a removal or when "None" was
            // saved. Otherwise the global language stays as it was.
            if (((string)cmbLanguage.SelectedItem).Equals("None"))
            {
                if (!((string)cmbLanguage.SelectedItem).Equals(SystemSettings.Language))
                {
                    if (globalLng.Language != null)
                    {
                        globalLng.Language = null;
                    }

                    SystemSettings.Language = "None";
                }
            }
            else
            {
                if (!globalLng.All.Contains(SystemSettings.Language))
                {
                    SystemSettings.Language = (string)cmbLanguage.SelectedItem;
                    globalLng.Language      = SystemSettings.Language;
                }
            }
            
            OnSendCancelNotification(this, new CancelEventArgs(true));
            FreezeDetector.SetState(ret);
        }

        // Event handler for the export button
        // Exports a language into a certain language format
        private void btnExportClick(object sender, EventArgs e)
        {
            // Chooses a free "EXPORT" name in the removable folder. globalLng.Extension is then
            // appended if the name does not already end with it, ignoring case.
            string fNDecision       = CheckFileName("EXPORT", RemovableDirectory, ".lng", true);
            string saveFileName     = fNDecision;

            if (!saveFileName.EndsWith(globalLng.Extension, StringComparison.OrdinalIgnoreCase))
            {
                saveFileName        += globalLng.Extension;
            }

            try
            {
                // Exports the current global language. Its .png icon is taken from the import
                // folder for imported languages, otherwise from the system folder, and copied
                // beside the export. A missing icon raises an IOException, which is ignored.
                globalLng.Export(saveFileName);

                try
                {
                    string origIconPath     = Path.Combine(globalLng.Imports.Contains(globalLng.Language) ? globalLng.ImportDirectory : globalLng.SystemDirectory, globalLng.Language + ".png");
                    string exportIconPath   = Path.ChangeExtension(saveFileName, "png");

                    File.Copy(origIconPath, exportIconPath, true);
                }
                catch (IOException)
                {
                }

                // The message shows fNDecision, which is the path before any extension was
                // appended above.
                MsgBox.Show(SSF_LNG_LANG_FILE_EXPORTEDTO_MSG    + Environment.NewLine + fNDecision,
                            "Info",
                            MessageBoxIcon.Information,
                            MsgBox.Buttons.OK);
            }
            catch (UnauthorizedAccessException ex)
            {
                // UnauthorizedAccessException is caught before the general handler, so denied
                // access gets its own message. Both paths log the exception first.
                Logg(Logger.LogLevel.Error, "btnExportClick", ex);
                MsgBox.Show(SSF_LNG_LANG_DRIVE_ACCESS_DENIED_MSG,
                            "Error",
                            MessageBoxIcon.Error,
                            MsgBox.Buttons.OK);
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Error, "btnExportClick", ex);
                MsgBox.Show(SSF_LNG_LANG_FILE_NOT_EXPORTED_MSG,
                            "Error",
                            MessageBoxIcon.Error,
                            MsgBox.Buttons.OK);
            }
        }

        // Event handler for the import button
        // Imports a language from a certain language format
        private void btnImportClick(object sender, EventArgs e)
        {
            using (OpenSmDFileDialog ofd    = new OpenSmDFileDialog())
            {
                // The filter is built from globalLng.FilterFormat with the localized "language
                // files" text. The dialog opens in the removable folder.
                ofd.Filter                  = string.Format(globalLng.FilterFormat, languageFiles);
                ofd.InitialDirectory        = RemovableDirectory;

                if (ofd.ShowDialog()       == DialogResult.OK)
                {
                    try
                    {
                        // The icon with the same base name is copied into the import folder first,
                        // overwriting any earlier copy. A missing icon is ignored.
                        string sourceIconPath       = Path.ChangeExtension(ofd.FileName, "png");
                        string destinationIconPath  = Path.Combine(globalLng.ImportDirectory, Path.GetFileName(sourceIconPath));
                        File.Copy(sourceIconPath, destinationIconPath, true);
                    }
                    catch (IOException)
                    {
                    }

                    try
                    {
                        // Both localizers import the file, so the new language is available for
                        // preview and globally. FileNotFoundException is caught before its base
                        // type, IOException.
                        globalLng.Import(ofd.FileName);
                        localLng.Import(ofd.FileName);
                    }
                    catch (FileNotFoundException ex)
                    {
                        Logg(Logger.LogLevel.Error, "btnImportClick", ex);
                        MsgBox.Show(SSF_LNG_LANG_FILE_NOTFOUND_MSG + "\n" + SSF_LNG_TRY_AGAIN_MSG,
                                    "Error",
                                    MessageBoxIcon.Error,
                                    MsgBox.Buttons.OK);
                    }
                    catch (IOException ex)
                    {
                        Logg(Logger.LogLevel.Error, "btnImportClick", ex);
                        MsgBox.Show(SSF_LNG_LANG_FILE_NOT_IMPORTED_MSG + "\n" + SSF_LNG_TRY_AGAIN_MSG,
                                    "Error",
                                    MessageBoxIcon.Error,
                                    MsgBox.Buttons.OK);
                    }
                    catch (ArgumentException ex)
                    {
                        Logg(Logger.LogLevel.Error, "btnImportClick", ex);
                        MsgBox.Show(ex.Message,
                                    "Error",
                                    MessageBoxIcon.Error,
                                    MsgBox.Buttons.OK);
                    }

                    // Runs after success or failure alike. It rebuilds the list and the state of
                    // the Remove button.
                    SetupLanguageMenu();
                }
            }
        }

        // Event handler for the delete button
        // Delete the actual LANG, DIC and PNG files related to the selected languages
        private void btnDeleteClick(object sender, EventArgs e)
        {
            if (cmbLanguage.SelectedItem != null && cmbLanguage.SelectedItem != "None")
            {
                string lang = (string)cmbLanguage.SelectedItem;
                // Asks for confirmation with the language name filled into deleteFormat. Any
                // answer other than Yes leaves the files in place.
                string MBMsg = string.Format(deleteFormat, lang);

                DialogResult dr = MsgBox.Show(MBMsg,
                                              dataLoss,
                                              MessageBoxIcon.Question,
                                              MsgBox.Buttons.YesNo);

                if (dr != DialogResult.Yes)
                {
                    return;
                }

                // Removes the language from both localizers, then rebuilds the list. The list then
                // falls back to the saved language or to the first remaining one.
                localLng.Remove(lang);
                globalLng.Remove(lang);

                SetupLanguageMenu();
            }
        }

        // Event handler for language selection comboBox
        // Controls that no wrong language is seletcted by user
        // As well as controlling presens of delete button
        // languages that are loaded with application can not be deleted
        private void cmbLanguageSelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking "None" while real languages exist jumps back to the preview language, so
            // "None" is selectable only when the list holds nothing else. That reassignment can
            // raise this handler again for the restored item.
            ComboBox cb = (ComboBox)sender;
            
            if (cb.SelectedItem != null)
            {
                if (((string)cb.SelectedItem).Equals("None") && cb.Items.Count > 1)
                {
                    cb.SelectedItem = localLng.Language;
                    return;
                }

                if (!((string)cb.SelectedItem).Equals("None"))
                {
                    // Only an actual change re-localizes: the preview localizer switches, the
                    // static strings reload and SetFormTexts shows them. globalLng is left alone
                    // until OK or Cancel.
                    if (localLng.Language == null || !localLng.Language.Equals((string)cb.SelectedItem))
                    {
                        try
                        {
                            localLng.Language = (string)cb.SelectedItem;
                            Localize(localLng);
                            SetFormTexts();
                        }
                        catch (ArgumentException ex)
                        {
                            MsgBox.Show(ex.Message,
                                        "Error",
                                        MessageBoxIcon.Error,
                                        MsgBox.Buttons.OK);
                            // Something went wrong when setting the local
                        }
                    }
                }

                // Remove is offered only for names in globalLng.Imports.
                if (globalLng.Imports.Contains((string)cb.SelectedItem))
                {
                    btnDelete.Enabled = true;
                }
                else
                {
                    btnDelete.Enabled = false;
                }
            }
        }

        private void aboxFactoryKeyDown(object sender, KeyEventArgs e)
        {
            // Enter toggles the box that raised the key. Left and Right move focus backwards or
            // forwards from this settings control within its top-level control. Up falls through
            // without being marked handled.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        if (sender is ActivationBox)
                        {
                            ActivationBox box = sender as ActivationBox;
                            if (box != null)
                            {
                                box.Activated = !box.Activated;
                            }
                        }

                        e.Handled = true;
                    }
                    break;
                case Keys.Left:
                    {
                        TopLevelControl.SelectNextControl((Control)this, false, true, true, true);
                        e.Handled = true;
                    }
                    break;
                case Keys.Right:
                    {
                        TopLevelControl.SelectNextControl((Control)this, true, true, true, true);
                        e.Handled = true;
                    }
                    break;
                case Keys.Up:

                    break;
            }
        }

        private void tabCtrSystemSettingsSelectedIndexChanged(object sender, EventArgs e)
        {
            // Strips the brackets from every tab, then brackets the selected one. E.g. " ID Labels
            // " becomes "[ ID Labels ]" when selected and returns to " ID Labels " when another
            // tab is chosen.
            foreach (TabPage item in tabCtrSystemSettings.TabPages)
            {
                if (item.Text.StartsWith("[") && item.Text.EndsWith("]"))
                {
                    item.Text = item.Text.Replace("[", "");
                    item.Text = item.Text.Replace("]", "");
                }
            }
            tabCtrSystemSettings.TabPages[tabCtrSystemSettings.SelectedIndex].Text = "[" + tabCtrSystemSettings.TabPages[tabCtrSystemSettings.SelectedIndex].Text + "]";
        }

        private void aboxPosCellNumbActivatedChanged(object sender, EventArgs e)
        {
        }
        #endregion

        #region Private Methods

        private void Close()
        {
            // Parent is cast to Form, so this control must sit directly in a Form. Any other
            // parent throws InvalidCastException, and with no parent nothing happens.
            if (Parent != null)
            {
                Form f = (Form)Parent;

                if (f != null)
                {
                    f.Close();
                }
            }
        }

        private void SetClock()
        {
            //Instruments update time in Eltatix
            if (Environment.OSVersion.Platform == PlatformID.WinCE && _clockChanged)
            {
                SYSTEMTIME time;

                time                = new SYSTEMTIME();
                time.wYear          = (ushort)_clockValue.Year;
                time.wMonth         = (ushort)_clockValue.Month;
                time.wDay           = (ushort)_clockValue.Day;
                time.wHour          = (ushort)_clockValue.Hour;
                time.wMinute        = (ushort)_clockValue.Minute;
                time.wSecond        = (ushort)_clockValue.Second;
                time.wDayOfWeek     = (ushort)_clockValue.DayOfWeek;
                time.wMilliseconds  = (ushort)(0);

                SetLocalTime(ref time);
            }
        }

        private void UpdateClock()
        {
            // Called on every timer tick and after every +/- click. The date text is rewritten
            // each time, and the buttons that use the removable folder follow its presence, so
            // they react when the folder appears or disappears. Upgrade License also needs at
            // least one .xml file there. Failures are logged as warnings and otherwise ignored.
            try
            {
                // always update info to avoid visual flicker
                _tbxDateTime.Text = _clockValue.ToString("yyyy-MM-dd   HH:mm:ss");

                // Enabled is updated only if the constructor made the button visible.
                if (btnCopy2Usb.Visible)
                {
                    btnCopy2Usb.Enabled = Directory.Exists(RemovableDirectory);
                }

                btnImport.Enabled = btnExport.Enabled = Directory.Exists(RemovableDirectory);

                btnUpgradeLicense.Enabled = Directory.Exists(RemovableDirectory) && Directory.GetFiles(RemovableDirectory, "*.xml").Length > 0;
            }
            catch (Exception e)
            {
                Evlevex.Logger.Write("SystemSettingsUC", Evlevex.Logger.LogLevel.Warning, "Error when updating clock", e);
                //ignore this error when it occurs in PC flavour, there is no SD Card...

            }
        }

        private void btnYearAddClick(object sender, EventArgs e)
        {
            // Each +/- button shifts _clockValue by one unit, marks it changed so OK writes it,
            // and refreshes the display. AddMonths and AddYears clamp the day, e.g. day 31 plus
            // one month, landing in a 30-day month, gives day 30.
            _clockValue         = _clockValue.AddYears(1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnMontAddClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddMonths(1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnDayAddClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddDays(1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnHourAddClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddHours(1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnMinuteAddClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddMinutes(1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnSecondAddClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddSeconds(1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnYearSubClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddYears(-1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnMontSubClick(object sender, EventArgs e)
        {
            // Month steps go backwards with the same day clamping as the forward step.
            _clockValue         = _clockValue.AddMonths(-1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnDaySubClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddDays(-1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnHourSubClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddHours(-1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnMinuteSubClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddMinutes(-1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void btnSecondSubClick(object sender, EventArgs e)
        {
            _clockValue         = _clockValue.AddSeconds(-1);
            _clockChanged       = true;
            UpdateClock();
        }

        private void tmrUpdateTimeTick(object sender, EventArgs e)
        {
            // Advances by the real time elapsed since the last tick, so a manual shift persists:
            // after +1 hour the display stays one hour ahead of the system clock while it keeps
            // counting. Skipped once _closing is set.
            if (!_closing)
            {
                DateTime now    = DateTime.Now;

                _clockValue     = _clockValue.Add(now - _clockUpdate);
                _clockUpdate    = now;
                UpdateClock();
            }
        }

        #endregion

        /// <summary>
        /// Copies logs, calibration files, storage text files, the slogan and the database into a
        /// new folder named "EltatixLogs_&lt;serial&gt;_yyyyMMdd-HHmmss" on "\Hard Disk". Freeze
        /// detection is switched off meanwhile and restored afterwards.
        /// </summary>
        private void btnCopy2Usb_Click(object sender, EventArgs e)
        {
            bool ret    = FreezeDetector.SetState(false);
            try
            {
                Action f    = null;

                // The timestamp makes each folder name new, so the File.Copy calls without
                // overwrite do not run into existing files.
                string dateStr = "EltatixLogs_" +  EltatixLicense.GetUISerial() + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss");

                // Off Windows CE nothing is copied, and the freeze state is still restored.
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    if (f == null)
                    {
                        // The delegate runs under GuiBlocker.ShowBlocker and closes the blocker
                        // itself as its last step.
                        f = delegate()
                        {
                            Directory.CreateDirectory("\\Hard Disk\\" + dateStr);

                            if (File.Exists("\\SDMemory\\Start_SmartDevice\\ErrorLogFile.txt"))
                            {
                                File.Copy("\\SDMemory\\Start_SmartDevice\\ErrorLogFile.txt", "\\Hard Disk\\" + dateStr + "\\ErrorLogFile.txt");
                            }

                            string[] files = Directory.GetFiles("\\SDMemory\\", "LOG*.txt");
                            foreach (string file in files)
                            {
                                File.Copy(file, "\\Hard Disk\\" + dateStr + "\\" + Path.GetFileName(file));
                            }

                            files = Directory.GetFiles("\\SDMemory\\Storage\\", "Cal_*.*");
                            foreach (string file in files)
                            {
                                File.Copy(file, "\\Hard Disk\\" + dateStr + "\\" + Path.GetFileName(file));
                            }

                            // Overwrite is allowed here because a Cal_*.* file ending in .txt has
                            // already been copied by the pass above.
                            files = Directory.GetFiles("\\SDMemory\\Storage\\", "*.txt");
                            foreach (string file in files)
                            {
                                File.Copy(file, "\\Hard Disk\\" + dateStr + "\\" + Path.GetFileName(file), true);
                            }

                            if (File.Exists("\\SDMemory\\Slogan.txt"))
                            {
                                File.Copy("\\SDMemory\\Slogan.txt", "\\Hard Disk\\" + dateStr + "\\Slogan.txt");
                            }

                            if (File.Exists("\\SDMemory\\Storage\\EltatixStorage\\db1.sdf"))
                            {
                                File.Copy("\\SDMemory\\Storage\\EltatixStorage\\db1.sdf", "\\Hard Disk\\" + dateStr + "\\db1.sdf");
                            }

                            GuiBlocker.CloseBlocker();
                        };
                    }

                    // The caption replaces underscores in the folder name with spaces.
                    GuiBlocker.ShowBlocker(f, "Copies Logs " + dateStr.Replace("_", " "));
                }
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Error, "btnCopy2Usb_Click", ex);
            }
            FreezeDetector.SetState(ret);
        }

        private void Logg(Logger.LogLevel lev, string msg, Exception e)
        {
            const string moduleName = "SystemSettingsUC";
            // The exception is added to the log entry only when one is given. Every entry uses the
            // same module name.
            if (e != null)
            {
                Logger.Write(moduleName, lev, msg, e);
            }
            else
            {
                Logger.Write(moduleName, lev, msg);
            }
        }


        public void RaiseErrorDialog(string message)
        {
            using (MessageDialog dlg = new MessageDialog())
            {
                using (TForm_Generic<MessageDialog> PopUpDialogHandler = new TForm_Generic<MessageDialog>(dlg, ScreenPositions.CenterOfScreen))
                {
                    // Messages of up to 17 characters become the header, e.g. "Timeout" (7
                    // characters). Longer ones get "Application Error" as the header, and the full
                    // text always appears in the body. Confirming closes the form that hosts the
                    // dialog, and the using blocks dispose both after ShowDialog returns.
                    PopUpDialogHandler.Child.lblHeader.Text = message.Length > 17 ? "Application Error" : message;
                    PopUpDialogHandler.Child.lblMessage.Text = "An unexpected error occurred. \nLook in the ErrorLog for more information. \nDetails: " + message;
                    PopUpDialogHandler.Child.SendConfirmation += (s, ev) =>
                    {
                        Form form1 = ((UserControl)s).Parent as Form;
                        form1.Close(); //close the level below
                    };
                    PopUpDialogHandler.ShowDialog();
                }
            }
        }

        private void btnRecalibrateFans_Click(object sender, EventArgs e)
        {
            bool ret = FreezeDetector.SetState(false);

            // Silent(true) returns the previous setting, which is restored at the end. The job
            // runs the recalibration, waits a fixed 20 seconds, and then closes the blocker. The
            // caption is the string that Localize sets.
            bool old = SystemSettings.Silent(true);
            Action f = delegate()
            {
                SystemSettings.RunFanRecalibration();
                System.Threading.Thread.Sleep(20000); //20 sec
                GuiBlocker.CloseBlocker();
            };

            GuiBlocker.ShowBlocker(f, MSG_SYS_RECALIBRATING_FANS); //will also freeze
            FreezeDetector.SetState(ret);
            SystemSettings.Silent(old);
        }

        #region Special VKB form movement
        private void vKeyBoardTextBoxVirtualKeyBoardExtended(object sender, bool VKExtended)
        {
            //only if extended the location needs to move down...
            if (VKExtended)
            {
                VKeyBoardTextBox boxSender = null; 
                boxSender = sender as VKeyBoardTextBox;
            
                if (boxSender != null && boxSender.VKBForm != null)
                    boxSender.VKBForm.Top = 480 - boxSender.VKBForm.Height;
            }



        }
        #endregion

        private void btnUpgradeLicense_Click(object sender, EventArgs e)
        {
            // The default path is replaced by the dialog's choice. Cancelling the dialog ends the
            // upgrade.
            string fileName     = RemovableDirectory + "\\" + "LicenseFile.xml";

            using (OpenSmDFileDialog ofd    = new OpenSmDFileDialog())
            {
                ofd.Filter                  = String.Format("{0} (*.xml)|*.xml", "License Files");
                ofd.InitialDirectory        = RemovableDirectory;
                if (ofd.ShowDialog()       == DialogResult.OK)
                {
                    fileName = ofd.FileName;
                }
                else
                {
                    return;
                }
            }

            EltatixLicense.LicenseStatus ret;
            try
            {
                // Any exception from verification is logged and treated as VERIFY_FAILED. Only the
                // two named failure statuses are reported; every other status goes on to the
                // confirmation.
                ret = EltatixLicense.VerifyLicense(fileName);

            }
            catch (Exception ex)
            {
                Logger.Write("SystemSettingsUC Update License", Logger.LogLevel.Warning, "Verify causes exception",  ex);
                ret = EltatixLicense.LicenseStatus.VERIFY_FAILED;
            }

            switch (ret)
            {
                case EltatixLicense.LicenseStatus.DIFFERENT_SERIALNUMBER:
                    MsgBox.Show(LIC_MSG_SERIAL_NO_MISSMATCH);
                    break;
                case EltatixLicense.LicenseStatus.VERIFY_FAILED:
                    MsgBox.Show(LIC_MSG_VERIFY_FAILS);
                    break;
                default:
                    DialogResult dr; 
                    // The question shows the current license type and the option read from the new
                    // file. Only Yes installs it.
                    dr = MsgBox.Show(LIC_MSG_UPDATE_CURRENT_LICENSE_QUESTION1 + EltatixLicense.EltatixType + LIC_MSG_UPDATE_CURRENT_LICENSE_QUESTION2 +  EltatixLicense.GetLicenseOption(fileName) + "?", LIC_MSG_UPDATE_CURRENT_LICENSE,  MessageBoxIcon.Question, MsgBox.Buttons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        //save license in library
                        EltatixLicense.UpdateLicense(fileName);
                        //set new license parameters
                        if (!SetNewLicenseLimits()) //verifies that the updated license allows for setting the limits...
                        {
                            //restore license
                            EltatixLicense.RestoreLicense(); //sets back original lic settings so that if it fails, at least the original lic works
                            SetNewLicenseLimits(); //sets now limits back as originally...
                        }
                        // The type label is refreshed both when the new license stays and when the
                        // old one has been restored.
                        lblEltatixType.Text = EltatixLicense.EltatixType;  
                    }

                    break;
            }
        }

        private bool SetNewLicenseLimits()
        {
            // Each limit is written to the hardware layer and then read back. A mismatch shows its
            // message, and the remaining limits are still tried. The result is true only if all
            // three read back equal. E.g. if current and voltage match but power reads back lower,
            // one message appears and false is returned.
            bool anyError = false;
            SystemSettings.GetEltatixHAL().MaxAllowedCurrent = EltatixLicense.MaxCurrent;
            if (SystemSettings.GetEltatixHAL().MaxAllowedCurrent != EltatixLicense.MaxCurrent)
            {
                MsgBox.Show(LIC_MSG_CANNOT_SET_MAXALLOWEDCURRENT);
                anyError = true;

            }
            SystemSettings.GetEltatixHAL().MaxAllowedPower = EltatixLicense.MaxPower;
            if (SystemSettings.GetEltatixHAL().MaxAllowedPower != EltatixLicense.MaxPower)
            {
                MsgBox.Show(LIC_MSG_CANNOT_SET_MAXALLOWEDPOWER);
                anyError = true;
            }
            SystemSettings.GetEltatixHAL().MaxAllowedVoltage = EltatixLicense.MaxVoltage;
            if (SystemSettings.GetEltatixHAL().MaxAllowedVoltage != EltatixLicense.MaxVoltage)
            {
                MsgBox.Show(LIC_MSG_CANNOT_SET_MAXALLOWEDVOLTAGE);
                anyError = true;
            }
            return (anyError == false);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the six tab pages and the OK and Cancel buttons, sets fonts, positions and
        /// colors, and wires the event handlers used above. Layout is suspended while the controls
        /// are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            tabCtrSystemSettings = new TabControl();
            tabIDLabels = new TabPage();
            tboxIDStr4 = new VKeyBoardTextBox();
            tboxIDStr3 = new VKeyBoardTextBox();
            tboxIDStr2 = new VKeyBoardTextBox();
            tboxIDStr1 = new VKeyBoardTextBox();
            lblID4 = new Label();
            lblID3 = new Label();
            lblID2 = new Label();
            lblID1 = new Label();
            tabCommands = new TabPage();
            pnlTempComp = new Panel();
            cmbTempUnit = new ComboBox();
            lblPosCellNumb = new Label();
            aboxPosCellNumb = new ActivationBox();
            lblTemperatureCompensationEnabled = new Label();
            aBoxTemperatureCompensationEnabled = new ActivationBox();
            lblCurrentMeasurement = new Label();
            panel1 = new Panel();
            tboxMeasRatio = new SpinNumericBox();
            lblRatioUnit = new Label();
            lblRatio = new Label();
            rbExternal = new RadioButton();
            rbInternal = new RadioButton();
            tabLanguage = new TabPage();
            cmbVoltageUnit = new ComboBox();
            lblVoltageQuantity = new Label();
            btnDelete = new Button();
            btnImport = new Button();
            btnExport = new Button();
            FactoryModeAvailLabel = new Label();
            lblLanguageHeader = new Label();
            cmbLanguage = new ComboBox();
            tabAbout = new TabPage();
            lblSerialNumber = new Label();
            lblSerialNumberHeader = new Label();
            lblEltatixType = new Label();
            lblSWVersion = new Label();
            lblSWVersionHeader = new Label();
            lblRevisionsHeader = new Label();
            lblRevisions = new Label();
            btnUpgradeLicense = new ImageButton();
            tabSystemSetup = new TabPage();
            lblSimMode = new Label();
            lblTimeSettings = new Label();
            lblFactory = new Label();
            _tbxDateTime = new TextBox();
            lblKeyBoardLayout = new Label();
            cmbKeyboardLang = new ComboBox();
            _btnMinuteSub = new Button();
            _btnSecondSub = new Button();
            _btnHourSub = new Button();
            _btnDaySub = new Button();
            _btnMontSub = new Button();
            _btnYearSub = new Button();
            _btnMinuteAdd = new Button();
            _btnSecondAdd = new Button();
            _btnHourAdd = new Button();
            _btnDayAdd = new Button();
            _btnMontAdd = new Button();
            _btnYearAdd = new Button();
            aboxSimulatorSelection = new ActivationBox();
            btnCopy2Usb = new ImageButton();
            aboxFactory = new ActivationBox();
            tabCalibration = new TabPage();
            calibrationUC1 = new CalibrationUC();
            _tmrUpdateTime = new Timer();
            btnOk = new ImageButton();
            bntStop = new ImageButton();
            comboBox1 = new ComboBox();
            TemperatureUnitLabel = new Label();
            tabCtrSystemSettings.SuspendLayout();
            tabIDLabels.SuspendLayout();
            tabCommands.SuspendLayout();
            pnlTempComp.SuspendLayout();
            panel1.SuspendLayout();
            tabLanguage.SuspendLayout();
            tabAbout.SuspendLayout();
            tabSystemSetup.SuspendLayout();
            tabCalibration.SuspendLayout();
            SuspendLayout();
            // 
            // tabCtrSystemSettings
            // 
            tabCtrSystemSettings.Controls.Add(tabIDLabels);
            tabCtrSystemSettings.Controls.Add(tabCommands);
            tabCtrSystemSettings.Controls.Add(tabLanguage);
            tabCtrSystemSettings.Controls.Add(tabAbout);
            tabCtrSystemSettings.Controls.Add(tabSystemSetup);
            tabCtrSystemSettings.Controls.Add(tabCalibration);
            tabCtrSystemSettings.Dock = DockStyle.Top;
            tabCtrSystemSettings.Font = new Font("Arial", 14F, FontStyle.Regular);
            tabCtrSystemSettings.Location = new Point(0, 0);
            tabCtrSystemSettings.Name = "tabCtrSystemSettings";
            tabCtrSystemSettings.SelectedIndex = 0;
            tabCtrSystemSettings.Size = new Size(800, 416);
            tabCtrSystemSettings.TabIndex = 6;
            tabCtrSystemSettings.SelectedIndexChanged += new EventHandler(tabCtrSystemSettingsSelectedIndexChanged);
            // 
            // tabIDLabels
            // 
            tabIDLabels.BackColor = Color.FromArgb(197, 211, 215);
            tabIDLabels.Controls.Add(tboxIDStr4);
            tabIDLabels.Controls.Add(tboxIDStr3);
            tabIDLabels.Controls.Add(tboxIDStr2);
            tabIDLabels.Controls.Add(tboxIDStr1);
            tabIDLabels.Controls.Add(lblID4);
            tabIDLabels.Controls.Add(lblID3);
            tabIDLabels.Controls.Add(lblID2);
            tabIDLabels.Controls.Add(lblID1);
            tabIDLabels.Location = new Point(4, 31);
            tabIDLabels.Name = "tabIDLabels";
            tabIDLabels.Size = new Size(792, 381);
            tabIDLabels.Text = " ID Labels ";
            // 
            // tboxIDStr4
            // 
            tboxIDStr4.BackColor = Color.FromArgb(197, 211, 215);
            tboxIDStr4.FieldColor = Color.White;
            tboxIDStr4.FocusedBorderColor = Color.Black;
            tboxIDStr4.Font = new Font("Arial", 14F, FontStyle.Regular);
            tboxIDStr4.InternalVKeyBoard = true;
            tboxIDStr4.Linetype = VKeyBoardTextBox.LineType.Singleline;
            tboxIDStr4.Location = new Point(185, 137);
            tboxIDStr4.Name = "tboxIDStr4";
            tboxIDStr4.NormalBorderColor = Color.DimGray;
            tboxIDStr4.Size = new Size(185, 28);
            tboxIDStr4.TabIndex = 8;
            tboxIDStr4.TextAlignHorizontal = StringAlignment.Near;
            tboxIDStr4.TextAlignVertical = StringAlignment.Center;
            tboxIDStr4.TextMarginBottom = -2;
            tboxIDStr4.TextMarginLeft = 8;
            tboxIDStr4.TextMarginRight = 4;
            tboxIDStr4.TextSelectedColor = Color.LightBlue;
            tboxIDStr4.VirtualKeyBoardExtended += new Action<object, bool>(vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr3
            // 
            tboxIDStr3.BackColor = Color.FromArgb(197, 211, 215);
            tboxIDStr3.FieldColor = Color.White;
            tboxIDStr3.FocusedBorderColor = Color.Black;
            tboxIDStr3.Font = new Font("Arial", 14F, FontStyle.Regular);
            tboxIDStr3.InternalVKeyBoard = true;
            tboxIDStr3.Linetype = VKeyBoardTextBox.LineType.Singleline;
            tboxIDStr3.Location = new Point(185, 101);
            tboxIDStr3.Name = "tboxIDStr3";
            tboxIDStr3.NormalBorderColor = Color.DimGray;
            tboxIDStr3.Size = new Size(185, 28);
            tboxIDStr3.TabIndex = 7;
            tboxIDStr3.TextAlignHorizontal = StringAlignment.Near;
            tboxIDStr3.TextAlignVertical = StringAlignment.Center;
            tboxIDStr3.TextMarginBottom = -2;
            tboxIDStr3.TextMarginLeft = 8;
            tboxIDStr3.TextMarginRight = 4;
            tboxIDStr3.TextSelectedColor = Color.LightBlue;
            tboxIDStr3.VirtualKeyBoardExtended += new Action<object, bool>(vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr2
            // 
            tboxIDStr2.BackColor = Color.FromArgb(197, 211, 215);
            tboxIDStr2.FieldColor = Color.White;
            tboxIDStr2.FocusedBorderColor = Color.Black;
            tboxIDStr2.Font = new Font("Arial", 14F, FontStyle.Regular);
            tboxIDStr2.InternalVKeyBoard = true;
            tboxIDStr2.Linetype = VKeyBoardTextBox.LineType.Singleline;
            tboxIDStr2.Location = new Point(185, 65);
            tboxIDStr2.Name = "tboxIDStr2";
            tboxIDStr2.NormalBorderColor = Color.DimGray;
            tboxIDStr2.Size = new Size(185, 28);
            tboxIDStr2.TabIndex = 6;
            tboxIDStr2.TextAlignHorizontal = StringAlignment.Near;
            tboxIDStr2.TextAlignVertical = StringAlignment.Center;
            tboxIDStr2.TextMarginBottom = -2;
            tboxIDStr2.TextMarginLeft = 8;
            tboxIDStr2.TextMarginRight = 4;
            tboxIDStr2.TextSelectedColor = Color.LightBlue;
            tboxIDStr2.VirtualKeyBoardExtended += new Action<object, bool>(vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr1
            // 
            tboxIDStr1.BackColor = Color.FromArgb(197, 211, 215);
            tboxIDStr1.FieldColor = Color.White;
            tboxIDStr1.FocusedBorderColor = Color.Black;
            tboxIDStr1.Font = new Font("Arial", 14F, FontStyle.Regular);
            tboxIDStr1.InternalVKeyBoard = true;
            tboxIDStr1.Linetype = VKeyBoardTextBox.LineType.Singleline;
            tboxIDStr1.Location = new Point(185, 29);
            tboxIDStr1.Name = "tboxIDStr1";
            tboxIDStr1.NormalBorderColor = Color.DimGray;
            tboxIDStr1.Size = new Size(185, 28);
            tboxIDStr1.TabIndex = 5;
            tboxIDStr1.TextAlignHorizontal = StringAlignment.Near;
            tboxIDStr1.TextAlignVertical = StringAlignment.Center;
            tboxIDStr1.TextMarginBottom = -2;
            tboxIDStr1.TextMarginLeft = 8;
            tboxIDStr1.TextMarginRight = 4;
            tboxIDStr1.TextSelectedColor = Color.LightBlue;
            tboxIDStr1.VirtualKeyBoardExtended += new Action<object, bool>(vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // lblID4
            // 
            lblID4.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblID4.Location = new Point(31, 140);
            lblID4.Name = "lblID4";
            lblID4.Size = new Size(124, 20);
            lblID4.Text = "IDLabel 4:";
            // 
            // lblID3
            // 
            lblID3.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblID3.Location = new Point(31, 103);
            lblID3.Name = "lblID3";
            lblID3.Size = new Size(124, 20);
            lblID3.Text = "IDLabel 3:";
            // 
            // lblID2
            // 
            lblID2.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblID2.Location = new Point(31, 67);
            lblID2.Name = "lblID2";
            lblID2.Size = new Size(124, 20);
            lblID2.Text = "IDLabel 2:";
            // 
            // lblID1
            // 
            lblID1.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblID1.Location = new Point(31, 31);
            lblID1.Name = "lblID1";
            lblID1.Size = new Size(124, 20);
            lblID1.Text = "IDLabel 1:";
            // 
            // tabCommands
            // 
            tabCommands.BackColor = Color.FromArgb(197, 211, 215);
            tabCommands.Controls.Add(pnlTempComp);
            tabCommands.Controls.Add(lblCurrentMeasurement);
            tabCommands.Controls.Add(panel1);
            tabCommands.Location = new Point(4, 31);
            tabCommands.Name = "tabCommands";
            tabCommands.Size = new Size(792, 381);
            tabCommands.Text = " Commands ";
            // 
            // pnlTempComp
            // 
            pnlTempComp.BackColor = Color.FromArgb(197, 211, 215);
            pnlTempComp.Controls.Add(TemperatureUnitLabel);
            pnlTempComp.Controls.Add(cmbTempUnit);
            pnlTempComp.Controls.Add(lblPosCellNumb);
            pnlTempComp.Controls.Add(aboxPosCellNumb);
            pnlTempComp.Controls.Add(lblTemperatureCompensationEnabled);
            pnlTempComp.Controls.Add(aBoxTemperatureCompensationEnabled);
            pnlTempComp.Location = new Point(17, 182);
            pnlTempComp.Name = "pnlTempComp";
            pnlTempComp.Size = new Size(728, 166);
            // 
            // cmbTempUnit
            // 
            cmbTempUnit.Font = new Font("Arial", 16F, FontStyle.Regular);
            cmbTempUnit.Location = new Point(31, 119);
            cmbTempUnit.Name = "cmbTempUnit";
            cmbTempUnit.Size = new Size(92, 31);
            cmbTempUnit.TabIndex = 6;
            // 
            // lblPosCellNumb
            // 
            lblPosCellNumb.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblPosCellNumb.Location = new Point(23, 65);
            lblPosCellNumb.Name = "lblPosCellNumb";
            lblPosCellNumb.Size = new Size(377, 26);
            lblPosCellNumb.Text = "Pos Cell Numbering ";
            // 
            // aboxPosCellNumb
            // 
            aboxPosCellNumb.Activated = false;
            aboxPosCellNumb.ActiveColor = Color.FromArgb(0, 114, 207);
            aboxPosCellNumb.BackColor = Color.FromArgb(197, 211, 215);
            aboxPosCellNumb.DeactiveColor = Color.WhiteSmoke;
            aboxPosCellNumb.FocusedBorderColor = Color.DimGray;
            aboxPosCellNumb.GradDeactiveColor = Color.Gainsboro;
            aboxPosCellNumb.Location = new Point(406, 65);
            aboxPosCellNumb.MouseDownColor = Color.FromArgb(187, 224, 255);
            aboxPosCellNumb.Name = "aboxPosCellNumb";
            aboxPosCellNumb.NormalBorderColor = Color.DarkGray;
            aboxPosCellNumb.OuterBorderColor = Color.WhiteSmoke;
            aboxPosCellNumb.Size = new Size(58, 38);
            aboxPosCellNumb.TabIndex = 54;
            aboxPosCellNumb.Text = "activationBox1";
            // 
            // lblTemperatureCompensationEnabled
            // 
            lblTemperatureCompensationEnabled.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblTemperatureCompensationEnabled.Location = new Point(20, 30);
            lblTemperatureCompensationEnabled.Name = "lblTemperatureCompensationEnabled";
            lblTemperatureCompensationEnabled.Size = new Size(380, 26);
            lblTemperatureCompensationEnabled.Text = "Temperature compensation ON/OFF";
            // 
            // aBoxTemperatureCompensationEnabled
            // 
            aBoxTemperatureCompensationEnabled.Activated = false;
            aBoxTemperatureCompensationEnabled.ActiveColor = Color.FromArgb(0, 114, 207);
            aBoxTemperatureCompensationEnabled.BackColor = Color.FromArgb(197, 211, 215);
            aBoxTemperatureCompensationEnabled.DeactiveColor = Color.WhiteSmoke;
            aBoxTemperatureCompensationEnabled.FocusedBorderColor = Color.DimGray;
            aBoxTemperatureCompensationEnabled.GradDeactiveColor = Color.Gainsboro;
            aBoxTemperatureCompensationEnabled.Location = new Point(406, 18);
            aBoxTemperatureCompensationEnabled.MouseDownColor = Color.FromArgb(187, 224, 255);
            aBoxTemperatureCompensationEnabled.Name = "aBoxTemperatureCompensationEnabled";
            aBoxTemperatureCompensationEnabled.NormalBorderColor = Color.DarkGray;
            aBoxTemperatureCompensationEnabled.OuterBorderColor = Color.WhiteSmoke;
            aBoxTemperatureCompensationEnabled.Size = new Size(58, 38);
            aBoxTemperatureCompensationEnabled.TabIndex = 53;
            aBoxTemperatureCompensationEnabled.Text = "activationBox1";
            // 
            // lblCurrentMeasurement
            // 
            lblCurrentMeasurement.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblCurrentMeasurement.Location = new Point(37, 35);
            lblCurrentMeasurement.Name = "lblCurrentMeasurement";
            lblCurrentMeasurement.Size = new Size(328, 26);
            lblCurrentMeasurement.Text = "Current Measurement";
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(197, 211, 215);
            panel1.Controls.Add(tboxMeasRatio);
            panel1.Controls.Add(lblRatioUnit);
            panel1.Controls.Add(lblRatio);
            panel1.Controls.Add(rbExternal);
            panel1.Controls.Add(rbInternal);
            panel1.Location = new Point(35, 47);
            panel1.Name = "panel1";
            panel1.Size = new Size(414, 129);
            // 
            // tboxMeasRatio
            // 
            tboxMeasRatio.BackColor = Color.FromArgb(197, 211, 215);
            tboxMeasRatio.CurrentValueFormat = SpinNumericBox.ValueFormat.numeric;
            tboxMeasRatio.FieldColor = Color.White;
            tboxMeasRatio.FocusedBorderColor = Color.Black;
            tboxMeasRatio.Font = new Font("Arial", 16F, FontStyle.Regular);
            tboxMeasRatio.InternalHeader = "Ratio (mV/A)";
            tboxMeasRatio.Location = new Point(197, 59);
            tboxMeasRatio.MouseDownColor = Color.WhiteSmoke;
            tboxMeasRatio.Name = "tboxMeasRatio";
            tboxMeasRatio.NormalBorderColor = Color.DimGray;
            tboxMeasRatio.NumberOfDecimals = SpinNumericBox.NumberOfDecimalsEnum.decNone;
            tboxMeasRatio.OnClickMode = SpinNumericBox.ClickMode.NumKeyPad;
            tboxMeasRatio.Precision = 4;
            tboxMeasRatio.Size = new Size(115, 28);
            tboxMeasRatio.SpinColor = Color.Yellow;
            tboxMeasRatio.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            tboxMeasRatio.StepValue = new decimal(new int[] { 5, 0, 0, 131072 });
            tboxMeasRatio.TabIndex = 21;
            tboxMeasRatio.Text = "0.00";
            tboxMeasRatio.TextAlignHorizontal = StringAlignment.Far;
            tboxMeasRatio.TextAlignVertical = StringAlignment.Center;
            tboxMeasRatio.TextMarginBottom = 0;
            tboxMeasRatio.TextMarginLeft = 1;
            tboxMeasRatio.TextMarginRight = 10;
            tboxMeasRatio.TimeSpanValue = TimeSpan.Parse("00:00:00");
            tboxMeasRatio.Value = new decimal(new int[] { 0, 0, 0, 0 });
            tboxMeasRatio.ValueMax = new decimal(new int[] { 100, 0, 0, 0 });
            tboxMeasRatio.ValueMin = new decimal(new int[] { 3, 0, 0, 65536 });
            // 
            // lblRatioUnit
            // 
            lblRatioUnit.Font = new Font("Arial", 12F, FontStyle.Regular);
            lblRatioUnit.Location = new Point(318, 66);
            lblRatioUnit.Name = "lblRatioUnit";
            lblRatioUnit.Size = new Size(90, 20);
            lblRatioUnit.Text = "mV/A";
            // 
            // lblRatio
            // 
            lblRatio.Font = new Font("Arial", 12F, FontStyle.Regular);
            lblRatio.Location = new Point(197, 37);
            lblRatio.Name = "lblRatio";
            lblRatio.Size = new Size(100, 20);
            lblRatio.Text = "Ratio";
            // 
            // rbExternal
            // 
            rbExternal.Font = new Font("Arial", 12F, FontStyle.Regular);
            rbExternal.Location = new Point(5, 64);
            rbExternal.Name = "rbExternal";
            rbExternal.Size = new Size(100, 20);
            rbExternal.TabIndex = 1;
            rbExternal.TabStop = false;
            rbExternal.Text = "External";
            rbExternal.CheckedChanged += new EventHandler(rbInternalCheckedChanged);
            // 
            // rbInternal
            // 
            rbInternal.Font = new Font("Arial", 12F, FontStyle.Regular);
            rbInternal.Location = new Point(5, 29);
            rbInternal.Name = "rbInternal";
            rbInternal.Size = new Size(100, 20);
            rbInternal.TabIndex = 0;
            rbInternal.TabStop = false;
            rbInternal.Text = "Internal";
            rbInternal.CheckedChanged += new EventHandler(rbInternalCheckedChanged);
            // 
            // tabLanguage
            // 
            tabLanguage.BackColor = Color.FromArgb(197, 211, 215);
            tabLanguage.Controls.Add(cmbVoltageUnit);
            tabLanguage.Controls.Add(lblVoltageQuantity);
            tabLanguage.Controls.Add(btnDelete);
            tabLanguage.Controls.Add(btnImport);
            tabLanguage.Controls.Add(btnExport);
            tabLanguage.Controls.Add(FactoryModeAvailLabel);
            tabLanguage.Controls.Add(lblLanguageHeader);
            tabLanguage.Controls.Add(cmbLanguage);
            tabLanguage.Location = new Point(4, 31);
            tabLanguage.Name = "tabLanguage";
            tabLanguage.Size = new Size(792, 381);
            tabLanguage.Text = " Language  ";
            // 
            // cmbVoltageUnit
            // 
            cmbVoltageUnit.Font = new Font("Arial", 16F, FontStyle.Regular);
            cmbVoltageUnit.Location = new Point(18, 264);
            cmbVoltageUnit.Name = "cmbVoltageUnit";
            cmbVoltageUnit.Size = new Size(92, 31);
            cmbVoltageUnit.TabIndex = 5;
            // 
            // lblVoltageQuantity
            // 
            lblVoltageQuantity.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblVoltageQuantity.Location = new Point(18, 235);
            lblVoltageQuantity.Name = "lblVoltageQuantity";
            lblVoltageQuantity.Size = new Size(191, 26);
            lblVoltageQuantity.Text = "Voltage Quantity:";
            // 
            // btnDelete
            // 
            btnDelete.Location = new Point(24, 168);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new Size(126, 31);
            btnDelete.TabIndex = 5;
            btnDelete.Text = "Remove";
            btnDelete.Click += new EventHandler(btnDeleteClick);
            // 
            // btnImport
            // 
            btnImport.Location = new Point(24, 131);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(126, 31);
            btnImport.TabIndex = 4;
            btnImport.Text = "Import";
            btnImport.Click += new EventHandler(btnImportClick);
            // 
            // btnExport
            // 
            btnExport.Location = new Point(24, 94);
            btnExport.Name = "btnExport";
            btnExport.Size = new Size(126, 31);
            btnExport.TabIndex = 3;
            btnExport.Text = "Export";
            btnExport.Click += new EventHandler(btnExportClick);
            // 
            // FactoryModeAvailLabel
            // 
            FactoryModeAvailLabel.Location = new Point(364, 48);
            FactoryModeAvailLabel.Name = "FactoryModeAvailLabel";
            FactoryModeAvailLabel.Size = new Size(186, 20);
            FactoryModeAvailLabel.Text = "label1";
            FactoryModeAvailLabel.Visible = false;
            // 
            // lblLanguageHeader
            // 
            lblLanguageHeader.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblLanguageHeader.Location = new Point(18, 19);
            lblLanguageHeader.Name = "lblLanguageHeader";
            lblLanguageHeader.Size = new Size(198, 26);
            lblLanguageHeader.Text = "Language:";
            // 
            // cmbLanguage
            // 
            cmbLanguage.Font = new Font("Arial", 16F, FontStyle.Regular);
            cmbLanguage.Location = new Point(18, 48);
            cmbLanguage.Name = "cmbLanguage";
            cmbLanguage.Size = new Size(198, 31);
            cmbLanguage.TabIndex = 2;
            cmbLanguage.SelectedIndexChanged += new EventHandler(cmbLanguageSelectedIndexChanged);
            // 
            // tabAbout
            // 
            tabAbout.BackColor = Color.FromArgb(197, 211, 215);
            tabAbout.Controls.Add(lblSerialNumber);
            tabAbout.Controls.Add(lblSerialNumberHeader);
            tabAbout.Controls.Add(lblEltatixType);
            tabAbout.Controls.Add(lblSWVersion);
            tabAbout.Controls.Add(lblSWVersionHeader);
            tabAbout.Controls.Add(lblRevisionsHeader);
            tabAbout.Controls.Add(lblRevisions);
            tabAbout.Controls.Add(btnUpgradeLicense);
            tabAbout.Location = new Point(4, 31);
            tabAbout.Name = "tabAbout";
            tabAbout.Size = new Size(792, 381);
            tabAbout.Text = "About ";
            // 
            // lblSerialNumber
            // 
            lblSerialNumber.Font = new Font("Arial", 12F, FontStyle.Regular);
            lblSerialNumber.Location = new Point(197, 71);
            lblSerialNumber.Name = "lblSerialNumber";
            lblSerialNumber.Size = new Size(301, 20);
            lblSerialNumber.Text = "1500999";
            // 
            // lblSerialNumberHeader
            // 
            lblSerialNumberHeader.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblSerialNumberHeader.Location = new Point(13, 71);
            lblSerialNumberHeader.Name = "lblSerialNumberHeader";
            lblSerialNumberHeader.Size = new Size(178, 20);
            lblSerialNumberHeader.Text = "Serial Number:";
            // 
            // lblEltatixType
            // 
            lblEltatixType.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblEltatixType.Location = new Point(13, 15);
            lblEltatixType.Name = "lblEltatixType";
            lblEltatixType.Size = new Size(535, 20);
            lblEltatixType.Text = "Eltatix 930";
            // 
            // lblSWVersion
            // 
            lblSWVersion.Font = new Font("Arial", 12F, FontStyle.Regular);
            lblSWVersion.Location = new Point(197, 43);
            lblSWVersion.Name = "lblSWVersion";
            lblSWVersion.Size = new Size(301, 20);
            lblSWVersion.Text = "x.x.x.x";
            // 
            // lblSWVersionHeader
            // 
            lblSWVersionHeader.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblSWVersionHeader.Location = new Point(13, 43);
            lblSWVersionHeader.Name = "lblSWVersionHeader";
            lblSWVersionHeader.Size = new Size(178, 20);
            lblSWVersionHeader.Text = "Software Version: ";
            // 
            // lblRevisionsHeader
            // 
            lblRevisionsHeader.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblRevisionsHeader.Location = new Point(13, 99);
            lblRevisionsHeader.Name = "lblRevisionsHeader";
            lblRevisionsHeader.Size = new Size(178, 20);
            lblRevisionsHeader.Text = "Revisions:";
            // 
            // lblRevisions
            // 
            lblRevisions.Font = new Font("Arial", 12F, FontStyle.Regular);
            lblRevisions.Location = new Point(13, 127);
            lblRevisions.Name = "lblRevisions";
            lblRevisions.Size = new Size(755, 244);
            lblRevisions.Text = "FW, HW, etc";
            // 
            // btnUpgradeLicense
            // 
            btnUpgradeLicense.Checked = false;
            btnUpgradeLicense.CheckState = CheckState.Unchecked;
            btnUpgradeLicense.Font = new Font("Arial", 14F, FontStyle.Regular);
            btnUpgradeLicense.ForeColor = SystemColors.ControlLightLight;
            btnUpgradeLicense.ImageName = "Blank_225x38";
            btnUpgradeLicense.Location = new Point(554, 15);
            btnUpgradeLicense.Name = "btnUpgradeLicense";
            btnUpgradeLicense.Size = new Size(225, 38);
            btnUpgradeLicense.Style = ImageButtonStyle.PushButton;
            btnUpgradeLicense.TabIndex = 62;
            btnUpgradeLicense.Text = "Upgrade License";
            btnUpgradeLicense.Click += new EventHandler(btnUpgradeLicense_Click);
            // 
            // tabSystemSetup
            // 
            tabSystemSetup.BackColor = Color.FromArgb(197, 211, 215);
            tabSystemSetup.Controls.Add(lblSimMode);
            tabSystemSetup.Controls.Add(lblTimeSettings);
            tabSystemSetup.Controls.Add(lblFactory);
            tabSystemSetup.Controls.Add(_tbxDateTime);
            tabSystemSetup.Controls.Add(lblKeyBoardLayout);
            tabSystemSetup.Controls.Add(cmbKeyboardLang);
            tabSystemSetup.Controls.Add(_btnMinuteSub);
            tabSystemSetup.Controls.Add(_btnSecondSub);
            tabSystemSetup.Controls.Add(_btnHourSub);
            tabSystemSetup.Controls.Add(_btnDaySub);
            tabSystemSetup.Controls.Add(_btnMontSub);
            tabSystemSetup.Controls.Add(_btnYearSub);
            tabSystemSetup.Controls.Add(_btnMinuteAdd);
            tabSystemSetup.Controls.Add(_btnSecondAdd);
            tabSystemSetup.Controls.Add(_btnHourAdd);
            tabSystemSetup.Controls.Add(_btnDayAdd);
            tabSystemSetup.Controls.Add(_btnMontAdd);
            tabSystemSetup.Controls.Add(_btnYearAdd);
            tabSystemSetup.Controls.Add(aboxSimulatorSelection);
            tabSystemSetup.Controls.Add(btnCopy2Usb);
            tabSystemSetup.Controls.Add(aboxFactory);
            tabSystemSetup.Location = new Point(4, 31);
            tabSystemSetup.Name = "tabSystemSetup";
            tabSystemSetup.Size = new Size(792, 381);
            tabSystemSetup.Text = "System";
            // 
            // lblSimMode
            // 
            lblSimMode.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblSimMode.Location = new Point(11, 243);
            lblSimMode.Name = "lblSimMode";
            lblSimMode.Size = new Size(198, 26);
            lblSimMode.Text = "Simulator available";
            // 
            // lblTimeSettings
            // 
            lblTimeSettings.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblTimeSettings.Location = new Point(11, 137);
            lblTimeSettings.Name = "lblTimeSettings";
            lblTimeSettings.Size = new Size(198, 26);
            lblTimeSettings.Text = "Time:";
            // 
            // lblFactory
            // 
            lblFactory.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblFactory.Location = new Point(11, 292);
            lblFactory.Name = "lblFactory";
            lblFactory.Size = new Size(198, 26);
            lblFactory.Text = "Factory mode enabled:";
            // 
            // _tbxDateTime
            // 
            _tbxDateTime.Enabled = false;
            _tbxDateTime.Font = new Font("Arial", 22F, FontStyle.Regular);
            _tbxDateTime.Location = new Point(260, 128);
            _tbxDateTime.Multiline = true;
            _tbxDateTime.Name = "_tbxDateTime";
            _tbxDateTime.ReadOnly = true;
            _tbxDateTime.Size = new Size(335, 40);
            _tbxDateTime.TabIndex = 13;
            _tbxDateTime.Text = "2016-04-28   06:46:30";
            // 
            // lblKeyBoardLayout
            // 
            lblKeyBoardLayout.Font = new Font("Arial", 14F, FontStyle.Regular);
            lblKeyBoardLayout.Location = new Point(10, 24);
            lblKeyBoardLayout.Name = "lblKeyBoardLayout";
            lblKeyBoardLayout.Size = new Size(198, 26);
            lblKeyBoardLayout.Text = "Keyboard Layout:";
            // 
            // cmbKeyboardLang
            // 
            cmbKeyboardLang.Font = new Font("Arial", 14F, FontStyle.Regular);
            cmbKeyboardLang.Location = new Point(260, 24);
            cmbKeyboardLang.Name = "cmbKeyboardLang";
            cmbKeyboardLang.Size = new Size(335, 28);
            cmbKeyboardLang.TabIndex = 12;
            // 
            // _btnMinuteSub
            // 
            _btnMinuteSub.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnMinuteSub.Location = new Point(479, 174);
            _btnMinuteSub.Name = "_btnMinuteSub";
            _btnMinuteSub.Size = new Size(40, 40);
            _btnMinuteSub.TabIndex = 9;
            _btnMinuteSub.Text = "-";
            _btnMinuteSub.Click += new EventHandler(btnMinuteSubClick);
            // 
            // _btnSecondSub
            // 
            _btnSecondSub.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnSecondSub.Location = new Point(522, 174);
            _btnSecondSub.Name = "_btnSecondSub";
            _btnSecondSub.Size = new Size(40, 40);
            _btnSecondSub.TabIndex = 11;
            _btnSecondSub.Text = "-";
            _btnSecondSub.Click += new EventHandler(btnSecondSubClick);
            // 
            // _btnHourSub
            // 
            _btnHourSub.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnHourSub.Location = new Point(436, 174);
            _btnHourSub.Name = "_btnHourSub";
            _btnHourSub.Size = new Size(40, 40);
            _btnHourSub.TabIndex = 7;
            _btnHourSub.Text = "-";
            _btnHourSub.Click += new EventHandler(btnHourSubClick);
            // 
            // _btnDaySub
            // 
            _btnDaySub.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnDaySub.Location = new Point(384, 174);
            _btnDaySub.Name = "_btnDaySub";
            _btnDaySub.Size = new Size(40, 40);
            _btnDaySub.TabIndex = 5;
            _btnDaySub.Text = "-";
            _btnDaySub.Click += new EventHandler(btnDaySubClick);
            // 
            // _btnMontSub
            // 
            _btnMontSub.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnMontSub.Location = new Point(338, 174);
            _btnMontSub.Name = "_btnMontSub";
            _btnMontSub.Size = new Size(40, 40);
            _btnMontSub.TabIndex = 3;
            _btnMontSub.Text = "-";
            _btnMontSub.Click += new EventHandler(btnMontSubClick);
            // 
            // _btnYearSub
            // 
            _btnYearSub.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnYearSub.Location = new Point(278, 174);
            _btnYearSub.Name = "_btnYearSub";
            _btnYearSub.Size = new Size(40, 40);
            _btnYearSub.TabIndex = 1;
            _btnYearSub.Text = "-";
            _btnYearSub.Click += new EventHandler(btnYearSubClick);
            // 
            // _btnMinuteAdd
            // 
            _btnMinuteAdd.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnMinuteAdd.Location = new Point(479, 82);
            _btnMinuteAdd.Name = "_btnMinuteAdd";
            _btnMinuteAdd.Size = new Size(40, 40);
            _btnMinuteAdd.TabIndex = 8;
            _btnMinuteAdd.Text = "+";
            _btnMinuteAdd.Click += new EventHandler(btnMinuteAddClick);
            // 
            // _btnSecondAdd
            // 
            _btnSecondAdd.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnSecondAdd.Location = new Point(522, 82);
            _btnSecondAdd.Name = "_btnSecondAdd";
            _btnSecondAdd.Size = new Size(40, 40);
            _btnSecondAdd.TabIndex = 10;
            _btnSecondAdd.Text = "+";
            _btnSecondAdd.Click += new EventHandler(btnSecondAddClick);
            // 
            // _btnHourAdd
            // 
            _btnHourAdd.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnHourAdd.Location = new Point(436, 82);
            _btnHourAdd.Name = "_btnHourAdd";
            _btnHourAdd.Size = new Size(40, 40);
            _btnHourAdd.TabIndex = 6;
            _btnHourAdd.Text = "+";
            _btnHourAdd.Click += new EventHandler(btnHourAddClick);
            // 
            // _btnDayAdd
            // 
            _btnDayAdd.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnDayAdd.Location = new Point(384, 82);
            _btnDayAdd.Name = "_btnDayAdd";
            _btnDayAdd.Size = new Size(40, 40);
            _btnDayAdd.TabIndex = 4;
            _btnDayAdd.Text = "+";
            _btnDayAdd.Click += new EventHandler(btnDayAddClick);
            // 
            // _btnMontAdd
            // 
            _btnMontAdd.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnMontAdd.Location = new Point(338, 82);
            _btnMontAdd.Name = "_btnMontAdd";
            _btnMontAdd.Size = new Size(40, 40);
            _btnMontAdd.TabIndex = 2;
            _btnMontAdd.Text = "+";
            _btnMontAdd.Click += new EventHandler(btnMontAddClick);
            // 
            // _btnYearAdd
            // 
            _btnYearAdd.Font = new Font("Arial", 20F, FontStyle.Regular);
            _btnYearAdd.Location = new Point(278, 82);
            _btnYearAdd.Name = "_btnYearAdd";
            _btnYearAdd.Size = new Size(40, 40);
            _btnYearAdd.TabIndex = 0;
            _btnYearAdd.Text = "+";
            _btnYearAdd.Click += new EventHandler(btnYearAddClick);
            // 
            // aboxSimulatorSelection
            // 
            aboxSimulatorSelection.Activated = false;
            aboxSimulatorSelection.ActiveColor = Color.FromArgb(0, 114, 207);
            aboxSimulatorSelection.BackColor = Color.FromArgb(197, 211, 215);
            aboxSimulatorSelection.DeactiveColor = Color.WhiteSmoke;
            aboxSimulatorSelection.FocusedBorderColor = Color.DimGray;
            aboxSimulatorSelection.GradDeactiveColor = Color.Gainsboro;
            aboxSimulatorSelection.Location = new Point(260, 235);
            aboxSimulatorSelection.MouseDownColor = Color.FromArgb(187, 224, 255);
            aboxSimulatorSelection.Name = "aboxSimulatorSelection";
            aboxSimulatorSelection.NormalBorderColor = Color.DarkGray;
            aboxSimulatorSelection.OuterBorderColor = Color.WhiteSmoke;
            aboxSimulatorSelection.Size = new Size(58, 38);
            aboxSimulatorSelection.TabIndex = 61;
            aboxSimulatorSelection.Text = "activationBox1";
            // 
            // btnCopy2Usb
            // 
            btnCopy2Usb.Checked = false;
            btnCopy2Usb.CheckState = CheckState.Unchecked;
            btnCopy2Usb.Enabled = false;
            btnCopy2Usb.Font = new Font("Arial", 14F, FontStyle.Regular);
            btnCopy2Usb.ForeColor = SystemColors.ControlLightLight;
            btnCopy2Usb.ImageName = "Blank_225x38";
            btnCopy2Usb.Location = new Point(11, 331);
            btnCopy2Usb.Name = "btnCopy2Usb";
            btnCopy2Usb.Size = new Size(225, 38);
            btnCopy2Usb.Style = ImageButtonStyle.PushButton;
            btnCopy2Usb.TabIndex = 56;
            btnCopy2Usb.Text = "Copy log/db to USB";
            btnCopy2Usb.Click += new EventHandler(btnCopy2Usb_Click);
            // 
            // aboxFactory
            // 
            aboxFactory.Activated = false;
            aboxFactory.ActiveColor = Color.FromArgb(0, 114, 207);
            aboxFactory.BackColor = Color.FromArgb(197, 211, 215);
            aboxFactory.DeactiveColor = Color.WhiteSmoke;
            aboxFactory.FocusedBorderColor = Color.DimGray;
            aboxFactory.GradDeactiveColor = Color.Gainsboro;
            aboxFactory.Location = new Point(260, 284);
            aboxFactory.MouseDownColor = Color.FromArgb(187, 224, 255);
            aboxFactory.Name = "aboxFactory";
            aboxFactory.NormalBorderColor = Color.DarkGray;
            aboxFactory.OuterBorderColor = Color.WhiteSmoke;
            aboxFactory.Size = new Size(58, 38);
            aboxFactory.TabIndex = 54;
            aboxFactory.Text = "activationBox1";
            aboxFactory.KeyDown += new KeyEventHandler(aboxFactoryKeyDown);
            // 
            // tabCalibration
            // 
            tabCalibration.BackColor = Color.FromArgb(197, 211, 215);
            tabCalibration.Controls.Add(calibrationUC1);
            tabCalibration.Location = new Point(4, 31);
            tabCalibration.Name = "tabCalibration";
            tabCalibration.Size = new Size(792, 381);
            tabCalibration.Text = "Calibration";
            // 
            // calibrationUC1
            // 
            calibrationUC1.Location = new Point(3, 3);
            calibrationUC1.Name = "calibrationUC1";
            calibrationUC1.Size = new Size(786, 375);
            calibrationUC1.TabIndex = 62;
            // 
            // _tmrUpdateTime
            // 
            _tmrUpdateTime.Tick += new EventHandler(tmrUpdateTimeTick);
            // 
            // btnOk
            // 
            btnOk.Checked = false;
            btnOk.CheckState = CheckState.Unchecked;
            btnOk.ForeColor = SystemColors.ControlLightLight;
            btnOk.ImageName = "OK_89x44";
            btnOk.Location = new Point(690, 425);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(89, 44);
            btnOk.Style = ImageButtonStyle.PushButton;
            btnOk.TabIndex = 19;
            btnOk.Click += new EventHandler(btnOkClick);
            // 
            // bntStop
            // 
            bntStop.Checked = false;
            bntStop.CheckState = CheckState.Unchecked;
            bntStop.ForeColor = SystemColors.ControlLightLight;
            bntStop.ImageName = "Cancel_89x44";
            bntStop.Location = new Point(592, 425);
            bntStop.Name = "bntStop";
            bntStop.Size = new Size(89, 44);
            bntStop.Style = ImageButtonStyle.PushButton;
            bntStop.TabIndex = 18;
            bntStop.Click += new EventHandler(bntStopClick);
            // 
            // comboBox1
            // 
            comboBox1.Font = new Font("Arial", 16F, FontStyle.Regular);
            comboBox1.Location = new Point(31, 119);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(92, 31);
            comboBox1.TabIndex = 6;
            // 
            // TemperatureUnitLabel
            // 
            TemperatureUnitLabel.Font = new Font("Arial", 14F, FontStyle.Regular);
            TemperatureUnitLabel.Location = new Point(23, 91);
            TemperatureUnitLabel.Name = "TemperatureUnitLabel";
            TemperatureUnitLabel.Size = new Size(377, 26);
            TemperatureUnitLabel.Text = "Temperature unit";
            // 
            // SystemSettingsUC
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = Color.FromArgb(197, 211, 215);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(btnOk);
            Controls.Add(bntStop);
            Controls.Add(tabCtrSystemSettings);
            Name = "SystemSettingsUC";
            Size = new Size(800, 480);
            tabCtrSystemSettings.ResumeLayout(false);
            tabIDLabels.ResumeLayout(false);
            tabCommands.ResumeLayout(false);
            pnlTempComp.ResumeLayout(false);
            panel1.ResumeLayout(false);
            tabLanguage.ResumeLayout(false);
            tabAbout.ResumeLayout(false);
            tabSystemSetup.ResumeLayout(false);
            tabCalibration.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion

    }

}

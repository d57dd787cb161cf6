/*
 * The main battery-test window: its fields hold display texts, timers, collaborators and the
 * designer controls, and its constructor brings them into a working state. The full constructor
 * stores the hardware layer, the logic object and the test manager, sets the limits, step sizes
 * and focus colours of the numeric boxes, and picks the saved language when the localizer offers
 * it. It then builds the view model, localizes the form and subscribes to property changes of both
 * the logic and the view model. Finally it tells the current session that the application is
 * loaded and drops the Cells tab when no BVM license is present. Because the localizer field reads
 * the static directory fields while the object is built, those statics must be set before any
 * instance is created.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SmartDeviceGUI.Controls;
using SmartDeviceGUI.ViewModel;
using HardwareAbstractionLayer;
using SmartDeviceGUI.Tools;
using LogicPart.Model;
using Evlevex;
using LogicPart;
using System.ComponentModel;
using System.Threading;
using EltatixStorage;
using Localization;
using System.Resources;
using System.Globalization;
using System.Drawing;
using System.Runtime.InteropServices;

namespace SmartDeviceGUI
{
    public partial class FormBatteryView : Form
    {
        /// <summary>
        /// Native GDI call that getScalingFactor uses to read display metrics from the device
        /// context of this form.
        /// </summary>
        [DllImport("gdi32.dll")]
        static extern int GetDeviceCaps(IntPtr hdc, int nIndex);

        /// <summary>
        /// Returns the ratio of physical to logical vertical screen resolution. On Win32NT it
        /// returns 1.0 without touching GDI. Example: a physical height of 1200 and a logical
        /// height of 960 gives 1200 / 960 = 1.25.
        /// </summary>
        private float getScalingFactor()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return 1.0f;
            // A Graphics object for this form supplies the device context that GetDeviceCaps
            // needs.
            Graphics g = this.CreateGraphics();

            // GetHdc yields the native handle that both GetDeviceCaps calls below receive.
            IntPtr desktop = g.GetHdc();
            int LogicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.VERTRES);
            int PhysicalScreenHeight = GetDeviceCaps(desktop, (int)DeviceCap.DESKTOPVERTRES);

            // Both operands are cast to float first. Integer division would turn 1200 / 960 into 1
            // and lose the fraction.
            float ScreenScalingFactor = (float)PhysicalScreenHeight / (float)LogicalScreenHeight;
            return ScreenScalingFactor; // 1.25 = 125%
        }

        /// <summary>
        /// Public mutable caption and unit strings, initialised to English defaults, so code
        /// outside the form can read or replace them.
        /// </summary>
        public string CURRENT_TEXT = "Current";
        public string POWER_TEXT = "Power";
        public string RESISTANCE_TEXT = "Resistance";
        public string PERCENT_TEXT = "Percent";
        public string CURRENT_UNIT = "A";
        public string POWER_UNIT = "kW";
        public string RESISTANCE_UNIT = "Ohm";
        public string PERCENT_UNIT = "%";
        /// <summary>
        /// CurrentDirectory and PersistentDirectory are passed to the LngLocalizer field
        /// initializer, which runs before any constructor body. They therefore have to be assigned
        /// before a form is constructed, or whatever value they hold at that moment is used.
        /// </summary>
        public static string CurrentDirectory;
        public static string PersistentDirectory;
        public static string RemovableDirectory;
        public static string SimSelDlgFilePath;
        /// <summary>
        /// Static, so one culture value is shared by every instance of the form.
        /// </summary>
        public static CultureInfo ActualCultureInfo;


        /// <summary>
        /// Test value unit and quantity start empty and hold no text until code assigns them.
        /// </summary>
        private string testValUnit = "";
        private string testValQuantity = "";
        /// <summary>
        /// VOLTAGE_QUANTITY is overwritten in the constructor with the voltage quantity from the
        /// system settings.
        /// </summary>
        private string VOLTAGE_UNIT = "V";
        private string VOLTAGE_QUANTITY = "V";
        /// <summary>
        /// Overwritten in the constructor from the system settings and then handed to reportUC1 as
        /// its temperature unit.
        /// </summary>
        private string TEMP_QUANTITY = "C";

        private string VOLTAGE_LIMIT_LBL = "Voltage";
        /// <summary>
        /// Reassigned in the constructor to 122 on Win32NT and to 170 on every other platform.
        /// </summary>
        int TAB_PROFILE_WIDTH = 122;
        private string TEST_SETTINGS_TAB_LBL = "Test";
        private string GRAPH_TAB_LBL = "Graph";
        private string RESULT_TAB_LBL = "Result";
        private string BATTERY_TAB_LBL = "Battery";
        private string CELLS_TAB_LBL = "Cells";
        private string FACTORY_TAB_LBL = "Factory";
        private string PROFILE_I_TAB_LBL = "Profile I";
        private string PROFILE_P_TAB_LBL = "Profile P";
        /// <summary>
        /// Caption for the test method selection.
        /// </summary>
        private string TEST_METHOD_LBL = "Test Method";

        private string NOMINAL_TIME_LBL = "Nominal time";
        private string COMPENSATED_TIME_LBL = "Compensated Time";

        private string RATE_COMPENSATED_LBL = "Rate Compensated";
        private string CAPACITY_LIMIT_LBL = "Capacity (Ah)";
        private string TIME_LIMIT_LBL = "Time (hh:mm)";
        private string CELL_VOLTAGE_LIMIT_LBL_1 = "BVM";
        private string CELL_VOLTAGE_LIMIT_LBL_2 = "Cell";

        /// <summary>
        /// Keypad header captions come in warning and stop pairs for voltage, capacity, time and
        /// BVM voltage, matching the limit boxes.
        /// </summary>
        private string KEYPAD_HDR_VOLTAGE_WARNING = "Voltage Warning";
        private string KEYPAD_HDR_CAPACITY_WARNING = "Capacity Warning";
        private string KEYPAD_HDR_TIME_WARNING = "Time Warning";
        private string KEYPAD_HDR_BVM_VOLTAGE_WARNING = "BVM Voltage Warning";
        private string KEYPAD_HDR_VOLTAGE_STOP = "Voltage Stop";
        private string KEYPAD_HDR_CAPACITY_STOP = "Capacity Stop";
        private string KEYPAD_HDR_TIME_STOP = "Time Stop";
        private string KEYPAD_HDR_BVM_VOLTAGE_STOP = "BVM Voltage Stop";

        /// <summary>
        /// The application error message is kept as three separate lines plus a header so the parts
        /// can be joined around the error details.
        /// </summary>
        private string MSG_HDR_APPLICATION_ERROR = "Application Error";
        private string MSG_TEXT_APP_ERROR_LINE_1 = "An unexpected error occurred.";
        private string MSG_TEXT_APP_ERROR_LINE_2 = "Look in the ErrorLog for more information. ";   
        private string MSG_TEXT_APP_ERROR_LINE_3 = "Details: ";
        private string MSG_HDR_WARNING = "Warning";  
        /// <summary>
        /// Three-line warning shown about a test that has not been stopped.
        /// </summary>
        private string MSG_TEXT_WARNING_STOP_TEST_LINE_1 = "The current test has not been stopped! ";    
        private string MSG_TEXT_WARNING_STOP_TEST_LINE_2 = "If you want to continue the test you should verify that the paused time is within acceptable limits.";
        private string MSG_TEXT_WARNING_STOP_TEST_LINE_3 = "Stop this test by clicking the red button.";        
        /// <summary>
        /// This text ends mid-sentence with a trailing space, so further text has to be appended
        /// after it.
        /// </summary>
        private string MSG_TEXT_WARNING_MAX_AMOUNT_TESTS_EXCEEDED = "The maximum amount of allowed tests in storage has been reached. Erase at least ";
        private string MSG_HDR_CONFIRMATION = "Confirmation";
        private string MSG_TEXT_CONFIRM_ABORT = "Are you sure that you want to Abort and Save the test?";

        /// <summary>
        /// Short status messages for long-running actions such as opening the test manager or
        /// stopping a test.
        /// </summary>
        private string MSG_OPENING_TEST_MANAGER = "Opening Test Manager";
        private string MSG_RECALIBRATES_FAN = "Recalibrates Fan, will beep";
        private string MSG_LOADING_NEW_SESSION = "Loading new session";
        private string MSG_STOPPING_TEST = "Stopping test";
        private string MSG_ELTATIX_STARTED = "Started";
        private string MSG_ELTATIX_CREATE_NEW_TEST = "Creating new Test";
      
        /// <summary>
        /// Field initializers run before the constructor body and before InitializeComponent, so
        /// the localizer is built from whatever the static directory fields hold at that moment.
        /// </summary>
        Localization.Localizer lng = new LngLocalizer(CurrentDirectory, PersistentDirectory);


        private System.Windows.Forms.Timer   P2Timer;

        private System.Windows.Forms.Timer WatchdogTimer;
        /// <summary>
        /// Taken from the "HeartbeatTimeout" setting, with 2500 passed to GetParam as its second
        /// argument.
        /// </summary>
        private int HBTimerInterval = Evlevex.Settings.GetParam("HeartbeatTimeout",2500);
        /// <summary>
        /// Heartbeat set value and the flag limiting heartbeats to discharging both start with
        /// these literals.
        /// </summary>
        private double HeartBeatSetValue = 10;
        private bool HeartBeatOnlyWhenDischarging = true;

        private HashedPropertyChanged mvp = new HashedPropertyChanged();
        /// <summary>
        /// Assigned in the full constructor, which also subscribes Logic_PropertyChanged to it. It
        /// stays null when the parameterless constructor is used.
        /// </summary>
        private LogicPart.Logic m_Logic;
        private TestMethod m_TestMetod;
        private IEltatixHal m_IEltatixHal;
        /// <summary>
        /// Created in the constructor after m_Logic is set, and given both the logic object and
        /// this form.
        /// </summary>
        private FormBatteryViewModel BatteryViewModel;
        /// <summary>
        /// Created together with the form, then placed inside tabProfilePage by the constructor.
        /// </summary>
        private ProfileUC ProfileUserCtrl = new ProfileUC();
        /// <summary>
        /// Assigned only after the property-change subscriptions and just before the session is
        /// told that the application has loaded.
        /// </summary>
        private EltatixStorage.TestManager m_TestManager;
        private ThreadMonitor FreezeDetector;
        private System.Windows.Forms.Timer FreezeTimer;
        private System.Windows.Forms.Timer RedRingTimer;

        /// <summary>
        /// Public event that outside code can subscribe to.
        /// </summary>
        public event EventHandler TimeSpanValueChanged;

        Binding testValBinding;
        /// <summary>
        /// Built entirely in code by the constructor rather than by the designer.
        /// </summary>
        private System.Windows.Forms.TabPage tabProfilePage;

        /// <summary>
        /// Both update flags start true.
        /// </summary>
        private bool _updateFanDrain = true,
                     _updateTempDisc = true;

        private bool sessionLoaded;
        /// <summary>
        /// Set only in desktop mode, from the size InitializeComponent gave the form. Otherwise
        /// they keep their default of 0.
        /// </summary>
        private int _minHeight;
        private int _minWidth;
        private long HBCount;
        private bool p2TickFlag;
        private double tachoFiltered;
        private DateTime mouseDownTime;
        private string logMod = "FormBatteryView";
        
        /// <summary>
        /// CTOR for debugging-desktop purposes
        /// </summary>
        public FormBatteryView()
        {
            // Only creates the designer controls. No hardware layer, logic, localization or view
            // model is set up, so every member that depends on them stays null.
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the full constructor with desktopExecution false, so the window keeps its
        /// designer border and control box settings.
        /// </summary>
        public FormBatteryView(IEltatixHal IEltatixHal, LogicPart.Logic l, EltatixStorage.TestManager tm) : this(IEltatixHal, l, tm, false)
        {
        }


        /// <summary>
        /// Eltatix FormBatteryView CTOR
        /// </summary>
        public FormBatteryView(IEltatixHal IEltatixHal, LogicPart.Logic l, EltatixStorage.TestManager tm, bool desktopExecution)
        {
            // Has to run first, because every control touched below is created here.
            InitializeComponent();
            // In desktop mode the window becomes an ordinary resizable window with control box,
            // maximize and minimize buttons.
            if (desktopExecution)
            {
                this.ControlBox = true;
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.MaximizeBox = true;
                this.MinimizeBox = true;
                // Records the designer size as the minimum dimensions.
                _minHeight = this.Height;
                _minWidth = this.Width;
            }

            // Step 1:  Refresh layout
            this.Invalidate();

            // Step 2: Localize 
            SetNumericFieldResolution();
            // Fixes the upper bounds of the limit boxes right after their step sizes.
            SetLimitFieldsValueMax();
            // Win32NT keeps 122, and every other platform gets the wider 170.
            TAB_PROFILE_WIDTH = System.Environment.OSVersion.Platform == System.PlatformID.Win32NT ? 122 : 170;
            this.SetHighLightColorToNumericFields();
            
            // globalLng is static, so each newly constructed form replaces the localizer used by
            // SystemSettingsUC.
            SystemSettingsUC.globalLng = lng;

            // On platforms other than Win32NT the window is pinned to the top-left corner of the
            // screen.
            if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
            {
                this.Location = new System.Drawing.Point(0, 0);
            }
            
            if (Licensing.EltatixLicense.HaveBVM)
            {
                // The BVM display is initialised with the parameter l directly, because m_Logic is
                // not assigned until later in the constructor.
                bvMdispUC1.Init(l);
            }
            // The profile tab page gets its name, background colour and ProfileUserCtrl here, but
            // the constructor does not add it to tabControlMain.
            tabProfilePage = new System.Windows.Forms.TabPage();
            tabProfilePage.Name = "tabProfile";
            tabProfilePage.BackColor = LayoutSettings.LIGHT_BLUE;
            tabProfilePage.Controls.Add(ProfileUserCtrl);

            // Step 3:  Copy HAL and m_Logic
            m_IEltatixHal = IEltatixHal;
            // From here on m_Logic and the parameter l refer to the same object.
            m_Logic = l;
            // If there are any data concerning language in the Settings-file; show them.
            if (lng.All.Count() > 0)
            {
                // The saved language is applied only when the localizer lists at least one
                // language and that list contains it. Otherwise the localizer's own language stays
                // in effect.
                if (lng.All.Contains(l.SystemSettings.Language))
                {
                    try
                    {
                        // An ArgumentException from the language setter is shown in a message box
                        // and construction goes on with the previous language.
                        lng.Language = l.SystemSettings.Language;
                    }
                    catch (ArgumentException ex)
                    {
                        MsgBox.Show(ex.Message, "Error", MessageBoxIcon.Error, MsgBox.Buttons.OK);
                    }
                }
            }
            
            // Voltage and temperature quantities come from the system settings before the view
            // model is built and the form is localized.
            this.VOLTAGE_QUANTITY = l.SystemSettings.SelectedVoltageQuantity;
            this.TEMP_QUANTITY = l.SystemSettings.SelectedTempQuantity;

            // The results control gets the temperature quantity read just above.
            this.reportUC1.SetCmbTempUnit(TEMP_QUANTITY);

            // Needs m_Logic already assigned, since the logic object is passed in along with this
            // form.
            BatteryViewModel = new FormBatteryViewModel(m_Logic, this);
            
            // Localization runs after the language has been chosen above, so the chosen language
            // is the one applied.
            Localize(lng);

            SetFormTexts(false);
            // Subscriptions are made after localization and form texts are set. Property changes
            // raised earlier in construction are not seen by these handlers.
            m_Logic.PropertyChanged += new PropertyChangedEventHandler(Logic_PropertyChanged);
            BatteryViewModel.PropertyChanged += new PropertyChangedEventHandler(BatteryViewModel_PropertyChanged);
            UpdateFactoryTabVisibility();
            m_TestManager = tm;
            // Called near the end, once the hardware layer, logic, view model, handlers and test
            // manager are all in place, passing this form to the current session.
            m_Logic.CurrentSession.ApplicationLoaded(this);

            // With KeyPreview set, the form receives key events before the control that has focus.
            KeyPreview = true;

            // Remove the cell tab when there is no BVM license:
            if (!Licensing.EltatixLicense.HaveBVM)
                if (tabControlMain.TabPages.Contains(tabCellPage))
                    tabControlMain.TabPages.RemoveAt(tabControlMain.TabPages.IndexOf(tabCellPage));
        }

        /// <summary>
        /// Upper bounds for the limit boxes: 600 for pack voltage, 50 for BVM voltage, 99999 for
        /// capacity and 864000 for time. Warning and stop boxes of one quantity share the same
        /// maximum.
        /// </summary>
        private void SetLimitFieldsValueMax()
        {
            tBoxVoltageStop.ValueMax = (decimal)600.0;
            tBoxVoltageWarning.ValueMax = (decimal)600.0;

            // Batterimonitor
            tBoxVoltageStopBVM.ValueMax = (decimal)50.0;
            // The BVM voltage boxes get a much lower maximum than the pack voltage boxes.
            tBoxVoltageWarningBVM.ValueMax = (decimal)50.0;

            tBoxCapacityStop.ValueMax = (decimal)(99999.0);
            tBoxCapacityWarning.ValueMax = (decimal)(99999.0);

            // Both time boxes share the same upper bound.
            tBoxTimeStop.ValueMax = (decimal)(864000.0);
            tBoxTimeWarning.ValueMax = (decimal)(864000.0);
        }

        /// <summary>
        /// Sets how far one step moves each box: 0.1 for voltage and capacity, and 0.001 for BVM
        /// voltage. The time boxes are not touched here and keep their designer step values.
        /// </summary>
        private void SetNumericFieldResolution()
        {
            tBoxVoltageStop.StepValue = (decimal)(0.1);
            tBoxVoltageWarning.StepValue = (decimal)(0.1);

            // Batterimonitor
            tBoxVoltageStopBVM.StepValue = (decimal)(0.001);
            // With a step of 0.001, one step changes a BVM value such as 2.100 to 2.101.
            tBoxVoltageWarningBVM.StepValue = (decimal)(0.001);

            tBoxCapacityStop.StepValue = (decimal)(0.1);
            tBoxCapacityWarning.StepValue = (decimal)(0.1);
        }

        /// <summary>
        /// Gives the test value box and the eight limit boxes the same border colour when focused.
        /// </summary>
        private void SetHighLightColorToNumericFields()
        {
            tboxTestValue.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxVoltageStop.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxVoltageWarning.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxVoltageStopBVM.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxVoltageWarningBVM.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxCapacityStop.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxCapacityWarning.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxTimeStop.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tBoxTimeWarning.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
        }

        /// <summary>
        /// Container for designer components that need disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Main tab control. The constructor may remove tabCellPage from it.
        /// </summary>
        private System.Windows.Forms.TabControl tabControlMain;
        private System.Windows.Forms.TabPage tabTestSettings;
        private System.Windows.Forms.Label lblTimeLimHdr;
        private System.Windows.Forms.Label lblCapacityLimHdr;
        private System.Windows.Forms.Label lblVoltageLimHdr;
        private System.Windows.Forms.TabPage tabResult;
        private SmartDeviceGUI.Controls.ImageButton btnTestManager;
        private SmartDeviceGUI.Controls.ImageButton btnSysSettings;
        private SmartDeviceGUI.Controls.ImageButton btnStart;
        private SmartDeviceGUI.Controls.ImageButton btnPause;
        private SmartDeviceGUI.Controls.ImageButton btnStop;
        /// <summary>
        /// The stop and warning boxes below get their maximums, step sizes and focus colour from
        /// the helper methods the constructor calls.
        /// </summary>
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxTimeStop;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxCapacityStop;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxCapacityWarning;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxVoltageWarningBVM;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxVoltageStopBVM;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxTimeWarning;
        /// <summary>
        /// The only numeric box outside the limit group that receives the highlight colour.
        /// </summary>
        private SmartDeviceGUI.Controls.SpinNumericBox tboxTestValue;
        private System.Windows.Forms.Label lblTestMethod;
        private System.Windows.Forms.Label lblCellVoltageLimHdr;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxVoltageWarning;
        private SmartDeviceGUI.Controls.SpinNumericBox tBoxVoltageStop;
        private SmartDeviceGUI.Controls.ImageButton btnTestMethod;
        private System.Windows.Forms.Label lblTestValueUnit;
        private System.Windows.Forms.TabPage tabGraph;
        private SmartDeviceGUI.Tools.Diagram graphDiagram21;
        /// <summary>
        /// Public, so code outside the form can reach this status display directly.
        /// </summary>
        public SmartDeviceGUI.Controls.StatusControl statusDisplayCtrl;
        /// <summary>
        /// Receives the temperature quantity from the constructor through SetCmbTempUnit.
        /// </summary>
        private SmartDeviceGUI.Tools.ResultsUC reportUC1;
        private SmartDeviceGUI.Controls.ImageButton btnCreateNew;
        /// <summary>
        /// Removed from the main tab control when no BVM license is present.
        /// </summary>
        private System.Windows.Forms.TabPage tabCellPage;
        /// <summary>
        /// Initialised with the logic object only when the BVM license is present.
        /// </summary>
        private SmartDeviceGUI.Tools.BVMdispUC bvMdispUC1;
        private System.Windows.Forms.TabPage tabFactory;
        private System.Windows.Forms.Panel PanelPrototype2;
        private System.Windows.Forms.Button btnP2Exit;
        private System.Windows.Forms.Label label18;
        private SmartDeviceGUI.Controls.SpinNumericBox spnBoxTemp6;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private SmartDeviceGUI.Controls.SpinNumericBox spnBoxTemp5;
        private SmartDeviceGUI.Controls.SpinNumericBox spnBoxTemp4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private SmartDeviceGUI.Controls.SpinNumericBox spnBoxTemp3;
        private SmartDeviceGUI.Controls.SpinNumericBox spnBoxTemp2;
        private SmartDeviceGUI.Controls.SpinNumericBox spnBoxTemp1;
        private System.Windows.Forms.Label _lblLicense;
        private System.Windows.Forms.TrackBar trackBarFan;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxVoltTemp;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxCapTemp;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxCurrTemp;
        private System.Windows.Forms.CheckBox chkboxBuzzer;
        private System.Windows.Forms.TabPage tabBattery;
        private SmartDeviceGUI.Tools.BatteryUC batteryUC1;
        /// <summary>
        /// Activation boxes paired with the voltage, capacity, BVM voltage and time limits.
        /// </summary>
        private SmartDeviceGUI.Controls.ActivationBox aboxVoltageWarning;
        private SmartDeviceGUI.Controls.ActivationBox aboxVoltageStop;
        private SmartDeviceGUI.Controls.ActivationBox aboxCapacityStop;
        private SmartDeviceGUI.Controls.ActivationBox aboxCapacityWarning;
        private SmartDeviceGUI.Controls.ActivationBox aboxBVMVoltageStop;
        private SmartDeviceGUI.Controls.ActivationBox aboxBVMVoltageWarning;
        private SmartDeviceGUI.Controls.ActivationBox aboxTimeStop;
        private SmartDeviceGUI.Controls.ActivationBox aboxTimeWarning;
        private System.Windows.Forms.CheckBox chkboxFanControlMode;
        /// <summary>
        /// Public like statusDisplayCtrl, so outside code can reach it directly.
        /// </summary>
        public SmartDeviceGUI.Controls.StatusControl voltageDisplayCtrl;
        private System.Windows.Forms.PictureBox pboxShunt;
        private SmartDeviceGUI.Controls.ImageButton imgBtnQG;
        private System.Windows.Forms.Button btnCopy2Usb;
        private System.Windows.Forms.Button btnRemote;
        private System.Windows.Forms.Button btnExplorer;
        private System.Windows.Forms.Button btnCalib;
        private System.Windows.Forms.Button btnLockGUI;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblWatchdog;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxBtnApplyHBTimeOut;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxHBTimeoutVal;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxHBTimeOutValue;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxHBValue;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox1;
        private System.Windows.Forms.CheckBox cboxHBOnlyWhenDischarging;
        private System.Windows.Forms.Label lblHeartbeatInterval;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxHeartbeatInterval;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxHeartBeatTimeOutValue;
        private System.Windows.Forms.Button btnApplyHeartBeatTimeOut;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblHeartBeatTimeOut;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelActualValueUnit;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxActualValue;
        /// <summary>
        /// The pause and test timer displays are public as well.
        /// </summary>
        public SmartDeviceGUI.Controls.StatusControl PauseTimerDisp;
        public SmartDeviceGUI.Controls.StatusControl TestTimerDisp;
        private System.Windows.Forms.Label label4;
        private SmartDeviceGUI.Controls.BuzzerControl buzzerControl;
        private System.Windows.Forms.TextBox _tbxActiveCtrl;
        private System.Windows.Forms.Timer _tmrActiveCtrl;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxT2Mtemp;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxVCMtemp;
        private System.Windows.Forms.RadioButton rbUSourceAuto;
        private System.Windows.Forms.RadioButton rbUSourceExternal;
        private System.Windows.Forms.RadioButton rbUSourceInternal;
        private System.Windows.Forms.Label lblVoltageMeasurement;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxDuty;
        private SmartDeviceGUI.Controls.TextGradientDisplay tboxResistance;
        private SmartDeviceGUI.Controls.ImageButton btnTempCorrection2;
        private System.Windows.Forms.PictureBox pboxWarning;
        private System.Windows.Forms.PictureBox pboxStop;
        private System.Windows.Forms.Label _lblDiscLimits;
        private System.Windows.Forms.Panel panel2;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbWarn50;
        private System.Windows.Forms.Button _btnRecalibrateFan;
        private System.Windows.Forms.Button _btnApplyFanBlockedParams;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label3;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbWarn100;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbErr100;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbCntErr;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbCntWarn;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbErr50;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button _btnFullSpeedFan;
        private System.Windows.Forms.Panel panel7;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbTempFreq;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbTempWarn;
        private System.Windows.Forms.Button _btnApplyTemp;
        private SmartDeviceGUI.Controls.SpinNumericBox _snbTempStop;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Button _btnResetT2M;
        private SmartDeviceGUI.Controls.SpinNumericBox _spnDiscDbg;
        private System.Windows.Forms.Label _lblMaxTacho;
        private System.Windows.Forms.Label _lblMaxTachoFiltered;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxNominalTime;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label lblNominalDuration;
        private System.Windows.Forms.Label label22;
        private SmartDeviceGUI.Controls.SpinNumericBox TimeCorrectiontextBox1;
        private System.Windows.Forms.Label lblCompensatedTime;
        private System.Windows.Forms.Label label23;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox2;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox3;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label27;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox4;
        private SmartDeviceGUI.Controls.ImageButton imageButton1;
        private System.Windows.Forms.PictureBox pictureBox3;
        private SmartDeviceGUI.Controls.ImageButton imageButton2;
        private SmartDeviceGUI.Controls.ActivationBox activationBox1;
        private SmartDeviceGUI.Controls.ActivationBox activationBox2;
        private SmartDeviceGUI.Controls.ActivationBox activationBox3;
        private SmartDeviceGUI.Controls.ActivationBox activationBox4;
        private SmartDeviceGUI.Controls.ActivationBox activationBox5;
        private SmartDeviceGUI.Controls.ActivationBox activationBox6;
        private SmartDeviceGUI.Controls.ActivationBox activationBox7;
        private SmartDeviceGUI.Controls.ActivationBox activationBox8;
        private System.Windows.Forms.Label label28;
        private SmartDeviceGUI.Controls.ImageButton imageButton3;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox5;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox6;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox7;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox8;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox9;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox10;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox11;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox12;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox13;
        private System.Windows.Forms.Label label34;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox14;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox15;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label label38;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox16;
        private SmartDeviceGUI.Controls.ImageButton imageButton4;
        private System.Windows.Forms.PictureBox pictureBox6;
        private SmartDeviceGUI.Controls.ImageButton imageButton5;
        private SmartDeviceGUI.Controls.ActivationBox activationBox9;
        private SmartDeviceGUI.Controls.ActivationBox activationBox10;
        private SmartDeviceGUI.Controls.ActivationBox activationBox11;
        private SmartDeviceGUI.Controls.ActivationBox activationBox12;
        private SmartDeviceGUI.Controls.ActivationBox activationBox13;
        private SmartDeviceGUI.Controls.ActivationBox activationBox14;
        private SmartDeviceGUI.Controls.ActivationBox activationBox15;
        private SmartDeviceGUI.Controls.ActivationBox activationBox16;
        private System.Windows.Forms.Label label39;
        private SmartDeviceGUI.Controls.ImageButton imageButton6;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox17;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox18;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox19;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox20;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox21;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox22;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox23;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox24;
        private SmartDeviceGUI.Controls.SpinNumericBox spinNumericBox25;
        /// <summary>
        /// Like every designer field here, this control is null until InitializeComponent runs at
        /// the start of a constructor.
        /// </summary>
        private SmartDeviceGUI.Controls.SpinNumericBox nboxTemperature;
        private System.Windows.Forms.Label lblTempUnit;
        private System.Windows.Forms.Label lblRateCompensated;
    }
}

/*
 * Connects a WinForms battery-test form to a LogicPart.Logic object by republishing model changes
 * as its own PropertyChanged names and turning form edits back into model writes. The constructor
 * subscribes to the logic object and replays it with a null property name. That replay sets
 * CurrentSession and SystemSettings, which in turn subscribe to and replay method settings, limit
 * settings, battery and result objects. Most getters format nullable numbers with SetCulture and
 * fall back to "--". Status flags are all derived from CurrentSession.Status. Several getters also
 * write state, such as button enablement, status colours, cached limit values and the correction
 * method.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Licensing;
using LogicPart;
using LowLevel;
using Evlevex;
using SmartDeviceGUI.Utils;
using Localization;
using System.Windows.Forms;
using LogicPart.Model;
using System.Globalization;
using HardwareAbstractionLayer;

namespace SmartDeviceGUI.ViewModel
{
    public class FormBatteryViewModel : NotifyPropertyChanged
    {
        //-------------------------------------------------------
        //                      LOCALIZE
        //-------------------------------------------------------
        public static void Localize(Localizer lng)
        {
            // The Localizer writes each translated text back through ref into these static fields,
            // so one call changes the texts for every instance. Each Context assignment applies to
            // the SetText calls that follow it, so each group must stay below its own Context
            // line. Getters read the fields on every access, so a later call shows up on the next
            // read.
            lng.Context = "VM_TESTMETHODS";
            lng.SetText("TM_CONST_I", ref CONSTANT_I);
            lng.SetText("TM_CONST_P", ref CONSTANT_P);
            lng.SetText("TM_CONST_R", ref CONSTANT_R);
            lng.SetText("TM_PROFILE_I", ref Profile_I);
            lng.SetText("TM_PROFILE_P", ref Profile_P);
            lng.SetText("TM_V_LOGG", ref V_LOGG);

            lng.Context = "VM_INDICATIONS";
            lng.SetText("MF_IND_EDIT_BUTTON_TEXT_EDIT", ref EDITBUTTON_TEXT_EDIT);
            lng.SetText("MF_IND_EDIT_BUTTON_TEXT_LOCK", ref EDITBUTTON_TEXT_LOCK);
            lng.SetText("MF_IND_LOADING_CAPACITY_DATA", ref LOADING_TEXT_CAPACITY_DATA);
            lng.SetText("MF_IND_LOADING_CURRENT_DATA", ref LOADING_TEXT_CURRENT_DATA);
            lng.SetText("MF_IND_LOADING_POWER_DATA", ref LOADING_TEXT_POWER_DATA);
            lng.SetText("MF_IND_LOADING_RESISTANCE_DATA", ref LOADING_TEXT_RESISTANCE_DATA);
            lng.SetText("MF_IND_LOADING_VOLTAGE_DATA", ref LOADING_TEXT_VOLTAGE_DATA);
            lng.SetText("MF_IND_LOADING_TEXT_START", ref LOADING_TEXT_START);
            lng.SetText("MF_IND_LOADING_TEXT_DONE", ref LOADING_TEXT_DONE);
            lng.SetText("MF_IND_V_DISPLAY_EXTERNAL_INDICATION_TEXT", ref EXTERNAL_INDICATION);
            lng.SetText("MF_IND_V_DISPLAY_INTERNAL_INDICATION_TEXT", ref INTERNAL_INDICATION);
            lng.SetText("MF_IND_TEST_TIME", ref TEST_TIME);
            lng.SetText("MF_IND_PAUSE_TIME", ref PAUSE_TIME);
        }

        #region Constants
        // Different texts visible in the different test methods
        private static string CONSTANT_I = "Constant I";
        private static string CONSTANT_P = "Constant P";
        private static string CONSTANT_R = "Constant R";
        /// <summary>
        /// DUTYCYCLE is not passed to Localize, so it keeps this default text in AllTestMethodsStr.
        /// </summary>
        private static string DUTYCYCLE = "Duty Cycle";
        private static string Profile_I = "Profile I";
        private static string Profile_P = "Profile P";
        private static string V_LOGG = "V Logger";

        /// <summary>
        /// Shown by LoadingDataTranslatedText, which picks one of these by the one-letter
        /// LoadingDataType code of the current session.
        /// </summary>
        private static string LOADING_TEXT_VOLTAGE_DATA = "Loading Voltage data...";
        private static string LOADING_TEXT_CURRENT_DATA = "Loading Current data...";
        private static string LOADING_TEXT_CAPACITY_DATA = "Loading Capacity data...";
        private static string LOADING_TEXT_RESISTANCE_DATA = "Loading Resistance data...";
        private static string LOADING_TEXT_POWER_DATA = "Loading Power data...";
        private static string LOADING_TEXT_START = "Start Loading...";
        private static string LOADING_TEXT_DONE = "Done.";

        /// <summary>
        /// EditButtonText shows the Edit text while the status is STOPPED and the Lock text in
        /// every other status.
        /// </summary>
        private static string EDITBUTTON_TEXT_LOCK = "Lock";
        private static string EDITBUTTON_TEXT_EDIT = "Edit";

        //Indications
        private static string EXTERNAL_INDICATION = "Ext";
        /// <summary>
        /// Prefixes the current reading in CurrentVoltageIndicationText: the external text when
        /// ShuntPictureOn is true, the internal text otherwise.
        /// </summary>
        private static string INTERNAL_INDICATION = "Int";

        // Main strings 
        public static string TEST_TIME = "Test time:";
        public static string PAUSE_TIME = "Pause time:";
        /// <summary>
        /// Placeholder returned by most formatting getters when the source value is null, zero
        /// where that counts as empty, or not yet meaningful. Setters that parse text compare
        /// against it and skip or clear on a match.
        /// </summary>
        private const string EMPTY_VALUE_1 = "--";
        private const string EMPTY_VALUE_2 = "--";
        private const string EMPTY_DATETIME = "----";
        #endregion

        #region Temp fields

        //Units
        private string VOLTAGE_UNIT = "V";
        /// <summary>
        /// Units appended after the formatted voltage and current in CurrentVoltageIndicationText.
        /// </summary>
        private string CURRENT_UNIT = "A";

        //Limit module
        private Color ACTIVE_LIM_FORECOLOR = Color.Black;
        /// <summary>
        /// The two fore colours are chosen by the checkbox setters and by the fallback in the
        /// *LimitForeColor getters. The three field colours are returned by the *LimitFieldColor
        /// getters according to the Reached flags.
        /// </summary>
        private Color DEACTIVE_LIM_FORECOLOR = Color.LightGray;
        private Color WARN_LIM_FIELDCOLOR = Color.FromArgb(255, 230, 0);
        private Color STOP_LIM_FIELDCOLOR = Color.Red;
        private Color REGULAR_LIM_FIELDCOLOR = Color.White;

        //Status Module
        private Color statusControlForeColor = LayoutSettings.TRAFFIC_WHITE;
        /// <summary>
        /// Initial status panel colours; they equal the set that SetRegularColors applies, so the
        /// panel starts in the regular look before any notification arrives.
        /// </summary>
        private Color statusControlBackColor = LayoutSettings.TRAFFIC_BLUE;
        private Color statusControlBackColorGrad = LayoutSettings.TRAFFIC_BLUE_LIGHT;

        /// <summary>
        /// Backing fields for the models that are tracked. Each is replaced through its property
        /// setter, which hooks its PropertyChanged and replays it.
        /// </summary>
        private LogicPart.Logic eltatixLogic;
        private TestSession currentSession;
        private LimitSettings limitSettings;
        private GraphSettings graphSettings;
        private MethodSettings methodSettings;
        private Battery battery;
        private Result testResult;
        private SystemSettings systemSettings;
        private TestMethod selectedMethod;
        private Profile profileI;
        private Profile profileP;

        /// <summary>
        /// Enablement of the numeric test-value box. It is rewritten as a side effect of the
        /// IValue, PValue, RValue, DValue and ProfValue getters and by UpdateTestValueBoxByStatus.
        /// </summary>
        private bool testValueNumBoxEnabled;
        private Control cntrl;
        /// <summary>
        /// Format strings built from a resolution step by NumericStringFormatProvider. They are
        /// used as the format argument of String.Format together with SetCulture.
        /// </summary>
        private readonly string CellVoltageResolutionFormat = NumericStringFormatProvider.GetNumericFormat(0.01);
        private readonly string VoltageResolutionFormat = NumericStringFormatProvider.GetNumericFormat(0.1);
        private readonly string CurrentResolutionFormat = NumericStringFormatProvider.GetNumericFormat(0.1);
        private readonly string CapacityResolutionFormat = NumericStringFormatProvider.GetNumericFormat(0.1);
        /// <summary>
        /// Each field caches the limit value last returned by its getter. The matching setter
        /// compares the new value with this cache to decide whether to tick the limit checkbox.
        /// </summary>
        private double _VoltageWarningVal;
        private double _VoltageStopVal;
        private double _CapacityWarningVal;
        private double _CapacityStopVal;
        private TimeSpan _TimeWarningVal = TimeSpan.Zero;
        private TimeSpan _TimeStopVal = TimeSpan.Zero;
        private double _BVMVoltageWarningVal;
        private double _BVMVoltageStopVal;
        /// <summary>
        /// Must stay in the same order and have the same count as AllTestMethodsStr, because
        /// TestMethodText maps between the two lists by index.
        /// </summary>
        public List<TestMethod> AllTestMethodsVal = new List<TestMethod>()
        {
            TestMethod.CONST_I,
            TestMethod.CONST_P,
            TestMethod.CONST_R,
            TestMethod.PROFILE_I,
            TestMethod.PROFILE_P,
            TestMethod.DUTY_CYCLE,
            TestMethod.V_LOGG
        };
        /// <summary>
        /// Format provider for every String.Format and Parse in this class. It is taken from
        /// FormBatteryView.ActualCultureInfo at the end of the constructor.
        /// </summary>
        private System.Globalization.CultureInfo SetCulture;
        /// <summary>
        /// Thirty-two bits (four bytes of zero), all false at start.
        /// </summary>
        private BitArray warnReachedArray = new BitArray(new byte[4]);
        private Dictionary<int, string> warnTextDict = new Dictionary<int, string>();
        #endregion

        #region Combobox Method Property

        /// <summary>
        /// Gets the list of test methods available for the current settings.
        /// </summary>
        public List<string> AvailableTestMethods
        {
            // Builds the combo box list on every read from the current localized texts. V_LOGG is
            // added only when the license reports HaveMeassureDuringCharging, and DUTYCYCLE is
            // never offered here.
            get
            {
                var list = new List<string>()
                {
                    CONSTANT_I,
                    CONSTANT_P,
                    CONSTANT_R,
                    Profile_I,
                    Profile_P
                };

                if (EltatixLicense.HaveMeassureDuringCharging)
                {
                    list.Add(V_LOGG);
                }
                return list;
            }
        }
        /// <summary>
        /// Full text list including duty cycle and logger. It is rebuilt on each read, so it always
        /// reflects the latest localized strings.
        /// </summary>
        public List<string> AllTestMethodsStr
        {
            get
            {
                return new List<string>()
                {
                    CONSTANT_I,
                    CONSTANT_P,
                    CONSTANT_R,
                    Profile_I,
                    Profile_P,
                    DUTYCYCLE,
                    V_LOGG
                };
            }
        }
        /// <summary>
        /// Maps between the displayed method name and the TestMethod enum through the parallel
        /// lists AllTestMethodsStr and AllTestMethodsVal.
        /// </summary>
        public string TestMethodText
        {
            get
            {
                // The getter finds the index whose enum value equals the session's current method
                // and returns the text at that index. For example, PROFILE_P is at index 4, so the
                // getter returns Profile_P. A method missing from AllTestMethodsVal yields "???".
                for (int i = 0; i < AllTestMethodsStr.Count; i++)
                {
                    if (AllTestMethodsVal[i] == TestMethod)
                        return AllTestMethodsStr[i];
                }
                return "???";
            }
            set
            {
                // Text from the combo box is matched exactly against the localized list and the
                // matching enum is passed to ChangeTestMethod. Text that matches nothing is
                // ignored without a write.
                for (int i = 0; i < AllTestMethodsStr.Count; i++)
                {
                    if (AllTestMethodsStr[i] == value)
                    {
                        currentSession.ChangeTestMethod(AllTestMethodsVal[i]);
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// Read live from EltatixLogic.CurrentSession rather than from the cached methodSettings
        /// field, so it throws if the logic has no current session.
        /// </summary>
        public TestMethod TestMethod
        {
            get
            {
                return EltatixLogic.CurrentSession.MethodSettings.TestMethod;
            }
        }
        #endregion

        /// <summary>
        /// cntrl must be assigned before the logic handler runs, because every logic event is
        /// routed through cntrl.InvokeIfRequired. The subscription is made before the manual
        /// replay, so changes raised while it runs are still handled.
        /// </summary>
        public FormBatteryViewModel(LogicPart.Logic logic, Control control)
        {
            cntrl = control;
            EltatixLogic = logic;
            EltatixLogic.PropertyChanged += eltatixLogic_PropertyChanged;

            // A null property name means "everything changed". The handler then assigns
            // CurrentSession and SystemSettings, and each of those cascades into its child models.
            eltatixLogic_PropertyChanged(this, new PropertyChangedEventArgs(null));
            // SetCulture is assigned only after the initial replay. Formatting that runs during
            // that replay passes a null provider, which String.Format treats as the current
            // culture.
            SetCulture = FormBatteryView.ActualCultureInfo;
        }

        /// <summary>
        /// Exposes the logic's fan speed scaled by 100. For example, FanSpeed 0.45 reads as 45, and
        /// writing 75 stores 0.75.
        /// </summary>
        public double UpdateFanSpeed
        {
            get
            {
                return this.EltatixLogic.FanSpeed * 100;
            }
            set
            {
                // Skips the write when the scaled value already matches, so a binding that echoes
                // the value it just read does not store it again.
                if (value == this.EltatixLogic.FanSpeed * 100) return;
                this.EltatixLogic.FanSpeed = value / 100;
            }
        }

        #region Logic and test session

        /// <summary>
        /// The setter only raises its own notification. The logic's PropertyChanged subscription is
        /// made once, in the constructor.
        /// </summary>
        public LogicPart.Logic EltatixLogic
        {
            get { return eltatixLogic; }
            set
            {
                if (value == eltatixLogic) return;
                eltatixLogic = value;

                OnPropertyChanged("EltatixLogic");
            }
        }
        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write("FBVModel", lev, msg);
        }
        /// <summary>
        /// Logs every logic change at VERBOSE level, with "&lt;null&gt;" for a full refresh, then
        /// hands the work to the control through InvokeIfRequired.
        /// </summary>
        private void eltatixLogic_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logg(Logger.LogLevel.VERBOSE, "Prop changed: " + (e.PropertyName ?? "<null>"));
            cntrl.InvokeIfRequired(_ => { _eltatixLogic_PropertyChanged(sender, e); });
        }
        /// <summary>
        /// Translates logic property names into view model names. Most branches also run when the
        /// name is null or empty, so a full refresh re-raises them all. FanSpeed, Notification, the
        /// *Reached flags, the time totals and the error names react only to their exact name.
        /// </summary>
        private void _eltatixLogic_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // CurrentSession is handled before SystemSettings. Replaying the system settings
            // touches MethodSettings, which is set only by the CurrentSession setter.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CurrentSession")
            {
                CurrentSession = EltatixLogic.CurrentSession;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "SystemSettings")
            {
                SystemSettings = EltatixLogic.SystemSettings;
            }

            // A change of temperature, nominal duration or nominal time first recomputes the
            // correction factor and then the corrected capacity. The capacity calculation reads
            // CorrectionFactor, so that order must hold. CalcCorrectedCapacity does nothing unless
            // the status is STOPPED.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Temperature")
            {
                OnPropertyChanged("Temperature");

                GetCorrectionFactor();
                this.CalcCorrectedCapacity();
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "NominalDuration")
            {
                OnPropertyChanged("NominalDuration");

                GetCorrectionFactor();
                this.CalcCorrectedCapacity();
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "NominalTime")
            {
                OnPropertyChanged("NominalTime");

                GetCorrectionFactor();
                this.CalcCorrectedCapacity();
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectedCapacity")
            {
                OnPropertyChanged("CorrectedCapacity");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TempUnit")
            {
                OnPropertyChanged("TempUnitIndex");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "BuzzerSilent")
            {
                OnPropertyChanged("BuzzerSilent");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "FanControlManualMode")
            {
                OnPropertyChanged("FanControlManualMode");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CurrentVoltageIndicate")
            {
                OnPropertyChanged("CurrentVoltageIndicationText");
            }

            // The logic name is mapped to the view name UpdateFanSpeed, and only on an exact
            // match.
            if (e.PropertyName == "FanSpeed")
            {
                OnPropertyChanged("UpdateFanSpeed");
            }

            //--------- Main
            if (e.PropertyName == "Notification")
            {
                // Reading StatusControlText also sets the status colours, so raising it here is
                // what recolours the panel for a new notification.
                NotifyMainButtons();
                OnPropertyChanged("StatusControlText");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "AttentionSignal")
            {
                OnPropertyChanged("Buzzing");
            }

            // Each Reached flag from the logic maps to one *LimitFieldColor property, whose getter
            // reads the flag again and picks white, warning or stop colour.
            if (e.PropertyName == "VoltageWarningReached")
            {
                OnPropertyChanged("VWLimitFieldColor");
            }

            if (e.PropertyName == "VoltageStopReached")
            {
                OnPropertyChanged("VSLimitFieldColor");
            }

            if (e.PropertyName == "CapacityWarningReached")
            {
                OnPropertyChanged("CWLimitFieldColor");
            }
            if (e.PropertyName == "CapacityStopReached")
            {
                OnPropertyChanged("CSLimitFieldColor");
            }

            if (e.PropertyName == "TimeWarningReached")
            {
                OnPropertyChanged("TWLimitFieldColor");
            }
            if (e.PropertyName == "TimeStopReached")
            {
                OnPropertyChanged("TSLimitFieldColor");
            }

            if (e.PropertyName == "CellWarningReached")
            {
                OnPropertyChanged("BVMVWLimitFieldColor");
            }

            if (e.PropertyName == "CellStopReached")
            {
                OnPropertyChanged("BVMVSLimitFieldColor");
            }

            // These refresh the cached TestTimeText and PausedTimeText strings. Duration and
            // PausedTime are refreshed only through UpdateTestResults on status changes.
            if (e.PropertyName == "PausedTimeTotal")
            {
                UpdatePausedTimeText();
            }

            if (e.PropertyName == "TestTimeTotal")
            {
                UpdateTestTimeText();
            }

            // Error states change which main buttons the logic allows, so the full set of button
            // flags is re-raised.
            if (e.PropertyName == "EmergencyStop" || e.PropertyName == "FanBlockedError" ||
                e.PropertyName == "T2MTooHigh" || e.PropertyName == "OverVoltage")
            {
                this.NotifyMainButtons();
            }
        }

        /// <summary>
        /// Assigning a new SystemSettings hooks its PropertyChanged, replays it with a null name to
        /// push every dependent view property, then announces the object itself. A null value
        /// throws at the subscription.
        /// </summary>
        public SystemSettings SystemSettings
        {
            get { return this.systemSettings; }
            set
            {
                if (value == this.systemSettings) return;
                this.systemSettings = value;
                this.systemSettings.PropertyChanged += this.systemSettings_PropertyChanged;
                this.systemSettings_PropertyChanged(this, new PropertyChangedEventArgs(null));
                this.OnPropertyChanged("SystemSettings");
            }
        }

        /// <summary>
        /// Runs directly on the raising thread, with no InvokeIfRequired, unlike the logic, session
        /// and limit handlers.
        /// </summary>
        private void systemSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "GraphSettings")
            {
                this.GraphSettings = this.SystemSettings.GraphSettings;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ID1")
            {
                this.OnPropertyChanged("ID1Label");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ID2")
            {
                this.OnPropertyChanged("ID2Label");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ID3")
            {
                this.OnPropertyChanged("ID3Label");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ID4")
            {
                this.OnPropertyChanged("ID4Label");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ISource")
            {
                this.OnPropertyChanged("CurrentVoltageIndicationText");
                this.OnPropertyChanged("ShuntPictureOn");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "SelectedVoltageQuantity")
            {
                this.OnPropertyChanged("SelectedVoltageQuantity");
            }

            // Language is re-raised only on an explicit change, not on the null-name replay.
            if (!String.IsNullOrEmpty(e.PropertyName) && e.PropertyName == "Language")
            {
                OnPropertyChanged("Language");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ProfileAutoLoop")
            {
                OnPropertyChanged("ProfileAutoLoop");
            }

            // When temperature compensation is switched on, ResetCorrectionMethod is written
            // false, and when it is switched off, true. IValue is read and written back so that
            // MethodSettings.I is reassigned with its current value and the value box enablement
            // is recomputed by the getter. MethodSettings must already be set here.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TemperatureCompensationEnabled")
            {
                this.TempCorrectionActivated = !this.SystemSettings.TemperatureCompensationEnabled;
                this.OnPropertyChanged("TempCompensationButtonVisible");
                this.OnPropertyChanged("ActualCurrentVisible");
                this.IValue = this.IValue;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionAfterTestButtonEnabled")
            {
                this.OnPropertyChanged("TimeCorrectionAfterTestButtonEnabled");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "FactoryModeEnabled")
            {
                this.OnPropertyChanged("FactoryModeEnabled");
            }
        }

        /// <summary>
        /// The early return tests the logic's current session, not the incoming value, so nothing
        /// is hooked while the logic has none. MethodSettings is assigned before the session is
        /// subscribed and replayed, because the replay and its property getters read method
        /// settings.
        /// </summary>
        public TestSession CurrentSession
        {
            get { return this.currentSession; }

            set
            {
                if (EltatixLogic.CurrentSession == null) return;
                if (value == this.currentSession) return;

                this.currentSession = value;
                this.MethodSettings = this.CurrentSession.MethodSettings;
                this.currentSession.PropertyChanged += this.CurrentSession_PropertyChanged;
                // A null-name replay that goes through the marshalling wrapper and assigns
                // LimitSettings, Battery and TestResult before the Status block runs
                // UpdateTestResults.
                this.CurrentSession_PropertyChanged(this, new PropertyChangedEventArgs(null));
                this.OnPropertyChanged("CurrentSession");
            }
        }
        /// <summary>
        /// Logs the session property name and forwards the work through cntrl.InvokeIfRequired,
        /// like the logic handler.
        /// </summary>
        private void CurrentSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logg(Logger.LogLevel.VERBOSE, "Session prop changed: " + e.PropertyName);
            cntrl.InvokeIfRequired(_ => { _CurrentSession_PropertyChanged(sender, e); });
        }
        /// <summary>
        /// Session names map to view names. The null-name replay assigns the child models,
        /// re-raises the ID fields and runs the whole Status block. The loading progress names
        /// react only to explicit changes.
        /// </summary>
        private void _CurrentSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "LimitSettings")
            {
                this.LimitSettings = this.CurrentSession.LimitSettings;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Battery")
            {
                this.Battery = this.CurrentSession.Battery;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TestResult")
            {
                this.TestResult = this.CurrentSession.TestResult;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IDField1")
            {
                this.OnPropertyChanged("IDField1");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IDField2")
            {
                this.OnPropertyChanged("IDField2");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IDField3")
            {
                this.OnPropertyChanged("IDField3");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "IDField4")
            {
                this.OnPropertyChanged("IDField4");
            }

            // A status change affects value box enablement, profile step editing, main buttons,
            // all result texts, the edit button caption and the three compensation buttons. All of
            // them are re-raised together.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "Status")
            {
                UpdateTestValueBoxByStatus();
                this.OnPropertyChanged("ProfStepsEnabled");
                this.OnPropertyChanged("NotStarted");
                this.OnPropertyChanged("CurrentStatus");
                this.NotifyMainButtons();

                UpdateTestResults();
                this.OnPropertyChanged("EditButtonText");

                this.OnPropertyChanged("RateCompensationButtonEnabled");
                this.OnPropertyChanged("TimeCompensationButtonEnabled");
                this.OnPropertyChanged("TempCompensationSettingButtonEnabled");
            }

            // LoadingDataType is re-raised as LoadingDataText, whose getter returns the translated
            // text.
            if (e.PropertyName == "LoadingDataType")
            {
                this.OnPropertyChanged("LoadingDataText");
            }

            if (e.PropertyName == "LoadedDataPercentage")
            {
                this.OnPropertyChanged("LoadedDataPercentageValue");
                this.OnPropertyChanged("LoadedDataPercentageText");
            }

            if (e.PropertyName == "LoadingSampleType")
            {
                this.OnPropertyChanged("LoadingSampleType");
            }
        }



        /// <summary>
        /// The setter only hooks the new result. It neither replays it nor raises TestResult, so
        /// result texts first appear through UpdateTestResults, which the session's Status block
        /// calls.
        /// </summary>
        public Result TestResult
        {
            get { return testResult; }
            set
            {
                if (value == testResult) return;
                testResult = value;
                testResult.PropertyChanged += testResult_PropertyChanged;
            }
        }
        /// <summary>
        /// StartDateTime, EndVoltage, FloatVoltage, OpenTotalVoltage, StartVoltage and Capacity are
        /// raised only on a null or empty name. A change of one named measurement is not forwarded
        /// by itself. The later blocks also react to their exact names.
        /// </summary>
        private void testResult_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.PropertyName))
            {
                OnPropertyChanged("StartDateTime");
            }

            if (String.IsNullOrEmpty(e.PropertyName))
            {
                OnPropertyChanged("EndVoltage");
            }

            if (String.IsNullOrEmpty(e.PropertyName))
            {
                OnPropertyChanged("FloatVoltage");
            }

            if (String.IsNullOrEmpty(e.PropertyName))
            {
                OnPropertyChanged("OpenTotalVoltage");
            }

            if (String.IsNullOrEmpty(e.PropertyName))
            {
                OnPropertyChanged("StartVoltage");
            }

            if (String.IsNullOrEmpty(e.PropertyName))
            {
                OnPropertyChanged("Capacity");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectedCapacity")
            {
                OnPropertyChanged("CorrectedCapacity");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TestedBy")
            {
                OnPropertyChanged("TestedBy");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectedCapacityPercent")
            {
                OnPropertyChanged("CorrectedCapacityPercent");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionAfterTestEnabled")
            {
                OnPropertyChanged("TimeCorrectionAfterTestEnabled");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionAfterTestButtonEnabled")
            {
                OnPropertyChanged("TimeCorrectionAfterTestButtonEnabled");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionBeforeTestEnabled")
            {
                OnPropertyChanged("TimeCorrectionBeforeTestEnabled");
            }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionBeforeTestButtonEnabled")
            {
                OnPropertyChanged("TimeCorrectionBeforeTestButtonEnabled");
            }
        }

        private bool timeCorrectionAfterTestEnabled;
        /// <summary>
        /// These After-test flags raise their notification on every assignment, even when the value
        /// is unchanged. The Before-test flags below return early when the value is unchanged. The
        /// After-test button flag starts as true.
        /// </summary>
        public bool TimeCorrectionAfterTestEnabled
        {
            get
            {
                return timeCorrectionAfterTestEnabled;
            }
            set
            {
                timeCorrectionAfterTestEnabled = value;
                OnPropertyChanged("TimeCorrectionAfterTestEnabled");
            }
        }

        private bool timeCorrectionAfterTestButtonEnabled = true;
        public bool TimeCorrectionAfterTestButtonEnabled
        {
            get
            {
                return timeCorrectionAfterTestButtonEnabled;
            }
            set
            {
                timeCorrectionAfterTestButtonEnabled = value;
                OnPropertyChanged("TimeCorrectionAfterTestButtonEnabled");
            }
        }

        private bool timeCorrectionBeforeTestEnabled;
        public bool TimeCorrectionBeforeTestEnabled
        {
            get
            {
                return timeCorrectionBeforeTestEnabled;
            }
            set
            {
                if (this.timeCorrectionBeforeTestEnabled == value) return;
                timeCorrectionBeforeTestEnabled = value;
                OnPropertyChanged("TimeCorrectionBeforeTestEnabled");
            }
        }

        private bool timeCorrectionBeforeTestButtonEnabled;
        public bool TimeCorrectionBeforeTestButtonEnabled
        {
            get
            {
                return timeCorrectionBeforeTestButtonEnabled;
            }
            set
            {
                if (this.timeCorrectionBeforeTestButtonEnabled == value) return;
                timeCorrectionBeforeTestButtonEnabled = value;
                OnPropertyChanged("TimeCorrectionBeforeTestButtonEnabled");
            }
        }

        #endregion

        #region Battery module

        /// <summary>
        /// The same pattern as SystemSettings: hook the new battery, replay it with a null name so
        /// all five battery texts refresh, then raise Battery.
        /// </summary>
        public Battery Battery
        {
            get { return battery; }
            set
            {
                if (value == battery) return;
                battery = value;
                battery.PropertyChanged += battery_PropertyChanged;
                battery_PropertyChanged(this, new PropertyChangedEventArgs(null));
                OnPropertyChanged("Battery");
            }
        }

        /// <summary>
        /// Battery property names match the view property names one to one, so each change is
        /// re-raised under the same name.
        /// </summary>
        private void battery_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "BatteryManufacturer")
            { OnPropertyChanged("BatteryManufacturer"); }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "NrOfCells")
            { OnPropertyChanged("NrOfCells"); }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CellVoltage")
            { OnPropertyChanged("CellVoltage"); }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "BatteryID")
            { OnPropertyChanged("BatteryID"); }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "BatteryType")
            { OnPropertyChanged("BatteryType"); }
        }


        #endregion

        #region Test setting module

        // Need to save this field, because it is used for RateCompensationEnabled .....
        private MethodSettings MethodSettings
        {
            // Hooks the new settings and replays them with a null name, but raises no notification
            // of its own because the property is private. A null value throws at the subscription.
            get { return this.methodSettings; }
            set
            {
                if (value == this.methodSettings) return;
                this.methodSettings = value;
                this.methodSettings.PropertyChanged += this.methodSettings_PropertyChanged;
                this.methodSettings_PropertyChanged(this, new PropertyChangedEventArgs(null));
            }
        }

        /// <summary>
        /// The temperature input is enabled exactly when rate compensation is off.
        /// </summary>
        public bool TemperatureEnabled
        {
            get
            {
                return !this.MethodSettings.RateCompensationEnabled;
            }
        }

        /// <summary>
        /// True only when the method is CONST_I and the status is STOPPED. Every other method or
        /// status gives false.
        /// </summary>
        public bool TimeCompensationButtonEnabled
        {
            get
            {
                if (this.MethodSettings.TestMethod != TestMethod.CONST_I)
                    return false;

                if (this.Stopped)
                {
                    if (this.Paused)
                        return false;
                    else
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// True only for CONST_I with time compensation turned on in the method settings.
        /// </summary>
        public bool TimeCompensationEnabled
        {
            get
            {
                if (this.MethodSettings.TestMethod == TestMethod.CONST_I)
                {
                    if (!this.MethodSettings.TimeCompensationEnabled) return false;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Visible when system temperature compensation is on for a CONST_I test, or when rate or
        /// time compensation is on.
        /// </summary>
        public bool TempCompensationButtonVisible
        {
            get
            {
                bool tCmVisible =
                    (this.SystemSettings.TemperatureCompensationEnabled && this.MethodSettings.TestMethod == TestMethod.CONST_I) ||
                    (this.MethodSettings.RateCompensationEnabled) ||
                    (this.MethodSettings.TimeCompensationEnabled);

                // A side effect of reading: while a compensation button is enabled and the button
                // would show with system compensation off, CorrectionMethod is written to None.
                // That write can raise CorrectionMethod, which methodSettings_PropertyChanged
                // answers by re-raising this property.
                if (this.TempCompensationSettingButtonEnabled || this.RateCompensationButtonEnabled)
                {
                    if (tCmVisible && !this.SystemSettings.TemperatureCompensationEnabled)
                    {
                        this.CorrectionMethod = MethodSettings.CorrectionType.None;
                    }
                }

                return tCmVisible;
            }
        }
        /// <summary>
        /// True only when the test is loaded and the status is none of RUNNING, STOPPED or PAUSED.
        /// </summary>
        public bool TempCompensationSettingButtonEnabled
        {
            get
            {
                if (this.Running) return false;
                if (this.Stopped || this.Paused) return false;

                if (this.NotStoppedAndLoaded) return true;

                return false;
            }
        }

        /// <summary>
        /// The same enablement as TempCompensationSettingButtonEnabled, with the extra rule that
        /// the method must be CONST_I.
        /// </summary>
        public bool RateCompensationButtonEnabled
        {
            get
            {
                if (this.MethodSettings.TestMethod != TestMethod.CONST_I) return false;
                if (this.Running) return false;
                if (this.Stopped || this.Paused) return false;

                if (this.NotStoppedAndLoaded) return true;

                return false;
            }
        }

        /// <summary>
        /// Write-only. It forwards to MethodSettings.ResetCorrectionMethod and is set from the
        /// system settings handler as the inverse of TemperatureCompensationEnabled.
        /// </summary>
        public bool TempCorrectionActivated
        {
            set
            {
                this.MethodSettings.ResetCorrectionMethod = value;
            }
        }

        /// <summary>
        /// Fans method setting changes out to the view names that depend on them. A null-name
        /// replay raises every group and also copies the two profiles.
        /// </summary>
        private void methodSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A method change also updates SelectedMethod and re-raises the start condition and
            // the four limit-enabled names, because all of these vary by method.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TestMethod")
            {
                this.SelectedMethod = this.MethodSettings.TestMethod;

                this.OnPropertyChanged("ActualCurrentVisible");
                this.OnPropertyChanged("ActualCurrent");

                this.OnPropertyChanged("RateCompensationButtonEnabled");
                this.OnPropertyChanged("TempCompensationButtonVisible");
                this.OnPropertyChanged("TimeCompensationButtonEnabled");

                this.OnPropertyChanged("TestMethodText");
                this.OnPropertyChanged("TestStartable");
                this.OnPropertyChanged("VoltageLimitEnabled");
                this.OnPropertyChanged("CapacityLimitEnabled");
                this.OnPropertyChanged("TimeLimitEnabled");
                this.OnPropertyChanged("CellLimitEnabled");
            }

            // A change of correction method changes which compensation controls apply and whether
            // actual current is shown.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectionMethod")
            {
                this.OnPropertyChanged("ActualCurrentVisible");
                this.OnPropertyChanged("RateCompensationButtonEnabled");
                this.OnPropertyChanged("TempCompensationButtonVisible");
                this.OnPropertyChanged("TimeCompensationButtonEnabled");

                this.OnPropertyChanged("ActualCurrentVisible");
                this.OnPropertyChanged("ActualCurrent");
                this.OnPropertyChanged("TemperatureEnabled");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ActuaIValue")
            {
                this.OnPropertyChanged("ActualCurrent");
            }

            // A new correction factor recomputes the corrected capacity, which happens only when
            // STOPPED, and refreshes the actual current text.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectionFactor")
            {
                this.CalcCorrectedCapacity();
                this.OnPropertyChanged("ActualCurrent");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectedCapacity")
            {
                this.OnPropertyChanged("CorrectedCapacity");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "I")
            {
                this.OnPropertyChanged("IValue");
                this.OnPropertyChanged("ActualCurrent");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "P")
            {
                this.OnPropertyChanged("PValue");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "R")
            {
                this.OnPropertyChanged("RValue");
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "D")
            {
                this.OnPropertyChanged("DValue");
            }

            // The profiles are copied into local properties so that views bound to ProfileI and
            // ProfileP are notified only when the profile object itself is replaced.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ProfileI")
            {
                this.ProfileI = this.MethodSettings.ProfileI;
            }

            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "ProfileP")
            {
                this.ProfileP = this.MethodSettings.ProfileP;
            }
        }

        /// <summary>
        /// The equality check compares references, so a change inside the same profile object
        /// raises nothing here.
        /// </summary>
        public Profile ProfileI
        {
            get { return this.profileI; }
            set
            {
                if (value == this.profileI) return;

                this.profileI = value;
                this.OnPropertyChanged("ProfileI");
            }
        }

        public Profile ProfileP
        {
            get { return this.profileP; }
            set
            {
                if (value == this.profileP) return;

                this.profileP = value;
                this.OnPropertyChanged("ProfileP");
            }
        }
        #endregion

        /// <summary>
        /// Unlike SystemSettings and Battery, this setter unhooks the previous object before
        /// hooking the new one, and it does not replay.
        /// </summary>
        public GraphSettings GraphSettings
        {
            get { return this.graphSettings; }
            set
            {
                if (value == this.graphSettings) return;

                // Skipped on the first assignment, when there is no previous object to unhook.
                if (this.graphSettings != null)
                {
                    this.graphSettings.PropertyChanged -= this.graphSettings_PropertyChanged;
                }

                this.graphSettings = value;
                this.graphSettings.PropertyChanged += this.graphSettings_PropertyChanged;
                this.OnPropertyChanged("GraphSettings");
            }
        }
        /// <summary>
        /// The body is empty, so changes inside a GraphSettings object are not forwarded. Only
        /// replacing the whole object raises GraphSettings.
        /// </summary>
        private void graphSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Replaces the limits object: unhook the old one if there is one, hook the new one, replay
        /// with a null name so all 32 limit view properties refresh, then raise LimitSettings.
        /// </summary>
        public LimitSettings LimitSettings
        {
            get { return limitSettings; }
            set
            {
                if (value == limitSettings) return;
                if (limitSettings != null) { limitSettings.PropertyChanged -= limitSettings_PropertyChanged; }
                limitSettings = value;
                limitSettings.PropertyChanged += limitSettings_PropertyChanged;
                limitSettings_PropertyChanged(this, new PropertyChangedEventArgs(null));
                OnPropertyChanged("LimitSettings");
            }
        }
        /// <summary>
        /// Logs the limits property name and forwards the work through cntrl.InvokeIfRequired.
        /// </summary>
        private void limitSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logg(Logger.LogLevel.VERBOSE, "Limits prop changed: " + e.PropertyName);
            cntrl.InvokeIfRequired(_ => { _limitSettings_PropertyChanged(sender, e); });
        }
        /// <summary>
        /// The model property names are grouped in fours per limit: value, enabled, available and
        /// reached. The U, Q, T and UC groups come in warning and stop pairs.
        /// </summary>
        private void _limitSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var mnames = new List<string>(){
                "LIM_U_WV", "LIM_U_WE","LIM_U_W_Available","LIM_U_WR",
                "LIM_U_SV", "LIM_U_SE","LIM_U_S_Available","LIM_U_SR",
                "LIM_Q_WV", "LIM_Q_WE","LIM_Q_W_Available","LIM_Q_WR",
                "LIM_Q_SV", "LIM_Q_SE","LIM_Q_S_Available","LIM_Q_SR",
                "LIM_T_WV", "LIM_T_WE","LIM_T_W_Available","LIM_T_WR",
                "LIM_T_SV", "LIM_T_SE","LIM_T_S_Available","LIM_T_SR",
                "LIM_UC_SV", "LIM_UC_SE","LIM_UC_S_Available","LIM_UC_SR",
                "LIM_UC_WV", "LIM_UC_WE","LIM_UC_W_Available","LIM_UC_WR"
                
            };
            // Index-matched to mnames, so each model name maps to the view name at the same
            // position. For example, "LIM_Q_SE" at index 13 maps to "CSLimitChecked". Both lists
            // must keep the same length and order.
            var vm_eq = new List<string>(){
                "VoltageWarningLimit", "VWLimitChecked","VWLimitAvail","VWLimitFieldColor",
                "VoltageStopLimit", "VSLimitChecked","VSLimitAvail","VSLimitFieldColor",
                "CapacityWarningLimit", "CWLimitChecked","CWLimitAvail","CWLimitFieldColor",
                "CapacityStopLimit", "CSLimitChecked","CSLimitAvail","CSLimitFieldColor",
                "TimeWarningLimit", "TWLimitChecked", "TWLimitAvail","TWLimitFieldColor",
                "TimeStopLimit", "TSLimitChecked", "TSLimitAvail", "TSLimitFieldColor",
                "BVMVoltageStopLimit", "BVMVSLimitChecked","BVMVSLimitAvail","BVMVSLimitFieldColor",
                "BVMVoltageWarningLimit","BVMVWLimitChecked","BVMVWLimitAvail","BVMVWLimitFieldColor"
            };
            // A null or empty name matches every index and raises all 32 view names. An unknown
            // name matches none and raises nothing.
            for (int i = 0; i < mnames.Count; i++)
            {
                if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName.Equals(mnames[i]))
                {
                    OnPropertyChanged(vm_eq[i]);
                }
            }
        }

        #region Limit settings

        // Limits textbox fields
        public double VoltageWarningLimit
        {
            // The getter also stores the value it returns in _VoltageWarningVal, the baseline the
            // setter compares against.
            get
            {
                return _VoltageWarningVal = this.LimitSettings.Voltage.Warning.Value;
            }
            set
            {
                // A typed value ticks the checkbox only when it differs from the value last shown
                // and the limit is not already enabled. For example, with 1.80 shown and the box
                // unchecked, entering 1.85 stores 1.85 and then ticks the box, while re-entering
                // 1.80 leaves it unticked. setEnable is computed before the write, while the cache
                // still holds the old value.
                var setEnable = (_VoltageWarningVal != value) && !VWLimitChecked;
                LimitSettings.Voltage.Warning.Value = value;
                // The value is written before the limit is enabled. The checkbox setter refuses to
                // enable it while STOPPED and only re-raises the checkbox instead.
                if (setEnable)
                {
                    VWLimitChecked = true;
                }
            }
        }
        /// <summary>
        /// This limit setter and the five that follow use the same cache-compare-then-enable
        /// pattern for their own limit and checkbox.
        /// </summary>
        public double VoltageStopLimit
        {
            get
            {
                return _VoltageStopVal = this.LimitSettings.Voltage.Stop.Value;
            }
            set
            {
                var setEnable = (_VoltageStopVal != value) && !VSLimitChecked;
                LimitSettings.Voltage.Stop.Value = value;
                if (setEnable)
                {
                    VSLimitChecked = true;
                }
            }
        }
        public double CapacityWarningLimit
        {
            get
            {
                return this._CapacityWarningVal = this.LimitSettings.Capacity.Warning.Value;
            }
            set
            {
                var setEnable = (_CapacityWarningVal != value) && !CWLimitChecked;
                this.LimitSettings.Capacity.Warning.Value = value;
                if (setEnable)
                {
                    CWLimitChecked = true;
                }
            }
        }
        public double CapacityStopLimit
        {
            get
            {
                return _CapacityStopVal = this.LimitSettings.Capacity.Stop.Value;
            }
            set
            {
                var setEnable = (_CapacityStopVal != value) && !CSLimitChecked;
                this.LimitSettings.Capacity.Stop.Value = value;
                if (setEnable)
                {
                    CSLimitChecked = true;
                }
            }
        }
        public TimeSpan TimeWarningLimit
        {
            get
            {
                return _TimeWarningVal = this.LimitSettings.Time.Warning.Value;
            }
            set
            {
                // Any exception from comparing or writing the time limit propagates unchanged to
                // the caller.
                try
                {
                    var setEnable = (_TimeWarningVal != value) && !TWLimitChecked;
                    this.LimitSettings.Time.Warning.Value = value;
                    if (setEnable)
                    {
                        TWLimitChecked = true;
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
        public TimeSpan TimeStopLimit
        {
            get
            {
                return _TimeStopVal = this.LimitSettings.Time.Stop.Value;
            }
            set
            {
                try
                {
                    var setEnable = (_TimeStopVal != value) && !TSLimitChecked;
                    this.LimitSettings.Time.Stop.Value = value;
                    if (setEnable)
                    {
                        TSLimitChecked = true;
                    }
                }
                catch
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Uses LimitSettings.CellVoltage, which corresponds to the LIM_UC_* names in the limit
        /// handler's mapping.
        /// </summary>
        public double BVMVoltageWarningLimit
        {
            get
            {
                return _BVMVoltageWarningVal = this.LimitSettings.CellVoltage.Warning.Value;
            }
            set
            {
                var setEnable = (_BVMVoltageWarningVal != value) && !BVMVWLimitChecked;
                this.LimitSettings.CellVoltage.Warning.Value = value;
                if (setEnable)
                {
                    this.BVMVWLimitChecked = true;
                }
            }
        }
        public double BVMVoltageStopLimit
        {
            get
            {
                return _BVMVoltageStopVal = this.LimitSettings.CellVoltage.Stop.Value;
            }
            set
            {
                var setEnable = (_BVMVoltageStopVal != value) && !BVMVSLimitChecked;
                this.LimitSettings.CellVoltage.Stop.Value = value;
                if (setEnable)
                {
                    this.BVMVSLimitChecked = true;
                }
            }
        }

        // Checkboxes
        public bool VWLimitChecked
        {
            // Reads the enabled flag straight from the limits model, so it always reflects the
            // model, not the last click.
            get
            {
                return this.LimitSettings.Voltage.Warning.Enabled;
            }
            set
            {
                // Edits are accepted unless the status is STOPPED. The fore colour override is set
                // first, then the model flag is written, and the model's change comes back as
                // VWLimitChecked through the limit handler.
                if (NotStopped)
                {
                    VWLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.Voltage.Warning.Enabled = value;
                }
                else
                {
                    // While STOPPED the model is left unchanged and the notification is raised
                    // anyway, so bound views re-read the unchanged Enabled value.
                    OnPropertyChanged("VWLimitChecked");
                }
            }
        }
        /// <summary>
        /// Until the first set, the colour comes from the checked state. After a checkbox click
        /// sets the override, it is returned even if Enabled later changes elsewhere.
        /// </summary>
        public Color VWLimitForeColor
        {
            get { return vwLimitForeColor ?? (VWLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == vwLimitForeColor) return;
                vwLimitForeColor = value;
                OnPropertyChanged("VWLimitForeColor");
            }
        }
        /// <summary>
        /// Null means no override has been set yet, so the getter falls back to the checked state.
        /// </summary>
        Color? vwLimitForeColor = null;
        /// <summary>
        /// Reads the Reached flag through EltatixLogic.CurrentSession rather than the cached
        /// limitSettings field. It gives the warning colour once the limit is reached and white
        /// otherwise.
        /// </summary>
        public Color VWLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.Voltage.Warning.Reached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return WARN_LIM_FIELDCOLOR;
                }
            }
        }

        /// <summary>
        /// The stop limit checkbox follows the same NotStopped guard as the warning one. Its field
        /// colour turns the stop colour when reached.
        /// </summary>
        public bool VSLimitChecked
        {
            get
            {
                return this.LimitSettings.Voltage.Stop.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    VSLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.Voltage.Stop.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("VSLimitChecked");
                }
            }
        }
        public Color VSLimitForeColor
        {
            get { return vsLimitForeColor ?? (VSLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == vsLimitForeColor) return;
                vsLimitForeColor = value;
                OnPropertyChanged("VSLimitForeColor");
            }
        }
        Color? vsLimitForeColor = null;
        /// <summary>
        /// Stop limits use STOP_LIM_FIELDCOLOR, and warning limits use WARN_LIM_FIELDCOLOR.
        /// </summary>
        public Color VSLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.Voltage.Stop.Reached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return STOP_LIM_FIELDCOLOR;
                }
            }
        }

        public bool CWLimitChecked
        {
            get
            {
                return this.LimitSettings.Capacity.Warning.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    CWLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.Capacity.Warning.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("CWLimitChecked");
                }
            }
        }
        public Color CWLimitForeColor
        {
            get { return cwLimitForeColor ?? (CWLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == cwLimitForeColor) return;
                cwLimitForeColor = value;
                OnPropertyChanged("CWLimitForeColor");
            }
        }
        Color? cwLimitForeColor = null;
        public Color CWLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.Capacity.Warning.Reached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return WARN_LIM_FIELDCOLOR;
                }
            }
        }

        public bool CSLimitChecked
        {
            get
            {
                return this.LimitSettings.Capacity.Stop.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    CSLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.Capacity.Stop.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("CSLimitChecked");
                }
            }
        }
        public Color CSLimitForeColor
        {
            get { return csLimitForeColor ?? (CSLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == csLimitForeColor) return;
                csLimitForeColor = value;
                OnPropertyChanged("CSLimitForeColor");
            }
        }
        Color? csLimitForeColor = null;
        public Color CSLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.Capacity.Stop.Reached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return STOP_LIM_FIELDCOLOR;
                }
            }
        }

        public bool TWLimitChecked
        {
            get
            {
                return this.LimitSettings.Time.Warning.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    TWLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.Time.Warning.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("TWLimitChecked");
                }
            }
        }
        public Color TWLimitForeColor
        {
            get { return twLimitForeColor ?? (TWLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == twLimitForeColor) return;
                twLimitForeColor = value;
                OnPropertyChanged("TWLimitForeColor");
            }
        }
        Color? twLimitForeColor = null;
        public Color TWLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.Time.Warning.Reached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return WARN_LIM_FIELDCOLOR;
                }
            }
        }

        public bool TSLimitChecked
        {
            get
            {
                return this.LimitSettings.Time.Stop.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    TSLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.Time.Stop.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("TSLimitChecked");
                }
            }
        }
        public Color TSLimitForeColor
        {
            get { return tsLimitForeColor ?? (TSLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == tsLimitForeColor) return;
                tsLimitForeColor = value;
                OnPropertyChanged("TSLimitForeColor");
            }
        }
        Color? tsLimitForeColor = null;
        public Color TSLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.Time.Stop.Reached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return STOP_LIM_FIELDCOLOR;
                }
            }
        }

        public bool BVMVWLimitChecked
        {
            get
            {
                return this.LimitSettings.CellVoltage.Warning.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    BVMVWLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.CellVoltage.Warning.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("BVMVWLimitChecked");
                }
            }
        }
        public Color BVMVWLimitForeColor
        {
            get { return bvmvwLimitForeColor ?? (BVMVWLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == bvmvwLimitForeColor) return;
                bvmvwLimitForeColor = value;
                OnPropertyChanged("BVMVWLimitForeColor");
            }
        }
        Color? bvmvwLimitForeColor = null;
        /// <summary>
        /// The cell limits read the session-level CellWarningReached and CellStopReached flags
        /// instead of Warning.Reached or Stop.Reached under CellVoltage.
        /// </summary>
        public Color BVMVWLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.CellWarningReached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return WARN_LIM_FIELDCOLOR;
                }
            }
        }

        public bool BVMVSLimitChecked
        {
            get
            {
                return this.LimitSettings.CellVoltage.Stop.Enabled;
            }
            set
            {
                if (NotStopped)
                {
                    BVMVSLimitForeColor = value ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR;
                    this.LimitSettings.CellVoltage.Stop.Enabled = value;
                }
                else
                {
                    OnPropertyChanged("BVMVSLimitChecked");
                }
            }
        }
        public Color BVMVSLimitForeColor
        {
            get { return bvmvsLimitForeColor ?? (BVMVSLimitChecked ? ACTIVE_LIM_FORECOLOR : DEACTIVE_LIM_FORECOLOR); }
            set
            {
                if (value == bvmvsLimitForeColor) return;
                bvmvsLimitForeColor = value;
                OnPropertyChanged("BVMVSLimitForeColor");
            }
        }
        Color? bvmvsLimitForeColor = null;
        public Color BVMVSLimitFieldColor
        {
            get
            {
                if (!EltatixLogic.CurrentSession.LimitSettings.CellStopReached)
                {
                    return REGULAR_LIM_FIELDCOLOR;
                }
                else
                {
                    return STOP_LIM_FIELDCOLOR;
                }
            }
        }
        
        
        

        // Available
        public bool VWLimitAvail
        {
            // Availability is read through the limitSettings field and is re-raised under the
            // *LimitAvail names when a LIM_*_Available property changes.
            get { return limitSettings.Voltage.Warning.Available; }
        }
        public bool VSLimitAvail
        {
            get { return limitSettings.Voltage.Stop.Available; }
        }
        public bool CWLimitAvail
        {
            get { return limitSettings.Capacity.Warning.Available; }
        }
        public bool CSLimitAvail
        {
            get { return limitSettings.Capacity.Stop.Available; }
        }
        public bool TWLimitAvail
        {
            get { return limitSettings.Time.Warning.Available; }
        }
        public bool TSLimitAvail
        {
            get { return limitSettings.Time.Stop.Available; }
        }
        public bool BVMVWLimitAvail
        {
            get { return limitSettings.CellVoltage.Warning.Available; }
        }
        public bool BVMVSLimitAvail
        {
            get { return limitSettings.CellVoltage.Stop.Available; }
        }

        #endregion

        #region Test result module

        /// <summary>
        /// Formats the start timestamp as year-month-day and 24-hour time with SetCulture. "----"
        /// stands in while no start is recorded.
        /// </summary>
        public string StartDateTime
        {
            get
            {
                if (TestResult.TestStartDateTime != null)
                {
                    return string.Format(this.SetCulture, "{0:yyyy-MM-dd HH:mm:ss}", TestResult.TestStartDateTime);
                }

                return EMPTY_DATETIME;
            }
        }

        /// <summary>
        /// Shows "--" before the test starts and while the total is zero. Hours are total hours, so
        /// they pass 24: 1 day, 2 h, 3 min and 4 s shows as "26:03:04".
        /// </summary>
        public string Duration
        {
            get
            {
                if (NotStarted)
                    return EMPTY_VALUE_1;
                var dur = EltatixLogic.TestTimeTotal;
                if (dur != TimeSpan.Zero)
                {
                    return String.Format(this.SetCulture, "{0:00}:{1:D2}:{2:D2}", (int)dur.TotalHours, dur.Minutes, dur.Seconds);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
        }

        /// <summary>
        /// Paused time with a separate day count once a day is exceeded. For example, 1 day, 2 h, 3
        /// min and 4 s shows as "1 02:03:04", and 2 h, 3 min and 4 s shows as "02:03:04". Zero or
        /// not started shows "--".
        /// </summary>
        public string PausedTime
        {
            get
            {
                if (NotStarted)
                    return EMPTY_VALUE_1;
                var dur = EltatixLogic.PausedTimeTotal;
                if (dur.Days > 0)
                {
                    if (dur != TimeSpan.Zero)
                    {
                        return string.Format(this.SetCulture, "{0:0} {1:D2}:{2:D2}:{3:D2}", dur.Days, dur.Hours, dur.Minutes, dur.Seconds);
                    }
                    else
                    {
                        return EMPTY_VALUE_1;
                    }
                }
                else
                {
                    if (dur != TimeSpan.Zero)
                    {
                        return String.Format(this.SetCulture, "{0:D2}:{1:D2}:{2:D2}", dur.Hours, dur.Minutes, dur.Seconds);
                    }
                    else
                    {
                        return EMPTY_VALUE_1;
                    }
                }
            }
        }

        /// <summary>
        /// Edits the logic's NominalTime directly. The logic raises both NominalDuration and
        /// NominalTime, which recompute the correction factor.
        /// </summary>
        public TimeSpan NominalDuration
        {
            get { return EltatixLogic.NominalTime; }
            set { EltatixLogic.NominalTime = value; }
        }

        /// <summary>
        /// Reading the capacity first recomputes the corrected capacity, which happens only when
        /// STOPPED, then formats the measured end capacity or returns "--".
        /// </summary>
        public string Capacity
        {
            get
            {
                this.CalcCorrectedCapacity();

                if (TestResult.EndMeasuredCapacity != null)
                {
                    return String.Format(this.SetCulture, CapacityResolutionFormat, TestResult.EndMeasuredCapacity);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
        }
        /// <summary>
        /// Formats the logic's nominal capacity, or "--" when it is null.
        /// </summary>
        public string NominalCapacity
        {
            get
            {
                if (EltatixLogic.NominalCapacity != null)
                {
                    return String.Format(this.SetCulture, CapacityResolutionFormat, EltatixLogic.NominalCapacity);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
            // Null or "--" is ignored. Parsing uses SetCulture, so with a comma-decimal culture
            // "12,5" stores 12.5. Text that does not parse makes double.Parse throw a
            // FormatException.
            set
            {
                if (value == null || value == EMPTY_VALUE_1) return;
                // The nominal capacity is written only while the after-test time correction flag
                // is off. Otherwise the input is dropped without a message.
                if (!this.TimeCorrectionAfterTestEnabled)
                {
                    EltatixLogic.NominalCapacity = double.Parse(value, this.SetCulture);
                }
            }
        }

        /// <summary>
        /// Shows "--" when no corrected capacity exists or it is zero. It also shows "--" when no
        /// temperature is known and the method is neither Time_Manual nor IEEE_Time.
        /// </summary>
        public string CorrectedCapacity
        {
            get
            {
                if ((TestResult.CorrectedCapacity is null || TestResult.CorrectedCapacity == 0))
                {
                    return EMPTY_VALUE_1;
                }
                else if (EltatixLogic.Temperature == null &&
                    this.CorrectionMethod != MethodSettings.CorrectionType.Time_Manual &&
                    this.CorrectionMethod != MethodSettings.CorrectionType.IEEE_Time)
                {
                    return EMPTY_VALUE_1;
                }

                return String.Format(this.SetCulture, CapacityResolutionFormat, TestResult.CorrectedCapacity);
            }
        }

        /// <summary>
        /// Shows "--" when the corrected capacity is missing or zero, or when the percentage is
        /// null. Otherwise it is formatted with the capacity resolution.
        /// </summary>
        public string CorrectedCapacityPercent
        {
            get
            {
                if ((TestResult.CorrectedCapacity is null || TestResult.CorrectedCapacity == 0))
                {
                    return EMPTY_VALUE_1;
                }

                double? ccp = TestResult.CorrectedCapacityPercent;
                if (ccp == null)
                    return EMPTY_VALUE_1;

                return String.Format(this.SetCulture, CapacityResolutionFormat, (double)ccp);
            }
        }

        /// <summary>
        /// A null temperature shows "--". A zero temperature also shows "--" when neither rate nor
        /// time compensation is on. Otherwise the value is rounded to a whole number, so 23.6 shows
        /// as "24".
        /// </summary>
        public string Temperature
        {
            get
            {
                if (EltatixLogic.Temperature is null)
                    return EMPTY_VALUE_1;

                if (!this.MethodSettings.RateCompensationEnabled && !this.MethodSettings.TimeCompensationEnabled &&
                    EltatixLogic.Temperature == 0)
                {
                    return EMPTY_VALUE_1;
                }
                return String.Format(this.SetCulture, "{0:0}", EltatixLogic.Temperature);
            }
            // Null or "--" leaves the temperature unchanged. Other text is parsed with SetCulture
            // and stored on the logic, whose Temperature event then recomputes the correction.
            set
            {
                if (value == null || value == EMPTY_VALUE_1) return;
                EltatixLogic.Temperature = double.Parse(value, this.SetCulture);
            }
        }

        /// <summary>
        /// The four voltage texts format their nullable result values with the 0.1 resolution
        /// format. Start and open voltage fall back to EMPTY_VALUE_2 instead of EMPTY_VALUE_1.
        /// </summary>
        public string EndVoltage
        {
            get
            {
                if (TestResult.EndVoltage != null)
                {
                    return String.Format(this.SetCulture, VoltageResolutionFormat, TestResult.EndVoltage);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
        }
        public string FloatVoltage
        {
            get
            {
                if (TestResult.FloatVoltage != null)
                {
                    return String.Format(this.SetCulture, VoltageResolutionFormat, TestResult.FloatVoltage);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
        }
        public string OpenTotalVoltage
        {
            get
            {
                if (TestResult.OpenVoltage != null)
                {
                    return String.Format(this.SetCulture, VoltageResolutionFormat, TestResult.OpenVoltage);
                }
                else
                {
                    return EMPTY_VALUE_2;
                }
            }
        }
        public string StartVoltage
        {
            get
            {
                if (TestResult.StartVoltage != null)
                {
                    return String.Format(this.SetCulture, VoltageResolutionFormat, TestResult.StartVoltage);
                }
                else
                {
                    return EMPTY_VALUE_2;
                }
            }
        }

        public string TestedBy
        {
            get
            {
                return this.TestResult.TestedBy;
            }
            set
            {
                this.TestResult.TestedBy = value;
            }
        }

        /// <summary>
        /// Unlike the other text setters, null or "--" here clears the logic's nominal value to
        /// null instead of leaving it unchanged.
        /// </summary>
        public string NominalValue
        {
            get
            {
                if (EltatixLogic.NominalValue != null)
                {
                    return String.Format(this.SetCulture, CurrentResolutionFormat, EltatixLogic.NominalValue);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
            set
            {
                if (value == null || value == EMPTY_VALUE_1)
                {
                    EltatixLogic.NominalValue = null;
                    return;
                }
                EltatixLogic.NominalValue = double.Parse(value, this.SetCulture);
            }
        }

        /// <summary>
        /// Called on every status change and on the null-name session replay. It is the only place
        /// that raises Duration, PausedTime, NominalDuration, NominalCapacity, Temperature, Comment
        /// and NominalValue.
        /// </summary>
        private void UpdateTestResults()
        {
            OnPropertyChanged("StartDateTime");
            OnPropertyChanged("Duration");
            OnPropertyChanged("PausedTime");
            OnPropertyChanged("NominalDuration");

            OnPropertyChanged("Capacity");
            OnPropertyChanged("NominalCapacity");
            OnPropertyChanged("CorrectedCapacity");
            OnPropertyChanged("CorrectedCapacityPercent");

            OnPropertyChanged("Temperature");
            OnPropertyChanged("EndVoltage");
            OnPropertyChanged("FloatVoltage");
            OnPropertyChanged("OpenTotalVoltage");
            OnPropertyChanged("StartVoltage");

            OnPropertyChanged("TestedBy");
            OnPropertyChanged("Comment");
            OnPropertyChanged("NominalValue");
        }

        /// <summary>
        /// Only a stopped test gets a corrected capacity. The logic receives the current correction
        /// method and the CorrectionFactor value, with 0 standing for none.
        /// </summary>
        public void CalcCorrectedCapacity()
        {
            if (this.Stopped)
            {
                EltatixLogic.CalcCorrectedCapacity(CorrectionMethod, CorrectionFactor);
            }
        }

        /// <summary>
        /// A null factor in the method settings reads as 0. Writing stores the value into
        /// MethodSettings.CorrectionFactor.
        /// </summary>
        public double CorrectionFactor
        {
            get
            {
                if (MethodSettings.CorrectionFactor == null)
                {
                    return 0;
                }
                else
                {
                    return (double)MethodSettings.CorrectionFactor.Value;
                }
            }
            set
            {
                MethodSettings.CorrectionFactor = value;
            }
        }

        /// <summary>
        /// Actual current is shown only when both the system-level temperature compensation and the
        /// method's rate compensation are on.
        /// </summary>
        public bool ActualCurrentVisible
        {
            get
            {
                return this.SystemSettings.TemperatureCompensationEnabled &&
                       this.MethodSettings.RateCompensationEnabled;
            }
        }

        /// <summary>
        /// Formats MethodSettings.ActuaIValue with the current resolution, or "--" when it is null.
        /// </summary>
        public string ActualCurrent
        {
            get
            {
                if (MethodSettings.ActuaIValue == null)
                {
                    return EMPTY_VALUE_1;
                }

                return String.Format(this.SetCulture, CurrentResolutionFormat, MethodSettings.ActuaIValue);
            }
        }

        /// <summary>
        /// Passes through to the method settings. A write raises CorrectionMethod there, which
        /// refreshes the compensation controls.
        /// </summary>
        public MethodSettings.CorrectionType CorrectionMethod
        {
            get
            {
                return this.MethodSettings.CorrectionMethod;
            }
            set
            {
                this.MethodSettings.CorrectionMethod = value;
            }
        }

        /// <summary>
        /// Numeric access to the temperature. A null temperature reads as 0, which is
        /// indistinguishable from a real 0.
        /// </summary>
        public double TemperatureValue
        {
            get
            {
                if (EltatixLogic.Temperature != null)
                    return (double)EltatixLogic.Temperature;

                return 0;
            }
            set
            {
                EltatixLogic.Temperature = value;
            }
        }

        /// <summary>
        /// The current factor is passed by ref as the starting point. GetCompensationFactor sets it
        /// from the correction method, the temperature in Celsius and the total test time, and the
        /// result is stored back through CorrectionFactor.
        /// </summary>
        public void GetCorrectionFactor()
        {
            var factor = this.CorrectionFactor;
            CompensationSettings.GetCompensationFactor(
                ref factor,
                MethodSettings.CorrectionMethod,
                (double)EltatixLogic.TemperatureCelciusValue,
                EltatixLogic.TestTimeTotal);
            this.CorrectionFactor = factor;
        }

        public int TempUnitIndex
        { get { return EltatixLogic.TempUnitIndex; } }
        /// <summary>
        /// Formats the logic's TempUnit with "{0:0}". A null unit shows "--", and a null assignment
        /// is ignored.
        /// </summary>
        public string TempUnit
        {
            get
            {
                if (EltatixLogic.TempUnit != null)
                    return String.Format(this.SetCulture, "{0:0}", EltatixLogic.TempUnit);

                return EMPTY_VALUE_1;
            }
            set
            {
                if (value == null) return;
                EltatixLogic.TempUnit = value;
            }
        }

        public string Comment
        {
            get { return EltatixLogic.Comments; }
            set { EltatixLogic.Comments = value; }
        }

        public string BatteryID
        {
            get { return Battery.BatteryID; }
            set { Battery.BatteryID = value; }
        }

        public string BatteryType
        {
            get { return Battery.BatteryType; }
            set { Battery.BatteryType = value; }
        }

        public string BatteryManufacturer
        {
            get { return Battery.BatteryManufacturer; }
            set { Battery.BatteryManufacturer = value; }
        }

        /// <summary>
        /// Null shows "--". Input is parsed as an integer with SetCulture, so "12" stores 12, while
        /// "12.5" makes int.Parse throw a FormatException.
        /// </summary>
        public string NrOfCells
        {
            get
            {
                if (Battery.NrOfCells != null)
                {
                    return String.Format(this.SetCulture, "{0:0}", Battery.NrOfCells);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
            set
            {
                if (value == null || value == EMPTY_VALUE_1) return;
                // Null or "--" is ignored. Other text must parse as an integer.
                Battery.NrOfCells = int.Parse(value, this.SetCulture);
            }
        }
        public string CellVoltage
        {
            get
            {
                if (Battery.CellVoltage != null)
                {
                    return String.Format(this.SetCulture, CellVoltageResolutionFormat, Battery.CellVoltage);
                }
                else
                {
                    return EMPTY_VALUE_1;
                }
            }
            set
            {
                if (value == null || value == EMPTY_VALUE_1) return;
                Battery.CellVoltage = double.Parse(value, this.SetCulture);
            }
        }
        /// <summary>
        /// Multiplies the nullable cell voltage by the nullable cell count. For example, 2.0 V and
        /// 12 cells give 24.0. If either is null the product is null, and String.Format writes an
        /// empty string for it.
        /// </summary>
        public string TotalVoltage
        {
            get
            {
                return String.Format(this.SetCulture, CellVoltageResolutionFormat, new object[] { Battery.CellVoltage * Battery.NrOfCells });
            }
        }
        /// <summary>
        /// The four ID fields read and write the session's ID slots 1 to 4. Their captions,
        /// ID1Label to ID4Label, come from SystemSettings.ID1 to ID4.
        /// </summary>
        public string IDField1
        {
            get
            {
                return CurrentSession.GetIdField(1);
            }
            set
            {
                CurrentSession.SetIdField(1, value);
            }
        }
        public string IDField2
        {
            get
            {
                return CurrentSession.GetIdField(2);
            }
            set
            {
                CurrentSession.SetIdField(2, value);
            }
        }
        public string IDField3
        {
            get
            {
                return CurrentSession.GetIdField(3);
            }
            set
            {
                CurrentSession.SetIdField(3, value);
            }
        }
        public string IDField4
        {
            get
            {
                return CurrentSession.GetIdField(4);
            }
            set
            {
                CurrentSession.SetIdField(4, value);
            }
        }
        public string ID1Label
        {
            get
            {
                return SystemSettings.ID1;
            }
            set
            {
                SystemSettings.ID1 = value;
            }
        }
        public string ID2Label
        {
            get
            {
                return SystemSettings.ID2;
            }
            set
            {
                SystemSettings.ID2 = value;
            }
        }
        public string ID3Label
        {
            get
            {
                return SystemSettings.ID3;
            }
            set
            {
                SystemSettings.ID3 = value;
            }
        }
        public string ID4Label
        {
            get
            {
                return SystemSettings.ID4;
            }
            set
            {
                SystemSettings.ID4 = value;
            }
        }
        #endregion

        #region Testing buttons/Owner textboxes

        /// <summary>
        /// Raises SelectedMethod on every assignment, even with the same value. It is set from the
        /// method settings handler whenever TestMethod changes or is replayed.
        /// </summary>
        public TestMethod SelectedMethod
        {
            get { return selectedMethod; }
            set
            {
                selectedMethod = value;
                OnPropertyChanged("SelectedMethod");
            }
        }

        /// <summary>
        /// Every method except V_LOGG has a set value to enter.
        /// </summary>
        public bool TestMethodHasSetValue
        {
            get { return SelectedMethod != TestMethod.V_LOGG; }
        }

        /// <summary>
        /// Reading the value also sets TestValueNumBoxEnabled to NotStoppedAndLoaded, so the box is
        /// editable only for a loaded test that is not stopped.
        /// </summary>
        public decimal IValue
        {
            get
            {
                // The double is cast to decimal, which throws OverflowException for NaN, infinity
                // or values beyond the decimal range.
                this.TestValueNumBoxEnabled = NotStoppedAndLoaded;
                return (decimal)MethodSettings.I;
            }
            set
            {
                MethodSettings.I = (double)value;
            }
        }
        public decimal PValue
        {
            get
            {
                this.TestValueNumBoxEnabled = this.NotStoppedAndLoaded;
                return (decimal)MethodSettings.P;
            }
            set
            {
                MethodSettings.P = (double)value;
            }
        }
        public decimal RValue
        {
            get
            {
                this.TestValueNumBoxEnabled = this.NotStoppedAndLoaded;
                return (decimal)MethodSettings.R;
            }
            set
            {
                MethodSettings.R = (double)value;
            }
        }
        /// <summary>
        /// Shown scaled by 100. For example, D 0.25 shows as 25, and entering 40 stores 0.4.
        /// </summary>
        public decimal DValue
        {
            get
            {
                this.TestValueNumBoxEnabled = this.NotStoppedAndLoaded;
                return (decimal)(MethodSettings.D * 100);
            }
            set
            {
                MethodSettings.D = (double)(value / 100);
            }
        }
        /// <summary>
        /// Profiles have no single set value, so reading this disables the value box and returns
        /// "--".
        /// </summary>
        public string ProfValue
        {
            get
            {
                this.TestValueNumBoxEnabled = false;
                return EMPTY_VALUE_1;
            }
        }

        /// <summary>
        /// The setter skips unchanged values, so the repeated writes from the value getters raise
        /// TestValueNumBoxEnabled only when the result flips.
        /// </summary>
        public bool TestValueNumBoxEnabled
        {
            get { return testValueNumBoxEnabled; }
            set
            {
                if (value == testValueNumBoxEnabled) return;
                testValueNumBoxEnabled = value;
                OnPropertyChanged("TestValueNumBoxEnabled");
            }
        }

        /// <summary>
        /// Sets enablement to NotStopped, then raises ProfValue. Any reader of ProfValue sets the
        /// box back to disabled, and readers of IValue and the others set it to
        /// NotStoppedAndLoaded.
        /// </summary>
        private void UpdateTestValueBoxByStatus()
        {
            TestValueNumBoxEnabled = NotStopped;
            OnPropertyChanged("ProfValue");
        }
        #endregion

        #region Status.

        /// <summary>
        /// CurrentStatus and the flags below all read CurrentSession.Status on each access, so they
        /// throw while CurrentSession is null.
        /// </summary>
        public STATUS CurrentStatus
        {
            get { return this.CurrentSession.Status; }
        }

        public REASON CurrentReason
        {
            get { return this.CurrentSession.Reason; }
        }

        public Boolean NotLoaded
        {
            get
            {
                if (this.CurrentStatus != STATUS.NOTLOADED)
                    return false;
                return true;
            }
        }

        public Boolean Loaded
        {
            get
            {
                return !this.NotLoaded;
            }
        }

        /// <summary>
        /// True only when the status is neither STOPPED nor NOTLOADED.
        /// </summary>
        public Boolean NotStoppedAndLoaded
        {
            get
            {
                if (!this.NotStopped || !this.Loaded)
                    return false;
                return true;
            }
        }

        public Boolean NotStarted
        {
            get
            {
                if (this.CurrentStatus != STATUS.NOTSTARTED)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Profile steps are editable only for PROFILE_I or PROFILE_P, and only before the test
        /// starts.
        /// </summary>
        public Boolean ProfStepsEnabled
        {
            get
            {
                if (this.MethodSettings.TestMethod == TestMethod.PROFILE_I ||
                    this.MethodSettings.TestMethod == TestMethod.PROFILE_P)
                {
                    if (this.CurrentStatus != STATUS.NOTSTARTED)
                        return false;
                    return true;
                }
                return false;
            }
        }

        public Boolean NotStartedORStopped
        {
            get
            {
                if (this.CurrentStatus != STATUS.NOTSTARTED && this.CurrentStatus != STATUS.STOPPED)
                    return false;
                return true;
            }
        }

        public Boolean NotStartedORPaused
        {
            get
            {
                if (this.CurrentStatus != STATUS.NOTSTARTED && this.CurrentStatus != STATUS.PAUSED)
                    return false;
                return true;
            }
        }

        public Boolean NotStartedORRunning
        {
            get
            {
                if (this.CurrentStatus != STATUS.NOTSTARTED && this.CurrentStatus != STATUS.RUNNING)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// These combined flags accept a status when it equals any of the listed values. NotLoaded
        /// stands for STATUS.NOTLOADED.
        /// </summary>
        public Boolean NotStartedORRunningOrNotLoaded
        {
            get
            {
                if (this.CurrentStatus != STATUS.NOTSTARTED && this.CurrentStatus != STATUS.RUNNING && !this.NotLoaded)
                    return false;
                return true;
            }
        }

        public Boolean PausedORStopped
        {
            get
            {
                if (this.CurrentStatus != STATUS.PAUSED && this.CurrentStatus != STATUS.STOPPED)
                    return false;
                return true;
            }
        }

        public Boolean PausedORStoppedOrNotLoaded
        {
            get
            {
                if (this.CurrentStatus != STATUS.PAUSED && this.CurrentStatus != STATUS.STOPPED && !this.NotLoaded)
                    return false;
                return true;
            }
        }

        public Boolean Started
        {
            get
            {
                return !this.NotStarted;
            }
        }

        public Boolean Paused
        {
            get
            {
                if (this.CurrentStatus != STATUS.PAUSED)
                    return false;
                return true;
            }
        }

        public Boolean NotPaused
        {
            get { return !this.Paused; }
        }

        public Boolean Stopped
        {
            get
            {
                if (this.CurrentStatus != STATUS.STOPPED)
                    return false;
                return true;
            }
        }

        public Boolean NotStopped
        {
            get { return !this.Stopped; }
        }

        public Boolean Running
        {
            get
            {
                if (this.CurrentStatus != STATUS.RUNNING)
                    return false;
                return true;
            }
        }

        public Boolean NotRunning
        {
            get { return !this.Running; }
        }

        /// <summary>
        /// The five Test* flags are read from the logic. NotifyMainButtons re-raises
        /// TestStartVisible, TestStartable, TestCreatable, TestStoppable and TestPauseable.
        /// </summary>
        public Boolean TestStartVisible
        {
            get { return this.EltatixLogic.TestStartVisible; }
        }

        public Boolean TestStartable
        {
            get { return this.EltatixLogic.TestStartable; }
        }

        public Boolean TestCreatable
        {
            get { return this.EltatixLogic.TestCreatable; }
        }

        public Boolean TestStoppable
        {
            get { return this.EltatixLogic.TestStoppable; }
        }

        public Boolean TestPauseable
        {
            get { return this.EltatixLogic.TestPauseable; }
        }

        /// <summary>
        /// Re-raises the flags that drive the main test buttons. It runs on notification, status
        /// and error events.
        /// </summary>
        private void NotifyMainButtons()
        {
            this.OnPropertyChanged("Stopped");
            this.OnPropertyChanged("TestCreatable");
            this.OnPropertyChanged("NotStopped");
            this.OnPropertyChanged("TestStartVisible");
            this.OnPropertyChanged("TestStartable");
            this.OnPropertyChanged("NotStartedORRunning");
            this.OnPropertyChanged("TestPauseable");
            this.OnPropertyChanged("PausedORStopped");
            this.OnPropertyChanged("TestStoppable");
            this.OnPropertyChanged("NotStartedORStopped");
            this.OnPropertyChanged("NotStarted");
        }
        #endregion

        #region Status controll module

        /// <summary>
        /// The three status colours have private setters that skip unchanged values. They are
        /// changed only by the Set*Colors helpers, which StatusControlText calls.
        /// </summary>
        public Color StatusControlForeColor
        {
            get
            {
                return this.statusControlForeColor;
            }
            private set
            {
                if (value == this.statusControlForeColor) return;
                this.statusControlForeColor = value;
                this.OnPropertyChanged("StatusControlForeColor");
            }
        }

        public Color StatusControlBackColor
        {
            get
            {
                return this.statusControlBackColor;
            }
            private set
            {
                if (value == this.statusControlBackColor) return;
                this.statusControlBackColor = value;
                this.OnPropertyChanged("StatusControlBackColor");
            }
        }

        public Color StatusControlBackColorGrad
        {
            get
            {
                return this.statusControlBackColorGrad;
            }
            private set
            {
                if (value == this.statusControlBackColorGrad) return;
                this.statusControlBackColorGrad = value;
                this.OnPropertyChanged("StatusControlBackColorGrad");
            }
        }

        /// <summary>
        /// Applies the limit-reached colour set: red text on yellow.
        /// </summary>
        private void SetLimitWarningColors()
        {
            this.StatusControlForeColor = LayoutSettings.TRAFFIC_RED;
            this.StatusControlBackColor = LayoutSettings.TRAFFIC_YELLOW;
            this.StatusControlBackColorGrad = Color.FromArgb(255, 230, 0);
        }

        private void SetStopColors()
        {
            this.StatusControlForeColor = LayoutSettings.TRAFFIC_WHITE;
            this.StatusControlBackColor = LayoutSettings.TRAFFIC_RED;
            this.StatusControlBackColorGrad = LayoutSettings.TRAFFIC_RED_LIGHT;
        }

        private void SetRegularColors()
        {
            this.StatusControlForeColor = LayoutSettings.TRAFFIC_WHITE;
            this.StatusControlBackColor = LayoutSettings.TRAFFIC_BLUE;
            this.StatusControlBackColorGrad = LayoutSettings.TRAFFIC_BLUE_LIGHT;
        }

        /// <summary>
        /// Reads the logic's AttentionSignal. It is re-raised as Buzzing when AttentionSignal
        /// changes or on a full refresh.
        /// </summary>
        public bool Buzzing { get { return this.eltatixLogic.AttentionSignal; } }

        /// <summary>
        /// A null notification gives empty text and leaves the colours as they were.
        /// </summary>
        public string StatusControlText
        {
            get
            {
                if (this.EltatixLogic.Notification is null)
                {
                    return string.Empty;
                }

                var note = this.EltatixLogic.Notification;
                // LimitReached is tested first, so a limit notification that also caused a pause
                // gets the limit colours. An error, or any other notification that caused a pause,
                // gets the stop colours, and everything else gets the regular colours.
                if (note.Type == NotificationType.LimitReached)
                {
                    this.SetLimitWarningColors();
                }
                else if (note.Type == NotificationType.Error || note.CausedPause)
                {
                    this.SetStopColors();
                }
                else
                {
                    this.SetRegularColors();
                }

                // A notification that caused a pause is prefixed with the translated Paused text
                // and ": ". The message arguments are passed only when Argc is non-zero.
                try
                {
                    string ret =
                        (note.CausedPause ? StatusMsg.Text(MsgID.Paused) + ": " : "") +
                        (note.Argc == 0 ? StatusMsg.Text(note.Msg) : StatusMsg.Text(note.Msg, note.Args));
                    return ret;
                }
                catch (Exception e)
                {
                    // A failure while building the text is logged at ERROR level and shown as
                    // "????", so the status panel still renders.
                    Logg(Logger.LogLevel.ERROR, "StatusControlText: " + e.Message);
                    return "????";
                }
            }
        }

        private string pausedTimeText = string.Empty;
        /// <summary>
        /// Cached display strings for the status bar. The private setters skip unchanged text, and
        /// the Update* methods rebuild them on PausedTimeTotal and TestTimeTotal changes.
        /// </summary>
        public string PausedTimeText
        {
            get
            {
                return this.pausedTimeText;
            }
            private set
            {
                if (value == this.pausedTimeText) return;
                this.pausedTimeText = value;
                this.OnPropertyChanged("PausedTimeText");
            }
        }

        /// <summary>
        /// Uses total hours with a leading space. For example, 90061 s is 25 h, 1 min and 1 s,
        /// which gives " 25:01:01".
        /// </summary>
        private void UpdatePausedTimeText()
        {
            var dur = EltatixLogic.PausedTimeTotal;
            PausedTimeText = string.Format(this.SetCulture, " {0:00}:{1:D2}:{2:D2}", (int)dur.TotalHours, dur.Minutes, dur.Seconds);
        }

        string testTimeText = string.Empty;
        public string TestTimeText
        {
            get
            {
                return testTimeText;
            }
            private set
            {
                if (value == testTimeText) return;
                testTimeText = value;
                this.OnPropertyChanged("TestTimeText");
            }
        }

        /// <summary>
        /// Public, so it can also be called from outside. It uses the same " HH:MM:SS" total-hours
        /// layout as UpdatePausedTimeText.
        /// </summary>
        public void UpdateTestTimeText()
        {
            var dur = EltatixLogic.TestTimeTotal;
            TestTimeText = String.Format(this.SetCulture, " {0:00}:{1:D2}:{2:D2}",
                    (int)dur.TotalHours,
                    dur.Minutes,
                    dur.Seconds);
        }
        #endregion

        #region Battery voltage and fan control module
        /// <summary>
        /// Chosen by whether the status is STOPPED. It is re-raised on every status change.
        /// </summary>
        public string EditButtonText
        {
            get { return Stopped ? EDITBUTTON_TEXT_EDIT : EDITBUTTON_TEXT_LOCK; }
        }

        /// <summary>
        /// Gets the Full text for the Battery voltage display.
        /// </summary>
        public string CurrentVoltageIndicationText
        {
            // Builds two lines joined by "\r\n": the battery voltage with "V", then the source
            // prefix and the discharge current with "A". Each null value becomes "--". With the
            // default texts, both null and an internal source give "-- V\r\nInt -- A".
            get
            {
                double? val = EltatixLogic.BatteryVoltageIndication;
                string valStr = val == null ? EMPTY_VALUE_1 : String.Format(this.SetCulture, VoltageResolutionFormat, EltatixLogic.BatteryVoltageIndication);

                val = EltatixLogic.DischargeCurrentIndication;
                string curStr = val == null ? EMPTY_VALUE_1 : String.Format(this.SetCulture, CurrentResolutionFormat, EltatixLogic.DischargeCurrentIndication);

                string text1 = valStr + " " + VOLTAGE_UNIT;
                // ShuntPictureOn decides the prefix, so the text changes when
                // SystemSettings.ISource changes. The system settings handler re-raises this
                // property then.
                string text2 = this.ShuntPictureOn ? EXTERNAL_INDICATION + " " + curStr + " " + CURRENT_UNIT : INTERNAL_INDICATION + " " + curStr + " " + CURRENT_UNIT;
                return text1 + "\r\n" + text2;
            }
        }

        /// <summary>
        /// True only for EltatixSource.External. Every other source value counts as internal.
        /// </summary>
        public bool ShuntPictureOn
        {
            get
            {
                switch (SystemSettings.ISource)
                {
                    case EltatixSource.External:
                        return true;
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// BuzzerSilent and FanControlManualMode pass through to the logic. The logic handler
        /// re-raises them under the same names.
        /// </summary>
        public bool BuzzerSilent
        {
            get { return this.EltatixLogic.BuzzerSilent; }
            set { this.EltatixLogic.BuzzerSilent = value; }
        }
        public bool FanControlManualMode
        {
            get { return this.EltatixLogic.FanControlManualMode; }
            set { this.EltatixLogic.FanControlManualMode = value; }
        }

        /// <summary>
        /// Maps the session's loading code to a progress text: U, I, Q, R and P name the data being
        /// loaded. An empty string means done, null means loading has not yet reported a type, and
        /// any other code gives an empty text.
        /// </summary>
        public string LoadingDataTranslatedText
        {
            get
            {
                switch (this.CurrentSession.LoadingDataType)
                {
                    case "U":
                        return FormBatteryViewModel.LOADING_TEXT_VOLTAGE_DATA;
                    case "I":
                        return FormBatteryViewModel.LOADING_TEXT_CURRENT_DATA;
                    case "Q":
                        return FormBatteryViewModel.LOADING_TEXT_CAPACITY_DATA;
                    case "R":
                        return FormBatteryViewModel.LOADING_TEXT_RESISTANCE_DATA;
                    case "P":
                        return FormBatteryViewModel.LOADING_TEXT_POWER_DATA;
                    // An empty code returns the done text, while null breaks out of the switch and
                    // falls through to the start text below.
                    case "":
                        return FormBatteryViewModel.LOADING_TEXT_DONE;
                    case null:
                        break;
                    default:
                        return string.Empty;
                }
                return FormBatteryViewModel.LOADING_TEXT_START;
            }
        }

        public string LoadingDataText { get { return this.LoadingDataTranslatedText; } }
        /// <summary>
        /// Counts the sample data types with a literal " of ". For example, 2 and 5 give "2 of 5".
        /// </summary>
        public string LoadingSampleType
        {
            get
            {
                return this.CurrentSession.LoadingSampleType.ToString(this.SetCulture) +
                       " of " + this.CurrentSession.TotalSavedSampleDataTypes.ToString(this.SetCulture);
            }
        }
        public int LoadedDataPercentageValue { get { return this.CurrentSession.LoadedDataPercentage; } }
        /// <summary>
        /// Appends " %" to the loaded percentage. For example, 40 gives "40 %". It is re-raised
        /// together with LoadedDataPercentageValue.
        /// </summary>
        public string LoadedDataPercentageText { get { return this.CurrentSession.LoadedDataPercentage.ToString(this.SetCulture) + " %"; } }
        #endregion

        /// <summary>
        /// Passes through to SystemSettings. The system settings handler re-raises ProfileAutoLoop
        /// on change or on a full refresh.
        /// </summary>
        public bool ProfileAutoLoop
        {
            get { return this.SystemSettings.ProfileAutoLoop; }
            set { this.SystemSettings.ProfileAutoLoop = value; }
        }
        
    }
}

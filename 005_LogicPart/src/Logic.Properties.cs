/*
 * Holds Logic's constants, backing fields and bindable properties. Most result and setup values
 * live in WS.Results and WS.TestSetup, keyed by the string constants here; getters read the
 * workspace, and setters write it back and raise change events. Elapsed times are cached in
 * milliseconds and reloaded from the workspace when stopped. Start and stop availability is
 * derived from session status, the stored test count and a fresh hardware status read. Corrected
 * capacity comes from the compensation helpers.
 */
using System;
using System.ComponentModel;
using System.Threading;
using HardwareAbstractionLayer;
using LogicPart.Model;
using Evlevex;

namespace LogicPart
{
    public partial class Logic
    {
        
        #region Fields (41) 
        /// <summary>
        /// The test clock period, in milliseconds.
        /// </summary>
        public const int TestClockTimerInterval = 1000;

        public const string COMMENTS = "Comments";
        private const string CORR_CAPACITY = "Corrected_Capacity";
        public const string DISCHARGE_T = "Discharge_Time";
        public const string END_VOLTAGE = "EndVoltage";
        private const string FLOAT_VOLTAGE = "FloatVoltage";
        public const string END_MEASURED_CAPACITY = "MeasuredCapacity";
        private const string OPENTOT_VOLTAGE = "OpenTotalVoltage";
        private const string PAUSED_T = "Paused_Time";
        public const string START_DATETIME = "StartTime";
        
        public const string START_VOLTAGE = "StartVoltage";
        public const string TEMPERATURE = "Temperature";
        public const string TESTED_BY = "Tested_by";
        
        public const string NOM_CURRENT = "Nominal_Current";
        public const string NOM_POWER = "Nominal_Power";
        public const string NOM_DURATION = "Nominal_Duration";
        public const string COMP_DURATION = "Compensated_Duration";
        private const string NOM_CAPACITY = "Nominal_Capacity";

        public const string TEMP_UNIT_C = "C";
        public const string TEMP_UNIT_F = "F";

        public const string NOTIFICATION = "Notification";
        
        public const decimal RESOLUTION_VOLTAGE = 0.1M;
        public const decimal RESOLUTION_CELLVOLTAGE = 0.001M;
        public const decimal RESOLUTION_CELLVOLTAGE_BATTAB = 0.01M;
        public const decimal RESOLUTION_CAPACITY = 0.1M;
        public const decimal RESOLUTION_CURRENT = 0.1M;

        private const string logMod = "Logic";
        public const string HAL_STATUS_FLAG = "HalStatusFlag";
        public const string UNEXPECTED_OFF = "UnexpectedOFF";
        public const string PAUSE_REQUEST = "PauseRequest";
        public const string POS_CELL_ORDER = "PosCellOrder";

        private SystemSettings systemSettings;
        private TestSession currentSession;
        private ProfileProcess profileProcess;

        private IEltatixHal m_IEltatixHal;
        private System.Threading.Timer TClock;
        private bool InTestClockTick;
        /// <summary>
        /// Running time in milliseconds before the current run, and the TickCount value when that
        /// run began.
        /// </summary>
        private int TestTimeAccumulated = 0;
        private int TestTimeOffset = 0;
        /// <summary>
        /// The same pair for paused time.
        /// </summary>
        private int PausedTimeAccumulated = 0;
        private int PauseTimeOffset = 0;
        private bool externalVoltageOn;
        private bool currentVoltageIndicate;
        private Logic.HalStatusFlags halStatusFlag;
        private Logic.EltatixErrors eltatixError;
        public LogicPart.Model.BvmCtrl BvmCtrl;
        /// <summary>
        /// Set by TestSessionInterrupted; until then the tick neither fetches samples nor advances
        /// time.
        /// </summary>
        private bool INIT_COMPLETE = false;
        private bool TestInterrupted = false;
        /// <summary>
        /// A value of -1 means not loaded yet, which makes the getter reload it from WS.Results.
        /// </summary>
        private int msTestTimeTotal = -1;
        private int msPausedTimeTotal = -1;
        /// <summary>
        /// false means not loaded, true means loaded but not handled, and null means the tick has
        /// handled it.
        /// </summary>
        private bool? formLoadedFlag = false;
        /// <summary>
        /// Set by TempUnit so that the next Temperature write does not rewrite the stored value.
        /// </summary>
        private bool tempUnitChanged = false;
        private string tempUnit = TEMP_UNIT_C;
        private Notificator Notificator;
        private int MaxAllowedTestsInStorage = 50;
        /// <summary>
        /// A value of -1 means not counted yet; StorageStatus and NewTest fetch the real count.
        /// </summary>
        private int SamplesInStorage = -1;
        private int nrOfTestsInStorage = -1;
        private REASON pauseRequest;

        private bool notConnected;
        private bool t2mTooHigh;
        private bool wrongPolarity;
        private bool wrongPolarityExt;
        private bool fanRecalibrationNeeded;
        private bool fanBlockedError;
        private bool overVoltage;
        private bool vcmVintDiff;
        private bool heatProtection;
        private bool lostbards;
        private bool emergencystop;
        private bool fanerror;
        private bool overtemp;
        private bool tempswitchopen;
        private bool postfailed;
        private bool lostclamp;
        private bool overpower;
        private bool overduty;
        private bool calcError;
        private bool lostextvolt;
        private bool wdtimeout;

        #endregion 
        #region Properties (80) 

        public bool DisableInterrupt
        {
            get { return disableHwEventsAndSampling; }
            // The same value is sent to the Sampler, so a single switch stops both the ticks and
            // hardware sampling.
            set { Sampler.IgnoreHW = disableHwEventsAndSampling = value; }
        }

        public string Notifications
        {
            get; set;
        }
        
        private Evlevex.SafeT<Notification> notification = new Evlevex.SafeT<Notification>(null);

        public Notification Notification
        {
            get { return notification.Value; }
            internal set
            {
                // A null value is accepted only while a notification is shown, and a non-null one
                // only when it is marked Updated. The Updated mark is cleared on acceptance, so
                // the same object is not applied twice.
                if ((value == null && notification.Value != null)
                    || (value != null && value.Updated == true))
                {
                    notification.Value = value;
                    if (value != null) value.Updated = false;
                    if (notification.Value != null)
                        AttentionSignal = notification.Value.NeedConfirmation;
                    else
                        AttentionSignal = false;
                    // A notification that needs confirmation is logged as a user error and sounds
                    // the attention signal; any other is logged as a note.
                    Logger.LogLevel logLevel = AttentionSignal ? Logger.LogLevel.USER_ERROR : Logger.LogLevel.NOTE;
                    if (notification.Value != null)
                        Evlevex.Logger.Write(logMod, logLevel, notification.Value.Msg.ToString());
                    if (initializationDone) this.OnPropertyChanged(NOTIFICATION);
                }
            }
        }

        public void ConfirmNotification()
        {
            AttentionSignal = false;
            this.Notificator.Confirm();
        }

        public void ClearFanStatus()
        {
            m_IEltatixHal.ResetFanStatus();
        }

        /// <summary>
        /// Writes to storage only while RUNNING or PAUSED, or when forced, and never once storage
        /// is critical. SamplesInStorage is kept locally, so StorageStatus need not query the
        /// workspace each time.
        /// </summary>
        public void SaveSample(string parameter, int time, double value, bool forceSaving)
        {
            if (CurrentSession.Status == STATUS.RUNNING || CurrentSession.Status == STATUS.PAUSED
                || forceSaving)
            {
                if (!StorageCriticallyLow)
                {
                    WS.SaveSampel(parameter, time, value);
                    SamplesInStorage++;
                }

                // Finite values update InternalData even when storage is full, so the last known
                // values stay current.
                if (!double.IsInfinity(value) && !double.IsNaN(value))
                {
                    WS.InternalData[parameter] = value;
                }
            }
        }
        public void SaveSample(string parameter, int time, double value)
        {
            SaveSample(parameter, time, value, false);
        }

        void SystemSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, "ISource"))
            {
                // A current source change recomputes the method maximums and notifies the test
                // method.
                UpdateMaxTestSetValuesByISource(this.systemSettings.ISource, true);
            }
            if (e.PropertyName.Equals("PositiveCellOrder"))
            {
                PositiveCellOrder = systemSettings.PositiveCellOrder;
            }
        }

        public bool TestStartVisible
        {
            get
            {
                bool status = (CurrentSession.Status != STATUS.STOPPED);
                // With the initial count of -1, the test store counts as not full until it is
                // refreshed.
                bool testsFull = this.nrOfTestsInStorage >= MaxAllowedTestsInStorage;
                return status && !testsFull;
            }
        }

        public bool TestStartable
        {
            get
            {
                // A full test store blocks any start. Otherwise only the hardware flags listed
                // below block one; the other flags, such as OverPower, do not.
                bool testsFull = this.nrOfTestsInStorage >= MaxAllowedTestsInStorage;
                if (testsFull) { return false; }
                
                EltatixStatus status = this.HardwareStatus;
                bool err = status.EmergencyStop
                    || status.FanBlockedError
                    || status.FanError
                    || status.LostBoards
                    || status.OverTemp
                    || status.OverVoltage
                    || status.PostFailed
                    || status.T2MTooHigh
                    || status.TempSwitchOpen
                    || status.VcmLargerThanVint
                    || status.WrongPolarity
                    || status.WrongPolarityExt;

                switch (CurrentSession.MethodSettings.TestMethod)
                {
                    // V_LOGG ignores hardware state and needs only a PAUSED or NOTSTARTED session.
                    case TestMethod.V_LOGG:
                        return (CurrentSession.Status == STATUS.PAUSED)
                            || (CurrentSession.Status == STATUS.NOTSTARTED);
                    case TestMethod.CONST_I:
                        // A fresh constant-current start with rate compensation enabled also
                        // requires an actual current value.
                        return !err
                            && ((CurrentSession.Status == STATUS.PAUSED 
                                    && status.Connected && status.Ready
                                )
                                || (CurrentSession.Status == STATUS.NOTSTARTED 
                                    && status.Connected && status.Ready
                                    && ((!CurrentSession.MethodSettings.RateCompensationEnabled) 
                                            || (CurrentSession.MethodSettings.ActuaIValue!=null))
                                )
                            );
                    case TestMethod.CONST_P:
                    case TestMethod.CONST_R:
                    case TestMethod.PROFILE_I:
                    case TestMethod.PROFILE_P:
                        return !err
                            && ((CurrentSession.Status == STATUS.PAUSED
                                    && status.Connected && status.Ready
                                )
                                || (CurrentSession.Status == STATUS.NOTSTARTED 
                                    && status.Connected && status.Ready
                                )
                            );
                    // Any test method not listed can never start.
                    default:
                        return false;
                }
            }
        }
        public bool TestCreatable
        {
            get 
            {
                bool creatable = (CurrentSession.Status == STATUS.STOPPED);
                return creatable;
            }
        }

        public bool TestStoppable { get { return CurrentSession.Status == STATUS.PAUSED; } }
        public bool TestPauseable { get { return CurrentSession.Status == STATUS.RUNNING; } }

        public int StoppedByCell
        {
            get
            {
                var cellNumber = 0;
                var session = this.CurrentSession;
                if (session.Status == STATUS.PAUSED || session.Status == STATUS.STOPPED)
                {
                    // Only a cell-voltage stop carries a cell number, taken from the session
                    // details; any other reason gives 0.
                    if (session.Reason == REASON.CELLV_LIMIT && session.Details != string.Empty)
                    {
                        cellNumber = Convert.ToInt32(session.Details);
                    }
                }
                return cellNumber;
            }
        }
        public TimeSpan TestTimeTotal
        {
            get 
            {
                // While stopped, the value is always reread from the workspace, so an opened test
                // shows its stored discharge time.
                if (this.msTestTimeTotal < 0 || CurrentSession.Status == STATUS.STOPPED)
                {
                    TimeSpan discharge_T = (TimeSpan)(WS.Results[DISCHARGE_T] ?? TimeSpan.Zero);
                    this.msTestTimeTotal = (int)discharge_T.TotalMilliseconds;
                }
                return TimeSpan.FromMilliseconds(this.msTestTimeTotal);
            }
            set
            {
                this.msTestTimeTotal = (int)value.TotalMilliseconds;
                WS.Results[DISCHARGE_T] = value;
                // Checking the time limit here can raise LIM_T_SR, which makes
                // LimitSettings_PropertyChanged request a TIME_LIMIT pause.
                CurrentSession.LimitSettings.CheckTimeLimits(TestTimeTotal);
                this.OnPropertyChanged("TestTimeTotal");
            }
        }
        public TimeSpan PausedTimeTotal
        {
            get
            {
                if (this.msPausedTimeTotal < 0 || CurrentSession.Status == STATUS.STOPPED)
                {
                    TimeSpan paused_T = (TimeSpan)(WS.Results[PAUSED_T] ?? TimeSpan.Zero);
                    this.msPausedTimeTotal = (int)paused_T.TotalMilliseconds;
                }
                return TimeSpan.FromMilliseconds(this.msPausedTimeTotal);
            }
            set
            {
                var z = 0;
                // Any exception from the workspace write or the change event is caught and
                // discarded, so callers such as the tick never see it.
                try
                {
                    this.msPausedTimeTotal = (int)value.TotalMilliseconds;
                    z++;
                    WS.Results[PAUSED_T] = value;
                    z++;
                    this.OnPropertyChanged("PausedTimeTotal");
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
        }

        public double? Temperature
        {
            get
            {
                // Stored in Celsius and converted only for display: 25 reads as 77 when the unit
                // is F.
                double? t = (double?)WS.Results[TEMPERATURE];
                if (!t.HasValue) return t;
                if (TempUnit == TEMP_UNIT_F) return t.Value * 9.0 / 5.0 + 32.0;
                return t;
            }

            set
            {
                // The first write after a unit change only clears the flag and keeps the stored
                // Celsius value. Otherwise a Fahrenheit display value converts back, so 77 is
                // stored as 25.
                if (!tempUnitChanged)
                {
                    WS.Results[TEMPERATURE] = TempUnit == TEMP_UNIT_F ?
                        (value - 32.0) * 5.0 / 9.0
                        : value;
                }
                tempUnitChanged = false;
                this.OnPropertyChanged(TEMPERATURE);
            }
        }
        public double? NominalCapacity
        {
            get
            {
                return (double?)WS.TestSetup[NOM_CAPACITY];
            }
            set
            {
                WS.TestSetup[NOM_CAPACITY] = value;
                // The percentage is recalculated only when a nominal capacity is set.
                if (value.HasValue)
                    CurrentSession.TestResult.CalculateCorrectedCapacityPercent(value.Value);
            }
        }
        public TimeSpan NominalTime
        {
            get
            {
                return (TimeSpan)(WS.TestSetup[NOM_DURATION] ?? TimeSpan.Zero);
            }
            set
            {
                WS.TestSetup[NOM_DURATION] = value;
                OnPropertyChanged("NominalTime");
            }
        }
        public TimeSpan CompensatedTime
        {
            get
            {
                return (TimeSpan)(WS.TestSetup[COMP_DURATION] ?? TimeSpan.Zero);
            }
            set
            {
                WS.TestSetup[COMP_DURATION] = value;
            }
        }
        public double? NominalCurrent
        {
            get 
            {
                return (double?)WS.TestSetup[NOM_CURRENT];
            }
            set
            {
                WS.TestSetup[NOM_CURRENT] = value;
            }
        }
        public double? NominalPower
        {
            get 
            {
                return (double?)WS.TestSetup[NOM_POWER];
            }
            set
            {
                WS.TestSetup[NOM_POWER] = value;
            }
        }
        public double? NominalValue 
        {
            get 
            {
                // Returns nominal current or nominal power depending on the method, and null for
                // any other method.
                var val = (double?)null;
                switch (CurrentSession.MethodSettings.TestMethod)
                {
                    case TestMethod.CONST_I: val = this.NominalCurrent; break;
                    case TestMethod.CONST_P: val = this.NominalPower; break;
                }
                return val;
            }
            set
            {
                switch (CurrentSession.MethodSettings.TestMethod)
                {
                    case TestMethod.CONST_I: this.NominalCurrent = value; this.NominalPower = (double?)null; break;
                    case TestMethod.CONST_P: this.NominalPower = value; this.NominalCurrent = (double?)null; break;
                    // Other methods clear both nominal values, and a non-null value also throws.
                    default:
                        this.NominalCurrent = null; this.NominalPower = (double?)null;
                        if (value != null)
                        {
                            throw new Exception("Should not set Nominal values for method other than const P or I");
                        }
                        break;
                }
            }
        }
        public int TemperatureCelciusValue
        {
            get
            {
                double? t = (double?)WS.Results[TEMPERATURE];
                // Truncates toward zero and returns 0 when no temperature is recorded, so 24.9
                // becomes 24 and -3.7 becomes -3.
                return t == null ? 0 : (int)t;
            }
        }
        
        /// <summary>
        /// Computes corrected capacity by method. Time_Manual and the rate methods scale the
        /// measured capacity by the factor. IEEE_Time derives a percentage from the nominal
        /// duration, the test duration and the temperature, stores that percentage, and applies it
        /// to the nominal capacity: 92.5 percent of 100 gives 92.5.
        /// </summary>
        public void CalcCorrectedCapacity(MethodSettings.CorrectionType correctionMethod, double? CorrectionFactor)
        {
            var CorrCapacity = 0.0;
            var CorrCapacityPct = 0.0;

            if (CompensationSettings.IsTimeCorrectionMethod(correctionMethod))
            {
                if (Temperature != null && correctionMethod == MethodSettings.CorrectionType.Time_Manual
                    && CurrentSession.TestResult.EndMeasuredCapacity > 0 
                    && CorrectionFactor != null)
                {
                    CorrCapacity = TimeCompensation.GetCorrected_C_Value((double)CurrentSession.TestResult.EndMeasuredCapacity, (double)CorrectionFactor);
                }
                else if (Temperature != null && correctionMethod == MethodSettings.CorrectionType.IEEE_Time
                    && CurrentSession.TestResult.EndMeasuredCapacity >= 0
                    && CorrectionFactor != null)
                {
                    var TestTime = MethodSettings.CorrectionType.IEEE_Time;
                    double NomTime = (double)NominalTime.TotalMilliseconds;
                    double TestTimeValue = (double)CurrentSession.TestDuration.TotalMilliseconds;
                    double Temp = Temperature.Value;
                    CorrCapacityPct = (double)TimeCompensation.GetPercentageCapacity_C_Value(TestTime, NomTime, TestTimeValue, Temp);
                    CurrentSession.TestResult.CorrectedCapacityPercent = CorrCapacityPct;

                    if(NominalCapacity != 0 || NominalCapacity == null)
                    {
                        if (NominalCapacity != null)
                        {
                            double n = CorrCapacityPct / 100.0;
                            double f = (double)NominalCapacity;
                            CorrCapacity = Math.Round(n * f, 2);
                        }
                    }
                } 
            }
            else if (CompensationSettings.IsRateCorrectionMethod(correctionMethod))
            {
                // Rate_Manual works without a recorded temperature; the other rate methods need
                // one.
                if (Temperature != null || correctionMethod == MethodSettings.CorrectionType.Rate_Manual)
                {
                    if(CurrentSession.TestResult.EndMeasuredCapacity > 0 && CorrectionFactor != null)
                        CorrCapacity = RateCompensation.GetCorrected_C_Value((double)CurrentSession.TestResult.EndMeasuredCapacity, (double)CorrectionFactor);
                }
            }
            // Negative results are clamped to 0.
            CorrCapacity = CorrCapacity >= 0 ? CorrCapacity : 0;
            // CorrectedCapacity is written only when the result is non-zero or a value already
            // exists and differs, so a 0 result on an empty field leaves it null.
            if (CorrCapacity != 0 || CurrentSession.TestResult.CorrectedCapacity != null)
                if (CorrCapacity != CurrentSession.TestResult.CorrectedCapacity || CurrentSession.TestResult.CorrectedCapacity == null)
                {
                    CurrentSession.TestResult.CorrectedCapacity = Math.Round(CorrCapacity, 2);
                }
        }

        public string Comments
        {
            get
            {
                // Missing comments read as an empty string.
                return (string)WS.Results[COMMENTS] ?? string.Empty;
            }
            set
            {
                WS.Results[COMMENTS] = value;
            }
        }

        public int TempUnitIndex
        {
            // Any unit other than C maps to index 1.
            get { return (TempUnit.Equals(TEMP_UNIT_C) ? 0 : 1); }
        }

        public string TempUnit
        {
            get
            {
                return tempUnit;
            }
            set
            {
                if (value == tempUnit) return;
                tempUnit = value;
                // Raising TEMPERATURE makes bound views read the value again in the new unit.
                tempUnitChanged = true;
                OnPropertyChanged("TempUnit");
                this.OnPropertyChanged(TEMPERATURE);
            }
        }

        public Sampler Sampler { get; private set; }

        public EltatixMode HardwareEltatixMode { get { return m_IEltatixHal.Mode; } }
        public EltatixStatus HardwareStatus { get { return m_IEltatixHal.Status; } }

        public TestSession CurrentSession 
        {
            get
            {
                return this.currentSession;
            }
            set
            {
                if (value == this.currentSession) return;
                this.currentSession = value;
                OnPropertyChanged(this, "CurrentSession");
            }
        }

        public SystemSettings SystemSettings
        {
            get { return this.systemSettings; }
            set
            {
                if (value == this.systemSettings) return;
                this.systemSettings = value;
                OnPropertyChanged(this, "SystemSettings");
            }
        }
        public ProfileProcess ProfileProcess 
        {
            get { return profileProcess; }
            private set 
            {
                this.profileProcess = value;
                OnPropertyChanged(this, "ProfileProcess");
            }
        }

        public double FanSpeed
        {
            get
            {
                try
                {
                    return m_IEltatixHal.Fan;
                }
                catch (Exception ex) { throw ex; }
            }
            set
            {
                m_IEltatixHal.Fan = value;
                OnPropertyChanged("FanSpeed");
            }
        }

        /// <summary>
        /// False is ignored, so the value never returns to false here. Each true assignment raises
        /// the event again, which signals that a voltage, current or external-voltage indication
        /// changed.
        /// </summary>
        public bool CurrentVoltageIndicate
        {
            get { return this.currentVoltageIndicate; }
            set
            {
                if (!value) return;
                this.currentVoltageIndicate = value;
                this.OnPropertyChanged("CurrentVoltageIndicate");
            }
        }

        public bool ExternalVoltageOn
        {
            get { return externalVoltageOn; }
            set
            {
                if (value == externalVoltageOn) return;
                externalVoltageOn = value;
                // These indication setters notify through CurrentVoltageIndicate rather than under
                // their own names.
                CurrentVoltageIndicate = true;
            }
        }

        public double? BatteryVoltageIndication
        {
            get { return batteryVoltageIndication; }
            set
            {
                if (value == batteryVoltageIndication) return;
                batteryVoltageIndication = value;
                CurrentVoltageIndicate = true;
            }
        }
        public double? DischargeCurrentIndication
        {
            get { return dischargeCurrentIndication; }
            set
            {
                if (value == dischargeCurrentIndication) return;
                dischargeCurrentIndication = value;
                CurrentVoltageIndicate = true;
            }
        }

        public Logic.HalStatusFlags HalStatusFlag
        {
            get { return this.halStatusFlag; }
            private set
            {
                if (value == this.halStatusFlag) return;
                this.halStatusFlag = value;
                OnPropertyChanged(HAL_STATUS_FLAG);
            }
        }
        public Logic.EltatixErrors EltatixError
        {
            get { return this.eltatixError; }
            private set
            {
                if (value == this.eltatixError) return;
                this.eltatixError = value;
                OnPropertyChanged("EltatixError");
            }
        }
        #endregion 
    }
}

using System;
using System.Linq;
using Evlevex;
using Licensing;
using HardwareAbstractionLayer;

namespace LogicPart.Model
{
    /// <summary>
    /// Holds user settings for  test methods and meassurements
    /// </summary>
    public class MethodSettings : NotifyPropertyChanged
    {
        /// <summary>
        /// Available types of correction methods
        /// </summary>
        public enum CorrectionType
        {
            None,
            IEEE_Time,
            IEEE_Rate,
            IEC_20,
            IEC_25,
            Rate_Manual,
            Time_Manual
        }

        private CorrectionType correctionMethod;
        HardwareAbstractionLayer.IEltatixHal TH;
        private Profile profileP;
        private Profile profileI;
        private TestMethod testMethod;
        private Workspace WS;
        public double _D;
        public double _R;
        public double _I;
        public double _P;
        public const string SET_VALUE = "T_Set_Value";
        public const string TEST_METHOD = "T_Method";
        public const string CORR_METHOD = "Correction_Method";
        public const string CORR_FACTOR = "Correction_Factor";

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ws">Workspace for storage of settings</param>
        /// <param name="th">EltatixHal</param>
        public MethodSettings(Workspace ws, IEltatixHal th)
            : base()
        {
            TH = th;
            WS = ws;
            this.ProfileI = new Profile(ProfileType.IProf, ws);
            this.ProfileP = new Profile(ProfileType.PProf, ws);
        }

        /// <summary>
        /// Voltage is always measured
        /// </summary>
        public bool Meas_U
        {
            get { return true; }
        }

        /// <summary>
        /// True if current is measured
        /// </summary>
        public bool Meas_I
        {
            // Meas_I, Meas_P, Meas_Q and Meas_R read the cached method field and do not query the
            // workspace.
            get { return testMethod != TestMethod.V_LOGG; }
        }

        /// <summary>
        /// True if power is measured
        /// </summary>
        public bool Meas_P
        {
            get { return testMethod == TestMethod.CONST_P || testMethod == TestMethod.PROFILE_P; }
        }

        /// <summary>
        /// True if charge is measured
        /// </summary>
        public bool Meas_Q
        {
            get { return testMethod != TestMethod.V_LOGG; }
        }

        /// <summary>
        /// True if resistance is measured
        /// </summary>
        public bool Meas_R
        {
            get { return testMethod == TestMethod.CONST_R || testMethod == TestMethod.CONST_I; }
        }

        /// <summary>
        /// Rebinds to another workspace. Profile methods reload their step data from it, and the
        /// other methods re-clamp the single stored set value to their own range.
        /// </summary>
        internal void ReLoad(Workspace ws)
        {
            WS = ws;
            switch (this.TestMethod)
            {
                case TestMethod.PROFILE_I:
                    ProfileI.ReLoad(ws);
                    break;
                case TestMethod.PROFILE_P:
                    ProfileP.ReLoad(ws);
                    break;
                default:
                    RefreshSetValues();
                    break;
            }
            base.OnPropertyChanged(this, "TestMethod");
        }

        public void NotifyTestMethod()
        {
            base.OnPropertyChanged(this, "TestMethod");
        }

        /// <summary>
        /// Type of test method (Const_I, const_R, profile_I, profile_P, constP, value logg)
        /// </summary>
        public TestMethod TestMethod
        {
            get
            {
                // A missing setup entry falls back to the enum's zero value and writes it back
                // through the setter, so later reads find a stored method.
                string tmStr = (String)WS.TestSetup[TEST_METHOD];
                if (tmStr == null)
                {
                    TestMethod tm = new TestMethod();
                    this.TestMethod = tm;
                    return tm;
                }
                try
                {
                    // The parse ignores case, so any casing of a member name in the workspace is
                    // accepted. An unparsable string is replaced by the enum's zero value and
                    // persisted, the same way as a missing one.
                    testMethod = (TestMethod)Enum.Parse(typeof(TestMethod), tmStr, true);
                }
                catch (Exception e)
                {
                    string a = e.Message;
                    a += e.ToString();
                    TestMethod tm = new TestMethod();
                    this.TestMethod = tm;
                    return tm;
                }

                return testMethod;
            }
            set
            {
                testMethod = value;
                WS.TestSetup[TEST_METHOD] = value.ToString();
                OnPropertyChanged(this, "TestMethod");

            }
        }

        /// <summary>
        /// Sets the test method and updates set values
        /// </summary>
        /// <param name="tm"></param>
        public void ChangeTestMethod(TestMethod tm)
        {
            // This compares against the cached field, not the workspace value, so the set value is
            // reset only on a real change of method. The method itself is stored either way.
            if (tm != testMethod)
            {
                switch (tm)
                {
                    case TestMethod.CONST_I:
                        SetValue = 0.0;
                        // The clamped, possibly rate-corrected current goes to the hardware at
                        // once, so it never keeps a stale current from the previous method.
                        ActuaIValue = (double)SetValue;
                        break;
                    case TestMethod.PROFILE_I:
                        ProfileI.ResetStepValues();
                        break;
                    case TestMethod.CONST_P:
                        SetValue = 0.0;
                        break;
                    case TestMethod.PROFILE_P:
                        ProfileP.ResetStepValues();
                        break;
                    case TestMethod.CONST_R:
                        // A new constant-resistance test starts at the upper resistance limit of
                        // 3000 Ohm rather than at zero.
                        SetValue = UPPER_THRESHOLD_R;
                        break;
                    case TestMethod.DUTY_CYCLE:
                        SetValue = 0.0;
                        break;
                    default:
                        break;
                }
            }
            TestMethod = tm;
        }

        /// <summary>
        /// The Eltatix mode according to current test method
        /// </summary>
        public EltatixMode EltatixMode
        {
            get
            {
                switch (this.TestMethod)
                {
                    case TestMethod.CONST_I:
                    case TestMethod.PROFILE_I:
                        return EltatixMode.I;
                    case TestMethod.CONST_P:
                    case TestMethod.PROFILE_P:
                        return EltatixMode.P;
                    case TestMethod.CONST_R:
                        return EltatixMode.R;
                    case TestMethod.DUTY_CYCLE:
                        return EltatixMode.D;
                    default:
                        return EltatixMode.Off;
                }
            }
        }
        /// <summary>
        /// Send current settings to register of Eltatix's FPGA
        /// </summary>
        /// <param name="includeProfile">If false, clears all Profile values (will actually zero the source output in case of current modes)</param>
        public void SetVal2Hal(bool includeProfile)
        {
            // This switches on the cached method field, so the TestMethod getter must have been
            // read at least once after a workspace load. ReLoad does this.
            switch (testMethod)
            {
                case TestMethod.CONST_I:
                    // The self-assignment runs the setter, which re-clamps the stored value and
                    // sends it to the hardware. It is not a no-op.
                    I = I;
                    break;
                case TestMethod.PROFILE_I:
                    // Without includeProfile nothing is sent for profile modes. The hardware keeps
                    // whatever the profile process last wrote.
                    if (includeProfile)
                        I = I;
                    break;
                case TestMethod.CONST_P:
                    P = P;
                    break;
                case TestMethod.PROFILE_P:
                    if (includeProfile)
                        P = P;
                    break;
                case TestMethod.CONST_R:
                    R = R;
                    break;
                case TestMethod.DUTY_CYCLE:
                    D = D;
                    break;
                default:
                    return;
            }
        }

        //--------------------------------Values -------------------------------//
        /// <summary>
        /// Upper Threshold of current [A]
        /// </summary>
        public static double UPPER_THRESHOLD_I = Licensing.EltatixLicense.MaxCurrent;
        /// <summary>
        /// Lower Threshold of current [A]
        /// </summary>
        public const double LOWER_THRESHOLD_I = 0;
        /// <summary>
        /// Upper Threshold of power
        /// </summary>
        public static double UPPER_THRESHOLD_P = 15;
        /// <summary>
        /// Lower Threshold of power
        /// </summary>
        public const double LOWER_THRESHOLD_P = 0;
        /// <summary>
        /// Upper Threshold of resistance [Ohm]
        /// </summary>
        public const double UPPER_THRESHOLD_R = 3000;
        /// <summary>
        /// Lower Threshold of resistance [Ohm]
        /// </summary>
        public const double LOWER_THRESHOLD_R = 0.3;
        /// <summary>
        /// Resolution of Test Current set values
        /// </summary>
        public static decimal RESOLUTION_SETCURRENT = new decimal(1, 0, 0, false, 1);
        /// <summary>
        /// Resolution of Power set values
        /// </summary>
        public static decimal RESOLUTION_POWER = new decimal(1, 0, 0, false, 2);
        /// <summary>
        /// Resolution of set resistance [Ohm]
        /// </summary>
        public static decimal RESOLUTION_RESISTANCE = new decimal(1, 0, 0, false, 1);
        /// <summary>
        /// Resolution of set duty cycle values
        /// </summary>
        public const decimal RESOLUTION_CYCLE = 0.1M;
        /// <summary>
        /// Upper Threshold of duty cycle
        /// </summary>
        public const double UPPER_THRESHOLD_D = 1;
        /// <summary>
        /// Lower Threshold of duty cycle
        /// </summary>
        public const double LOWER_THRESHOLD_D = 0;
        /// <summary>
        /// Default Test Current value [A]
        /// </summary>
        public const double DEFAULT_I = 0.1;
        /// <summary>
        /// Default power value
        /// </summary>
        public const double DEFAULT_P = 0.02;
        /// <summary>
        /// Default resistance value [Ohm]
        /// </summary>
        public const double DEFAULT_R = 2;
        /// <summary>
        /// Default duty cycle value
        /// </summary>
        public const double DEFAULT_D = 0.4;
        //-------------------------------------------------------------------------//
        /// <summary>
        /// Set to ensure only one correction method can be true
        /// </summary>
        public bool ResetCorrectionMethod { set { if (value) CorrectionMethod = CorrectionType.None; } }
        /// <summary>
        /// True if rate compensation is enabled
        /// </summary>
        public bool RateCompensationEnabled
        {
            get
            {
                // Rate and time compensation apply only to constant-current tests. Any other
                // method reports both as disabled, whatever correction method is stored.
                if (testMethod == TestMethod.CONST_I && CompensationSettings.IsRateCorrectionMethod(this.CorrectionMethod)) return true;
                return false;
            }
        }
        /// <summary>
        /// True if time compensation is enabled
        /// </summary>
        public bool TimeCompensationEnabled
        {
            get
            {
                if (testMethod == TestMethod.CONST_I && CompensationSettings.IsTimeCorrectionMethod(this.CorrectionMethod)) return true;
                return false;
            }
        }
        /// <summary>
        /// Actual Test current
        /// </summary>
        public double? ActuaIValue
        {
            get
            {
                return actualIValue(SetValue);

            }
            set
            {
                // The value passed in is ignored. The actual current is always derived from the
                // stored set value and the correction factor.
                double? actVal = actualIValue(SetValue);
                // An underivable current, from no set value or rate correction without a factor,
                // is sent to the hardware as 0 A.
                double v = actVal.HasValue ? actVal.Value : (double)0;

                // The hardware is written, and a change raised, only when the derived current
                // differs from what the hardware already holds.
                if (v != TH.SetI)
                {
                    TH.SetI = v;
                    OnPropertyChanged("ActuaIValue");
                }

            }
        }

        private double? actualIValue(double? value)
        {
            // Returns null when there is no set value. With rate compensation enabled it also
            // returns null when there is no correction factor, so the output is never driven
            // uncorrected.
            if (!value.HasValue) return null;

            double v = 0;
            if (RateCompensationEnabled)
            {
                if (!CorrectionFactor.HasValue) return null;

                v = RateCompensation.GetCorrected_I_Value((double)value, (double)CorrectionFactor);
            }
            else
            {
                v = (double)value;
            }

            // The corrected value is clamped to between 0 and the current upper threshold. A
            // correction factor can therefore never push the output past the source limit.
            v = Math.Max(Math.Min(v, UPPER_THRESHOLD_I), 0);

            return v;
        }

        /// <summary>
        /// Correction factor for rate compensation
        /// </summary>
        public double? CorrectionFactor
        {
            get
            {
                return (double?)WS.Results[CORR_FACTOR];
            }
            set
            {
                // A 0 assigned while no factor is stored is ignored, so that null does not turn
                // into 0. Any real change stores the factor and resends the corrected current.
                if ((WS.Results[CORR_FACTOR] != null || value != 0) && value != CorrectionFactor)
                {
                    WS.Results[CORR_FACTOR] = value;
                    // The corrected current depends on the factor, so the hardware current must be
                    // refreshed after every factor change.
                    ActuaIValue = I;

                    OnPropertyChanged("CorrectionFactor");
                }
            }
        }

        private double? setValue = null;
        /// <summary>
        /// Value in workspace for current set value (current, power etc) according to selected test method
        /// </summary>
        private double? SetValue
        {
            get
            {
                // All test methods share slot 0 of the same workspace entry. Its meaning (A, W,
                // Ohm or duty fraction) depends on the active method.
                setValue = (double?)WS.TestSetup.IX[SET_VALUE][0];
                return setValue;
            }
            set
            {
                // This compares against the value currently stored in the workspace, so a
                // workspace changed behind this class is written whenever it differs.
                if (value != SetValue)
                {
                    setValue = value;
                    WS.TestSetup.IX[SET_VALUE][0] = value;
                }
            }
        }

        /// <summary>
        /// On-time for duty cycle resistance settings
        /// </summary>
        public double D
        {
            get
            {
                double val = SetValue == null ? DEFAULT_D : (double)SetValue;
                return val;
            }
            set
            {
                // The chained assignment clamps value first, so both the workspace and the
                // hardware receive the limited duty cycle.
                SetValue = value = Math.Max(Math.Min(value, UPPER_THRESHOLD_D), LOWER_THRESHOLD_D);
                TH.SetD = value;
                OnPropertyChanged(this, "D");
            }
        }
        /// <summary>
        /// Set resistance value [ohm]
        /// </summary>
        public double R
        {
            get
            {
                double val = SetValue == null ? DEFAULT_R : (double)SetValue;
                return val;

            }
            set
            {
                // Resistance is clamped to 0.3 to 3000 Ohm before it is stored and sent.
                SetValue = value = Math.Max(Math.Min(value, UPPER_THRESHOLD_R), LOWER_THRESHOLD_R);
                TH.SetR = value;
                OnPropertyChanged(this, "R");
            }
        }
        /// <summary>
        /// Set current
        /// </summary>
        public double I
        {
            get
            {
                double val = SetValue == null ? DEFAULT_I : (double)SetValue;
                return val;
            }
            set
            {
                SetValue = value = Math.Max(Math.Min(value, UPPER_THRESHOLD_I), LOWER_THRESHOLD_I);
                // Current goes to the hardware through ActuaIValue so that rate compensation and
                // the final clamp are applied. For example, 0.1 A stays 0.1 A when compensation is
                // off.
                ActuaIValue = value;
                OnPropertyChanged(this, "I");
            }
        }
        /// <summary>
        /// Set power value
        /// </summary>
        public double P
        {
            get
            {
                double val = SetValue == null ? DEFAULT_P : (double)SetValue;
                return val;
            }
            set
            {
                SetValue = value = Math.Max(Math.Min(value, UPPER_THRESHOLD_P), LOWER_THRESHOLD_P);
                // The hardware takes power scaled by 1000. For example, the default 0.02 becomes
                // 20, and the upper limit of 15 becomes 15000.
                TH.SetP = value * 1000;
                OnPropertyChanged(this, "P");
            }
        }
        /// <summary>
        /// Type of correction method for transformers (see definiton CorrectionType). Used in conjunction with current tests
        /// </summary>
        public CorrectionType CorrectionMethod
        {
            get
            {
                String cm = (string)WS.TestSetup[CORR_METHOD];
                if (cm != null)
                {
                    try
                    {
                        // As with TestMethod, an unreadable or missing entry yields the enum's
                        // zero value, None. Unlike that getter, this fallback is not written back.
                        this.correctionMethod = (CorrectionType)Enum.Parse(typeof(CorrectionType), cm, true);
                    }
                    catch
                    {
                        CorrectionType ct = new CorrectionType();
                        this.correctionMethod = ct;
                        return ct;
                    }

                }
                else
                {
                    CorrectionType ct = new CorrectionType();
                    this.correctionMethod = ct;
                    return ct;
                }
                return correctionMethod;
            }
            set
            {
                // The comparison is with the cached field, so setting the value the getter just
                // returned is skipped without a store or notification.
                if (value != correctionMethod)
                {
                    correctionMethod = value;
                    WS.TestSetup[CORR_METHOD] = value.ToString();
                    OnPropertyChanged(this, "CorrectionMethod");
                }
            }
        }

        /// <summary>
        /// Current profile
        /// </summary>
        public Profile ProfileI
        {
            get { return profileI; }
            set
            {
                if (value == profileI) return;

                profileI = value;
                OnPropertyChanged("ProfileI");
            }
        }

        /// <summary>
        /// Power profile
        /// </summary>
        public Profile ProfileP
        {
            get { return profileP; }
            set
            {
                if (value == profileP) return;

                profileP = value;
                OnPropertyChanged("ProfileP");
            }
        }
        internal void SetMaximumValuesByISource(EltatixSource iSource)
        {
            switch (iSource)
            {
                case EltatixSource.Internal:
                    // The thresholds are static and shared by every instance. Switching source
                    // changes the limits used by all clamps afterwards.
                    UPPER_THRESHOLD_I = Licensing.EltatixLicense.MaxCurrent;
                    UPPER_THRESHOLD_P = 15;
                    break;
                case EltatixSource.External:
                    // On the slave source the current limit takes the numeric value of
                    // UPPER_THRESHOLD_R, 3000, and the power limit rises to 300.
                    UPPER_THRESHOLD_I = UPPER_THRESHOLD_R;
                    UPPER_THRESHOLD_P = 300;
                    break;
                // A resistance source leaves the previously set limits unchanged.
                case EltatixSource.Auto:
                    break;
            }
        }
        /// <summary>
        /// Re-clamps the stored value to the active method's range after a reload or a limit
        /// change, then notifies so views reread it. Null or negative values become the lower
        /// bound.
        /// </summary>
        internal void RefreshSetValues()
        {
            double? value;
            switch (this.TestMethod)
            {
                case TestMethod.CONST_I:
                    value = SetValue;
                    if (value == null || value < 0) SetValue = 0;
                    else SetValue = (double)value < UPPER_THRESHOLD_I ? value : UPPER_THRESHOLD_I;
                    OnPropertyChanged(this, "I");
                    break;
                case TestMethod.CONST_P:
                    value = SetValue;
                    if (value == null || value < 0) SetValue = 0;
                    else SetValue = (double)value < UPPER_THRESHOLD_P ? value : UPPER_THRESHOLD_P;
                    OnPropertyChanged(this, "P");
                    break;

                case TestMethod.CONST_R:
                    value = SetValue;
                    // Resistance has a non-zero floor, so null or a value below 0.3 Ohm becomes
                    // 0.3 Ohm, not 0.
                    if (value == null || value < LOWER_THRESHOLD_R) SetValue = LOWER_THRESHOLD_R;
                    else SetValue = (double)value < UPPER_THRESHOLD_R ? value : UPPER_THRESHOLD_R;
                    OnPropertyChanged(this, "R");
                    break;

                case TestMethod.DUTY_CYCLE:
                    value = SetValue;
                    if (value == null || value < 0) SetValue = 0;
                    else SetValue = (double)value < UPPER_THRESHOLD_D ? value : UPPER_THRESHOLD_D;
                    OnPropertyChanged(this, "D");
                    break;
                case TestMethod.PROFILE_I:
                    // Profiles clamp each step between 0 and the present source limit rather than
                    // using a single set value.
                    ProfileI.RefreshStepValues(0, UPPER_THRESHOLD_I);
                    break;
                case TestMethod.PROFILE_P:
                    ProfileP.RefreshStepValues(0, UPPER_THRESHOLD_P);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Current or power profile settings and routines
    /// </summary>
    public class ProfileProcess : NotifyPropertyChanged
    {

        private Action<int, int> processChanged;
        public event Action<int, int> ProcessChanged
        {
            add { processChanged += value; }
            remove { processChanged -= value; }
        }

        /// <summary>
        /// Index of running profile step
        /// </summary>
        private int stepIndex = -1;
        private bool running;
        /// <summary>
        /// Should profile loop after last step?
        /// </summary>
        private bool autoLoop = true;
        /// <summary>
        /// Acculumated profile duration
        /// </summary>
        private TimeSpan accStepDuration = new TimeSpan(0, 0, 0);
        private double stepValue;
        private int progressValue;
        private bool start;
        private Action resetAction;
        public event Action ResetAction
        {
            add { resetAction += value; }
            remove { resetAction -= value; }
        }
        private Logic _logic;
        private HardwareAbstractionLayer.IEltatixHal TH;

        /// <summary>
        /// Constructor
        /// </summary>
        public ProfileProcess()
            : base()
        {

        }
        public ProfileProcess(Logic logic, Profile profile, HardwareAbstractionLayer.IEltatixHal hal)
            : this()
        {
            TH = hal;
            Profile = profile;
            // This detach runs before _logic is assigned, so it only matters if the field already
            // holds a handler.
            if (_logic != null)
            {
                _logic.PropertyChanged -= logicPropertyChanged;
                _logic = null;
            }
            _logic = logic;
            _logic.PropertyChanged += logicPropertyChanged;
        }

        protected void logicPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // The profile is driven only by changes of the total test time. No timer of its own
            // advances it.
            if (e.PropertyName == "TestTimeTotal")
            {
                CheckProcess(_logic.TestTimeTotal);
            }
        }
        private Profile Profile
        {
            get;
            set;
        }

        /// <summary>
        /// Should profile loop after last step?
        /// </summary>
        public bool AutoLoop
        {
            get { return autoLoop; }
            set
            {
                if (value == autoLoop) return;

                autoLoop = value;
            }
        }

        /// <summary>
        /// The profile value (current or power) of the current step
        /// </summary>
        public double CurrentStepValue
        {
            get { return stepValue; }
            private set
            {
                // An unchanged step value is not resent, so repeated steps with equal values cause
                // no hardware write.
                if (value == stepValue) return;

                stepValue = value;

                if (Profile.ProfileType == ProfileType.IProf)
                {
                    TH.SetI = value;
                }
                else if (Profile.ProfileType == ProfileType.PProf)
                {
                    // Power steps are scaled by 1000 for the hardware, the same as
                    // MethodSettings.P.
                    TH.SetP = 1000 * value;
                }
            }
        }
        /// <summary>
        /// Index of running profile step
        /// </summary>
        public int StepIndex
        {
            get { return stepIndex; }
            set
            {
                if (value == stepIndex) return;

                stepIndex = value;
            }
        }

        /// <summary>
        /// Progress value of current step [%]
        /// </summary>
        public int ProgressValue
        {
            get { return progressValue; }
            private set
            {
                if (value == progressValue) return;

                progressValue = value;
            }
        }

        public bool Start
        {
            get { return start; }
            set
            {
                if (value == start) return;

                start = value;
            }
        }

        /// <summary>
        /// Is profile running?
        /// </summary>
        public bool Running
        {
            get { return running; }
            set
            {
                if (value == running) return;

                running = value;
                OnPropertyChanged(this, "Running");
            }
        }
        protected void OnProcessChanged(int runningStepIndex, int progress)
        {
            if (processChanged != null)
            {
                processChanged(runningStepIndex, progress);
            }
        }
        protected void OnResetAction()
        {
            if (resetAction != null)
            {
                resetAction();
            }
        }
        /// <summary>
        /// StepIndex starts at -1, so Init, Init(t) or Reset must run before this call to give a
        /// valid step.
        /// </summary>
        internal void SetStartStepValue()
        {
            CurrentStepValue = Profile[StepIndex].Value;
        }
        internal void StartProcess()
        {
            Start = true;
        }

        /// <summary>
        /// Sets new profile values if requiered, depending on the total test time
        /// </summary>
        /// <param name="t">Total test time</param>
        internal void CheckProcess(TimeSpan t)
        {
            if (Start)
            {
                // The backing field is set directly, so starting does not raise a Running change.
                // Only stopping through the property does.
                running = true;
                Start = false;
            }
            if (Running)
            {
                // accStepDuration holds the absolute test time at which the current step began.
                // The step is still active while t is below that start plus its duration.
                if (t.TotalSeconds < (accStepDuration + Profile[StepIndex].Duration).TotalSeconds)
                {
                    TimeSpan pre = t - accStepDuration;
                    TimeSpan pro = Profile[StepIndex].Duration;
                    // Progress is the percentage of the step elapsed. For example, a step starting
                    // at 10 s lasting 20 s gives 25 at t = 15 s.
                    ProgressValue = (int)Math.Round(100.0 * (pre.TotalMilliseconds / pro.TotalMilliseconds), 6);
                    OnProcessChanged(StepIndex, ProgressValue);
                }
                else
                {
                    ProgressValue = 100;
                    OnProcessChanged(StepIndex, ProgressValue);
                    // At the last step the profile either restarts at step 0 or stops, and the
                    // last value stays on the output.
                    if (StepIndex >= Profile.Steps - 1)
                    {
                        if (AutoLoop) NewLoop();
                        else
                            Running = false;
                    }
                    else
                    {
                        StepIndex += 1;
                        ProgressValue = 0;
                        CurrentStepValue = Profile[StepIndex].Value;
                        // The index is already incremented, so the previous step's duration is
                        // what moves the start time forward.
                        accStepDuration += Profile[StepIndex - 1].Duration;
                        OnProcessChanged(StepIndex, ProgressValue);
                    }
                }
            }
        }

        private void NewLoop()
        {
            // The accumulated time keeps growing across loops, because t is the total test time
            // and is never reset per loop.
            accStepDuration += Profile[StepIndex].Duration;
            ProgressValue = 0;
            StepIndex = 0;
            CurrentStepValue = Profile[StepIndex].Value;
            OnProcessChanged(StepIndex, ProgressValue);
        }

        /// <summary>
        /// Resets profile process state
        /// </summary>
        public void Reset()
        {
            // Reset and Init clear state without raising Running. Only Reset fires ResetAction.
            running = false;
            ProgressValue = 0;
            StepIndex = 0;
            accStepDuration = new TimeSpan(0);
            OnResetAction();
        }

        public void Init()
        {
            running = false;
            ProgressValue = 0;
            StepIndex = 0;
            accStepDuration = new TimeSpan(0);
        }

        public void Init(TimeSpan t)
        {
            running = false;
            ProgressValue = 0;
            StepIndex = 0;
            accStepDuration = TimeSpan.Zero;
            int x;
            // With AutoLoop the loop is unbounded and wraps the index until the accumulated time
            // passes t. Without it, it ends after the last step.
            for (x = 0; AutoLoop ? true : x < this.Profile.PStepList.Count; x++)
            {
                if (x >= this.Profile.PStepList.Count) x = 0;
                accStepDuration += Profile[x].Duration;
                if (t.TotalSeconds < accStepDuration.TotalSeconds)
                {
                    StepIndex = x;
                    break;
                }
            }
            // Here accStepDuration includes the found step's duration, so subtracting that
            // duration gives the step's start time.
            double sDuration = Profile[StepIndex].Duration.TotalSeconds;
            double acuWithoutCurrentStep = t.TotalSeconds - (accStepDuration.TotalSeconds - sDuration);

            ProgressValue = (int)Math.Round(100.0 * ((acuWithoutCurrentStep) / sDuration),6);
            OnProcessChanged(StepIndex, ProgressValue);
            // Rolls accStepDuration back to the start of the current step, which is the form
            // CheckProcess expects.
            accStepDuration -= Profile[StepIndex].Duration; 
        }

    }

    /// <summary>
    /// A data sample stored to profile
    /// </summary>
    public class Sample
    {
        private TimeSpan TS;
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="t">TimeSpan</param>
        /// <param name="data">Sample data</param>
        public Sample(TimeSpan t, double data)
        {
            TimeElapsed = t;
            Data = data;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="msTime">Time elapsed since test start in milliseconds</param>
        /// <param name="data">Sample data</param>
        public Sample(int msTime, double data)
        {
            // Milliseconds are held in an int, so the longest representable test time is about
            // 24.8 days.
            TimeElapsed = TimeSpan.FromMilliseconds(msTime);
            Data = data;
        }
        /// <summary>
        /// Time elapsed since test start
        /// </summary>
        public TimeSpan TimeElapsed { get { return TS; } private set { TS = value; Seconds = TS.TotalSeconds; } }
        /// <summary>
        /// Sample data value
        /// </summary>
        public double Data { get; set; }
        /// <summary>
        /// Time elapsed since test start in seconds
        /// </summary>
        public double Seconds { get; private set; }


    }
    /// <summary>
    /// Logged measured quantity value
    /// </summary>
    public class qtySample
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="qty">Name of measured quatity</param>
        /// <param name="time">Time elapsed since test start in milliseconds</param>
        /// <param name="val">Value of measurement</param>
        public qtySample(string qty, int time, double val)
        {
            this.Qty = qty;
            this.msTime = time;
            this.Value = val;
            // This constructor always marks the sample for storing.
            this.Store = true;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="qty">Name of measured quatity</param>
        /// <param name="time">Time elapsed since test start in milliseconds</param>
        /// <param name="val">Value of measurement</param>
        /// <param name="store">Should this sample be stored in a qtySample array?</param>
        public qtySample(string qty, int time, double val, bool store)
        {
            this.Qty = qty;
            this.msTime = time;
            this.Value = val;
            this.Store = store;
        }
        /// <summary>
        /// Quantity name
        /// </summary>
        public string Qty { get; private set; }
        /// <summary>
        /// Time elapsed since test start in milliseconds
        /// </summary>
        public int msTime { get; private set; }
        /// <summary>
        /// Value of measurement
        /// </summary>
        public double Value { get; private set; }
        /// <summary>
        /// Should this sample be stored in a qtySample array?
        /// </summary>
        public bool Store { get; private set; }
    }
}

/*
 * Models a battery voltage monitor as two chains of clamp connections, each tracking current,
 * float, open and end cell voltages. Hardware samples from the BVMsys supervisor arrive in
 * CellSampleHandler, which finds the clamp by chain letter and number (growing the chain while
 * Ready), updates its voltages, logs samples to the workspace while running, and feeds the cell
 * limit check. The controller Status decides what a sample does: Ready captures float and open
 * voltages and exclusions, Paused records bypass candidates, Running stores end voltages, and
 * Stopped, Locked and Ignore drop samples. Clamp voltages are persisted through the Controller
 * interface into workspace results keyed by label and cell number. Clamp counts and the
 * excluded-clamp list are kept in workspace internal data, so LoadSavedTest and
 * LoadInterruptedTest can rebuild the chains. Both chain lists are guarded by locking the outer
 * list.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Text;
using Evlevex;
using BVMsys;

namespace LogicPart.Model
{
    /// <summary>
    /// BVMs abstract class
    /// </summary>
    public abstract class BVM : NotifyPropertyChanged
    {
        /// <summary>
        /// Abstract Connection class
        /// </summary> 
        public abstract class Connection : NotifyPropertyChanged, System.IComparable
        {
            /// <summary>
            /// gets Clamps Nr.
            /// </summary>
            public abstract short Nr { get; }
            /// <summary>
            /// gets Clamps index
            /// </summary>
            public abstract short Ix { get; } 
            /// <summary>
            /// gets is Clamps excluded
            /// </summary>
            public abstract bool IsExcluded { get; }
            /// <summary>
            /// gets current voltage
            /// </summary>
            public abstract double? Voltage { get; }
            /// <summary>
            /// gets end voltage
            /// </summary>
            public abstract double? EndVoltage { get; }
            /// <summary>
            /// gets float voltage
            /// </summary>
            public abstract double? FloatVoltage { get; }
            /// <summary>
            /// gets open voltage
            /// </summary>
            public abstract double? OpenVoltage { get; }
            /// <summary>
            /// gets maximum read voltage
            /// </summary>
            public abstract double MaxRecVoltage { get; }

            /// <summary>
            /// gets the number of samples received
            /// </summary>
            public abstract ulong SampleCount { get; }

            /// <summary>
            /// Compares the obj to this instance
            /// </summary>
            /// <param name="obj">the object to be compared to this instance</param>
            /// <returns>0 if they are the same, negative if obj is smaller, positive if obj is bigger</returns>
            public abstract int CompareTo(object obj);
        }

        /// <summary>
        /// status of the battery voltage monitor, can be one of
        /// <code>
        /// Ready,      // not running, values initialized
        /// Locked,     // Locked, output suppressed
        /// Running,    // Running, output suppressed 
        /// Paused,     // acquiring BVM data, but not storing into logfile
        /// Stopped     // BVM Stopped, output suppressed
        /// </code>
        /// </summary>
        public enum TestStatus { Ready, Locked, Running, Paused, Stopped, Ignore, Started = Paused }

        /// <summary>
        /// Property names passed to OnPropertyChanged: MAX_REC_VOLTAGE when MaxRecordedCellVoltage
        /// changes, BVM_RESET when chains are cleared, ChangedNumbering_ after cell order changes.
        /// </summary>
        public const string Status_ = "Status";
        public const string MAX_REC_VOLTAGE = "MaxRecVoltage";
        public const string BVM_RESET = "BvmReset";
        public const string ChangedNumbering_ = "ChangedNumbering";

        /// <summary>
        /// List reflecting all Clamps for both chains
        /// </summary>
        public abstract List<Connection> Connections { get; }
        /// <summary>
        /// List of all clamps of the specified chain
        /// </summary>
        /// <param name="chain"></param>
        /// <returns></returns>
        public abstract List<Connection> Chain(char chain);
        /// <summary>
        /// gets/sets Status of the BVM, see definitions of BVM.TestStatus
        /// </summary>
        public virtual TestStatus Status
        { get; protected set; }
        /// <summary>
        /// maximum recorded cell voltage
        /// </summary>
        public virtual double MaxRecordedCellVoltage { get; protected set; }
    }

    /// <summary>
    /// One clamp of a chain: holds its voltages, its exclusion and bypass flags and its two numbers
    /// (Ix is its position across both chains, Nr is its cell number), and reads the controller's
    /// Status to decide how a new voltage is interpreted.
    /// </summary>
    internal class CtrlConnection : BVM.Connection, System.IComparable
    {
        /// <summary>
        /// Labels under which this clamp's voltages are saved and loaded through Controller.Save
        /// and Controller.Load, keyed by Nr.
        /// </summary>
        private const string FLOAT_CELL_VOLTAGE = "FloatCellVoltage";
        private const string OPEN_CELL_VOLTAGE = "OpenCellVoltage";
        private const string END_CELL_VOLTAGE = "EndCellVoltage";

        /// <summary>
        /// Interface that defines access to global methods and data in the BVM control class
        /// </summary>
        public interface Controller
        {
            /// <summary>
            /// gets the status of the BVM controller
            /// </summary>
            BVM.TestStatus Status { get; }
            /// <summary>
            /// loads voltage for the given label and number from the BVM's workspace
            /// </summary>
            /// <param name="label">voltage type</param>
            /// <param name="nr">cell number</param>
            /// <returns></returns>
            double? Load(string label, short nr);
            /// <summary>
            /// saves voltage provided for the given label and number to the BVM's workspace
            /// </summary>
            /// <param name="label"></param>
            /// <param name="nr"></param>
            /// <param name="value"></param>
            void Save(string label, short nr, double? value);
        }

        /// <summary>
        /// Owning controller; SetVoltage reads its Status and the Save/Load methods persist through
        /// it.
        /// </summary>
        private Controller Ctrl;

        private object _sync = new object();
        private SafeT<double?> voltage = new SafeT<double?>(null);
        private SafeT<double?> floatVoltage = new SafeT<double?>(null);
        private SafeT<double?> openVoltage = new SafeT<double?>(null);
        private SafeT<double?> endVoltage = new SafeT<double?>(null);
        /// <summary>
        /// Excluded is set from voltages seen while Ready or from the stored exclusion list;
        /// ByPassed is set when a stored end voltage is near zero or by LockByPassStatus. Either
        /// one turns LimitsApply off.
        /// </summary>
        public bool Excluded, ByPassed;
        /// <summary>
        /// Bypass candidate computed from samples taken while Paused; it only takes effect once
        /// LockByPassStatus copies it into ByPassed.
        /// </summary>
        private bool tmpBypassed;
        public override bool IsExcluded { get { return Excluded; } }
        /// <summary>
        /// Thresholds compared against rounded voltages: at or below LOOSE_CLAMP_LEVEL sets
        /// SuspiciousLow, and at or below BYPASSED_CLAMP_MAXV marks the clamp excluded (Ready) or a
        /// bypass candidate (Paused).
        /// </summary>
        static double LOOSE_CLAMP_LEVEL = 0.5;
        static double BYPASSED_CLAMP_MAXV = 0.05;

        /// <summary>
        /// The id is a chain letter followed by a number, e.g. "B12" gives ChainNr 12 and initial
        /// Nr and Ix 12; a non-numeric tail makes Convert.ToInt16 throw.
        /// </summary>
        public CtrlConnection(string id, Controller owner)
        {
            Ctrl = owner;
            // endVoltage needs no reset here because its field initializer already set it to null.
            voltage.Value = floatVoltage.Value = openVoltage.Value = null;
            ID = id;
            ChainNr = System.Convert.ToInt16(id.Substring(1));
            SuspiciousLow = false;
            ix = nr = System.Convert.ToInt16(id.Substring(1));
        }

        /// <summary>
        /// Shorthand that creates a clamp in chain A, e.g. nr 7 gives id "A7".
        /// </summary>
        public CtrlConnection(short nr, Controller owner)
            : this("A" + nr.ToString(), owner) { }

        /// <summary>
        /// SetVoltage(0.0) goes through the full status logic and also counts as one sample. Nr and
        /// Ix are assigned last because the chained constructor already set them from the id.
        /// </summary>
        public CtrlConnection(string id, Controller owner, short nr, double? floatV, double? startV, double? endV)
            : this(id, owner)
        {
            SetFloatVoltage(floatV);
            SetOpenVoltage(startV);
            SetVoltage(0.0);
            SetEndVoltage(endV);
            this.ix = this.nr = nr;
        }
        /// <summary>
        /// Only the current, float and open voltages are cleared; the end voltage, the flags and
        /// the sample counter are kept.
        /// </summary>
        public void Clear()
        {
            voltage.Value = floatVoltage.Value = openVoltage.Value = null;
        }

        /// <summary>
        /// Position inside its own chain, parsed once from the id; GetConnection matches incoming
        /// sample names against it.
        /// </summary>
        short chainNr;
        public short ChainNr
        {
            get { return chainNr; }
            set { chainNr = value; }
        }

        /// <summary>
        /// True while the last non-null voltage was at or below LOOSE_CLAMP_LEVEL; a null voltage
        /// never changes it.
        /// </summary>
        public bool SuspiciousLow
        {
            get;
            private set;
        }

        /// <summary>
        /// OR-ing keeps ByPassed set once it was set; a clamp that read near zero during Paused
        /// becomes bypassed here.
        /// </summary>
        public void LockByPassStatus() { ByPassed |= tmpBypassed; }
        public bool LimitsApply { get { return !Excluded && !ByPassed; } }

        #region Voltage
        public override double? Voltage
        {
            get { return voltage.Value; }
        }
        /// <summary>
        /// Rounds to three decimals and counts the call as a sample even when the value is null.
        /// While the controller is Ready, a reading raises the float voltage to the highest value
        /// seen, overwrites the open voltage, recomputes Excluded and clears the end voltage, which
        /// is not persisted because it is null. While Paused, it only updates the bypass candidate.
        /// </summary>
        public void SetVoltage(double? value)
        {
            double? x = (value != null) ? (double?)System.Math.Round((double)value, 3) : null;
            voltage.Value = x;
            sampleCounter++;
            if (x != null)
            {
                if (Ctrl.Status == BVM.TestStatus.Ready)
                {
                    // Float voltage keeps the maximum: readings 2.10 then 2.05 leave it at 2.10,
                    // while open voltage ends at 2.05.
                    if (floatVoltage.Value == null || floatVoltage.Value < x) SetFloatVoltage(x);
                    SetOpenVoltage(x);
                    // MeasuredCells is raised only when the exclusion flag actually flips, e.g. a
                    // reading of 0.03 on a clamp that was not excluded.
                    if (Excluded != (x <= BYPASSED_CLAMP_MAXV && x != null))
                    {
                        Excluded = (x <= BYPASSED_CLAMP_MAXV && x != null);
                        OnPropertyChanged("MeasuredCells");
                    }
                    SetEndVoltage(null);
                }
                else
                {
                    if (Ctrl.Status == BVM.TestStatus.Paused) tmpBypassed = (x <= BYPASSED_CLAMP_MAXV && x != null);
                }
            }
            OnPropertyChanged("Voltage");
            // Lifted comparisons with null are false, so a null x enters this block only through
            // neither branch. Example: SuspiciousLow false and x = 0.3 sets it true; a later x =
            // 2.1 clears it.
            if (SuspiciousLow && x > LOOSE_CLAMP_LEVEL || !SuspiciousLow && x <= LOOSE_CLAMP_LEVEL)
            {
                SuspiciousLow = x <= LOOSE_CLAMP_LEVEL && x != null;
                OnPropertyChanged("SuspiciousLow");
            }
        }
        #endregion
        #region endVoltage
        public override double? EndVoltage
        {
            get { return endVoltage.Value; }
        }
        /// <summary>
        /// A non-null end voltage is written to the workspace right away, so the persisted end
        /// voltage follows every stored sample; null only clears the in-memory value.
        /// </summary>
        public void SetEndVoltage(double? value)
        {
            this.endVoltage.Value = value;
            if (value != null)
            {
                SaveEndVoltage();
            }
        }
        #endregion
        #region floatVoltage
        public override double? FloatVoltage
        {
            get { return floatVoltage.Value; }
        }
        public void SetFloatVoltage(double? value)
        {
            this.floatVoltage.Value = value;
        }
        #endregion
        #region openVoltage
        public override double? OpenVoltage
        {
            get { return openVoltage.Value; }
        }
        public void SetOpenVoltage(double? value)
        {
            this.openVoltage.Value = value;
        }
        #endregion

        #region persisted cell values
        public void SaveFloatVoltage()
        {
            Ctrl.Save(FLOAT_CELL_VOLTAGE, Nr, this.FloatVoltage);
        }
        public void LoadFloatVoltage()
        {
            SetFloatVoltage(Ctrl.Load(FLOAT_CELL_VOLTAGE, Nr));
        }
        public void SaveOpenVoltage()
        {
            Ctrl.Save(OPEN_CELL_VOLTAGE, Nr, this.OpenVoltage);
        }
        public void LoadOpenVoltage()
        {
            SetOpenVoltage(Ctrl.Load(OPEN_CELL_VOLTAGE, Nr));
        }
        public void SaveEndVoltage()
        {
            Ctrl.Save(END_CELL_VOLTAGE, Nr, this.EndVoltage);
        }
        public void LoadEndVoltage()
        {
            SetEndVoltage(Ctrl.Load(END_CELL_VOLTAGE, Nr));
        }

        /// <summary>
        /// Loads all three persisted voltages for the current Nr. The result depends only on the
        /// open voltage, and LoadSavedTest uses it to detect the first cell number with no saved
        /// data.
        /// </summary>
        public bool Load()
        {
            LoadFloatVoltage(); LoadOpenVoltage(); LoadEndVoltage();
            return OpenVoltage != null;
        }
        #endregion

        /// <summary>
        /// Null values count as 0, so with open 2.1, end null and float 2.3 the result is 2.3; the
        /// current voltage is ignored here, unlike in MaxRecVoltage.
        /// </summary>
        public double HighestMeasuredVoltage
        {
            get { return System.Math.Max(OpenVoltage ?? 0, System.Math.Max(EndVoltage ?? 0, FloatVoltage ?? 0)); }
        }
        public override double MaxRecVoltage
        {
            get
            {
                return System.Math.Max(Voltage ?? 0, System.Math.Max(FloatVoltage ?? 0,
                    System.Math.Max(EndVoltage ?? 0, OpenVoltage ?? 0)));
            }
        }
        public string ID
        { get; private set; }
        short nr;
        public override short Nr { get { return nr; } }
        /// <summary>
        /// Nr and Ix raise their change events only when the value differs.
        /// </summary>
        public void SetNr(short value)
        {
            if (nr != value)
            {
                nr = value;
                OnPropertyChanged("Nr");
            }
        }
        short ix;
        public override short Ix { get { return ix; } }
        public void SetIx(short value)
        {
            if (ix != value)
            {
                ix = value;
                OnPropertyChanged("Ix");
            }
        }
        private ulong sampleCounter;
        public override ulong SampleCount { get { return sampleCounter; } }

        /// <summary>
        /// used in sorting
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override int CompareTo(object obj)
        {
            CtrlConnection other = (CtrlConnection)obj;
            return other.Nr - this.Nr;
        }
    }
    
    /// <summary>
    /// handles all interaction with the BVM
    /// </summary>
    public class BvmCtrl : BVM, CtrlConnection.Controller
    {
        #region BVM Status definition
        /// <summary>
        /// Connection state and clamp count of one rack or chain; sorting orders instances by
        /// ascending Nr.
        /// </summary>
        public class ChainStatus : NotifyPropertyChanged, System.IComparable
        {
            public enum CStatus { NotUsed = 0, Disconnected, Ok, MissingClamp }
            public int Nr { get; private set; }
            CStatus _status;
            public int Clamps { get; private set; }
            /// <summary>
            /// the status of the chain
            /// </summary>
            public CStatus Status
            {
                get { return _status; }
                set
                {
                    _status = value;
                    // Disconnecting zeroes the clamp count without raising a Clamps change event.
                    if (_status == CStatus.Disconnected) Clamps = 0;
                    OnPropertyChanged("Status");
                }
            }

            /// <summary>
            /// gets/sets the importance of this chain
            /// </summary>
            private int _importance;
            public int Importance
            {
                get { return _importance; }
                set
                {
                    _importance = value;
                    OnPropertyChanged("Importance");
                }
            }
            /// <summary>
            /// creates a rack or chain object
            /// </summary>
            /// <param name="nr">Identification number</param>
            public ChainStatus(int nr)
            {
                Nr = nr;
            }

            /// <summary>
            /// creates a rack or chain object
            /// </summary>
            /// <param name="nr">Identification number</param>
            /// <param name="cs">Chain status</param>
            /// <param name="importance">importance</param>
            public ChainStatus(int nr, CStatus cs, int importance) : this(nr)
            {
                // Writes the backing fields directly, so constructing with a status raises no
                // change events.
                _status = cs;
                _importance = importance;
            }
            /// <summary>
            /// Adds another clamp to the internal clamp counter
            /// </summary>
            public void AddClamp()
            {
                // Counts clamps one at a time; there is no matching decrement, and only a
                // Disconnected status resets the count.
                Clamps++;
                OnPropertyChanged("Clamps");
            }
            // comparison function to sort rackstatus objects
            public int CompareTo(object obj)
            {
                ChainStatus other = (ChainStatus)obj;
                return Nr - other.Nr;
            }
        }
        #endregion BVM Status definition

        #region BVM properties
        /// <summary>
        /// Set to zero at construction and by both reset paths; sample maxima are tracked in
        /// MaxRecordedCellVoltage instead.
        /// </summary>
        public double MaxRecVoltage { get; private set; }
        /// <summary>
        /// Workspace internal-data keys: per-chain clamp counts (indices 1 and 2) and the
        /// comma-separated list of excluded clamp Ix values.
        /// </summary>
        private const string BVM_Clamps = "BvmClamps";
        private const string BVM_ExcludedClamps = "ExcludedClamps";
        #endregion REC properties

        #region BVM declarations
        private object syncRoot;
        /// <summary>
        /// Index 0 is chain A and index 1 is chain B; the outer list is also the lock object for
        /// every change to the chains.
        /// </summary>
        private List<List<BVM.Connection>> i_chains;
        public override List<Connection> Connections
        {
            // Returns a new list with chain A followed by chain B, so callers can iterate it while
            // the chains are modified; that order defines Ix numbering.
            get
            {
                lock (i_chains)
                {
                    List<Connection> result = new List<Connection>(i_chains[0]);
                    result.AddRange(i_chains[1]);
                    return result;
                }
            }
        }
        public override List<Connection> Chain(char chain)
        {
            int ix = ChainIx(chain);
            lock (i_chains)
            {
                return new List<Connection>(i_chains[ix]);
            }
        }
        protected BVM.TestStatus _status;
        public override TestStatus Status 
        { 
            get { return _status; }
            // Raises Status only on a real change, so repeated Pause or Run calls stay silent.
            protected set
            {
                if (_status == value) return;
                _status = value;
                OnPropertyChanged("Status");
            }
        }
        private double maxRecV;
        public override double MaxRecordedCellVoltage
        {
            get { return maxRecV; }
            protected set
            {
                if (value != maxRecV)
                {
                    maxRecV = value;
                    OnPropertyChanged(MAX_REC_VOLTAGE);
                }
            }
        }

        /// <summary>
        /// The letter is case-insensitive: 'a' or 'A' gives 0, 'B' gives 1; any other letter throws
        /// because only two chains exist.
        /// </summary>
        int ChainIx(char chain)
        {
            int result = System.Char.ToUpper(chain) - 'A';
            if (result < 0 || result >= i_chains.Count)
            {
                throw new System.IndexOutOfRangeException("Invalid index: " + chain + " in call to BVM.GetConnection");
            }
            return result;
        }
        /// <summary>
        /// Without forceCreation, the chain grows only while Ready, when the requested number is
        /// beyond its length. Example: chain A has 3 clamps and "A5" arrives while Ready, so A4 and
        /// A5 are added and all clamps are renumbered. In other states an unknown number returns
        /// null, and CellSampleHandler then drops the sample.
        /// </summary>
        CtrlConnection GetConnection(char chain, int nr, bool forceCreation)
        {
            int ix = ChainIx(chain);
            // Because && binds tighter than ||, forceCreation alone is enough to extend the chain,
            // whatever the status.
            if (i_chains[ix].Count < nr && Status == TestStatus.Ready || forceCreation)
            {
                // lock this here - BVM might receive events and deal simultaneously with list
                lock (i_chains)
                {
                    for (int i = i_chains[ix].Count; i < nr; i++)
                    {
                        i_chains[ix].Add(new CtrlConnection(chain.ToString() + (i + 1).ToString(), this));
                    }
                    AdjustConnectedCellNr(false);
                }
            }
            // The search matches the clamp's position within its chain (ChainNr), not its cell
            // number Nr.
            foreach (CtrlConnection c in i_chains[ix])
            {
                if (c.ChainNr == nr) return c;
            }
            return null;    // name not found
        }
        WorkSpaceProvider wsp;
        Workspace WS { get { return wsp.WS; } }
        TestSession Session;
        public BVMsys.Supervisor Bvm;
        SystemSettings systemSettings;
        #endregion REC declarations

        #region REC construction
        /// <summary>
        /// Starts with two empty chains in Stopped state and subscribes to settings changes and
        /// supervisor events; samples are not received until Start registers the sample handler.
        /// </summary>
        public BvmCtrl(BVMsys.Supervisor bvm, SystemSettings syset, TestSession session, WorkSpaceProvider ws)
        {
            syncRoot = new object();
            i_chains = new List<List<BVM.Connection>>();
            i_chains.Add(new List<Connection>());
            i_chains.Add(new List<Connection>());
            Session = session;
            this.wsp = ws;
            this.Bvm = bvm;
            Status = TestStatus.Stopped;
            systemSettings = syset;
            MaxRecordedCellVoltage = 0.0;
            syset.PropertyChanged += new PropertyChangedEventHandler(syset_PropertyChanged);
            Bvm.EventHandler += new BVMsys.BVMsysEventHandler(Bvm_EventHandler);
            Logg(Logger.LogLevel.SYSTEM, "()");
            MaxRecVoltage = 0.0;
        }
        #endregion REC construction

        #region BVM event handlers
        /// <summary>
        /// Only RESET events are handled. Chain 1 maps to list index 0 and any other chain number
        /// maps to index 1. In Ready the chain is emptied so it can be rebuilt from new samples; in
        /// Running or Paused the clamps are kept and only their current and end voltages are
        /// nulled, so numbering and exclusions survive. Other states ignore the reset.
        /// </summary>
        void Bvm_EventHandler(object sender, BVMsys.BVMsysEvent e)
        {
            if (e.Event == BVMsysEvent.EvType.RESET)
            {
                lock(i_chains)
                {
                    if (Status == TestStatus.Ready)
                    {
                        i_chains[(e.Chain == 1)?0:1].Clear();
                        MaxRecVoltage = 0;
                        OnPropertyChanged(BVM_RESET);
                    }
                    else
                    {
                        if (Status == TestStatus.Running || Status == TestStatus.Paused)
                        {
                            foreach (CtrlConnection c in i_chains[(e.Chain == 1) ? 0 : 1])
                            {
                                c.SetVoltage(null);
                                c.SetEndVoltage(null);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Empties both chains and announces BvmReset; MaxRecordedCellVoltage is left unchanged
        /// here.
        /// </summary>
        public void ResetBVM()
        {
            Logg(Logger.LogLevel.SYSTEM, "ResetBVM()");
            lock (i_chains)
            {
                foreach (List<BVM.Connection> chain in i_chains)
                {
                    chain.Clear();
                }
            }
            MaxRecVoltage = 0.0;
            OnPropertyChanged(BVM_RESET);
        }
        #endregion BVM event handlers

        #region Wrappers
        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write("LOGIC_BVM", lev, msg);
        }

        /// <summary>
        /// Toggling PositiveCellOrder renumbers all clamps at once and tells listeners the
        /// numbering changed.
        /// </summary>
        void syset_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("PositiveCellOrder"))
            {
                AdjustConnectedCellNr(false);
                OnPropertyChanged(ChangedNumbering_);
            }
        }
        #endregion BVM Wrappers

        #region Execution
        /// <summary>
        /// Registers CellSampleHandler with the supervisor; the Status at that moment decides
        /// whether samples are processed.
        /// </summary>
        public void Start()
        {
            Bvm.AddSampleHandler(new CellSampleHandler(CellSampleHandler));
            Logg(Logger.LogLevel.SYSTEM, "Start");
        }

        /// <summary>
        /// Only assigning true has an effect. It writes the field directly, so no Status change is
        /// raised, and CellSampleHandler then drops every sample.
        /// </summary>
        public bool IgnoreHW
        {
            get { return _status == TestStatus.Ignore; }
            set
            {
                if (value != IgnoreHW)
                {
                    if (value)
                    {
                        _status = TestStatus.Ignore;
                    }
                }
            }
        }

        short ciA, ciB;
        /// <summary>
        /// Locked is set first so incoming samples are dropped while the start values are copied.
        /// Each clamp's float voltage is saved as a result and as a sample at time -100, and its
        /// open voltage at time 0. The chain lengths are stored under BvmClamps indices 1 and 2 for
        /// LoadInterruptedTest, and Running is set at the end.
        /// </summary>
        public void SaveStartValues()
        {
            Status = TestStatus.Locked;
            ciA = ciB = 0;
            Logg(Logger.LogLevel.INFO, "SaveStartValues Enter");
            lock (i_chains)
            {
                foreach (List<BVM.Connection> chain in i_chains)
                {
                    foreach (CtrlConnection c in chain)
                    {
                        if (c.FloatVoltage != null)
                        {
                            c.SaveFloatVoltage();
                            wsp.SaveSample("U" + c.Nr.ToString(), -100, (double)c.FloatVoltage);
                        }
                        if (c.OpenVoltage != null)
                        {
                            c.SaveOpenVoltage();
                            wsp.SaveSample("U" + c.Nr.ToString(), 0, (double)c.OpenVoltage);
                        }
                    }
                }
                ciA = (short)i_chains[0].Count;
                ciB = (short)i_chains[1].Count;
                WS.InternalData.IX[BVM_Clamps][(short)1] = (short)i_chains[0].Count;
                WS.InternalData.IX[BVM_Clamps][(short)2] = (short)i_chains[1].Count;
                Status = TestStatus.Running;
            }
        }

        bool ReInit;
        int nrOfExpectedCells;
        /// <summary>
        /// Marks the next AdjustConnectedCellNr call to reload each clamp's stored values, and
        /// clears measure so no samples are logged until Run.
        /// </summary>
        public void ContinueInterrupedTest()
        {
            ReInit = true;
            nrOfExpectedCells = WS.MeasuredCells;
            measure = false;
        }

        /// <summary>
        /// Rebuilds the clamps from persisted results by trying cell numbers 1, 2, 3... until one
        /// has no saved open voltage. More than 120 cells are split with the larger half in chain
        /// A, e.g. 125 gives 63 in A and 62 in B; 120 or fewer all go to chain A.
        /// </summary>
        public void LoadSavedTest()
        {
            short nr = 0;
            List<BVM.Connection> connections = new List<BVM.Connection>();
            ResetBVM();
            CtrlConnection c;
            while (true)
            {
                c = new CtrlConnection(++nr, this);
                if (!c.Load()) break;
                connections.Add(c);
                setMaxRecVIfMax(c.HighestMeasuredVoltage);
            }
            int count = connections.Count;
            if (count > 0)
            {
                i_chains[0] = connections.GetRange(0, (count > (120)) ? count / 2 + count % 2 : count);
                int i1ch = i_chains[0].Count;
                if (i1ch < count) i_chains[1] = connections.GetRange(i1ch, count - i1ch);
            }
        }

        /// <summary>
        /// Only raises the maximum, so values lower than the current maximum are ignored.
        /// </summary>
        void setMaxRecVIfMax(double v) { MaxRecordedCellVoltage = System.Math.Max(v, MaxRecordedCellVoltage); }

        /// <summary>
        /// Rebuilds chains as they were before exclusion: reads the excluded Ix list and the stored
        /// lengths, recreates the full physical chains, marks and removes the excluded clamps,
        /// renumbers, then loads each clamp's values. A stored end voltage below 0.001 marks the
        /// clamp bypassed.
        /// </summary>
        public void LoadInterruptedTest()
        {
            ResetBVM();
            List<short> EC = new List<short>();
            string exclusions = (string)WS.InternalData[BVM_ExcludedClamps];
            if (exclusions != null && exclusions.Length > 0)
            {
                foreach (string s in exclusions.Split(','))
                {
                    EC.Add(System.Convert.ToInt16(s));
                }
            }
            // A missing count is read as 0, and the matching chain is then not created.
            short nr1 = (short)(WS.InternalData.IX[BVM_Clamps][(short)1] ?? (short)0);
            short nr2 = (short)(WS.InternalData.IX[BVM_Clamps][(short)2] ?? (short)0);

            int ix1 = nr1;
            // Each excluded index at or below the running chain A length pushes chain A one clamp
            // further, so the physical chain A length covers the removed clamps too.
            for (int i = 0; i < EC.Count; i++)
            {
                if (EC[i] <= ix1) ix1++;
            }
            // Example: nr1 = 3, nr2 = 2, excluded "2,6". ix1 goes 3 to 4 for index 2, and 6 is
            // above 4, so ix1 = 4. ix2 = 2 + 2 - 1 = 3, and the total 7 equals 5 kept clamps plus
            // 2 excluded. The list is read in the ascending order RemoveExcludedConnections
            // writes, so each shift can bring a later index into range.
            int ix2 = nr2 + EC.Count - (ix1 - nr1);

            if (ix1 > 0) GetConnection('A', ix1, true);
            if (ix2 > 0) GetConnection('B', ix2, true);

            // Ix here is the position across both recreated chains, set by the renumbering inside
            // GetConnection, which matches how excluded Ix values were recorded.
            foreach (CtrlConnection c in Connections)
            {
                c.Excluded = EC.Contains(c.Ix);
            }
            RemoveExcludedConnections();
            AdjustConnectedCellNr(false);
            foreach (CtrlConnection c in Connections)
            {
                // Load is keyed by Nr, so it must run after AdjustConnectedCellNr has assigned the
                // final cell numbers.
                c.Load();
                if (c.EndVoltage < 0.001 && c.EndVoltage != null) c.ByPassed = true;
                setMaxRecVIfMax(c.MaxRecVoltage);
            }
        }

        /// <summary>
        /// Stopped is set first so SetVoltage(0.0) skips the Ready capture logic; each clamp then
        /// reads 0 and is flagged SuspiciousLow.
        /// </summary>
        public void ResetConnections()
        {
            Status = TestStatus.Stopped;
            foreach (CtrlConnection c in Connections)
            {
                c.SetVoltage(0.0);
            }
        }

        /// <summary>
        /// Makes the bypass candidates from Paused sampling permanent and removes bypassed or
        /// excluded cells from limit checking. It then fixes the time base: a sample's timestamp is
        /// tOffset plus the milliseconds elapsed since this call.
        /// </summary>
        public void PrepareToRun(int tOffset)
        {
            foreach (CtrlConnection c in Connections)
            {
                c.LockByPassStatus();
                if (!c.LimitsApply) Session.LimitSettings.RemoveCellFromCheckCellLimit(c.Nr.ToString());
            }
            OffsetTS = tOffset;
            OffsetTick = System.Environment.TickCount;
        }

        int OffsetTS, OffsetTick;
        public void Run()
        {
            Status = TestStatus.Running;
            measure = true;
        }

        public void Pause()
        {
            Status = TestStatus.Paused;
        }

        /// <summary>
        /// A false argument passes through Locked to Ready, so listeners see both transitions.
        /// </summary>
        public void Reinit(bool stopped)
        {
            Status = (stopped) ? TestStatus.Stopped : TestStatus.Locked;
            MaxRecordedCellVoltage = 0.0;
            if (!stopped) Status = TestStatus.Ready;
        }

        bool measure;
        // BVM finished reading one cell reading
        void CellSampleHandler(object sender, CellSample e)
        {
            try
            {
                if (Status == TestStatus.Stopped || Status == TestStatus.Locked || Status == TestStatus.Ignore)
                    return;
                // The sample name is a chain letter plus a 1-based position, e.g. "B4" is the
                // fourth clamp of chain B; unknown clamps outside Ready return null and are
                // skipped.
                CtrlConnection c = GetConnection((e.Name)[0], System.Convert.ToInt32(e.Name.Substring(1)), false);
                if (c == null) return;
                double v = System.Math.Round(e.Voltage, 3);
                // Computed before SetVoltage, which can clear the end voltage while Ready, so the
                // comparison uses the previously stored end value.
                bool newEndValue = (c.EndVoltage != v || c.EndVoltage == null);
                c.SetVoltage(v);
                setMaxRecVIfMax(v);
                short nr = c.Nr;
                if (measure)
                {
                    // Samples are logged only while measure is set and Status is Running, and only
                    // when the reading differs from the last stored end voltage, so a steady 2.105
                    // is written once. Paused samples update the display but are not logged.
                    if (newEndValue && Status == TestStatus.Running)
                    {
                        wsp.SaveSample("U" + nr.ToString(), OffsetTS + System.Environment.TickCount - OffsetTick, v);
                        c.SetEndVoltage(v);
                    }
                }
                // Clamps with LimitsApply pass their reading. Excluded or bypassed clamps instead
                // pass 1.0 above the larger of the warning and stop thresholds; PrepareToRun has
                // already removed such cells from limit checking.
                Session.LimitSettings.CheckCellLimit(nr.ToString(), c.LimitsApply ? v : (System.Math.Max(Session.LimitSettings.CellVoltage.Warning.Value, Session.LimitSettings.CellVoltage.Stop.Value) + 1.0));
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Renumbers Ix by position before checking each clamp, so each excluded clamp records the
        /// position it had before any removal. Iterating the Connections copy allows removing from
        /// the chains inside the loop. The excluded positions are stored sorted and
        /// comma-separated, and an empty string is stored when there are none.
        /// </summary>
        public void RemoveExcludedConnections()
        {
            List<int> exceptions = new List<int>();
            short ix=1;
            lock (i_chains)
            {
                foreach (CtrlConnection c in Connections)
                {
                    c.SetIx(ix++);
                    if (c.Excluded)
                    {
                        exceptions.Add(c.Ix);
                        foreach (List<BVM.Connection> cl in i_chains)
                        {
                            if (cl.Contains(c))
                                cl.Remove(c);
                        }
                    }
                }
            }
            exceptions.Sort();
            StringBuilder sb = new StringBuilder();
            foreach (int i in exceptions)
            {
                short e = (short)i;
                if (sb.Length > 0) sb.Append(',');
                sb.Append(e);
            }
            WS.InternalData[BVM_ExcludedClamps] = sb.ToString();
        }

        /// <summary>
        /// Ix is always the 1-based position across chain A then chain B. Nr counts up from 1, or
        /// down from the clamp count when PositiveCellOrder is set, e.g. four clamps get Nr 4, 3,
        /// 2, 1. When removeExcluded is set, excluded clamps are removed, get no Nr, and their Ix
        /// values are stored as in RemoveExcludedConnections. ReInit reloads each clamp after its
        /// Nr is set and is cleared on exit, so only one renumbering reloads.
        /// </summary>
        public void AdjustConnectedCellNr(bool removeExcluded)
        {
            List<int> exceptions = new List<int>();
            short ix, dx, n;
            lock (i_chains)
            {
                ix = (short)(systemSettings.PositiveCellOrder ? Connections.Count : 1);
                dx = (short)(systemSettings.PositiveCellOrder ? -1 : 1);
                n = 1;
                foreach (CtrlConnection c in Connections)
                {
                    c.SetIx(n++);
                    if (c.Excluded)
                    {
                        if (removeExcluded)
                        {
                            exceptions.Add(c.Ix);
                            foreach (List<BVM.Connection> cl in i_chains)
                            {
                                if (cl.Contains(c))
                                    cl.Remove(c);
                            }
                            if (ReInit) c.Load();
                            continue;
                        }
                    }
                    c.SetNr(ix);
                    ix += dx;
                    if (ReInit) c.Load();
                }
            }
            if (removeExcluded)
            {
                exceptions.Sort();
                StringBuilder sb = new StringBuilder();
                foreach (int i in exceptions)
                {
                    short e = (short)i;
                    if (sb.Length > 0) sb.Append(',');
                    sb.Append(e);
                }
                WS.InternalData[BVM_ExcludedClamps] = sb.ToString();
            }
            ReInit = false;
        }
        #endregion Execution

        #region CtrlConnection.Controller
        /// <summary>
        /// Persisted clamp voltages live in workspace results indexed by label and cell Nr;
        /// renumbering a clamp changes which stored value it reads and writes.
        /// </summary>
        public double? Load(string label, short nr)
        {
            return (double?)WS.Results.IX[label][nr];
        }

        public void Save(string label, short nr, double? value)
        {
            WS.Results.IX[label][nr] = value;
        }
        #endregion CtrlConnection.Controller
    }
}

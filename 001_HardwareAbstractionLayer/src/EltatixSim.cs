/*
 * Simulates the load unit behind IEltatixHal in software. A thread-pool timer runs Tick every 200
 * ms: it heats the temperature sensors from present power, advances the connection warm-up
 * counter, forces the mode off when the run conditions fail, and subtracts drawn charge from Qq.
 * U, I, P, R, D and VCM are computed on every read from Uq, the internal resistance, the active
 * mode and its setpoint, so readings drift as Qq drains. The public Error array, indexed by
 * EltatixErrorCode values, lets tests inject faults that Status reports, that Mode and Loop obey,
 * and that U, T2M and the noise terms react to.
 */
using System;
using System.Diagnostics;
using System.Media;
using HardwareAbstractionLayer.Test;
using Evlevex;
using EltatixEvent = HardwareAbstractionLayer.EltatixErrorCode;

namespace HardwareAbstractionLayer
{
    /// <summary>
    /// Simulated load unit that implements IEltatixHal in software. A 200 ms timer integrates charge
    /// and heats the temperature sensors, and the Error array lets tests force any fault flag.
    /// </summary>
    public class EltatixSim : IEltatixHal
    {
        #region Delegates

        /// <summary>
        /// Callback taken by the two-argument constructor; the Connected setter runs it once, on
        /// the first connect.
        /// </summary>
        public delegate void SimulatorSetupDelegate();

        #endregion

        #region Constants

        /// <summary>
        /// Timer period in milliseconds; Tick also uses it as the time step for heating, warm-up
        /// and charge integration.
        /// </summary>
        const int PERIOD = 200;

        #endregion

        #region Constructors

        public EltatixSim()
        {
            Logg(Logger.LogLevel.Debug1, "Ctor");

            // InitiateSim takes blocks first, so this builds 1 block of 6 cells with the default
            // voltage and capacity.
            InitiateSim(1, 6);
        }

        /// <summary>
        /// Stores the callback to run on first connect and whether heartbeat timeouts are ignored.
        /// </summary>
        public EltatixSim(SimulatorSetupDelegate setup, bool ignoreHeartbeatTimeout)
        {
            SetupDelegate = setup;
            this.ignoreHeartbeatTimeout = ignoreHeartbeatTimeout;
        }

        public EltatixSim(int cellsPerBlock, int blocks)
        {
            // Passes the counts on in InitiateSim's blocks-first order.
            InitiateSim(blocks, cellsPerBlock);
        }

        public EltatixSim(double voltage, double capacityAh, int cellsPerBlock, int blocks, bool ignoreHeartbeatTimeout)
        {
            this.ignoreHeartbeatTimeout = ignoreHeartbeatTimeout;
            SetSimParameters(voltage, capacityAh, cellsPerBlock, blocks);
        }

        /// <summary>
        /// Sets the layout and starts the timer with zero due time, so the first Tick runs at once.
        /// It then refills Qq to the full capacity Q0 and registers Heartbeat with the shared
        /// HeartbeatSender.
        /// </summary>
        private void InitiateSim(int blocks, int cellsPerBlock)
        {
            Blocks = blocks;
            CellsPerBlock = cellsPerBlock;
            timer = new System.Threading.Timer(Tick, null, 0, PERIOD);

            Qq = Q0;

            HeartbeatSender.Instance.SetHeartbeatFunction(Heartbeat);
        }

        /// <summary>
        /// Converts capacity from ampere-hours to ampere-seconds, e.g. 3.2 Ah gives 3.2 * 3600 =
        /// 11520. It then restarts through InitiateSim, which resets Qq to this new Q0.
        /// </summary>
        public void SetSimParameters(double voltage, double capacityAh, int cellsPerBlock, int blocks)
        {
            this.U0 = voltage;
            this.Q0 = capacityAh * 60 * 60;
            InitiateSim(blocks, cellsPerBlock);
        }

        #endregion

        /// <summary>
        /// Scale constant: Tick divides by it once to turn milliseconds into seconds and twice for
        /// the heating step.
        /// </summary>
        const double C = 1000;

        /// <summary>
        /// Conductance per unit of SetD; D mode draws as if through a conductance of SetD * GMax.
        /// </summary>
        const double GMax = 10;
        /// <summary>
        /// Ambient temperature that the sensors cool towards in Tick.
        /// </summary>
        const double T0 = 20;
        private bool firstConnect = true;

        /// <summary>
        /// Remaining charge in ampere-seconds. It starts at Q0, Tick lowers it by I * 0.2 per tick,
        /// and Uq follows it.
        /// </summary>
        public double Qq;
        int tickIndex;
        double oldU;
        bool overPower;
        bool overDuty;


        public event EventHandler Alert;
        public bool[] Error = new bool[25];
        private SimulatorSetupDelegate SetupDelegate;

        /// <summary>
        /// Noise amplitudes; noise is added only while the OverRideOn flag is set.
        /// </summary>
        public double UNoiseLevel = .15;
        public double INoiseLevel = .15;
        /// <summary>
        /// Default capacity in ampere-seconds: 3.2 * 3600 * 250 = 2,880,000.
        /// </summary>
        public double Q0 = 3.2 * 60 * 60 * 250;
        public double U0 = 12;
        /// <summary>
        /// Base internal resistance 0.010 and per-connector resistance 0.0001, combined in Ri.
        /// </summary>
        private double _Ri = 10.0 / 1000;
        private double _blockConnectorR = 0.1 / 1000;
        private EltatixMode mode = EltatixMode.Off;
        /// <summary>
        /// One temperature per sensor. Index 0 holds NaN and Tick skips it; sensors 1 to 6 start at
        /// ambient.
        /// </summary>
        private readonly double[] t = { double.NaN, 20, 20, 20, 20, 20, 20 };
        private double fan = 1;
        private double clamp = 1.0;
        private bool manualFanControl = true;
        private double hint = 15000;

        #region protoMethods

        /// <summary>
        /// Copies the delegate first, so a handler removed between the null check and the call
        /// cannot cause a null reference.
        /// </summary>
        protected virtual void OnAlert(EventArgs e)
        {
            EventHandler handler = Alert;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        #endregion

        /// <summary>
        /// The first connect runs SetupDelegate before the flag changes. A disconnect resets the
        /// warm-up counter, so Ready again needs more than 2000 ms of connected ticks.
        /// </summary>
        public bool Connected
        {
            get { return connected; }
            set
            {
                if (firstConnect && value)
                {
                    firstConnect = false;
                    if (SetupDelegate != null)
                        SetupDelegate();
                }
                connected = value;
                if (!connected)
                {
                    balancing = 0;
                }
            }
        }

        public bool Ready
        {
            // Besides no FatalError and U above 2, the warm-up counter must pass 2000 ms, which at
            // 200 ms per tick takes 11 ticks after connect.
            get { return !Error[(int)EltatixEvent.FatalError] && U > 2 && ((balancing > 2000)); }
        }

        /// <summary>
        /// Run condition checked by every tick: Ready plus none of the fourteen faults that the
        /// Mode getter also treats as forcing Off; the two lists match.
        /// </summary>
        private bool Loop
        {
            get
            {
                return Ready &&
                       !Error[(int)EltatixEvent.NotCompleated] &&
                       !Error[(int)EltatixEvent.SmpsRegulationError] &&
                       !Error[(int)EltatixEvent.SmpsDutyEror] &&
                       !Error[(int)EltatixEvent.SmpsRestartError] &&
                       !Error[(int)EltatixEvent.Hallexcessive] &&
                       !Error[(int)EltatixEvent.HotSwap] &&
                       !Error[(int)EltatixEvent.WrongDirection] &&
                       !Error[(int)EltatixEvent.CalibMissing] &&
                       !Error[(int)EltatixEvent.FanFault] &&
                       !Error[(int)EltatixEvent.TCMDiscrepancy] &&
                       !Error[(int)EltatixEvent.TCM1OverTemp] &&
                       !Error[(int)EltatixEvent.OverVoltageError] &&
                       !Error[(int)EltatixEvent.FanOverCurrent] &&
                       !Error[(int)EltatixEvent.DifferentialError];
            }
        }

        /// <summary>
        /// The index is an EltatixErrorCode value; anything outside 0 to 24 throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void SetError(int index, bool value)
        {
            Error[index] = value;
        }

        /// <summary>
        /// Three flags act as one-shot exceptions: each is cleared before throwing, so the next
        /// read returns normally. Otherwise Status builds a snapshot, OR-ing overPower and overDuty
        /// with their injected flags and a heartbeat timeout with FanFault.
        /// </summary>
        public EltatixStatus Status
        {
            get
            {
                if (Error[(int)EltatixEvent.DATABASE_CORRUPT])
                {
                    Error[(int)EltatixEvent.DATABASE_CORRUPT] = false;
                    throw new Exception("The database file may be corrupted. Run the repair utility to check the database file.");
                }

                if (Error[(int)EltatixEvent.DATABASE_FULL])
                {
                    Error[(int)EltatixEvent.DATABASE_FULL] = false;
                    throw new Exception("The database file is larger than the configured maximum database size. This setting takes effect on the first concurrent database connection only.");
                }

                // Simulates a lost link; callers see TimeoutException once each time the flag is
                // set.
                if (Error[(int) EltatixEvent.CommunicationTimeout])
                {
                    Error[(int) EltatixEvent.CommunicationTimeout] = false;
                    throw new TimeoutException("HAL test Exception");
                }

                // Argument order must match the EltatixStatus constructor. The literal false fills
                // one slot that this simulator never raises.
                return new EltatixStatus(Connected,
                                        Ready,
                                        USource != EltatixSource.Internal,
                                        Error[(int)EltatixEvent.NotCompleated],
                                        Error[(int)EltatixEvent.SmpsRegulationError],
                                        Error[(int)EltatixEvent.SmpsDutyEror],
                                        Error[(int)EltatixEvent.SmpsRestartError],
                                        false,
                                        Error[(int)EltatixEvent.Hallexcessive],
                                        overPower || Error[(int)EltatixEvent.OverPower],
                                        overDuty || Error[(int)EltatixEvent.OverDuty],
                                        Error[(int)EltatixEvent.HotSwap],
                                        Error[(int)EltatixEvent.WrongDirection],
                                        Error[(int)EltatixEvent.CalibMissing],
                                        HeartbeatTimeoutOccured||Error[(int)EltatixEvent.FanFault],
                                        Error[(int)EltatixEvent.TCMDiscrepancy],
                                        Error[(int)EltatixEvent.FatalError],
                                        Error[(int)EltatixEvent.TCM1OverTemp],
                                        Error[(int)EltatixEvent.TCM2OverTemp],
                                        Error[(int)EltatixEvent.OverVoltageError],
                                        Error[(int)EltatixEvent.OverTmpError],
                                        Error[(int)EltatixEvent.FanOverCurrent],
                                        Error[(int)EltatixEvent.DifferentialError]);
            }
        }

        /// <summary>
        /// FanFault is also one of the faults that forces Mode off, so clearing it lets the load
        /// run again.
        /// </summary>
        public void ResetFanStatus()
        {
            Error[(int)EltatixEvent.OverTmpError] = Error[(int)EltatixEvent.FanFault] = false;
        }

        /// <summary>
        /// True once more than HeartbeatTimeout seconds pass after the last Heartbeat, unless
        /// ignored; a zero timeout or no heartbeat yet returns false. Example: timeout 2 and 2500
        /// ms since the last call gives 2500 &gt; 2000, so true.
        /// </summary>
        bool HeartbeatTimeoutOccured
        {
            get
            {
                if (lastHeartbeat == 0)
                    return false;
                if (consumerTime == 0)
                    return false;
                int now = Environment.TickCount;
                return (now - lastHeartbeat > (consumerTime*1000))&&!ignoreHeartbeatTimeout;
            }
        }

        bool ignoreHeartbeatTimeout;

        public double U
        {
            get
            {
                if (Error[(int)EltatixEvent.DifferentialError])
                    return 500;
                // Stored before the negation branch, so oldU keeps the positive value while the
                // reading is negated.
                oldU = Connected ? Uq - Ri * I + UNoise : 0;
                if (Error[(int)EltatixEvent.TCMDiscrepancy] || Error[(int)EltatixEvent.OverVoltageError])
                {
                    return -1 * (Uq - Ri * I + UNoise);
                }
                if (Connected==false)
                    return 0;
                return Uq - Ri * I + UNoise;
            }
        }

        /// <summary>
        /// Pack resistance is the base plus one connector per joint between blocks; Blocks 6 gives
        /// 0.010 + 5 * 0.0001 = 0.0105.
        /// </summary>
        public double Ri
        {
            get { return _Ri + _blockConnectorR * (Blocks - 1); }
        }

        /// <summary>
        /// Current for the active mode, clamped to the lower of MaxAllowedCurrent and
        /// MaxAllowedPower / oldU. Both limits are auto-properties that start at 0, so current
        /// stays 0 until they are set.
        /// </summary>
        public double I
        {
            get
            {
                double maxI;
                if (oldU != 0)
                    maxI = Math.Min(MaxAllowedCurrent, MaxAllowedPower / oldU);
                else
                    maxI = MaxAllowedCurrent;
                double req = 0;
                switch (Mode)
                {
                    case EltatixMode.D:
                        // D and R both draw through a conductance G in series with Ri: I = G * Uq
                        // / (1 + Ri * G), with G = SetD * GMax or 1 / SetR.
                        req = ((((SetD*GMax)*Uq) / (1 + (Ri * SetD*GMax))) + INoise);
                        break;
                    case EltatixMode.R:
                        req = (setG * Uq) / (1 + (setG * Ri)) + INoise;
                        break;
                    case EltatixMode.I:
                        req = (SetI + INoise);
                        break;
                    case EltatixMode.P:
                        // Constant power solves P = (Uq - Ri * I) * I. With no real root it falls
                        // back to P / Uq and returns early, leaving overDuty unchanged.
                        if ((Uq * Uq) - (4 * Ri * SetP) < 0)
                            return Math.Min(maxI, SetP / Uq);
                        // Smaller root, written as 2P / (Uq + sqrt(Uq^2 - 4 Ri P)); e.g. Uq 12, Ri
                        // 0.01 and SetP 100 give 200 / (12 + 11.83) ≈ 8.39.
                        req = ((SetP * 2) / (Uq + Math.Sqrt((Uq * Uq) - (4 * Ri * SetP))) + INoise);
                        break;
                    default:
                        req = 0;
                        break;
                }
                overDuty = req > maxI;
                return Math.Min(req, maxI);
            }
        }

        private bool connected = false;
        /// <summary>
        /// Milliseconds connected since the last disconnect, advanced by Tick.
        /// </summary>
        private int balancing;

        /// <summary>
        /// Returns one of three fixed readings; TCM1OverTemp wins when both over-temperature flags
        /// are set.
        /// </summary>
        public double T2M
        {
            get
            {
                if (Error[(int)EltatixEvent.TCM1OverTemp])
                    return 85000;
                if (Error[(int)EltatixEvent.TCM2OverTemp])
                    return 77000;
                return 20000;
            }
        }


        /// <summary>
        /// U scaled by warm-up progress: balancing 1000 gives U * (1 - 1000 / 2000) = U * 0.5, and
        /// from 2000 on it equals U.
        /// </summary>
        public double VCM
        {
            get { return U * (1 - ((2000 - (balancing > 2000 ? 2000 : balancing)) / 2000.0)); }
        }


        /// <summary>
        /// Both noise terms are uniform in (-level/2, level/2] from a fresh Random per read, and
        /// zero unless OverRideOn is set.
        /// </summary>
        double INoise
        {
            get { return ((0.5 - (new Random()).NextDouble()) * (Error[(int)EltatixEvent.OverRideOn] ? INoiseLevel : 0)); }
        }

        double UNoise
        {
            get { return ((0.5 - (new Random()).NextDouble()) * (Error[(int)EltatixEvent.OverRideOn] ? UNoiseLevel : 0)); }
        }

        /// <summary>
        /// Charge drawn since the last change to a non-Off mode, because the Mode setter copies Qq
        /// into q1 at that point.
        /// </summary>
        public double Q
        {
            get { return q1 - Qq; }
        }

        public double D
        {
            // Inverse of the D-mode conductance, ignoring Ri.
            get { return I / U / GMax; }
        }

        public double P
        {
            get { return (U * I); }
        }

        public double R
        {
            get { return Math.Min((U / I), 3000000); }
        }

        private double q1;
        double setD;
        /// <summary>
        /// While set, Uq is fixed at 1.1 * U0 instead of following the charge.
        /// </summary>
        public bool Charging;
        /// <summary>
        /// Lets the Mode getter log a forced Off only once per Mode assignment.
        /// </summary>
        private bool reported;

        public double SetD
        {
            get { return setD; }
            set
            {
                setD = value;
            }
        }

        double setG;

        /// <summary>
        /// Stored as the conductance setG = 1 / SetR, the form the R-mode formula uses; SetR 2
        /// stores 0.5.
        /// </summary>
        public double SetR
        {
            get { return 1 / setG; }
            set
            {
                setG = 1 / value;
            }
        }

        double setI;

        public double SetI
        {
            get { return setI; }
            set
            {
                setI = value;
            }
        }

        double setP;

        public double SetP
        {
            get { return setP; }
            set
            {
                setP = value;
            }
        }

        /// <summary>
        /// A heartbeat timeout writes Off into the stored mode for good. The fourteen Loop faults
        /// only mask it: the getter returns Off without changing the field, so clearing them before
        /// the next tick restores the mode.
        /// </summary>
        public EltatixMode Mode
        {
            get {
                if (mode!=EltatixMode.Off && HeartbeatTimeoutOccured)
                {
                    Logger.Write("Simulator", Logger.LogLevel.Debug1, "Watchdog timeot has occured");
                    mode = EltatixMode.Off;
                }
                if (Error[(int)EltatixEvent.NotCompleated] ||
                   Error[(int)EltatixEvent.SmpsRegulationError] ||
                   Error[(int)EltatixEvent.SmpsDutyEror] ||
                   Error[(int)EltatixEvent.SmpsRestartError] ||
                   Error[(int)EltatixEvent.Hallexcessive] ||
                   Error[(int)EltatixEvent.HotSwap] ||
                   Error[(int)EltatixEvent.WrongDirection] ||
                   Error[(int)EltatixEvent.CalibMissing] ||
                   Error[(int)EltatixEvent.FanFault] ||
                   Error[(int)EltatixEvent.TCMDiscrepancy] ||
                   Error[(int)EltatixEvent.TCM1OverTemp] ||
                   Error[(int)EltatixEvent.OverVoltageError] ||
                   Error[(int)EltatixEvent.FanOverCurrent] ||
                   Error[(int)EltatixEvent.DifferentialError])
                {
                    if (!reported)
                    {
                        Logger.Write("Simulator", Logger.LogLevel.Debug1, "Error set that caused mode = off");
                        reported = true;
                    }
                    return EltatixMode.Off;
                }
                return mode;
            }
            // Every assignment counts as a heartbeat and re-arms the one-time log, even when the
            // value is unchanged. Tick's forced Off therefore also refreshes lastHeartbeat.
            set
            {
                Heartbeat();
                reported = false;
                // Compares with the stored field, not the getter's masked value.
                if (value == mode) return;

                // Starting or switching a running mode restarts the Q count and clears four
                // latched flags.
                if (value != EltatixMode.Off)
                {
                    q1 = Qq;
                    Error[(int)EltatixEvent.Hallexcessive] = Error[(int)EltatixEvent.OverPower] = Error[(int)EltatixEvent.OverDuty] = Error[(int)EltatixEvent.HotSwap] = false;
                }

                mode = value;
            }
        }

        public double[] T
        {
            get
            {
                // Returns the live array that Tick updates, not a copy.
                return t;
            }
        }

        double[] _cellDistribution;
        bool[] _byPassedCell;

        /// <summary>
        /// Built lazily on first use from the U0, CellsPerBlock and Blocks of that moment; later
        /// SetSimParameters calls do not rebuild it.
        /// </summary>
        double[] CellDistribution
        {
            get
            {
                if (_cellDistribution == null)
                {
                    InitiateCellDistribution();
                }
                return _cellDistribution;
            }

        }


        bool[] ByPassedCell
        {
            get
            {
                if (_byPassedCell == null)
                {
                    InitiateCellDistribution();
                }
                return _byPassedCell;
            }
        }

        public int Blocks { get; private set; }
        public int CellsPerBlock { get; private set; }
        /// <summary>
        /// Cells plus one connector point between adjacent blocks; 6 cells per block and 2 blocks
        /// give 12 + 1 = 13.
        /// </summary>
        public int MeasPoints { get { return (CellsPerBlock*Blocks) + Blocks - 1; } }

        /// <summary>
        /// Splits U0 into per-cell fractions. Each cell takes the remaining voltage over the
        /// remaining cells, varied by -5 to +4 percent, and the last cell takes what is left, so
        /// the fractions sum to 1. Example with U0 12 and 6 cells: rr -3 gives 2 * 0.97 = 1.94,
        /// leaving 10.06 for five cells.
        /// </summary>
        public void InitiateCellDistribution()
        {
            double target = U0;
            int cells = CellsPerBlock*Blocks;
            _cellDistribution = new double[cells];
            _byPassedCell = new bool[cells];
            Random r = new Random();
            for (int i = 0; i < cells; i++)
            {
                int rr = r.Next(-5, 5);
                double cellI = (i < cells - 1) ? ((target / (cells - i)) * (100 + rr) / 100) : target;
                // The fields are already assigned, so these property getters do not call back into
                // this method.
                CellDistribution[i] = cellI / U0;
                target -= cellI;
                ByPassedCell[i] = false;
            }
        }

        public double ConnectionPointVoltage(int nr)
        {
            if (nr + 1>CellsPerBlock)
            {
                if ((nr + 1)%(CellsPerBlock + 1) == 0)
                    return I*_blockConnectorR;
                // Subtracts the connectors before this point: nr 7 gives 7 - 8 / 7 = 6.
                nr = nr - ((nr + 1)/(CellsPerBlock + 1));
            }
            if (nr >= CellDistribution.Length || ByPassedCell[nr])
                return 0;
            return U * CellDistribution[nr];
        }

        public double Fan
        {
            // Cooling factor read by Tick; higher values cool every sensor faster.
            get { return fan; }
            set
            {
                fan = value;
            }
        }

        public double Shunt
        {
            // Stored only; nothing else in this class reads it.
            get { return clamp; }
            set
            {
                clamp = value;
            }
        }

        EltatixSource iSource;

        public EltatixSource ISource
        {
            // Stored only; unlike USource, it does not feed Status.
            get { return iSource; }
            set
            {
                iSource = value;
            }
        }

        EltatixSource uSource;

        public EltatixSource USource
        {
            // Any value other than Internal sets the third Status argument.
            get { return uSource; }
            set
            {
                uSource = value;
            }
        }

        bool alarm;

        public bool Alarm
        {
            get { return alarm; }
            set
            {
                if (alarm == value) return;
                alarm = value;
            }
        }

        bool txl;

        public bool Txl
        {
            get { return txl; }
            set
            {
                txl = value;
            }
        }

        bool buzzer;

        public bool Buzzer
        {
            get { return buzzer; }
            set
            {
                // Plays the exclamation sound only on a false-to-true change; Tick repeats a beep
                // while the buzzer stays on.
                if (value == buzzer) return;
                buzzer = value;
                if (buzzer)
                    SystemSounds.Exclamation.Play();
            }
        }

        bool redRing;

        public bool RedRing
        {
            get { return redRing; }
            set
            {
                redRing = value;
            }
        }

        public string Revisions
        {
            get { return "Simulator!!!"; }
        }

        public string SystemRevision
        {
            get { return "Sim"; }
        }

        /// <summary>
        /// Traced and stored; nothing else in this class reads it or PowerHint.
        /// </summary>
        public bool ManualFanControl
        {
            get { return manualFanControl; }
            set
            {
                Trace.WriteLine(String.Format("ManualFanControl = {0}", value));
                manualFanControl = value;
            }
        }

        public double PowerHint
        {
            get { return hint; }
            set
            {
                Trace.WriteLine(String.Format("PowerHint = {0}", value));
                hint = value;
            }
        }

        double consumerTime;

        /// <summary>
        /// In seconds; HeartbeatTimeoutOccured multiplies it by 1000 to compare with TickCount
        /// milliseconds, and zero disables the check. The value is also handed to the shared
        /// HeartbeatSender.
        /// </summary>
        public double HeartbeatTimeout
        {
            get
            {
                return consumerTime;
            }
            set
            {
                HeartbeatSender.Instance.HeartbeatTimeout = value;
                consumerTime = value;
            }
        }


        /// <summary>
        /// Environment.TickCount at the last Heartbeat; 0 means none yet.
        /// </summary>
        int lastHeartbeat;
        System.Threading.Timer timer;

        /// <summary>
        /// Reached directly, through every Mode assignment, and as the function registered with
        /// HeartbeatSender.
        /// </summary>
        public void Heartbeat()
        {
            lastHeartbeat = Environment.TickCount;
        }

        /// <summary>
        /// Stops further ticks by setting the due time and the period to infinite; the timer object
        /// itself is kept.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (timer != null)
                    timer.Change(-1, -1);
            }
        }

        public double MaxAllowedPower { get; set; }

        public double MaxAllowedCurrent { get; set; }

        public double MaxAllowedVoltage { get; set; }

        #region IDisposable Members

        void IDisposable.Dispose()
        {
            Dispose(true);
        }

        public void Close()
        {
            Dispose(true);
        }

        #endregion


        /// <summary>
        /// Runs on a thread-pool thread every 200 ms. Heating uses the current P first, and the run
        /// check may force Off before charge is integrated, so a tick that stops the load draws
        /// nothing from Qq.
        /// </summary>
        private void Tick(object state)
        {
            for (int i = 1; i < t.Length; i++)
            {
                // Each sensor i moves by (P - (i/10 + fan) * 40 * (t - 20)) * 0.0002, so higher
                // indices cool faster. With P 100, fan 1 and sensor 1, it settles where 44 * (t -
                // 20) = 100, about 22.3.
                t[i] += ((P - (((double)i / 10) + fan) * 40 * (t[i] - T0)) * PERIOD / C / C);
            }

            if (Connected)
                balancing += PERIOD;

            //If not in loop, set mode off
            if (!Loop)
                Mode = EltatixMode.Off;

            //Integrate available Q
            Qq -= I * PERIOD / C;

            // Post-increment: the beep fires when the counter reaches 11, i.e. every 12 ticks or
            // 2.4 s.
            if (tickIndex++ > 10)
            {
                tickIndex = 0;
                if (buzzer) SystemSounds.Beep.Play();
            }
        }



        /// <summary>
        /// Open-circuit voltage: 1.1 * U0 while charging, otherwise U0 * tanh(Qq / Q0) / tanh(1),
        /// which equals U0 at full charge. At half charge with U0 12 it is 12 * 0.462 / 0.762 ≈
        /// 7.28.
        /// </summary>
        double Uq
        {
            get
            {
                if (Charging)
                    return 1.1 * U0;
                else
                    return U0 * Math.Tanh(Qq / Q0) / Math.Tanh(1);
            }
        }

        private void Logg(Logger.LogLevel lev, String msg)
        {
            Logger.Write("HALSim", lev, msg);
        }

        public int Fan50Warn { get; set; }

        public int Fan50Err { get; set; }

        public int Fan100Warn { get; set; }

        public int Fan100Err { get; set; }

        public int FanWarnCount { get; set; }

        public int FanErrCount { get; set; }

        /// <summary>
        /// Blocks the caller for one second; the fan threshold properties above are only stored.
        /// </summary>
        public void RunFanCalib()
        {
            System.Threading.Thread.Sleep(1000);
        }
    }
}

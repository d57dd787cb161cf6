/*
 * Drives one serial chain of clamps from a background thread that the constructor starts. Each
 * loop pass measures the known clamps, scanning every other one and then reading them in a burst,
 * and searches for new clamps, giving them consecutive ids from 1 and linking each to the one
 * before it. Results leave only through callbacks: samples through the sample handler,
 * BVMsysEvents through the event handler, and State, ClampsInChain and per-clamp status through
 * PropertyChanged. The clamp list is guarded by _sync. Any exception in a pass closes the port,
 * marks every clamp Unavailable and empties the list, so the next pass rebuilds the chain.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evlevex;
using System.Threading;
using System.Diagnostics;


namespace BVMsys
{
    public class Chain : NotifyPropertyChanged
    {
        public const string CLAMP_STATUS = "ClampStatus";
        public const string STATE = "State";
        public const string CLAMPS_IN_CHAIN = "ClampsInChain";

        /// <summary>
        /// Raises STATE only on a real change, so repeated assignments inside the monitor loop stay
        /// silent.
        /// </summary>
        public ChainState State
        {
            get
            {
                return state;
            }
            private set
            {
                if (value == state)
                    return;
                state = value;
                OnPropertyChanged(STATE);
            }
        }

        /// <summary>
        /// nr is the 1-based clamp id; the status lookup uses index nr - 1 and yields Unavailable
        /// when that index is out of range.
        /// </summary>
        public ClampPropertyChangedEventArgs ClampPropertyChangedEventArgs(int nr)
        {
            return new ClampPropertyChangedEventArgs(nr, this[nr - 1]);
        }

        public string Name { get; private set; }
        public string PortName { get { return com.port.PortName; } }
        public int Nr { get; private set; }
        private const int MAX_CLAMPS_IN_CHAIN = 121;
        private const int MAX_CLAMPS_ON = 32;
        private const int MAX_CLAMPS_ADDED_IN_SWEEP = 9;

        private ChainState state = ChainState.Disconnected;
        private Com com;
        private string Port;

        private int ALLOWED_CLAMP_COM_ERRORS = 2;

        /// <summary>
        /// Searching shares the value of Initializing, so the two cannot be told apart at run time.
        /// </summary>
        public enum ChainState
        {
            Initializing,
            Running,
            Disconnected,
            Searching = Initializing
        }

        public double LooseClampLevel = 0.5;

        private event CellSampleHandler SampleHandler;
        private event BVMsysEventHandler EventHandler;

        private bool run = true;

        private object _sync = new object();

        private Thread monitor;
        private List<Clamp> item = new List<Clamp>();
        private int clampsInChain;

        private int maxClamps = MAX_CLAMPS_IN_CHAIN;

        /// <summary>
        /// The setter raises CLAMPS_IN_CHAIN on change, and a negative value is stored as 0.
        /// </summary>
        public int ClampsInChain
        {
            get { return clampsInChain; }

            private set
            {
                if (value == clampsInChain)
                    return;

                clampsInChain = value;
                if (clampsInChain < 0)
                    clampsInChain = 0;

                OnPropertyChanged(CLAMPS_IN_CHAIN);
            }
        }

        private bool ResetChainRequest = false;

        /// <summary>
        /// Setting true freezes maxClamps at the current count, so Search adds no more clamps;
        /// false restores the 121 limit. The getter reports true only while the frozen value is
        /// below 121.
        /// </summary>
        public bool FixedChain
        {
            get
            {
                return maxClamps < MAX_CLAMPS_IN_CHAIN;
            }
            set
            {
                maxClamps = value ? ClampsInChain : MAX_CLAMPS_IN_CHAIN;
            }
        }

        /// <summary>
        /// nr must be 1 to 6, because it picks the chain letter from "ABCDEF" (1 gives "A").
        /// Handlers are attached before the thread starts, so its first notifications reach them.
        /// </summary>
        public Chain(string port, int nr, CellSampleHandler sampleHandler, BVMsysEventHandler evHandler, PropertyChangedEventHandler proph)
        {
            Nr = nr;
            Logg(Logger.LogLevel.INFO, "Init");
            if (proph != null)
                PropertyChanged += proph;
            Port = port;
            Name = "ABCDEF"[nr - 1] + "";
            SampleHandler += sampleHandler;
            EventHandler += evHandler;

            monitor = new Thread(ChainMonitor);
            monitor.Name = "BVM_CHAIN-" + Name;
            monitor.IsBackground = true;
            monitor.Start();
        }

        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write("BVM", Nr, lev, msg);
        }

        private void Logg(Logger.LogLevel lev, int clamp, string msg)
        {
            Logg(lev, "Clamp:" + clamp + " " + msg);
        }

        /// <summary>
        /// A failed pass is logged, the chain is reset and an EXCEPTION event is raised, then the
        /// loop goes on. Only an exception escaping that handler ends the thread, and it raises
        /// THREAD_DIED.
        /// </summary>
        private void ChainMonitor()
        {
            Logg(Logger.LogLevel.NOTICE, "Thread ID: 0x" + Thread.CurrentThread.ManagedThreadId.ToString("X"));
            Logg(Logger.LogLevel.NOTICE, "Process ID: 0x" + Process.GetCurrentProcess().Id.ToString("X"));
            try
            {
                State = ChainState.Disconnected;

                int lastClampCount = ClampsInChain;
                while (!Stop(null))
                {
                    try
                    {
                        // If clamps were added since the last pass, measuring resumes at the old
                        // count. For example, when the count went from 4 to 7, startScanningAt is
                        // 4; otherwise it is 0.
                        int startScanningAt = ClampsInChain > lastClampCount ? lastClampCount : 0;
                        lastClampCount = ClampsInChain;

                        // Two passes handle offsets 0 and 1, because Measure steps by 2. Measuring
                        // needs at least 2 clamps on the first pass and 3 on the second.
                        for (short scanIx = 0; scanIx < 2; scanIx++)
                        {
                            if (ClampsInChain > 1 + scanIx)
                            {
                                State = ChainState.Running;
                                Measure((short)(scanIx + startScanningAt));
                            }

                            if (ClampsInChain < maxClamps)
                            {
                                Search();

                                // When nothing is found, the loop waits 1 s before the next
                                // attempt instead of spinning on the port.
                                if (ClampsInChain == 0)
                                {
                                    State = ChainState.Disconnected;
                                    System.Threading.Thread.Sleep(1000);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Logg(Logger.LogLevel.WARN, ex + "");
                        ResetThreadedChain();
                        if (EventHandler != null)
                            EventHandler(this, new BVMsysEvent(Nr, BVMsysEvent.EvType.EXCEPTION, ex));
                    }
                }
            }
            catch (Exception someException)
            {
                if (EventHandler != null)
                    EventHandler(this, new BVMsysEvent(Nr, BVMsysEvent.EvType.THREAD_DIED, someException));
            }
        }

        /// <summary>
        /// The port object is kept rather than replaced, so Search reuses it on the next pass. Each
        /// clamp raises ClampStatus only if its status actually changes to Unavailable.
        /// </summary>
        private void ResetThreadedChain()
        {
            Logg(Logger.LogLevel.WARN, "ResetBVMChain()");
            lock (_sync)
            {
                com.Close();

                //we don't create a new chain, since we may have a weird state with references to clamps and stuff...
                foreach (Clamp c in item)
                    if (c.SetComStatus(Clamp.CStatus.Unavailable))
                        OnPropertyChanged(new ClampPropertyChangedEventArgs(c.Id, Clamp.CStatus.Unavailable));
                item.Clear();
                ClampsInChain = 0;
                State = ChainState.Disconnected;

                if (EventHandler != null)
                    EventHandler(this, new BVMsysEvent(Nr, BVMsysEvent.EvType.RESET));
            }
        }

        public void ResetBVMChain()
        {
            ResetChainRequest = true;
        }

        /// <summary>
        /// Takes a 0-based index and reads under _sync. Any index outside the list gives
        /// Unavailable instead of throwing.
        /// </summary>
        private Clamp.CStatus this[int index]
        {
            get
            {
                Clamp.CStatus stat;
                lock (_sync)
                    if (index > -1 && index < item.Count)
                        stat = item[index].ComStatus;
                    else
                        return Clamp.CStatus.Unavailable;

                return stat;
            }
        }

        /// <summary>
        /// Clamp ids are 1-based. An id beyond the list appends the clamp, for example id 4 when
        /// Count is 3; otherwise it replaces slot Id - 1. Callers in Search already hold _sync.
        /// </summary>
        private void Add(Clamp c)
        {
            if (c.Id > item.Count)
                item.Add(c);
            else
                item[c.Id - 1] = c;
            SetClampStatus(c, Clamp.CStatus.Ok);
        }

        /// <summary>
        /// An index outside the list throws ArgumentOutOfRangeException from List.
        /// </summary>
        private Clamp GetClamp(int ix)
        {
            Clamp c;
            lock (_sync)
                c = item[ix];
            return c;
        }

        private void SetClamp(int ix, Clamp c)
        {
            lock (_sync)
                item[ix] = c;
        }

        /// <summary>
        /// null or false stores run as true and returns false; true stores false and returns true.
        /// Every call overwrites run with its own argument.
        /// </summary>
        private bool Stop(bool? stopThread)
        {
            bool running;
            lock (this)
            {
                run = stopThread == null || !stopThread.Value;
                running = run;
            }

            return !running;
        }

        private void Notification(BVMsysEvent.EvType t, Exception e, int clamp)
        {
            if (EventHandler != null)
                EventHandler(this, new BVMsysEvent(Nr, t, e, clamp));
        }

        #region COM and Clamp Factory methods

        //Factory method
        protected virtual Com ComFactory(string name)
        {
            return new Com(name);
        }

        protected virtual Clamp ClampFactory(Com c, short clampId, Clamp prev)
        {
            return new Clamp(c, clampId, prev);
        }

        #endregion


        /// <summary>
        /// Runs on the monitor thread. If the port cannot be opened it waits 2 s and returns, and
        /// the monitor loop calls it again. With an empty chain it resets all clamps globally and
        /// waits 2 s before assigning ids.
        /// </summary>
        public void Search()
        {
            if (com == null)
            {
                Logg(Logger.LogLevel.INFO, "Creating Port: " + Port);
                com = ComFactory(Port);
                com.Init();
            }

            // Reopening discards the clamp list, because ids are reassigned from the start.
            if (!com.Open)
            {
                item = new List<Clamp>();
                Logg(Logger.LogLevel.TRACE, "Init Port: " + Port);
                if (!com.Init())
                {
                    Logg(Logger.LogLevel.DEBUG, "Failed to open: " + Port);
                    System.Threading.Thread.Sleep(2000);
                    return;
                }
            }

            if (ClampsInChain == 0)
            {
                State = ChainState.Initializing;

                com.GlobalReset();
                System.Threading.Thread.Sleep(2000);
            }


            // Adds at most 9 clamps per call, capped by maxClamps. With 0 clamps the target is 9;
            // with 115 clamps and a limit of 121 it is 121.
            int maxCount = Math.Min(maxClamps, ClampsInChain + MAX_CLAMPS_ADDED_IN_SWEEP);
            while (ClampsInChain < maxCount)
            {
                lock (_sync)
                {
                    short clampId;
                    Com.ExecStatus id;
                    // The next id is always the current count plus 1, so ids stay contiguous from
                    // 1.
                    clampId = (short)(ClampsInChain + 1);
                    // A clamp that already answers to this id is kept, for example after the port
                    // was reset. The presence check increments ClampsInChain itself, so this
                    // branch only creates and links the clamp.
                    if (DisconnectedfButStillAlive(clampId))
                    {
                        Clamp prevAlive = item.Count > 0 ? item[item.Count - 1] : null;
                        Add(ClampFactory(com, clampId, prevAlive));
                        continue;
                    }

                    // false means no unaddressed clamp answered, which ends this sweep.
                    if (!AutoDiscover())
                        break;

                    State = ChainState.Initializing;
                    Logg(Logger.LogLevel.INFO, clampId, "Assign ID");
                    // A failed id write throws with the status as its message. This aborts the
                    // pass, and ChainMonitor resets the chain.
                    if ((id = WriteId(clampId)) != Com.ExecStatus.OK)
                        throw new Exception(id + "");

                    if (clampId > clampsInChain)
                    {
                        Clamp previous = ClampsInChain > 0 ? item[ClampsInChain - 1] : null;
                        // The Clamp constructor reads calibration over the port, so this I/O runs
                        // while _sync is held.
                        Clamp c = ClampFactory(com, clampId, previous);
                        Add(c);
                        Logg(Logger.LogLevel.INFO, clampId, "Init: " + c.Id + " added at item.Count = " + item.Count);
                        ClampsInChain++;
                    }
                }
            }
        }

        protected virtual bool AutoDiscover()
        {
           return com.AutoDiscover();
        }

        protected virtual Com.ExecStatus WriteId(short clampId)
        {
            return com.WriteID(clampId);
        }

        protected virtual bool DisconnectedfButStillAlive(short clampId)
        {
            bool found = com.PollForPresence(clampId) == Com.ExecStatus.OK;
            if (found)
                this.ClampsInChain++;
            return found;
        }

        /// <summary>
        /// Scans up to 32 clamps at stride 2 while the index stays below ClampsInChain - 1, then
        /// reads the same clamps in order. The loop repeats until the index reaches that bound.
        /// With 7 clamps and scanIx 0, lastIx is 6: indices 0, 2 and 4 are scanned, then read.
        /// </summary>
        public void Measure(short scanIx)
        {
            short firstMeasurement = scanIx;
            int lastIx = ClampsInChain - 1;
            do
            {
                uint numberOnForAScan = 0;
                while (numberOnForAScan++ < MAX_CLAMPS_ON && scanIx < lastIx)
                {
                    Scan(scanIx);
                    //Scan odd or even ids and then burst read. 
                    scanIx += 2;
                }
                while (firstMeasurement < scanIx)
                {
                    ReadClamp(firstMeasurement);
                    firstMeasurement += 2;
                }

            }
            while (scanIx < lastIx);
        }

        /// <summary>
        /// A refused scan throws NakException, which ends the pass in ChainMonitor.
        /// </summary>
        private void Scan(int ix)
        {
            Clamp c = GetClamp(ix);
            Logg(Logger.LogLevel.DEBUG, c.Id, "Scan");
            if (!c.Scan())
                throw new NakException("Clamp: " + c.Id + " failed to scan.");
        }

        /// <summary>
        /// id is a 0-based list index, not the clamp id. Clamp.Read waits until 600 ms have passed
        /// since that clamp's scan. A success sends a sample named after the chain letter and clamp
        /// id, then marks the clamp Ok. A BVMException is logged and rethrown, which resets the
        /// chain; reply timeouts also increase missingClampEvents.
        /// </summary>
        private void ReadClamp(short id)
        {
            Clamp c = GetClamp(id);
            double voltage = 0;

            try
            {
                Logg(Logger.LogLevel.DEBUG, c.Id, "Read");
                c.Read();
                voltage = c.Voltage;

                if (SampleHandler != null)
                    SampleHandler(this, new CellSample(Name + c.Id, voltage));

                c.missingClampEvents = 0;
                SetClampStatus(c, Clamp.CStatus.Ok);
            }
            catch (BVMException e)
            {
                if (e is ReplyTimeoutException)
                {
                    c.missingClampEvents++;
                    Logg(Logger.LogLevel.WARN, c.Id, "ReplyTimeoutException " + c.missingClampEvents + " " + e.Message);
                }

                if (e is BadReplyException)
                {
                    Logg(Logger.LogLevel.WARN, c.Id, "BadReplyException" + e.Message);
                }
                Logg(Logger.LogLevel.WARN, c.Id, "Read failed::, " + c.missingClampEvents);
                Logg(Logger.LogLevel.WARN, c.Id, e.Message);
                throw e;
            }
        }

        /// <summary>
        /// Losing a clamp, through ComError or Unavailable, downgrades a following clamp in
        /// ComError to Unavailable. This repeats down the chain through recursion. A ComError is
        /// not reported for a clamp that is already Unavailable, and ClampStatus is raised only
        /// when the status changes.
        /// </summary>
        private void SetClampStatus(Clamp fc, Clamp.CStatus cstat)
        {
            if (cstat == Clamp.CStatus.ComError || cstat == Clamp.CStatus.Unavailable)
            {
                if (fc.Next != null && fc.Next.ComStatus == Clamp.CStatus.ComError)
                    SetClampStatus(fc.Next, Clamp.CStatus.Unavailable);
            }

            if (cstat == Clamp.CStatus.ComError && fc.ComStatus == Clamp.CStatus.Unavailable)
            {
                //Don't notify COM Error if it's state is Unavailable (=> No comm)
                return;
            }


            if (fc.SetComStatus(cstat))
                OnPropertyChanged(new ClampPropertyChangedEventArgs(fc.Id, cstat));
        }

    }
}

/*
 * Creates one Chain per port and passes everything the chains report to subscribers through a
 * single dispatcher thread. Chain callbacks only enqueue sender and payload on a shared queue,
 * created with a size of 500. The dispatcher drains that queue about every 500 ms, and only while
 * Enabled does it forward samples, events and property changes; it also tracks the clamp counts of
 * chains A and B. The dispatcher starts in Init, but chains exist only after Open.
 */
using System;
using System.Collections.Generic;
using Evlevex;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using HardwareAbstractionLayer;

namespace BVMsys
{
    public class Supervisor : NotifyPropertyChanged
    {
        private event CellSampleHandler Sample;
        public event BVMsysEventHandler EventHandler;
        protected List<Clamp> Clamps;
        private object _sync;
        private object _notifySync;
        private HardwareAbstractionLayer.IEltatixHal HAL;
        private bool enabled = true;

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                if (value != enabled)
                {
                    enabled = value;
                    OnPropertyChanged("Enabled");
                }
            }

        }

        /// <summary>
        /// Not referenced in the code shown.
        /// </summary>
        private List<KeyValuePair<int, string>> BvmChains = new List<KeyValuePair<int, string>>() 
        { new KeyValuePair<int,string>(1,"Port2"), new KeyValuePair<int,string>(2,"Port3") };
        
        private List<KeyValuePair<int, string>> SimBvmChains = new List<KeyValuePair<int, string>>()
        { new KeyValuePair<int,string>(1,"SimPort2"), new KeyValuePair<int,string>(2,"SimPort3") };

        protected List<Chain> chains;
        protected List<string> comPorts;
        private bool fixedChains = false;
        private bool Sim = false;

        private Thread BvmMaster;

        private SafeQueue<Pair<object, EventArgs>> Msgs;
        private int clampsInA;
        private int clampsInB;

        public void AddSampleHandler(CellSampleHandler handler)
        {
            lock (_sync)
            {
                Sample += handler;
            }
        }

        public void AddEventHandler(BVMsysEventHandler handler)
        {
            lock (_sync)
            {
                EventHandler += handler;
            }
        }

        public void RemoveSampleHandler(CellSampleHandler handler)
        {
            lock (_sync)
            {
                Sample -= handler;
            }
        }

        /// <summary>
        /// Does not call Init, so a derived class must call Init(ports) before Open or Count.
        /// </summary>
        protected Supervisor()
        {
            _sync = new object();
            _notifySync= new object();
            Msgs = new SafeQueue<Pair<object, EventArgs>>(500);

        }

        public Supervisor(List<string> ports)
        {
            _sync = new object();
            _notifySync = new object();
            Msgs = new SafeQueue<Pair<object, EventArgs>>(500);

            Init(ports);
        }

        protected void Init(List<string> ports)
        {
            Clamps = new List<Clamp>();
            chains = new List<Chain>();
            comPorts = ports;
            Logg(Logger.LogLevel.NOTICE, "Init");

            BvmMaster = new Thread(SuperviseChains);
            BvmMaster.Name = "BVM_Supervisior";
            BvmMaster.IsBackground = true;
            BvmMaster.Start();
        }

        /// <summary>
        /// Port numbers are 1-based and become the chain numbers, so more than 6 ports makes the
        /// Chain constructor throw. Each chain starts its thread at once, and calling Open again
        /// appends another set of chains on the same ports.
        /// </summary>
        public virtual void Open()
        {
            for (int port = 1; port <= comPorts.Count; port++)
                chains.Add(ChainFactory(comPorts[port - 1], port, OnSample, OnEvent, this.Supervisor_PropertyChanged));
        }

        protected virtual Chain ChainFactory(string port, int nr, CellSampleHandler OnSample, BVMsysEventHandler OnEvent, System.ComponentModel.PropertyChangedEventHandler proph)
        {
            return new Chain(port, nr, OnSample, OnEvent, proph);
        }

        /// <summary>
        /// Only sets each chain's request flag; it does not touch the ports itself.
        /// </summary>
        public void ResetBVMSupervisor()
        {
            Logg(Logger.LogLevel.WARN, "ResetBVMSupervisor()");
            foreach (Chain ch in chains)
                ch.ResetBVMChain();
        }

        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logg(lev, msg, null);
        }

        private void Logg(Logger.LogLevel lev, string msg, Exception e)
        {
            Logger.Write("BVM", "Supervisor", lev, msg, e);
        }

        /// <summary>
        /// Runs for the life of the process. Each pass takes the queue count first, so messages
        /// arriving during the drain wait for the next pass. Messages are dequeued even while
        /// disabled, so they are dropped rather than delayed. An exception is logged and skips the
        /// sleep, so the next pass starts at once.
        /// </summary>
        private void SuperviseChains()
        {
            Logg(Logger.LogLevel.NOTICE, "Thread ID: 0x" + Thread.CurrentThread.ManagedThreadId.ToString("X"));
            Logg(Logger.LogLevel.NOTICE, "Process ID: 0x" + Process.GetCurrentProcess().Id.ToString("X"));
            while (true)
            {
                try
                {
                    int count = Msgs.Count;
                    for (int i = 0; i < count; i++)
                    {
                        Pair<object, EventArgs> msg2 = Msgs.Dequeue();

                        if (Enabled)
                        {
                            if (msg2.B is CellSample)
                            {
                                if ( Sample != null )
                                {
                                    Logg(Logger.LogLevel.DEBUG, "Sample " + ((CellSample)msg2.B).Name + " " + ((CellSample)msg2.B).Voltage + " V");
                                    Sample(msg2.A, (CellSample)msg2.B);

                                }
                            }
                            else if (msg2.B is BVMsysEvent)
                            {
                                if (EventHandler != null)
                                {
                                    Logg(Logger.LogLevel.INFO, "Event " + ((BVMsysEvent)msg2.B).Chain + " " + ((BVMsysEvent)msg2.B).Clamp + " " + ((BVMsysEvent)msg2.B).Event);
                                    EventHandler(msg2.A, (BVMsysEvent)msg2.B);

                                }
                            }
                            else if (msg2.B is PropertyChangedEventArgs)
                            {
                                PropertyChangedEventArgs evArg = ((PropertyChangedEventArgs)msg2.B);
                                // The log line shows the previous count before the cached value is
                                // updated.
                                if (evArg.PropertyName.Equals("ClampsInChain"))
                                {
                                    Chain c = (Chain)msg2.A;

                                    if (c.Name.Equals("A"))
                                    {
                                        Logg(Logger.LogLevel.INFO, "A count: " + clampsInA);
                                        clampsInA = c.ClampsInChain;
                                    }
                                    if (c.Name.Equals("B"))
                                    {
                                        Logg(Logger.LogLevel.INFO, "B count: " + clampsInB);
                                        clampsInB = c.ClampsInChain;
                                    }
                                }
                                // Every property change, including ClampStatus, is raised again
                                // with the chain as sender.
                                OnPropertyChanged(msg2.A, (PropertyChangedEventArgs)msg2.B);
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(500);
                }
                catch (Exception e)
                {
                    Logg(Logger.LogLevel.ERROR, "SuperviseChains()", e);

                }
            }
        }

        public int Count
        {
            get
            {
                return chains.Count;
            }
        }

        /// <summary>
        /// Returns null for an index at or beyond Count; a negative index throws.
        /// </summary>
        public Chain this[int ix]
        {
            get
            {
                if (chains == null || ix >= chains.Count) return null;
                return chains[ix];
            }
        }

        /// <summary>
        /// This and the two handlers below run on chain threads and only enqueue, so slow
        /// subscribers do not hold up clamp I/O.
        /// </summary>
        private void Supervisor_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            Msgs.Enqueue(new Pair<object, EventArgs>(sender, e));
        }

        private void OnSample(object sender, CellSample e)
        {
            Msgs.Enqueue(new Pair<object, EventArgs>(sender, e));
        }

        private void OnEvent(object sender, BVMsysEvent e)
        {
            Msgs.Enqueue(new Pair<object, EventArgs>(sender, e));
        }

        /// <summary>
        /// When not simulated, the value is pushed to every chain, and a chain set to true stops
        /// searching beyond its current count.
        /// </summary>
        public bool FixedChains
        {
            get { return fixedChains; }
            set { fixedChains = value;

            if (!Sim)
                foreach (Chain ch in chains)
                    ch.FixedChain = value;
            }
        }

    }
}

/*
 * Polls the hardware layer on a background thread and turns its voltage, current, capacity, power
 * and resistance readings into timestamped samples on a queue for other code. Before a test, the
 * loop tracks the open values and the highest voltage seen. SaveStartValues freezes these into the
 * workspace and emits the first samples; Run starts recording, Pause and Stop end it, and
 * CompleteReinit wipes state. While recording, each quantity passes through UpdateSample, which
 * emits a sample only when the rounded value changes. Elapsed time and capacity carry across
 * pauses by adding the live reading to the values saved at the last pause.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Threading;
using System.Diagnostics;
using System.Globalization;

using HardwareAbstractionLayer;
using Evlevex;
using Logger = Evlevex.Logger;


namespace LogicPart.Model
{
    public class Sampler
    {
        const string logMod = "Sampler";

        /// <summary>
        /// Each loop pass sleeps the rest of this period. A 30 ms hardware read leaves a 70 ms
        /// sleep, and a read of 100 ms or more leaves none.
        /// </summary>
        private const Int32 MIN_ms_between_samples = 100;

        private MethodSettings testmethod;
        /// <summary>
        /// Used only to seed prevVal with a null entry per quantity in the constructor.
        /// </summary>
        List<string> quantities = new List<string> { "U", "I", "Q", "P", "R" };
        /// <summary>
        /// Per quantity, the last emitted value as an invariant-culture string and the last time
        /// that same value was seen again; both are used by UpdateSample. SaveStartValues replaces
        /// them, and the monitor thread clears them when ForgetPrev is set.
        /// </summary>
        Hashtable prevVal, prevSampleTime;
        /// <summary>
        /// Values written by the monitor thread and read by outside callers are held in SafeT
        /// wrappers rather than plain fields.
        /// </summary>
        private SafeT<double?> floatV, openV, endV, openI, openP, openR;

        private SafeT<double> accumulatedCapacity, pausedCapacity;
        private Thread monitor;
        private IEltatixHal HAL;
        private Workspace WS;
        public SafeQueue<qtySample> SampleQueue;
        /// <summary>
        /// SampleTime is milliseconds of recording: SampleAccumulatedTicks plus the ticks since
        /// SampleOffsetTick. SampleAccumulatedTicks carries the time recorded before the last
        /// pause.
        /// </summary>
        int SampleTime, SampleOffsetTick, SampleAccumulatedTicks;
        private Boolean StartVoltageSampleMissing;

        /// <summary>
        /// Recording switches the loop between building samples and only reporting voltage. Stopped
        /// ends the loop.
        /// </summary>
        bool Recording, Stopped;
        
        private Logger.LogLevel MyLogLevel;

        public BvmCtrl BVM { get; private set; }
        

        public double? FloatV
        {
            get { return floatV.Value; }
            private set { floatV.Value = value; }
        }
        public double? OpenV
        {
            get { return openV.Value; }
            private set { openV.Value = value; }
        }
        public double? EndV
        {
            get { return endV.Value; }
            private set { endV.Value = value; }
        }
        public double? OpenI
        {
            get { return openI.Value; }
            private set { openI.Value = value; }
        }
        public double? OpenP
        {
            get { return openP.Value; }
            private set { openP.Value = value; }
        }
        public double? OpenR
        {
            get { return openR.Value; }
            private set { openR.Value = value; }
        }
        /// <summary>
        /// AccumulatedCapacity is kept at 3600 times UsedAH, so a stored 7200 reads as 2.0.
        /// </summary>
        public double UsedAH { get { return AccumulatedCapacity / 3600d; } set { AccumulatedCapacity = value * 3600d; } }
        public double AccumulatedCapacity { get { return accumulatedCapacity.Value; } set { accumulatedCapacity.Value = value; } }
        double PausedCapacity { get { return pausedCapacity.Value; } set { pausedCapacity.Value = value; } }
        /// <summary>
        /// A reused buffer of samples built in one pass and handed to SampleQueue. It is cleared at
        /// the start of each recording pass.
        /// </summary>
        List<qtySample> CollectedSamples = new List<qtySample>();
        
        /// <summary>
        /// While this is true, the monitor loop keeps overwriting the open values and raising
        /// FloatV. SaveStartValues turns it off, and CompleteReinit(false) turns it back on.
        /// </summary>
        private Boolean UpdatePreValues { get; set; }

        bool reinitialized = false;

        bool ignoreHw = false;
        public bool IgnoreHW
        {
            get
            {
                return ignoreHw;
            }

            // Turning it on clears reinitialized. Turning it off runs a full non-stopped reinit
            // unless one already ran while hardware was ignored, so capacity and voltages start
            // fresh when hardware is used again.
            set
            {
                if (value == ignoreHw)
                    return;

                if(BVM != null)
                    BVM.IgnoreHW = value;

                ignoreHw = value;

                if (value)
                {
                    reinitialized = false;
                }
                else
                {
                    if(!reinitialized)
                        this.CompleteReinit(false);
                }
            }
        }

        /// <summary>
        /// Set by CompleteReinit and consumed by the monitor thread, which clears prevVal and
        /// prevSampleTime itself at the top of its next pass.
        /// </summary>
        bool ForgetPrev = false;

        public Sampler(IEltatixHal hal, BvmCtrl bvm, Workspace ws)
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Ctor");
            this.HAL = hal;
            this.WS = ws;
            
            floatV = new SafeT<double?>();
            openV = new SafeT<double?>();
            endV = new SafeT<double?>();
            openI = new SafeT<double?>();
            openP = new SafeT<double?>();
            openR = new SafeT<double?>();
            accumulatedCapacity = new SafeT<double>(0);
            pausedCapacity = new SafeT<double>(0);
            UpdatePreValues = true;

            Recording = false;
            prevVal = new Hashtable();
            prevSampleTime = new Hashtable();
            foreach (string qty in quantities)
                prevVal[qty] = null;
            SampleQueue = new SafeQueue<qtySample>(500);
            // Starting at 1 makes the first recording pass report a SampleTime of 1 plus the ticks
            // elapsed since Run.
            SampleAccumulatedTicks = 1;

            this.BVM = bvm;
            
            
            // The thread starts here, so open values are tracked from construction until Stop sets
            // Stopped.
            monitor = new Thread(Monitor);
            monitor.Name = logMod;
            monitor.IsBackground = true;
            monitor.Start();

            MyLogLevel = Logger.GetModuleLogLevel(logMod);
        }

        /// <summary>
        /// Call this before Run. It freezes the open values, resets the sample history and sets
        /// SampleTime to 0, and queues the start samples at time 0.
        /// </summary>
        public void SaveStartValues(MethodSettings ms)
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "SaveStartValues");

            testmethod = ms;


            UpdatePreValues = false;
            // Voltage-logging tests do not store open and float voltage.
            if (ms.TestMethod != TestMethod.V_LOGG)
            {
                WS.Results["OpenTotalVoltage"] = OpenV;
                WS.Results["FloatVoltage"] = FloatV;
            }

            CollectedSamples.Clear();
            SampleTime = 0;
            prevSampleTime = new Hashtable();
            prevVal = new Hashtable();

            // Capacity always starts at 0. The other quantities are emitted only if a reading was
            // taken before the test.
            if (testmethod.Meas_Q)
                UpdateSample("Q", 0);
            

            if (testmethod.Meas_U)
                if (OpenV != null)
                    UpdateSample("U", (double)OpenV);
            if (testmethod.Meas_I)
                if (OpenI != null)
                    UpdateSample("I", (double)OpenI);
            if (testmethod.Meas_P)
                if (OpenP != null)
                    UpdateSample("P", (double)OpenP);
            if (testmethod.Meas_R)
                if (OpenR != null)
                    UpdateSample("R", (double)OpenR);
            if (CollectedSamples.Count > 0)
                SampleQueue.Enqueue(CollectedSamples);

            // The monitor thread stores the start voltage later, once recording has run for at
            // least 1000 ms.
            StartVoltageSampleMissing = true;

            if(BVM != null)
                BVM.SaveStartValues();
        }
        public void ResetConnections()
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "ResetConnections");
            if(BVM != null)
                BVM.ResetConnections();
        }
        public void PrepareToRun(int tOffset)
        {
            if(BVM != null)
                BVM.PrepareToRun(tOffset);
        }
        public void Run(MethodSettings ms)
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Run");
            testmethod = ms;
            
            // From here SampleTime counts ticks on top of SampleAccumulatedTicks.
            SampleOffsetTick = Environment.TickCount;
            Recording = true;
                
            if(BVM != null)
                BVM.Run();
        }
        /// <summary>
        /// Stops sampling, keep connections
        /// </summary>
        public void Pause()
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Pause");
            Recording = false;

            // Saving elapsed time and capacity here lets the next Run continue from them. Pausing
            // at SampleTime 60000 makes the first resumed pass report 60000 plus the ticks since
            // Run.
            SampleAccumulatedTicks = SampleTime;
            PausedCapacity = AccumulatedCapacity;

            // The last voltage read while recording becomes the stored end voltage.
            if (EndV != null)
                WS.Results[Result.END_VOLTAGE] = EndV;

            if(BVM != null)
                BVM.Pause();

            
            SampleOffsetTick = Environment.TickCount;
        }
        /// <summary>
        /// Stops al sampling and disconnect
        /// </summary>
        public void Stop()
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Stop");
            Pause();
            Stopped = true;
            // The 150 ms wait is longer than the 100 ms loop period, giving the monitor a chance
            // to see Stopped before the thread is aborted.
            Thread.Sleep(150);
            monitor.Abort();
        }

        public void PrepareToContinueInterruptedTest(int totalMeasTime, double accCapacity)
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "PrepareToContinueInterruptedTest");
            // Restores time and capacity. Pause then copies them into SampleAccumulatedTicks and
            // PausedCapacity, so a following Run resumes from them.
            SampleTime = totalMeasTime;
            AccumulatedCapacity = accCapacity;
            if(BVM != null)
                BVM.ContinueInterrupedTest();

            Pause();
        }

        public void CompleteReinit(bool stopped)
        {
            CompleteReinit(stopped, true);
        }

        public void CompleteReinit(bool stopped, bool bvmReinit)
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "CompleteReinit(" + stopped + ") started");
            
            // A stopped reinit keeps capacity, voltages and open-value tracking; only a
            // non-stopped one zeroes them.
            if (!stopped)
            {
                AccumulatedCapacity = PausedCapacity = 0d;
                prevVal.Clear();
                SampleAccumulatedTicks = 1;
                // With FloatV at 0, the next positive reading replaces it.
                EndV = FloatV = OpenV = 0d;
                UpdatePreValues = true;
            }

            // The queue and sample history are dropped in both cases. History is cleared through
            // ForgetPrev so that the monitor thread does it.
            SampleQueue.Clear();
            ForgetPrev = true;

            if (BVM != null)
            {
                if (bvmReinit)
                    BVM.Reinit(stopped);
            }

            reinitialized = true;

            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "CompleteReinit(" + stopped + ") done");
        }


        private void Monitor()
        {
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Monitor() started");
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Thread ID: 0x" + Thread.CurrentThread.ManagedThreadId.ToString("X"));
            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Process ID: 0x" + Process.GetCurrentProcess().Id.ToString("X"));
            
            double Q, U, I, P, R;
            int T0;

            while (!Stopped)
            {
                if(IgnoreHW)
                {
                    // Sleep(0) only yields, so while hardware is ignored the loop keeps spinning
                    // without reading the hardware.
                    Thread.Sleep(0);
                    continue;
                }
                if (ForgetPrev)
                {
                    prevVal.Clear();
                    prevSampleTime.Clear();
                    ForgetPrev = false;
                }

                T0 = Environment.TickCount;

                try
                {
                    U = Math.Round(HAL.U, 2);
                    I = Math.Round(HAL.I, 1);
                    P = Math.Round(HAL.P / 10d, 0) * 10d;
                    R = Math.Round(HAL.R, 3);
                    Q = HAL.Q;    

                    if (UpdatePreValues)
                    {
                        // FloatV keeps the highest voltage seen before the test; the other open
                        // values follow the latest reading.
                        if (FloatV == null || U > FloatV)
                            FloatV = U;
                        OpenV = U;
                        OpenI = I;
                        OpenP = P;
                        OpenR = R;
                    }

                    if (Recording)
                    {                       
                        EndV = U;
                        CollectedSamples.Clear();
                        // With SampleAccumulatedTicks 1 and 2500 ticks since Run, SampleTime is
                        // 2501.
                        SampleTime = SampleAccumulatedTicks + T0 - SampleOffsetTick;
                        // The hardware's Q is added to the capacity saved at the last pause.
                        AccumulatedCapacity = PausedCapacity + Q;

                        if (testmethod.Meas_U)
                            UpdateSample("U", U);
                        if (testmethod.Meas_I)
                            UpdateSample("I", I);
                        // Capacity is reported in UsedAH units rounded to one decimal, so it is
                        // emitted only when it moves by 0.1.
                        if (testmethod.Meas_Q)
                            UpdateSample("Q", Math.Round(UsedAH, 1));
                        if (testmethod.Meas_P)
                            UpdateSample("P", P);
                        if (testmethod.Meas_R)
                            UpdateSample("R", R);
                        if (CollectedSamples.Count > 0)
                        {
                            Logger.Write(logMod, Logger.LogLevel.DEBUG, "Enqueu: " + CollectedSamples.Count.ToString());
                            SampleQueue.Enqueue(CollectedSamples);
                        }

                        if (StartVoltageSampleMissing && SampleTime >= 1000)
                        {
                            WS.Results[Result.START_VOLTAGE] = U;
                            StartVoltageSampleMissing = false;
                        }
                    }
                    else//not Recording
                    {
                        // Outside recording, each pass still queues the current voltage at the
                        // frozen SampleTime, marked as not sufficient.
                        SampleQueue.Enqueue(new qtySample("U", SampleTime, U, false));
                    }
                }
                catch (TimeoutException)
                {
                    // ignore timeout
                    Logger.Write(logMod, Logger.LogLevel.ERROR, "Timeout in Monitor()");
                }
                catch (Exception x)
                {
                    Logger.Write(logMod, Logger.LogLevel.FATAL, "Exception in Monitor", x);
                    // Any other exception is rethrown, which ends the monitor loop.
                    throw x;
                }
                //ensure minimum of 100ms because only 10 samples
                //are available for a 1s averaged U value
                Thread.Sleep(MIN_ms_between_samples - Math.Min(MIN_ms_between_samples, Environment.TickCount - T0));
            }

            Logger.Write(logMod, Logger.LogLevel.VERBOSE, "Monitor Stopped");
        }

        /// <summary>
        /// Emits a sample only when the value's invariant string differs from the last one emitted.
        /// Before the new value, it emits the previous value at the last time it was seen again, so
        /// a held level gets an end point. For U of 12.5 at 0, 100 and 200 and then 12.4 at 300:
        /// (12.5, 0) on the first pass, nothing on the next two, then (12.5, 200) and (12.4, 300).
        /// </summary>
        private void UpdateSample(string Qty, double value)
        {
            string prev_val_str = null;
            int? prev_time = null;
            try
            {
                prev_val_str = (string)prevVal[Qty];
                prev_time = (int?)prevSampleTime[Qty];
                string newValStr = value.ToString(CultureInfo.InvariantCulture.NumberFormat);

                if ((prev_val_str == null) || (!prev_val_str.Equals(newValStr)))
                {
                    if ((prev_val_str != null) && (prev_time != null))
                    {
                        // hold prev value
                        CollectedSamples.Add(new qtySample(Qty, prev_time.Value, Convert.ToDouble(prev_val_str, CultureInfo.InvariantCulture.NumberFormat)));
                    }
                    // clear old prev time
                    prevVal[Qty] = newValStr;
                    // Clearing the time means a value that changes on consecutive passes gets no
                    // extra hold sample.
                    prevSampleTime[Qty] = null;
                    // save new sample
                    CollectedSamples.Add(new qtySample(Qty, SampleTime, value));
                }
                else
                {
                    // update prev time
                    prevSampleTime[Qty] = SampleTime;
                }
            }
            catch (InvalidCastException x)
            {
                // A failed cast on the stored history is logged and rethrown as MException, with
                // the stored values as context.
                Logger.Write(logMod, Logger.LogLevel.FATAL, "UpdateSample(" + Qty + ", " + value.ToString() + ")", x);
                throw new MException("Exception in UpdateSample(" + Qty + ", " + value.ToString() + ");", "prevVal: " + prev_val_str.ToString() + ", prevTime: " + prev_time.ToString(), x);
            }
        }
    }
}

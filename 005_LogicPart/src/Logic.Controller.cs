/*
 * Runs the test lifecycle. A one-second timer tick drains the Sampler queue into workspace storage
 * and session time series. It also advances running or paused time from Environment.TickCount
 * offsets and polls the hardware status into change-notifying error flags. StartTest, PauseTest,
 * StopTest and NewTest move CurrentSession through NOTSTARTED, RUNNING, PAUSED and STOPPED while
 * switching the hardware mode and the Sampler. Limit-setting events only raise PauseRequest rather
 * than pausing directly. FetchSamples and StartTest share one lock, so samples are not consumed
 * while a start is being prepared.
 */
using BVMsys;
using HardwareAbstractionLayer;
using LogicPart.Model;
using Evlevex;
using System;
using System.ComponentModel;
using System.Threading;

namespace LogicPart
{
    public partial class Logic
    {
        /// <summary>
        /// Shared by FetchSamples and StartTest so that a tick draining samples and a test start
        /// never interleave.
        /// </summary>
        private readonly object _fetchSamplesLock = new object();
        private void FetchSamples()
        {
            lock (_fetchSamplesLock)
            {
                // The count is captured once, so the loop takes only the samples queued now;
                // anything enqueued meanwhile waits for the next tick.
                int count = Sampler.SampleQueue.Count;
                for (var i = 0; i < count; i++)
                {

                    qtySample s;
                    s = Sampler.SampleQueue.Dequeue();

                    // Infinite or NaN samples are dropped entirely: they are neither stored nor
                    // checked against limits.
                    if (!double.IsInfinity(s.Value) && !double.IsNaN(s.Value))
                    {
                        string qty = s.Qty;
                        if (s.Store == true)
                        {

                            // While PAUSED, stored samples still reach the workspace through
                            // SaveSample, but they are not added to the time series or the end
                            // results.
                            if (CurrentSession.Status == STATUS.RUNNING || CurrentSession.Status == STATUS.PAUSED)
                            {
                                SaveSample(qty, s.msTime, s.Value);
                                // Only the time series point for P is divided by 1000; storage and
                                // InternalData keep the raw value, so 2500 is stored and the
                                // series gets 2.5.
                                LogicPart.Model.Sample logicsample = new LogicPart.Model.Sample(s.msTime, qty.Equals("P") ? s.Value / 1000.0 : s.Value);
                                if (currentSession.Status == STATUS.RUNNING)
                                {
                                    WS.InternalData[qty] = s.Value;
                                    if (CurrentSession.TimeSeriesList.Exist(qty))
                                    {
                                        CurrentSession.TimeSeriesList[qty].SampleList.Add(logicsample);
                                    }
                                    if (qty.Equals("U"))
                                    {
                                        CurrentSession.TestResult.EndVoltage = s.Value;
                                    }
                                    if (qty.Equals("Q"))
                                    {
                                        // The end capacity comes from the Sampler's running total,
                                        // not from this sample's value.
                                        CurrentSession.TestResult.EndMeasuredCapacity = Sampler.UsedAH;
                                    }
                                }
                            }
                        }
                        // Limit checks run for every finite U and Q sample, whatever its Store
                        // flag and whatever the session status.
                        if (qty.Equals("U"))
                        {
                            CurrentSession.LimitSettings.CheckVoltageLimits(s.Value);
                        }
                        if (qty.Equals("Q"))
                        {
                            currentSession.LimitSettings.CheckCapacityLimits(s.Value);
                        }
                    }
                }
            }
        }
        public void ClearInternalData()
        {
            WS.ClearMachineBag("InternalData");
        }
        /// <summary>
        /// Writes the last known U, I, P, Q and R values at the given test time with forceSaving,
        /// so they are saved whatever the status. It then resets Sampler.UsedAH to the recorded end
        /// capacity, or 0 when none is recorded. It is used when pausing and when resuming after an
        /// interruption.
        /// </summary>
        public void InsertLastKnownSamples(int time)
        {
            foreach (string name in new System.Collections.Generic.List<string>() { "U", "I", "P", "Q", "R" })
            {
                if (WS.InternalData[name] != null)
                    SaveSample(name, time, (double)WS.InternalData[name], true);
            }
            Sampler.UsedAH = CurrentSession.TestResult.EndMeasuredCapacity ?? 0.0;
        }

        /// <summary>
        /// Writes count filler samples of 123.45, cycling through the tags at consecutive
        /// millisecond times, and stops early once storage turns critical. For example, a count of
        /// 6 writes D, L, E, F, D, L.
        /// </summary>
        public void AddDebugSamples(int count)
        {
            int time = Environment.TickCount;
            System.Collections.Generic.List<string> Tags = new System.Collections.Generic.List<string>() { "D", "L", "E", "F" };
            for (int i = 0; i < count; i++)
            {
                // Re-evaluated on each pass because SamplesInStorage grows below.
                if (StorageCriticallyLow)
                    break;
                WS.SaveSampel(Tags[i % Tags.Count], time++, 123.45);
                SamplesInStorage++;
            }
        }

        /// <summary>
        /// Recomputes method maximums for the given current source and refreshes the set values.
        /// Resuming an interrupted test passes false, so no test method notification is raised.
        /// </summary>
        private void UpdateMaxTestSetValuesByISource(HardwareAbstractionLayer.EltatixSource iSource, bool notifyTestMethod)
        {
            CurrentSession.MethodSettings.SetMaximumValuesByISource(iSource);
            CurrentSession.MethodSettings.RefreshSetValues();
            if (notifyTestMethod)
            {
                CurrentSession.MethodSettings.NotifyTestMethod();
            }
        }
        /// <summary>
        /// Called on each tick while the session is not STOPPED. Error flags are refreshed first.
        /// Voltage is rounded to 2 decimals and current to 1, so 12.3456 becomes 12.35 and 5.67
        /// becomes 5.7.
        /// </summary>
        void CheckHalStatus()
        {
            UpdateErrorFlags();
            EltatixStatus status = m_IEltatixHal.Status;
            // A lost connection wins over everything else; a connected but not ready device reads
            // GettingReady.
            if (!status.Connected)
                HalStatusFlag = HalStatusFlags.NotConnected;
            else if (status.Connected && !status.Ready)
                HalStatusFlag = HalStatusFlags.GettingReady;
            else if (status.Ready)
                HalStatusFlag = HalStatusFlags.Ready;
            ExternalVoltageOn = status.ExtVolt;
            BatteryVoltageIndication = Math.Round(m_IEltatixHal.U, 2);
            DischargeCurrentIndication = Math.Round(m_IEltatixHal.I, 1);
        }

        /// <summary>
        /// Refreshes the published error flags, then evaluates TestStartable against a fresh read
        /// of HardwareStatus.
        /// </summary>
        private bool OkToStart
        {
            get
            {
                UpdateErrorFlags();
                return TestStartable;
            }
        }


        /// <summary>
        /// Set in UpdateErrorFlags and reset by every NotifyAndClear, so it stays true only until
        /// the next flag notification.
        /// </summary>
        public bool UnexpectedOFF { get; set; }

        public bool NotConnected
        {
            get { return notConnected; }
            private set 
            {
                if(value==notConnected)return;
                notConnected = value;
                // The notification uses the name PausedNotConnected, not the property's own name,
                // so listeners must watch that name.
                NotifyAndClear("PausedNotConnected");
            }
        }
        public bool T2MTooHigh
        {
            get { return t2mTooHigh; }
            private set
            {
                if (value == t2mTooHigh) return;
                t2mTooHigh = value;
                NotifyAndClear("T2MTooHigh");
            }
        }
        /// <summary>
        /// Each flag notification carries the current UnexpectedOFF value and then clears it.
        /// Within one UpdateErrorFlags pass, only the first flag that changes reports true.
        /// </summary>
        private void NotifyAndClear(string propName)
        {
            this.OnPropertyChanged(new HalPropertyChangedEventArgs(propName, UnexpectedOFF));
            UnexpectedOFF = false;
        }
        private void UpdateErrorFlags()
        {
            EltatixStatus status = m_IEltatixHal.Status;
            // A hardware mode of Off during a RUNNING test counts as unexpected, except under the
            // V_LOGG test method.
            UnexpectedOFF = ((currentSession.Status == STATUS.RUNNING) &&
                m_IEltatixHal.Mode == EltatixMode.Off &&
                !(currentSession.MethodSettings.TestMethod == TestMethod.V_LOGG)
                );
            
            // NotConnected becomes true only when an unexpected off coincides with a lost
            // connection.
            NotConnected = UnexpectedOFF && !status.Connected;
            this.T2MTooHigh = status.T2MTooHigh;
            LostBoards = status.LostBoards;
            EmergencyStop = status.EmergencyStop;
            FanError = status.FanError;
            OverTemp = status.OverTemp;
            TempSwitchOpen = status.TempSwitchOpen;
            PostFailed = status.PostFailed;
            LostClamp = status.LostClamp;
            OverPower = status.OverPower;
            OverDuty = status.OverDuty;
            CalcError = status.CalcError;
            LostExtVolt = status.LostExtVolt;
            WDTimeout = status.WDTimeout;
            WrongPolarity = status.WrongPolarity;
            WrongPolarityExt = status.WrongPolarityExt;
            VcmVintDiff = status.VcmLargerThanVint;
            HeatProtection = status.HeatProtect;
            FanRecalibrationNeeded = status.FanRecalNeeded;
            FanBlockedError = status.FanBlockedError;
            OverVoltage = status.OverVoltage;
            // Fires only if no flag setter above has already consumed UnexpectedOFF. If, say,
            // OverTemp changed in this pass, its event carried the true value and this event is
            // skipped.
            if (UnexpectedOFF) { NotifyAndClear(UNEXPECTED_OFF); }
        }

        /// <summary>
        /// Pauses only a RUNNING session, and only after TestSessionInterrupted has completed
        /// initialization; the heartbeat is left running.
        /// </summary>
        void PauseIfRunning(REASON r)
        {
            if (CurrentSession != null && CurrentSession.Status == STATUS.RUNNING
                && INIT_COMPLETE == true)
            {
                PauseTest(r, false);
            }
        }
        void HWPause()
        {
            PauseIfRunning(REASON.HARDWARE);
        }

        public bool WrongPolarity
        {
            get { return wrongPolarity; }
            private set 
            {
                if (value == wrongPolarity) return;
                wrongPolarity = value;
                NotifyAndClear("WrongPolarity");
            }
        }
        public bool WrongPolarityExt
        {
            get { return wrongPolarityExt; }
            private set 
            {
                if (value == wrongPolarityExt) return;
                wrongPolarityExt = value;
                NotifyAndClear("WrongPolarityExt");
            }
        }
        public bool FanRecalibrationNeeded
        {
            get { return fanRecalibrationNeeded; }
            private set 
            {
                if (value == fanRecalibrationNeeded) return;
                fanRecalibrationNeeded = value;
                NotifyAndClear("FanRecalibrationNeeded");
            }
        }
        public bool FanBlockedError
        {
            get { return fanBlockedError; }
            private set
            {
                if (value == fanBlockedError) return;
                fanBlockedError = value;
                NotifyAndClear("FanBlockedError");
            }
        }
        public bool OverVoltage
        {
            get { return overVoltage; }
            private set
            {
                if (value == overVoltage) return;
                overVoltage = value;
                NotifyAndClear("OverVoltage");
            }
        }
        public bool VcmVintDiff
        {
            get { return vcmVintDiff; }
            private set 
            {
                if (value == vcmVintDiff) return;
                vcmVintDiff = value;
                NotifyAndClear("VcmVintDiff");
            }
        }
        public bool HeatProtection
        {
            get { return heatProtection; }
            private set 
            {
                if (value == HeatProtection) return;
                heatProtection = value;
                NotifyAndClear("HeatProtection");
            }
        }
        public bool LostBoards
        {
            get { return lostbards; }
            private set
            {
                if (value == lostbards) return;
                lostbards = value; 
                NotifyAndClear("LostBoards"); 
            }
        }
        public bool EmergencyStop
        {
            get { return emergencystop; }
            private set
            {
                if (value == emergencystop) return;
                emergencystop = value; 
                NotifyAndClear("EmergencyStop"); 
            }
        }
        public bool FanError
        {
            get { return fanerror; }
            private set
            {
                if (value == fanerror) return;
                fanerror = value;
                NotifyAndClear("FanError");
            }
        }
        public bool OverTemp
        {
            get { return overtemp; }
            private set 
            {
                if (value == overtemp) return;
                overtemp = value;
                NotifyAndClear("OverTemp");
            }
        }
        public bool TempSwitchOpen
        {
            get { return tempswitchopen; }
            private set
            {
                if (value == tempswitchopen) return;
                tempswitchopen = value;
                NotifyAndClear("TempSwitchOpen");
            }
        }
        public bool PostFailed
        {
            get { return postfailed; }
            private set
            {
                if (value == postfailed) return;
                postfailed = value;
                NotifyAndClear("PostFailed");
            }
        }
        public bool LostClamp
        {
            get { return lostclamp; }
            private set
            {
                if (value == lostclamp) return;
                lostclamp = value;
                NotifyAndClear("LostClamp");
            }
        }
        public bool OverPower
        {
            get { return overpower; }
            private set
            {
                if (value == overpower) return;
                overpower = value;
                NotifyAndClear("OverPower");
            }
        }
        public bool OverDuty
        {
            get { return overduty; }
            private set
            {
                if (value == overduty) return;
                overduty = value;
                NotifyAndClear("OverDuty");
            }
        }
        public bool CalcError
        {
            get { return calcError; }
            private set
            {
                if (value == calcError) return;
                calcError = value;
                NotifyAndClear("CalcError");
            }
        }
        public bool LostExtVolt
        {
            get { return lostextvolt; }
            private set
            {
                if (value == lostextvolt) return;
                lostextvolt = value;
                NotifyAndClear("LostExtVolt");
            }
        }
        public bool WDTimeout
        {
            get { return wdtimeout; }
            private set
            {
                if (value == wdtimeout) return;
                wdtimeout = value;
                NotifyAndClear("WDTimeout");
            }
        }
        /// <summary>
        /// The flag is picked up by the next tick, which turns manual fan control off, raises
        /// FormLoaded and sets the flag to null so this happens once.
        /// </summary>
        public void FormLoaded(object sender)
        {
            this.formLoadedFlag = true;
        }
        /// <summary>
        /// If TestSessionPrepared(true) fails, the current source is switched to Internal and a new
        /// test is created, and false is returned; true means the existing session can be used.
        /// </summary>
        public bool CurrentTestSessionInitialized()
        {
            if (!CurrentSession.TestSessionPrepared(true))
            {
                SystemSettings.ISource = EltatixSource.Internal;
                NewTest();
                return false;
            }
            else
            {
                return true;
            }
        }

        public void LoadTestSessionAtStart()
        {
            LoadTestInSession();
            
            if (Sampler.BVM != null)
            {
                Sampler.BVM.LoadInterruptedTest();
            }
        }
        /// <summary>
        /// The session is loaded only if it is prepared, and a NOTSTARTED session gets a Sampler
        /// reinitialization. The BVM then restores its saved state when present.
        /// </summary>
        public void LoadOpenedTest()
        {
            if (CurrentSession.TestSessionPrepared(false))
            {
                LoadTestInSession();
            }
            if (CurrentSession.Status == STATUS.NOTSTARTED)
            {
                Sampler.CompleteReinit(false);
            }
            if (Sampler.BVM != null)
            {
                Sampler.BVM.LoadSavedTest();
            }
        }
        private void LoadTestInSession()
        {
            CurrentSession.LoadTest();
            // Raised because the loaded battery can carry a different PositiveCellOrder.
            this.OnPropertyChanged(POS_CELL_ORDER);
        }

        /// <summary>
        /// Startup recovery for a session left RUNNING or PAUSED. The interruption time is the
        /// start time plus running plus paused time: 30 minutes running and 5 paused gives 35
        /// minutes after the start.
        /// </summary>
        public bool TestSessionInterrupted()
        {
            if (CurrentSession.Status == STATUS.RUNNING || CurrentSession.Status == STATUS.PAUSED)
            {
                DateTime interruptionTime = ((DateTime)CurrentSession.TestResult.TestStartDateTime).Add(PausedTimeTotal + TestTimeTotal);
                // The accumulators are restored from the persisted totals. Setting PauseTimeOffset
                // to now means paused time counts on from this moment and excludes the period the
                // program was not running.
                int time = TestTimeAccumulated = (int)TestTimeTotal.TotalMilliseconds;
                PausedTimeAccumulated = (int)PausedTimeTotal.TotalMilliseconds;
                PauseTimeOffset = Environment.TickCount;
                if (CurrentSession.Status == STATUS.RUNNING)
                {
                    // A test that was RUNNING is marked PAUSED with reason POFF at the
                    // interruption time, and its last known values are written at its end time.
                    CurrentSession.SetStatus(STATUS.PAUSED, REASON.POFF, interruptionTime);
                    InsertLastKnownSamples(time);
                }
                // The recorded capacity is scaled by 3600 before it is passed on, so 12.5 becomes
                // 45000.
                Sampler.PrepareToContinueInterruptedTest(time, (CurrentSession.TestResult.EndMeasuredCapacity ?? 0.0) * 3600.0);

                if (m_IEltatixHal is EltatixSim)
                {
                    // The simulator restarts from the last recorded end voltage.
                    if(CurrentSession.TestResult.EndVoltage!=null)
                        (m_IEltatixHal as EltatixSim).U0 = (double)CurrentSession.TestResult.EndVoltage;
                }
                var savedISource = SystemSettings.ISource;
                // The saved current source is sent to the hardware again. The shunt ratio is sent
                // only for a non-internal source.
                SystemSettings.SetISource2Hal(savedISource);
                if (savedISource != EltatixSource.Internal)
                {
                    var r = SystemSettings.ExternalCurrentMeasRatio;
                    SystemSettings.SetIShuntRatio2Hal(r);
                }
                UpdateMaxTestSetValuesByISource(savedISource, false);
                // TestInterrupted stops LoadSystemSettingsDefaultIfNeeded from overwriting the
                // restored settings until NewTest clears it.
                TestInterrupted = true;
            }
            OnPropertyChanged("TestTimeTotal");
            // Set whether or not a test was recovered, which enables sampling and time tracking in
            // the tick.
            INIT_COMPLETE = true;
            return TestInterrupted;
        }
        public void RefreshSamplesCounter()
        {
            SamplesInStorage = WS.SamplesStored;
        }
        public enum STORAGE_STATUS { OK, LOW, CRITICAL, WARNING = LOW }

        /// <summary>
        /// A SamplesInStorage value of -1 means the count has not been taken yet, so it is fetched
        /// first.
        /// </summary>
        public STORAGE_STATUS StorageStatus
        {
            get
            {
                if (SamplesInStorage == -1)
                    RefreshSamplesCounter();
                int maxSamples = WS.MaxSamples;
                // Critical means fewer than 20000 free slots; low means more than half full. With
                // 1000000 slots, 985000 stored is CRITICAL, 600000 is LOW and 400000 is OK.
                if (maxSamples - SamplesInStorage < 20000)
                    return STORAGE_STATUS.CRITICAL;
                if (SamplesInStorage * 2 > maxSamples)
                    return STORAGE_STATUS.LOW;
                return STORAGE_STATUS.OK;
            }
        }

        bool StorageCriticallyLow
        {
            get
            {
                return StorageStatus == STORAGE_STATUS.CRITICAL;
            }
        }

        public int RefreshTestsInStorageCounter()
        {
            return nrOfTestsInStorage = WS.TestsStored;
        }

        /// <summary>
        /// MaxStoredTestsReached fills in the number of tests to erase. When it returns false, the
        /// count is forced to 0.
        /// </summary>
        public bool TooManyTestsInStorage(ref int nrOfTestsToErase)
        {
            RefreshTestsInStorageCounter();
            if (WS.MaxStoredTestsReached(ref nrOfTestsToErase, 0))
            {
                return true;
            }
            nrOfTestsToErase = 0;
            return false;
        }

        /// <summary>
        /// The value lives on the session's battery, and the setter announces it under
        /// POS_CELL_ORDER.
        /// </summary>
        public bool? PositiveCellOrder
        {
            get { return CurrentSession.Battery.PositiveCellOrder; }
            private set
            {
                CurrentSession.Battery.PositiveCellOrder = value;
                OnPropertyChanged(POS_CELL_ORDER);
            }
        }

        #region LogicController
        public bool FanControlManualMode
        {
            get
            {
                // Each read resyncs the field from the hardware, so the setter's equality check
                // compares against the last value read.
                return fanControlManualMode = m_IEltatixHal.ManualFanControl;
            }
            set
            {
                if (value == fanControlManualMode) return;
                
                fanControlManualMode = value;
                m_IEltatixHal.ManualFanControl = value;
                // Switching to manual control also stops the fan.
                if (value) m_IEltatixHal.Fan = 0.0;
                OnPropertyChanged("FanControlManualMode");
            }
        }

        private bool fanControlManualMode = false;

        public bool BuzzerSilent
        {
            get
            {
                return buzzerSilent;
            }
            set
            {
                if (value == buzzerSilent) return;
                buzzerSilent = value;
                OnPropertyChanged("BuzzerSilent");
            }
        }

        bool forceSilentBuzz;
        /// <summary>
        /// forceSilentBuzz is assigned after the main constructor has run, and it silences the
        /// buzzer regardless of BuzzerSilent.
        /// </summary>
        public Logic(IEltatixHal itorkelHal, Supervisor bvm, Workspace tm, bool silentBuzz)
            : this(itorkelHal, bvm, tm)
        {
            forceSilentBuzz = silentBuzz;
        }

        public bool AttentionSignal
        {
            get { return m_IEltatixHal.Alarm; }
            internal set
            {
                m_IEltatixHal.Alarm = value;
                // The alarm always follows the value, but the buzzer sounds only if neither
                // silence flag is set.
                m_IEltatixHal.Buzzer = value && !BuzzerSilent && !forceSilentBuzz;
                this.OnPropertyChanged("AttentionSignal");
            }
        }

        /// <summary>
        /// Runs under the sample lock and acts only from PAUSED or NOTSTARTED.
        /// </summary>
        public void StartTest()
        {
            lock (_fetchSamplesLock)
            {
                if (CurrentSession.Status == STATUS.PAUSED || CurrentSession.Status == STATUS.NOTSTARTED)
                {
                    // A fresh start prepares the BVM connections, saves the start values, zeroes
                    // both time totals and sends the set values with true; a resume sends them
                    // with false.
                    if (CurrentSession.Status == STATUS.NOTSTARTED)
                    {
                        if (this.BvmCtrl != null)
                        {
                            this.BvmCtrl.RemoveExcludedConnections();
                            this.BvmCtrl.AdjustConnectedCellNr(false);
                        }
                        Sampler.SaveStartValues(CurrentSession.MethodSettings);
                        TestTimeTotal = PausedTimeTotal = TimeSpan.Zero;
                        CurrentSession.MethodSettings.SetVal2Hal(true);
                    }
                    else
                    {
                        CurrentSession.MethodSettings.SetVal2Hal(false);
                    }

                    var l = CurrentSession.LimitSettings;
                    // Returns silently when the test is not startable or any stop limit is already
                    // reached, even though the set values have already been sent.
                    if (!OkToStart || l.Time.Stop.Reached || l.Voltage.Stop.Reached || l.Capacity.Stop.Reached) return;

                    l.ResetCellStopPassed();

                    // Profile methods set their start step and start their step process before the
                    // hardware is switched on.
                    switch (CurrentSession.MethodSettings.TestMethod)
                    {
                        case TestMethod.PROFILE_I:
                        case TestMethod.PROFILE_P:
                            this.ProfileProcess.SetStartStepValue();
                            this.ProfileProcess.StartProcess();
                            break;
                    }

                    DateTime tFrom = System.DateTime.Now;
                    m_IEltatixHal.Mode = CurrentSession.MethodSettings.EltatixMode;
                    // Busy-waits up to 500 ms for the hardware to reach the mode. On timeout it
                    // throws, unless an emergency stop is active, in which case it returns and the
                    // session status stays unchanged.
                    while (m_IEltatixHal.Mode != CurrentSession.MethodSettings.EltatixMode)
                    {
                        if (tFrom.AddMilliseconds(500.0) < System.DateTime.Now)
                        {
                            if (!m_IEltatixHal.Status.EmergencyStop)
                            {
                                throw new Exception("Timeout in Mode change");
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    // Ticks compute the total as accumulated plus now minus offset: 60000
                    // accumulated, an offset of 1000000 and a tick count of 1005000 give 65000 ms.
                    TestTimeOffset = Environment.TickCount;
                    int t = (int)TestTimeTotal.TotalMilliseconds;
                    TestTimeAccumulated = t < 0 ? 0 : t;
                    Sampler.PrepareToRun(TestTimeAccumulated);

                    CurrentSession.SetStatus(STATUS.RUNNING, REASON.USER, DateTime.Now);
                    // A due time of 0 restarts the clock, which also restarts it if an earlier
                    // tick had stopped it.
                    TClock.Change(0, TestClockTimerInterval);
                    Sampler.Run(CurrentSession.MethodSettings);
                    m_IEltatixHal.RedRing = false;
                }
            }
        }
        public void PauseCurrentSessionIfRunning()
        {
            if (CurrentSession.Status == STATUS.RUNNING)
            {
                PauseTest(REASON.USER, false);
            }
        }
       

        /// <summary>
        /// Setting this only raises PAUSE_REQUEST, even for an unchanged value; pausing is left to
        /// the subscribers.
        /// </summary>
        public REASON PauseRequest
        {
            get
            {
                return pauseRequest;
            }
            set
            {
                pauseRequest = value;
                this.OnPropertyChanged(PAUSE_REQUEST);
            }
        }

        public int CellBelowStopLimit
        {
            get;
            private set;
        }
        public void PauseTest(REASON reason, bool stopHeartbeat)
        {
            PauseTest(reason, "", stopHeartbeat);
        }

        /// <summary>
        /// Switches the hardware off, optionally zeroes the heartbeat timeout, and pauses the
        /// Sampler. It snapshots the pause start and the paused total, writes the last known values
        /// at the current test time, and records PAUSED with the reason. It also stops any profile
        /// and lights the red ring.
        /// </summary>
        public void PauseTest(REASON reason, string details, bool stopHeartbeat)
        {
            if(m_IEltatixHal.Mode != EltatixMode.Off)
            {
                m_IEltatixHal.Mode = EltatixMode.Off;
            }
            if (stopHeartbeat)
            {
                m_IEltatixHal.HeartbeatTimeout = 0;
            }
            Sampler.Pause();
            PauseTimeOffset = System.Environment.TickCount;
            PausedTimeAccumulated = (int)PausedTimeTotal.TotalMilliseconds;
            InsertLastKnownSamples((int)TestTimeTotal.TotalMilliseconds);
            CurrentSession.SetStatus(STATUS.PAUSED, reason, DateTime.Now, details);
            if(this.ProfileProcess != null)
                this.ProfileProcess.Running = false;
            m_IEltatixHal.RedRing = true;
        }
        public void StopTest()
        {
            if(this.BvmCtrl != null)
            {
                this.BvmCtrl.Bvm.Enabled = false; //set back to true at new session
            }
            Sampler.ResetConnections();
            // Resets the paused total to its value when the last pause began, so the time spent in
            // that final pause is not counted.
            PausedTimeTotal = TimeSpan.FromMilliseconds(PausedTimeAccumulated);
            // The end capacity is rounded to one decimal, so 12.46 becomes 12.5.
            CurrentSession.TestResult.EndMeasuredCapacity = Math.Round(Sampler.UsedAH, 1);
            CurrentSession.UpdateStatus(STATUS.PAUSED, STATUS.STOPPED);
            // Drains any remaining queued samples after the status update.
            FetchSamples();
            if (m_IEltatixHal.Mode != EltatixMode.Off)
            {
                m_IEltatixHal.Mode = EltatixMode.Off;
            }
            if (this.ProfileProcess != null)
                this.ProfileProcess.Running = false;
            m_IEltatixHal.RedRing = true;
            CurrentSession.LimitSettings.ClearLimits();
        }

        public void OpenTest()
        {
            Logger.Write(logMod, Logger.LogLevel.NOTE, "OpenTest");
            // The Sampler is fully reinitialized before the opened test is loaded into the
            // session.
            Sampler.CompleteReinit(true);
            LoadOpenedTest();
        }

        public void NewTest()
        {
            NewTest(true);
        }

        public void NewTest(bool reinitBvm)
        {
            NewTest(true, reinitBvm);
            // The BVM is enabled again here because StopTest disabled it.
            if(this.BvmCtrl != null)
            {
                this.BvmCtrl.Bvm.Enabled = true; //if previously stopped
            }
        }
        
        /// <summary>
        /// When storage is critical, the session is left STOPPED and nothing else is reset.
        /// </summary>
        private void NewTest(bool resetWS, bool bvmReinit)
        {
            TestInterrupted = false;
            RefreshSamplesCounter();
            RefreshTestsInStorageCounter();
            if (StorageCriticallyLow)
            {
                CurrentSession.Status = STATUS.STOPPED;
                return;
            }
            if (resetWS)
                WS.Reset();
            // The battery takes its cell order from the system settings for the new test.
            this.PositiveCellOrder = systemSettings.PositiveCellOrder;
            if (bvmReinit && this.BvmCtrl != null) 
            {
                Logger.Write(logMod, "NewTest => bvmReinit");
                this.BvmCtrl.ResetBVM();
            }
            
            Sampler.CompleteReinit(false, bvmReinit);
            
            // Both running-time counters are zeroed so the next StartTest begins from zero.
            TestTimeTotal = TimeSpan.Zero;
            TestTimeAccumulated = 0;
            CurrentSession.SetStatus(STATUS.NOTSTARTED, REASON.USER, DateTime.Now);
            CurrentSession.Reset();
            if (this.ProfileProcess != null) this.ProfileProcess.Reset();
            ClearInternalData();

            ClearAllNotificatorBVMMessages();
        }

        public void ClearAllNotificatorBVMMessages()
        {
            Notificator.ClearAllBVM();
        }

        public void InstanceProfileProcess(ProfileType profileType)
        {
            if (this.ProfileProcess != null) this.ProfileProcess = null;
            switch (profileType)
            {
                case ProfileType.IProf:
                    if (this.ProfileProcess != null)
                        this.ProfileProcess.PropertyChanged -= ProfileProcess_PropertyChanged;
                    this.ProfileProcess = new ProfileProcess(this, CurrentSession.MethodSettings.ProfileI, m_IEltatixHal);
                    this.ProfileProcess.PropertyChanged += ProfileProcess_PropertyChanged;
                    break;

                case ProfileType.PProf:
                    if (this.ProfileProcess != null)
                        this.ProfileProcess.PropertyChanged -= ProfileProcess_PropertyChanged;
                    this.ProfileProcess = new ProfileProcess(this, CurrentSession.MethodSettings.ProfileP, m_IEltatixHal);
                    this.ProfileProcess.PropertyChanged += ProfileProcess_PropertyChanged;
                    break;
            }
        }

        /// <summary>
        /// A profile that stops running while the test is RUNNING causes a user pause.
        /// </summary>
        private void ProfileProcess_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Running")
            {
                if (this.ProfileProcess.Running == false)
                {
                    if (this.CurrentSession != null && this.CurrentSession.Status == STATUS.RUNNING)
                    {
                        this.PauseTest(REASON.USER, false);
                    }
                }
            }
        }

        /// <summary>
        /// A fresh test initializes the profile from its start; otherwise it resumes at the elapsed
        /// test time.
        /// </summary>
        public void InitProfileProcess()
        {
            if (this.ProfileProcess != null)
            {
                if (this.TestTimeTotal == TimeSpan.Zero)
                    this.ProfileProcess.Init();
                else
                    this.ProfileProcess.Init(this.TestTimeTotal);
            }
        }

        /// <summary>
        /// Readings below absolute zero become NaN: -300 gives NaN, while -273.15 is kept.
        /// </summary>
        public double ValidateTemperature(double val)
        {
            if (val < -273.15) return double.NaN;
            return val;
        }

        #endregion

        private void TestClock_Tick(object state)
        {
            // Timer callbacks can overlap, so a tick that is still running makes the next one
            // return at once; DisableInterrupt also skips ticks.
            if (InTestClockTick || DisableInterrupt)
                return;

            InTestClockTick = true;
            try
            {

                if (formLoadedFlag == true)
                {
                    formLoadedFlag = null;
                    FanControlManualMode = false;
                    OnPropertyChanged(this, "FormLoaded");
                }

                if (INIT_COMPLETE)
                {
                    if (currentSession.Status == STATUS.RUNNING || currentSession.Status == STATUS.PAUSED || currentSession.Status == STATUS.NOTSTARTED)
                    {
                        FetchSamples();
                    }

                    if (CurrentSession.Status == STATUS.RUNNING)
                    {
                        WS.Heartbeat = System.DateTime.Now;
                        // TickCount is in milliseconds and a TimeSpan tick is 100 ns, hence the
                        // factor of 10000.
                        TestTimeTotal = TimeSpan.FromTicks(10000L * (TestTimeAccumulated + Environment.TickCount - TestTimeOffset));
                    }
                    else if (currentSession.Status == STATUS.PAUSED)
                    {
                        PausedTimeTotal = TimeSpan.FromTicks(10000L * (PausedTimeAccumulated + Environment.TickCount - PauseTimeOffset));
                    }
                }
                if (CurrentSession.Status != STATUS.STOPPED)
                {
                    try
                    {
                        // Timeouts are only logged. Any other exception stops the clock and is
                        // rethrown to the outer catch, which logs it; the clock stays stopped
                        // until something calls TClock.Change again, as StartTest does.
                        CheckHalStatus();
                    }
                    catch (System.TimeoutException e)
                    {
                        Logger.Write("Logic_TestClock_Tick", Logger.LogLevel.USER_ERROR, "TimeoutException", e);
                    }
                    catch (System.Exception)
                    {
                        TClock.Change(Timeout.Infinite, Timeout.Infinite);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(logMod, Logger.LogLevel.USER_ERROR, "Exception in TestClock_Tick", ex);
            }
            
            // Reached after any exception too, because the outer catch takes every exception type.
            InTestClockTick = false;
        }

        /// <summary>
        /// Ignored unless RUNNING; a null or empty property name checks all four limits. Each
        /// reached limit sets PauseRequest in turn, so if voltage and capacity are both reached,
        /// CAPACITY_LIMIT is the value left.
        /// </summary>
        protected void LimitSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (CurrentSession.Status != STATUS.RUNNING) return;

            bool allFields = string.IsNullOrEmpty(e.PropertyName);
                
            if (allFields || e.PropertyName.Equals("LIM_U_SR"))
            {
                if (CurrentSession.LimitSettings.Voltage.Stop.Reached)
                {
                    this.PauseRequest = REASON.VOLTAGE_LIMIT;
                }
            }
            if (allFields || e.PropertyName.Equals("LIM_T_SR"))
            {
                if (CurrentSession.LimitSettings.Time.Stop.Reached)
                {
                    this.PauseRequest = REASON.TIME_LIMIT;
                }
            }
            if (allFields || e.PropertyName.Equals("LIM_Q_SR"))
            {
                if (CurrentSession.LimitSettings.Capacity.Stop.Reached)
                {
                    this.PauseRequest = REASON.CAPACITY_LIMIT;
                }
            }
            if (allFields || e.PropertyName.Equals("LIM_UC_SR"))
            {
                if (CurrentSession.LimitSettings.CellStopReached)
                {
                    // The lowest cell is recorded before PauseRequest is raised, so subscribers
                    // can read the cell number.
                    CellBelowStopLimit = Convert.ToInt32(CurrentSession.LimitSettings.LowestCell);
                    this.PauseRequest = REASON.CELLV_LIMIT;
                }
            }
        }         
    }

    
}

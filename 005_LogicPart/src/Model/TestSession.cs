/*
 * Holds the state of one test run: five measured time series, the status history, limit, method
 * and battery settings, and loading progress, all raising change notifications for binding.
 * TestSessionPrepared rebuilds empty series and derives the status from the workspace; LoadTest
 * then fills the series from workspace data while reporting progress per data type. SetStatus
 * records status changes in both the local history and the workspace, then re-evaluates which
 * limits are available. Changes raised by MethodSettings and LimitSettings are forwarded as this
 * object's own notifications, with method changes prefixed by TM_.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using HardwareAbstractionLayer;
using Evlevex;

namespace LogicPart.Model
{
    public class TestSession : NotifyPropertyChanged
    {
        #region Local data declaraions

        /// <summary>
        /// Series names used as keys by the TimeSeriesList indexer; LoadTest and Reset depend on
        /// them matching the names given in ConfigureTimeSeries.
        /// </summary>
        public const string BatteryVoltage = "U";
        public const string DischargeCurrent = "I";
        public const string Resistance = "R";
        public const string Power = "P";
        public const string ConsumedCapacity = "Q";
        public const string TEMP_UNIT_C = "C";
        public const string TEMP_UNIT_F = "F";
        public const int NrOfIdFields = 4;
        private const double Fmin = 32d;
        private const double Fmax = 122d;
        private const double Cmin = 0d;
        private const double Cmax = 45d;

        private LimitSettings limitSettings;
        private Battery     battery;
        public readonly TimeSeriesBindingList TimeSeriesList = new TimeSeriesBindingList();
        public readonly List<List<Sample>> BvmData = new List<List<Sample>>();
        /// <summary>
        /// Receives entries from SetStatus and is reassigned from WS.StatusHistory in LoadTest.
        /// </summary>
        private List<StatusEvent>  statusHistory    = new List<StatusEvent>();
        private LogicPart.STATUS          status;
        private REASON              lastKnownGoodReason;
        private string              lastKnownGoodDetails;
        private string              loadingDataType;
        private int                 loadingSampleType;
        private int                 loadingDataPercentage;
        private Workspace           WS;
        private MethodSettings      methodSettings;
        public readonly int TotalSavedSampleDataTypes = 5;
        private TimeSpan nominalDuration = TimeSpan.Zero;
        IEltatixHal  TH;
        Result testResult;
        const string logMod = "Session";

        public Result TestResult {
            get { return testResult; }
            set
            {
                if (value == testResult)
                    return;
                testResult = value;
                OnPropertyChanged("TestResult");
            }
        }
        #endregion

        public const string L_Status = "Status";
        public const string L_Duration = "Duration";
        public const string L_IdField = "IDField";

        public MethodSettings MethodSettings
        {
            get { return methodSettings; }
        }

        public LimitSettings LimitSettings
        {
          get { return limitSettings; }
          set
          {
            // The handler moves from the old object to the new one, so only the current
            // LimitSettings forwards its changes.
            if (value == limitSettings)
              return;
            if (limitSettings != null)
              limitSettings.PropertyChanged -= Session_PropertyChanged;
            limitSettings = value;
            if (limitSettings != null)
              limitSettings.PropertyChanged += Session_PropertyChanged;
            OnPropertyChanged("LimitSettings");
          }
        }

        /// <summary>
        /// Forwards a nested change with the nested object as sender; MethodSettings changes get a
        /// TM_ prefix (TestMethod becomes TM_TestMethod), while LimitSettings changes pass through
        /// unchanged.
        /// </summary>
        void Session_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
          Type senderType = sender.GetType();
          string subCatPrefix = "";
          if (senderType == typeof(MethodSettings)) subCatPrefix = "TM_";
          OnPropertyChanged(sender, subCatPrefix + e.PropertyName);
        }

        public Battery Battery
        {
            set
            {
                if (value == battery)
                    return;
                battery = value;
                OnPropertyChanged("Battery");
            }
            get
            {
                return battery;
            }
        }

        /// <summary>
        /// Adds the timestamp gap of each PAUSED entry that is directly followed by a RUNNING
        /// entry; e.g. PAUSED at 100 s then RUNNING at 400 s adds 300 s, and a trailing pause with
        /// no RUNNING after it is not counted.
        /// </summary>
        public TimeSpan TotalPause
        {
            get
            {
                TimeSpan totPause = TimeSpan.Zero;
                // Stops one short of the end so that i+1 stays valid; zero or one entry yields
                // TimeSpan.Zero.
                for (int i = 0; i < statusHistory.Count-1; i++)
                {
                    if (statusHistory[i].Status == LogicPart.STATUS.PAUSED && statusHistory[i+1].Status == LogicPart.STATUS.RUNNING)
                        totPause = totPause.Add(statusHistory[i+1].TimeStamp.Subtract(statusHistory[i].TimeStamp));
                }
                return totPause;
            }
        }

        public LogicPart.STATUS Status
        {
            get
            {
                return status;
            }
            set
            {
                if (value == status)
                    return;
                status = value;
                OnPropertyChanged(L_Status);
            }
        }

        /// <summary>
        /// SetStatus and TestSessionPrepared write the backing field directly, so Reason can change
        /// without this notification.
        /// </summary>
        public REASON Reason
        {
            get { return lastKnownGoodReason; }
            private set
            {
                lastKnownGoodReason = value;
                OnPropertyChanged("Reason");
            }
        }


        public string Details
        {
            get { return lastKnownGoodDetails; }
            private set
            {
                lastKnownGoodDetails = value;
                OnPropertyChanged("Details");
            }
        }

        public List<StatusEvent> StatusHistory
        {
            get { return statusHistory; }
            private set { statusHistory = value; }
        }

        public int LoadingSampleType
        {
            get
            {
                return loadingSampleType;
            }
            set
            {
                if (value == loadingSampleType)
                    return;
                loadingSampleType = value;
                OnPropertyChanged("LoadingSampleType");
            }
        }

        public string LoadingDataType
        {
            get
            {
                return loadingDataType;
            }
            set
            {
                if (value == loadingDataType)
                    return;
                loadingDataType = value;
                OnPropertyChanged("LoadingDataType");

            }
        }

        public int LoadedDataPercentage
        {
            get { return loadingDataPercentage; }
            set
            {
                if (value == loadingDataPercentage)
                    return;
                loadingDataPercentage = value;

                OnPropertyChanged("LoadedDataPercentage");
            }
        }


        #region Constructor

        /// <summary>
        /// LimitSettings is assigned through its property to hook up forwarding; MethodSettings has
        /// no setter, so its handler is attached by hand.
        /// </summary>
        public TestSession(Workspace tm, IEltatixHal th)
        {
            Logger.Write(logMod, Logger.LogLevel.Debug, "Ctor");

            TH = th;
            WS = tm;
            LimitSettings = new LimitSettings(WS);
            methodSettings = new MethodSettings(WS, TH);
            methodSettings.PropertyChanged += Session_PropertyChanged;
            Battery = new Battery(WS);
            TestResult = new Result(WS);
            Status = STATUS.NOTLOADED;
        }
        #endregion

        #region Public functions

        public TimeSpan TestDuration
        {
            get { return WS.TestDuration; }
        }

        public string GetIdField(int ix)
        {
            // Reads the ID field at the given index from the workspace battery; the index is
            // narrowed to short, and null comes back as an empty string.
            return (string)WS.Battery.IX[L_IdField][(short)ix] ?? "";
        }

        public void SetIdField(int ix, string value)
        {
            WS.Battery.IX[L_IdField][(short)ix] = value;
        }

        public void ApplicationLoaded(object sender)
        {
            OnPropertyChanged(sender, "ApplicationLoaded");
        }

        /// <summary>
        /// Limit availability depends on the test method, so it is re-evaluated after every method
        /// change.
        /// </summary>
        public void ChangeTestMethod(TestMethod m_TestMetod)
        {
            MethodSettings.ChangeTestMethod(m_TestMetod);
            UpdateLimitAvail();
        }

        /// <summary>
        /// Time limits are available in every status except STOPPED; voltage, capacity and
        /// cell-voltage limits also need a method other than V_LOGG. E.g. running in V_LOGG: time
        /// limits on, all others off.
        /// </summary>
        public void UpdateLimitAvail()
        {
            bool enableAlertLimits = Status != STATUS.STOPPED,
                 enableBattCellLimits = enableAlertLimits && methodSettings.TestMethod != TestMethod.V_LOGG;
            LimitSettings.Voltage.Stop.Available = LimitSettings.Voltage.Warning.Available =
                 LimitSettings.Capacity.Stop.Available = LimitSettings.Capacity.Warning.Available =
                 LimitSettings.CellVoltage.Stop.Available = LimitSettings.CellVoltage.Warning.Available = enableBattCellLimits;
            LimitSettings.Time.Stop.Available = LimitSettings.Time.Warning.Available = enableAlertLimits;
        }

        internal void SetStatus(STATUS what, REASON why, DateTime now, string details)
        {
            // The timestamp is normalised before it goes into either history.
            now = WEC7DateTime.RemoveTZUtcOffset(now);
            // NOTSTARTED still updates status, reason and details, but no history entry is added,
            // so neither TotalPause nor the workspace sees it.
            if (what != STATUS.NOTSTARTED) // Omit information about loading
            {
                StatusEvent se = new StatusEvent(what, why, now, details);
                WS.StatusChange(se);
                statusHistory.Add(se);
            }

            // Writes the backing fields directly and raises only Status; Reason and Details change
            // without their own notifications.
            status = what;
            lastKnownGoodReason = why;
            lastKnownGoodDetails = details;
            OnPropertyChanged(L_Status);
            UpdateLimitAvail();
        }

        /// <summary>
        /// Chains to the full overload with empty details.
        /// </summary>
        internal void SetStatus(STATUS what, REASON why, DateTime now)
        {
            SetStatus(what, why, now, "");
        }

        /// <summary>
        /// Uses the current local time and empty details.
        /// </summary>
        internal void SetStatus(STATUS what, REASON why)
        {
            SetStatus(what, why, DateTime.Now);
        }

        internal void SetStatus(STATUS what, REASON why, string details)
        {
            SetStatus(what, why, DateTime.Now, details);
        }

        /// <summary>
        /// Rewrites the newest history entry rather than adding one, so at least one entry must
        /// exist or Last throws; prevStat is passed only to the workspace.
        /// </summary>
        internal void UpdateStatus(STATUS prevStat, STATUS newStat)
        {
            WS.StatusUpdate(prevStat, newStat);
            statusHistory.Last().UpdateStatus(newStat);
            status = newStat;
            OnPropertyChanged(L_Status);
        }

        /// <summary>
        /// Clears samples from the old series, then discards and recreates all five, so bindings
        /// see new empty series objects.
        /// </summary>
        internal bool TestSessionPrepared(bool loadAtStart)
        {
            Logger.Write(logMod, Logger.LogLevel.Debug, "TestSessionPrepared("+loadAtStart.ToString()+")");
            bool wasLoadedFromFile = false;

            foreach (var ts in TimeSeriesList)
            {
                ts.SampleList.Clear();
            }
            ClearTimeSeries();
            ConfigureTimeSeries();

            // With loadAtStart and a stopped workspace the session shows NOTSTARTED; a NOTSTARTED
            // workspace is mirrored; any other status counts as loaded from file and takes reason
            // and details from the last workspace history entry, which must exist.
            if (loadAtStart && WS.Status == STATUS.STOPPED)
            {
                Status = STATUS.NOTSTARTED;
            }
            else if (WS.Status == STATUS.NOTSTARTED)
            {
                Status = WS.Status;
            }
            else
            {
                Status = WS.Status;

                lastKnownGoodReason = WS.StatusHistory[WS.StatusHistory.Count-1].Reason;
                lastKnownGoodDetails = WS.StatusHistory[WS.StatusHistory.Count-1].Details;
                wasLoadedFromFile = true;
            }

            UpdateLimitAvail();
            return wasLoadedFromFile;
        }

        /// <summary>
        /// Needs the series created by TestSessionPrepared, since the string indexer throws for a
        /// missing name. Each of the five blocks sets the data type, resets the percentage, bumps
        /// LoadingSampleType, then appends samples whose integer key is elapsed milliseconds.
        /// </summary>
        internal bool LoadTest()
        {
            Logger.Write(logMod, Logger.LogLevel.Debug, "LoadTest() Begin");
            bool flag = false;
            MethodSettings.ReLoad(WS);

            #region Load Battery voltage data
            // battery voltage
            LoadingDataType = BatteryVoltage;
            LoadedDataPercentage = 0;
            LoadingSampleType++;
            int nrOfLoaded = 0;
            List<Evlevex.intDouble> dataList = WS.Data("U");
            int total = dataList.Count;
            // An empty list reports 100 at once because the loop below never runs.
            if (total == 0) LoadedDataPercentage = 100;
            foreach (var dataPair in dataList)
            {
                TimeSeriesList[BatteryVoltage].SampleList.Add(new Sample(TimeSpan.FromMilliseconds(dataPair.i), dataPair.d));
                nrOfLoaded++;
                // Float division avoids integer truncation to zero: 3 of 8 loaded gives 37.
                LoadedDataPercentage = (int)((float)nrOfLoaded / (float)total*100.0f);
            }
            #endregion

            LoadingDataType = DischargeCurrent;
            LoadedDataPercentage = 0;
            LoadingSampleType++;
            nrOfLoaded = 0;
            dataList = WS.Data("I");
            total = dataList.Count;
            if (total == 0) LoadedDataPercentage = 100;
            foreach (var dataPair in dataList)
            {
                TimeSeriesList[DischargeCurrent].SampleList.Add(new Sample(TimeSpan.FromMilliseconds(dataPair.i), dataPair.d));
                nrOfLoaded++;
                LoadedDataPercentage = (int)((float)nrOfLoaded / (float)total * 100.0f);
            }

            LoadingDataType = Resistance;
            LoadedDataPercentage = 0;
            LoadingSampleType++;
            nrOfLoaded = 0;
            dataList = WS.Data("R");
            total = dataList.Count;
            if (total == 0) LoadedDataPercentage = 100;
            foreach (var dataPair in dataList)
            {
                TimeSeriesList[Resistance].SampleList.Add(new Sample(TimeSpan.FromMilliseconds(dataPair.i), dataPair.d));
                nrOfLoaded++;
                LoadedDataPercentage = (int)((float)nrOfLoaded / (float)total * 100.0f);
            }

            #region Load Power data
            // Power
            LoadingDataType = Power;
            LoadedDataPercentage = 0;
            LoadingSampleType++;
            nrOfLoaded = 0;
            dataList = WS.Data("P");
            total = dataList.Count;
            if (total == 0) LoadedDataPercentage = 100;
            foreach (var dataPair in dataList)
            {
                // Power is divided by 1000 on load to match the kW unit of its series; a stored
                // 2500 becomes 2.5.
                TimeSeriesList[Power].SampleList.Add(new Sample(TimeSpan.FromMilliseconds(dataPair.i), dataPair.d/1000.0d));
                nrOfLoaded++;
                LoadedDataPercentage = (int)((float)nrOfLoaded / (float)total * 100.0f);
            }
            #endregion

            LoadingDataType = ConsumedCapacity;
            LoadedDataPercentage = 0;
            LoadingSampleType++;
            nrOfLoaded = 0;
            dataList = WS.Data("Q");
            total = dataList.Count;
            if (total == 0) LoadedDataPercentage = 100;
            foreach (var dataPair in dataList)
            {
                TimeSeriesList[ConsumedCapacity].SampleList.Add(new Sample(TimeSpan.FromMilliseconds(dataPair.i), dataPair.d));
                nrOfLoaded++;
                LoadedDataPercentage = (int)((float)nrOfLoaded / (float)total * 100.0f);
            }

            // Notifies an empty type to mark the end of loading, then clears the field to null
            // without a further notification.
            LoadingDataType = String.Empty;
            loadingDataType = null;

            LimitSettings.ReLoad(WS);
            Battery = new Battery(WS);

            // From here the session's status history is whatever list the workspace returns.
            StatusHistory = WS.StatusHistory;

            // Raises IDField1 to IDField4 so bound ID fields re-read their values.
            for (int i=1; i<5; i++)
                OnPropertyChanged(L_IdField+i.ToString());
            // Progress counters are reset through the fields, so this reset raises no
            // notifications.
            loadingDataPercentage = 0;
            loadingSampleType = 0;
            flag = true;
            Logger.Write(logMod, Logger.LogLevel.Debug, "LoadTest() End");
            return flag;
        }

        /// <summary>
        /// Returns null when there are no voltage samples or when any exception occurs.
        /// </summary>
        internal double? OBSOLETEGetLatestMeasuredBattVoltageData()
        {
            double? batVoltData = null;

            try
            {
                if (TimeSeriesList == null)
                    return batVoltData;

                if (TimeSeriesList[BatteryVoltage].SampleList.Count > 0)
                    batVoltData = TimeSeriesList[BatteryVoltage].SampleList.Last().Data;
            }
            catch (Exception) { }
            return batVoltData;
        }

        /// <summary>
        /// Keeps the series objects and clears only their samples, unlike TestSessionPrepared;
        /// limits are reloaded from the workspace and then all disabled.
        /// </summary>
        internal void Reset()
        {
            TimeSeriesList[BatteryVoltage].SampleList.Clear();
            TimeSeriesList[DischargeCurrent].SampleList.Clear();
            TimeSeriesList[Resistance].SampleList.Clear();
            TimeSeriesList[Power].SampleList.Clear();
            TimeSeriesList[ConsumedCapacity].SampleList.Clear();

            statusHistory.Clear();
            LimitSettings.ReLoad(WS);
            LimitSettings.DisableAll();
        }
        #endregion

        #region Private functions

        private void ClearTimeSeries()
        {
            if (TimeSeriesList.Count != 0)
                TimeSeriesList.Clear();
        }

        /// <summary>
        /// Sets the list order seen by bindings (U, I, Q, P, R); lookups go by name, so LoadTest
        /// may fill them in another order.
        /// </summary>
        private void ConfigureTimeSeries()
        {
            // TimeSeries List
            TimeSeriesList.Add(new TimeSeries(BatteryVoltage, "U", "V"));
            TimeSeriesList.Add(new TimeSeries(DischargeCurrent, "I", "A"));
            TimeSeriesList.Add(new TimeSeries(ConsumedCapacity, "Q", "Ah"));
            TimeSeriesList.Add(new TimeSeries(Power, "P", "kW"));
            TimeSeriesList.Add(new TimeSeries(Resistance, "R", "Ohm"));
        }


        void IdField_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(sender, e);
        }
        #endregion
    }
}

/*
 * Constructs the coordinator that connects the hardware layer, the workspace and the test session.
 * The constructor builds SystemSettings, TestSession, Sampler and Notificator over the given HAL
 * and workspace, starts the periodic test clock and subscribes to limit, method and system setting
 * changes. A BvmCtrl is created only when a Supervisor is supplied; it is passed to the Sampler,
 * and InitializationDone starts it later.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using HardwareAbstractionLayer;
using LogicPart.Model;
using Evlevex;
using BVMsys;


namespace LogicPart
{
    public partial class Logic : NotifyPropertyChanged, WorkSpaceProvider
        
    {
        #region Fields (2) 

        private System.Double? batteryVoltageIndication;
        private System.Double? dischargeCurrentIndication;
        private bool buzzerSilent = Evlevex.Settings.GetParam("SilentMode", false);

        #endregion 
        #region Properties (5) 

        public Workspace WS { get; set; }

        public LogicPart.Model.BVM BVM { get { return BvmCtrl; } }
        #endregion 

        #region Constructors (1) 

        public Logic(IEltatixHal itorkelHal, Supervisor bvm, Workspace tm)
        {
            m_IEltatixHal = itorkelHal;
            
            WS = tm;
            MaxAllowedTestsInStorage = WS.MaxDBTests;

            // The timer is created stopped, with an infinite due time, so no tick runs before the
            // settings and session it reads are assigned.
            TClock = new System.Threading.Timer(TestClock_Tick, null, Timeout.Infinite, TestClockTimerInterval);

            SystemSettings = new SystemSettings(WS, m_IEltatixHal);
            CurrentSession = new TestSession(WS, m_IEltatixHal );
            // From here TestClock_Tick can run on a timer thread while the constructor finishes.
            // It drains the Sampler only once INIT_COMPLETE is set, so it does not read the
            // Sampler assigned below yet.
            TClock.Change(0, TestClockTimerInterval);
            CurrentSession.LimitSettings.PropertyChanged += LimitSettings_PropertyChanged;
            CurrentSession.MethodSettings.PropertyChanged += MethodSettings_PropertyChanged;
            systemSettings.PropertyChanged += new PropertyChangedEventHandler(SystemSettingsPropertyChanged);
            if (bvm != null)
            {
                // Without a Supervisor, BvmCtrl stays null, and the methods here test it for null
                // before using it.
                BvmCtrl = new BvmCtrl(bvm, SystemSettings, CurrentSession, this);
            }
            Sampler = new Sampler(itorkelHal, BvmCtrl, WS);
            Notificator = new Notificator(this);
            // This runs after the SystemSettings handler is attached, so any change notification
            // it raises goes through SystemSettingsPropertyChanged.
            systemSettings.USource = EltatixSource.External;
        }

        private void MethodSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TestMethod")
            {
                LoadSystemSettingsDefaultIfNeeded();
            }
        }
        private void LoadSystemSettingsDefaultIfNeeded()
        {
            // Defaults load only after TestSessionInterrupted has set INIT_COMPLETE and while no
            // interrupted test is being resumed, so settings restored for a resumed test are kept.
            if (INIT_COMPLETE == true && TestInterrupted == false)
            {
                systemSettings.LoadDefault(CurrentSession.MethodSettings);
            }
        }
        /// <summary>
        /// Starts BvmCtrl when present. Setting initializationDone then lets the Notification
        /// setter raise its change event.
        /// </summary>
        public void InitializationDone()
        {
            if (BvmCtrl != null)
            {
                BvmCtrl.Start();
            }
            initializationDone = true;
        }
        #endregion 

        #region Fields (28) 
        private Hashtable cellV = new Hashtable();

        private bool disableHwEventsAndSampling = false;

        bool initializationDone = false;
        #endregion 

        public enum HalStatusFlags { NotConnected, GettingReady, Ready };
        public enum EltatixErrors { None, EmergencyStop, FanError, TempSwitchOpen, OverTemp, PostFailed, LostClamp, OverPower, OverDuty, LostExtVolt, LostBoards, WDTimeout, WrongPolarity };
    }
}

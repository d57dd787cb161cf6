/*
 * Turns state changes from the battery-monitoring chains, the limit list, the logic layer and the
 * test session into a keyed list of active notices. Each event handler maps its source state to a
 * message ID and calls UpdateNotice. UpdateNotice adds, updates or removes the notice under a
 * fixed key, re-sorts the list and publishes a clone of the top notice to Logic.Notification. A
 * hardware message marked as pause-causing can also pause a running test. A two-second timer
 * rotates the shown notice among the leading notices of equal importance, and Confirm acknowledges
 * the top one. Every handler and the timer touch the list only while holding a lock on it.
 */
using System;
using System.Collections.Generic;
using BVMsys;
using LogicPart.Model;
using System.ComponentModel;
using System.Threading;
using Evlevex;
using System.Windows;
using System.Collections;

namespace LogicPart
{
    internal class Notificator : NotifyPropertyChanged
    {

        #region fields
        private const string logMod = "Notificator";
        private const int NotificationIntervall = 2000;
        /// <summary>
        /// Maps each MsgID to its MsgDef; filled once in the constructor from MessageDefinitions.
        /// </summary>
        private Hashtable mdt = new Hashtable();
        private List<MsgDef> MessageDefinitions;
        /// <summary>
        /// Active notices, kept sorted by Notice.CompareTo after each change; the list object
        /// itself serves as the lock for all access.
        /// </summary>
        private List<Notice> Messages = new List<Notice>();
        Timer NotificationTimer;
        /// <summary>
        /// Index in Messages of the notice currently shown; reset to 0 whenever the list is
        /// re-sorted.
        /// </summary>
        private int NotIX = 0;

        private delegate void lpHandler(string n);
        /// <summary>
        /// Parallel to lPropNames: entry i handles property name i, so both lists must keep the
        /// same order and length.
        /// </summary>
        List<lpHandler> lPropHandlers;
        List<String> lPropNames;
        Logic Logic;
        #endregion


        /// <summary>
        /// Acknowledges the top notice, re-sorts so the acknowledged notice drops behind any that
        /// still need confirmation, and publishes the new top notice, or null if the list is empty.
        /// </summary>
        public void Confirm()
        {
            Notice notice = null;
            lock (Messages)
            {
                if (Messages.Count > 0)
                {
                    // Cell warnings and clamp communication errors can occur many times at once,
                    // one per cell or clamp, so a single confirmation acknowledges every notice
                    // with the same message ID.
                    if (Messages[0].Msg == MsgID.CellWarning  ||
                        Messages[0].Msg == MsgID.ClampComError)
                    {
                        foreach (Notice n in Messages)
                        {
                            if (n.Msg == Messages[0].Msg)  n.Confirm();
                        }
                    }
                    else
                    {
                        Messages[0].Confirm();
                        // Hardware-pause notices are removed outright on confirmation rather than
                        // kept as acknowledged.
                        if (Messages[0].Id == "PausedHW" ||
                            Messages[0].Id == "UnexpectedOFF" ||
                            Messages[0].Msg == MsgID.PausedHW)
                        {
                            Messages.RemoveAt(0);
                        }
                        // This checks the notice now at index 0, which after a removal is the next
                        // one in the list, not the one just confirmed.
                        if (Messages.Count > 0 &&
                            (Messages[0].Msg == MsgID.FanRecalibrationNeeded ||
                             Messages[0].Msg == MsgID.WDTimeout))
                        {
                            Logic.ClearFanStatus();
                        }
                    }

                    Messages.Sort();
                    NotIX = 0;
                    notice = Messages.Count > 0 ? Messages[0].Clone() : null;
                }
            }
            // Assigned outside the lock so that handlers of Logic.Notification cannot block other
            // users of Messages.
            Logic.Notification = notice;
        }


        private void LoadDefinitions()
        {
            // Importance ranks notices (700 sorts above 400). UpdateNotice looks up every message
            // ID other than None in this table, so each ID a handler can produce needs a row here.
            // UpdateNotice reads a non-null Pause from the definition as the REASON for pausing
            // the test.
            List<MsgDef> defs = new List<MsgDef> {
                new MsgDef(MsgID.NotConnected			,400	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.GettingReady			,300	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.Ready					,300	,NotificationType.Info                                              ) ,

                new MsgDef(MsgID.BvmChainSearching      , 400   , NotificationType.Info                                             ),
                new MsgDef(MsgID.BvmChainRunning        , 300   , NotificationType.Info                                             ),
                new MsgDef(MsgID.BvmChainDisconnected   , 400   , NotificationType.Warning                                          ),
                new MsgDef(MsgID.ClampComError			,400    , NotificationType.Error                                            ),

                new MsgDef(MsgID.NotLoaded				,200	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.NotStarted				,200	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.Stopped				,500	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.Running				,400	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.Paused					,400	,NotificationType.Info                                              ) ,
                new MsgDef(MsgID.PausedPOFF				,400	,NotificationType.Info									            ) ,
                new MsgDef(MsgID.PausedHW				,400	,NotificationType.Info                 ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.PausedTime			    ,400	,NotificationType.Info                 ,REASON.TIME_LIMIT   ) ,
                new MsgDef(MsgID.PausedCapacity			,400	,NotificationType.Info                 ,REASON.CAPACITY_LIMIT) ,
                new MsgDef(MsgID.PausedVoltage			,400	,NotificationType.Info                 ,REASON.VOLTAGE_LIMIT) ,
                new MsgDef(MsgID.PausedCellVoltage		,400	,NotificationType.Info                 ,REASON.CELLV_LIMIT  ) ,

                new MsgDef(MsgID.VoltageWarning			,400	,NotificationType.Warning                                           ) ,
                new MsgDef(MsgID.CapacityWarning		,400	,NotificationType.Warning                                           ) ,
                new MsgDef(MsgID.TimeWarning			,400	,NotificationType.Warning                                           ) ,
               
                new MsgDef(MsgID.CellWarning            , 400   , NotificationType.Warning                                           ),
                new MsgDef(MsgID.CellSuspicious         , 400   , NotificationType.Warning                                           ),


                new MsgDef(MsgID.LostBoards				,700	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.EmergencyStop			,700	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.FanError				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.OverTemp				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.TempSwitchOpen			,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.PostFailed				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.LostClamp				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.OverPower				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.LostExtVolt			,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.WDTimeout				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.PausedNotConnected	    ,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.T2MTooHigh				,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.FanBlockedError		,600	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.OverVoltage			,700	,NotificationType.Error                ,REASON.HARDWARE     ) ,
                new MsgDef(MsgID.WrongPolarity			,700	,NotificationType.Error                                     ) ,
                new MsgDef(MsgID.WrongPolarityExt		,700	,NotificationType.Error                                     ) ,
                new MsgDef(MsgID.VcmVintDiff			,600	,NotificationType.Warning                                   ) ,
                new MsgDef(MsgID.FanRecalibrationNeeded ,400	,NotificationType.Warning                                   ) ,
                new MsgDef(MsgID.HeatProtection			,500	,NotificationType.Info                                      ) ,
                new MsgDef(MsgID.OverDuty				,400	,NotificationType.Warning                                   ) ,
                new MsgDef(MsgID.CalcError				,500	,NotificationType.Error                ,REASON.HARDWARE     ) , };
            MessageDefinitions = defs;
        }


        public Notificator(Logic logic)
        {
            // The definitions must exist before the hashtable is filled; Logic must be assigned
            // before HalStatusFlag runs, because that handler reads it.
            LoadDefinitions();
            Logic = logic;
            foreach (MsgDef md in MessageDefinitions)
            {
                mdt[md.Msg] = md;
            }
            lPropNames = new List<String> {
                "HalStatusFlag"        ,
                "PauseRequest"         ,
                "UnexpectedOFF"        ,
            };
            lPropHandlers = new List<lpHandler> {
                HalStatusFlag          ,
                PauseRequest           ,
                UnexpectedOFF          ,
            };

            // Shows the initial connection state before any property change arrives.
            HalStatusFlag("HalStatusFlag");
            // Due time 0 fires the first tick at once, then every 2000 ms on a thread-pool thread.
            NotificationTimer = new Timer(Clock_Tick, null, 0, NotificationIntervall);
            // Without a BVM object no chain or supervisor notices are ever produced.
            if (logic.BVM != null) logic.BVM.PropertyChanged += Bvm_PropertyChanged;
            logic.CurrentSession.LimitSettings.Limits.ListChanged += Limits_ListChanged;
            logic.PropertyChanged += logic_PropertyChanged;
            logic.CurrentSession.PropertyChanged += CurrentSession_PropertyChanged;
        }


        /// <summary>
        /// Drops every chain and clamp notice in one step. It does not touch NotIX or
        /// Logic.Notification.
        /// </summary>
        public void ClearAllBVM()
        {
            List<MsgID> BVMmsgIDs = new List<MsgID>()
            {
                MsgID.CellWarning                    ,
                MsgID.CellSuspicious                 ,                
                MsgID.ClampComError                  ,
                MsgID.BvmChainDisconnected           ,
                MsgID.BvmChainRunning                ,
                MsgID.BvmChainSearching              ,
            };

            lock (Messages)
            {

                // Matches are collected first and removed in a second pass, because removing
                // inside the foreach would invalidate the enumerator.
                var BVMnotices = new List<Notice>();
                foreach (var notice in Messages)
                {
                    if (BVMmsgIDs.Contains(notice.Msg)) BVMnotices.Add(notice);
                }
                foreach (var notice in BVMnotices)
                {
                    Messages.Remove(notice);
                }
            }
        }

        private void Bvm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is Chain)
            {
                BvmChain_PropertyChanged(sender as Chain, e);
            }
            else if (sender is Supervisor)
            {
                // When the supervisor is disabled, cell and clamp notices are withdrawn. Chain
                // state notices remain.
                if (!(sender as Supervisor).Enabled)
                {
                    lock (Messages)
                    {
                        List<MsgID> BVMmsgIDs = new List<MsgID>()
                        {
                            MsgID.CellWarning       ,
                            MsgID.CellSuspicious    ,                
                            MsgID.ClampComError     ,
                        };
                        // Walking backwards keeps RemoveAt from shifting entries that have not
                        // been checked yet.
                        for (var i = Messages.Count - 1; i > -1; i--)
                        {
                            if (BVMmsgIDs.Contains(Messages[i].Msg)) Messages.RemoveAt(i);
                        }
                    }
                }
            }

        }
        /// <summary>
        /// A null e means a full refresh of the chain and its clamps. The chain notice is keyed by
        /// the prefix alone, for example "BVM_A_", and each clamp notice by prefix plus clamp
        /// number, for example "BVM_A_3".
        /// </summary>
        private void BvmChain_PropertyChanged(BVMsys.Chain chain, PropertyChangedEventArgs e)
        {
            string nPrefix = "BVM_" + chain.Name + "_";

            if (e == null || e.PropertyName.Equals("State") || e.PropertyName.Equals("ClampsInChain"))
            {
                // States other than the three listed leave None, which removes the chain notice.
                MsgID msg = MsgID.None;
                switch (chain.State)
                {
                    case Chain.ChainState.Searching:
                        msg = MsgID.BvmChainSearching;
                        break;
                    case Chain.ChainState.Running:
                        msg = MsgID.BvmChainRunning;
                        break;
                    case Chain.ChainState.Disconnected:
                        msg = MsgID.BvmChainDisconnected;
                        break;
                }
                // For the chain notice, nr carries the clamp count and chain carries the chain
                // number.
                UpdateNotice(nPrefix, msg, chain.ClampsInChain, chain.Nr);
            }
            if (e != null && e.PropertyName.Equals("ClampStatus") && e is ClampPropertyChangedEventArgs)
            {
                UpdateClampStatus(nPrefix, chain, (ClampPropertyChangedEventArgs)e);
            }
            if (e == null)
            {
                // Covers clamp numbers 1 to ClampsInChain - 1; with 4 clamps, clamps 1, 2 and 3
                // are refreshed.
                for (int i = 1; i < chain.ClampsInChain; i++)
                {
                    UpdateClampStatus(nPrefix, chain, chain.ClampPropertyChangedEventArgs(i));
                }
            }

        }

        private void UpdateClampStatus(string chainName, Chain chain, ClampPropertyChangedEventArgs e)
        {
            string cName = chainName + e.ClampNr.ToString();
            MsgID msg = MsgID.None;
            // Only CommNotOK produces a notice; any other status maps to None and removes that
            // clamp's notice.
            switch (e.Status)
            {
                case Clamp.CStatus.CommNotOK:
                    msg = MsgID.ClampComError;
                    break;
                default:
                    break;
            }
            UpdateNotice(cName, msg, e.ClampNr, chain.Nr);
        }

        private void CurrentSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            sessionProp(e.PropertyName);
        }

        /// <summary>
        /// A null propName, as for a general change, re-evaluates the status. All session status
        /// notices share the key "TestStatus", so each new status replaces the previous one.
        /// </summary>
        private void sessionProp(string propName)
        {
            if (propName == null || propName.Equals("Status"))
            {
                MsgID msg = MsgID.None;
                switch (Logic.CurrentSession.Status)
                {
                    case STATUS.NOTLOADED: msg = MsgID.NotLoaded; break;
                    case STATUS.NOTSTARTED: msg = MsgID.NotStarted; break;
                    case STATUS.RUNNING: msg = MsgID.Running; break;
                    case STATUS.PAUSED:
                        if (Logic.CurrentSession.Reason == REASON.USER)
                        {
                            msg = MsgID.Paused;
                        }
                        else if (Logic.CurrentSession.Reason == REASON.POFF)
                        {
                            msg = MsgID.PausedPOFF;
                        }
                        else return; //Warning, Error due to reason are handled elsewhere
                        break;
                    case STATUS.STOPPED: msg = MsgID.Stopped; break;
                }
                UpdateNotice("TestStatus",  msg);
            }
        }

        private void logic_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Hardware flag changes arrive as HalPropertyChangedEventArgs and carry CausedOFF.
            // Other logic properties go through the name-dispatch table.
            if (e is HalPropertyChangedEventArgs) logicPropertyChanged(e as HalPropertyChangedEventArgs);
            else logicProp(e.PropertyName);
        }

        /// <summary>
        /// propNames, states and msgs are parallel lists: entry i gives the notice key, the current
        /// flag and the message shown while it is true. "UnexpectedOFF" shows PausedHW, and
        /// "PausedNotConnected" follows Logic.NotConnected.
        /// </summary>
        private void logicPropertyChanged(HalPropertyChangedEventArgs e)
        {
            List<String> propNames = new List<string>
            {
                "LostBoards"        ,
                "EmergencyStop"     ,
                "FanError"          ,
                "OverTemp"          ,
                "TempSwitchOpen"    ,
                "PostFailed"        ,
                "LostClamp"         ,
                "OverPower"         ,
                "OverDuty"          ,
                "CalcError"         ,
                "LostExtVolt"       ,
                "WDTimeout"         ,
                "UnexpectedOFF"     ,
                "PausedNotConnected",
                "WrongPolarity"     ,
                "VcmVintDiff"       ,
                "T2MTooHigh"        ,
                "HeatProtection"    ,
                "WrongPolarityExt"  ,
                "FanRecalibrationNeeded"  ,
                "FanBlockedError"   ,
                "OverVoltage"   ,
            };
            List<bool> states = new List<bool> {
                Logic.LostBoards          ,
                Logic.EmergencyStop       ,
                Logic.FanError            ,
                Logic.OverTemp            ,
                Logic.TempSwitchOpen      ,
                Logic.PostFailed          ,
                Logic.LostClamp           ,
                Logic.OverPower           ,
                Logic.OverDuty            ,
                Logic.CalcError           ,
                Logic.LostExtVolt         ,
                Logic.WDTimeout           ,
                Logic.UnexpectedOFF       ,
                Logic.NotConnected        ,
                Logic.WrongPolarity       ,
                Logic.VcmVintDiff         ,
                Logic.T2MTooHigh          ,
                Logic.HeatProtection      ,
                Logic.WrongPolarityExt    ,
                Logic.FanRecalibrationNeeded    ,
                Logic.FanBlockedError     ,
                Logic.OverVoltage     ,
            };
            List<MsgID> msgs = new List<MsgID>
            {
                MsgID.LostBoards          ,
                MsgID.EmergencyStop       ,
                MsgID.FanError            ,
                MsgID.OverTemp            ,
                MsgID.TempSwitchOpen      ,
                MsgID.PostFailed          ,
                MsgID.LostClamp           ,
                MsgID.OverPower           ,
                MsgID.OverDuty            ,
                MsgID.CalcError           ,
                MsgID.LostExtVolt         ,
                MsgID.WDTimeout           ,
                MsgID.PausedHW            ,   
                MsgID.PausedNotConnected  ,
                MsgID.WrongPolarity       ,
                MsgID.VcmVintDiff         ,
                MsgID.T2MTooHigh          ,
                MsgID.HeatProtection      ,
                MsgID.WrongPolarityExt    ,
                MsgID.FanRecalibrationNeeded    ,
                MsgID.FanBlockedError     ,
                MsgID.OverVoltage     ,
            };

            for (int i = 0; i < propNames.Count; i++)
            {
                // A null property name refreshes every flag. CausedOFF is then forced false, so a
                // refresh never pauses the test.
                if (e.PropertyName == null || propNames[i].Equals(e.PropertyName))
                {
                    Logger.Write(logMod, "LogicProp", (Logger.LogLevel)400, propNames[i]);
                    // A true flag sets its message under the property name; a false flag removes
                    // that notice.
                    UpdateNotice(propNames[i], states[i] ? msgs[i] : MsgID.None, 0, 0, (e.PropertyName != null && e.CausedOFF));
                }
            }
        }

        /// <summary>
        /// Calls the handler whose name matches, or every handler when propName is null.
        /// </summary>
        private void logicProp(string propName)
        {
            for (int i = 0; i < lPropNames.Count; i++)
            {
                if (propName == null || propName.Equals(lPropNames[i]))
                {
                    lPropHandlers[i](lPropNames[i]);
                }
            }
        }

        private void HalStatusFlag(string n)
        {
            MsgID msg = MsgID.None;
            // Any other flag value maps to None and removes the connection notice.
            switch (Logic.HalStatusFlag)
            {
                case Logic.HalStatusFlags.NotConnected: msg = MsgID.NotConnected; break;
                case Logic.HalStatusFlags.GettingReady: msg = MsgID.GettingReady; break;
                case Logic.HalStatusFlags.Ready: msg = MsgID.Ready; break;
            }
            UpdateNotice(n, msg);
        }
        /// <summary>
        /// Reports a limit-triggered pause request under the shared "TestStatus" key. A
        /// cell-voltage pause carries the cell number as nr. Any other reason maps to None and
        /// removes the "TestStatus" notice.
        /// </summary>
        private void PauseRequest(string n)
        {
            MsgID msg = MsgID.None;
            int cellNr = 0;
            switch (Logic.PauseRequest)
            {
                case REASON.TIME_LIMIT  : msg = MsgID.PausedTime                     ; break;
                case REASON.CAPACITY_LIMIT: msg = MsgID.PausedCapacity               ; break;
                case REASON.VOLTAGE_LIMIT: msg = MsgID.PausedVoltage                 ; break;
                case REASON.CELLV_LIMIT : msg = MsgID.PausedCellVoltage;   
                    cellNr = Logic.CellBelowStopLimit;
                    break;
            }
            if (cellNr > 0)
            {
                Logger.Write(logMod, cellNr, (Logger.LogLevel)270, msg.ToString());
            }
            else
            {
                Logger.Write(logMod, (Logger.LogLevel)270, msg.ToString());
            }
            // causedOFF true lets UpdateNotice pause a running test when the definition carries a
            // pause reason.
            UpdateNotice("TestStatus", msg, cellNr, 0, true);
        }
        private void UnexpectedOFF(string n)
        {
            Logger.Write(logMod, (Logger.LogLevel)400, "UnexpectedOFF: " + n);
            // The notice is keyed by the handler name "UnexpectedOFF", which Confirm removes
            // outright once acknowledged.
            UpdateNotice(n, MsgID.PausedHW, 0, 0, true);
        }

        private bool inClockTick = false;
        private void Clock_Tick(object state)
        {
            // The flag skips a tick when the previous one is still running, so a slow Notification
            // handler cannot make ticks stack up.
            if (!inClockTick)
            {
                inClockTick = true;

                Notice notice = null;
                lock (Messages)
                {
                    String s = string.Empty;
                    foreach (var item in this.Messages)
                    {
                        s += item.ToString() + "\r\n";
                    }
                    // Publishes a text dump of all notices, one per line, in sorted order.
                    Logic.Notifications = s;

                    if (Messages.Count > 0)
                    {
                        int prevIX = NotIX;

                        // Rotation stays on, or returns to, the first notice when the current one
                        // is last, needs confirmation, caused a pause, or the next one is less
                        // important. With importances [600, 600, 400] the index goes 0, 1, 0, 1:
                        // the 400 notice is not rotated in while the 600s exist.
                        if (Messages.Count <= NotIX + 1 ||
                            Messages[NotIX].NeedConfirmation ||
                            Messages[NotIX].CausedPause ||
                            Messages[NotIX + 1].Importance < Messages[NotIX].Importance)
                        {
                            NotIX = 0;
                        }
                        else
                        {
                            NotIX++;
                        }
                        // A clone is published only when the index moved, so a single notice is
                        // not re-sent every tick.
                        if (NotIX != prevIX)
                        {
                            if (Messages.Count > 0) Messages[NotIX].Updated = true; 
                            if (Messages.Count > 0) notice = Messages[NotIX].Clone();
                        }
                    }
                }
                if (notice != null)
                {
                    Logic.Notification = notice;
                }
                inClockTick = false;
            }
        }

        private void UpdateNotice(string name, MsgID msg, int nr, int chain)
        {
            UpdateNotice(name, msg, nr, chain, false);
        }
        /// <summary>
        /// Finds the notice stored under name. A None message removes it; any other message updates
        /// it or adds a new one. After any change the list is re-sorted and the top notice is
        /// published. Removing the last notice publishes null.
        /// </summary>
        private void UpdateNotice(string name, MsgID msg, int nr, int chain, bool causedOFF)
        {
            bool existing = false;
            bool found = false;
            MsgDef md = new MsgDef(MsgID.None, 0);
            Notice nNotice = null;
            bool causedPause = false;
            lock (Messages)
            {
                if (msg != MsgID.None)
                {
                    md = (MsgDef)mdt[msg];
                    if (md.Pause != null)
                    {
                        // A pause is triggered only when the definition carries a pause reason,
                        // the caller reports that the event switched hardware off, and the test is
                        // currently running.
                        if (causedOFF && Logic.CurrentSession.Status == STATUS.RUNNING) causedPause = true;
                    }
                }
                foreach (var notice in Messages)
                {
                    if (notice.Match(name))
                    {
                        if (msg == MsgID.None)
                        {
                            // Safe inside the foreach only because the loop breaks immediately
                            // afterwards.
                            Messages.Remove(notice);
                        }
                        else
                        {
                            notice.Update(md, nr, chain, causedPause);
                            existing = true;
                        }
                        found = true;
                        break;
                    }
                }
                if (!existing && msg != MsgID.None)
                {
                    // A newly added notice is created with CausedPause false; only an update of an
                    // existing notice stores the computed flag.
                    Messages.Add(new Notice(name, md, nr, chain, false));
                }
                if ((found || msg != MsgID.None) && Messages.Count > 0)
                {
                    // Re-sorting moves a new or changed notice to its rank, so rotation restarts
                    // from the top.
                    Messages.Sort();
                    NotIX = 0;
                    Messages[0].Updated = true;
                    nNotice = Messages[0].Clone();
                }
            }
            if (found || msg != MsgID.None)
            {
                Logic.Notification = nNotice;
            }
            // A hardware pause is mirrored onto the "TestStatus" key. The nested call uses that
            // name, so it does not recurse further.
            if (causedPause && name != "TestStatus")
            {
                UpdateNotice("TestStatus", msg, nr, chain, true);
            }
            if (causedPause)
            {
                // The pause reason comes from the message definition, and nr is passed as text,
                // for example a cell number.
                Logic.PauseTest((REASON)md.Pause, nr.ToString(), false);
            }
        }
        private void UpdateNotice(string name, MsgID msg)
        {
            UpdateNotice(name, msg, 0, 0);
        }
        private MsgDef GetMD(MsgID msg)
        {
            return (MsgDef)mdt[msg];
        }


        private void Limits_ListChanged(object sender, ListChangedEventArgs e)
        {
            BindingList<LimitStatus> limits = (BindingList<LimitStatus>)sender;
            // NewIndex can be -1 or past the end, as after a reset or a deletion; such events are
            // ignored.
            if (e.NewIndex < 0 || e.NewIndex >= limits.Count) return;
            LimitStatus ls = limits[e.NewIndex];
            MsgID msg = GetLimitMsg(ls);
            int nr = 0;
            try
            {
                // Cell limits have numeric names, so "12" gives nr 12. Names such as "U" throw,
                // and nr stays 0.
                nr = Convert.ToInt32(ls.Name);
            }catch(Exception){}
            UpdateNotice("LIM_" + ls.Name, msg, nr, 0);
        }

        /// <summary>
        /// In Warning status, "U", "Q" and "T" map to voltage, capacity and time warnings, and any
        /// other name counts as a cell warning. Suspicious maps to CellSuspicious. Every other
        /// status maps to None, which removes the notice.
        /// </summary>
        private MsgID GetLimitMsg(LimitStatus ls)
        {
            if (ls.Status == LimitStatus.LimStatus.Warning)
            {
                switch (ls.Name)
                {
                    case "U": return MsgID.VoltageWarning;
                    case "Q": return MsgID.CapacityWarning;
                    case "T": return MsgID.TimeWarning;
                    default: return MsgID.CellWarning;
                }
            }
            else if (ls.Status == LimitStatus.LimStatus.Suspicious)
            {
                return MsgID.CellSuspicious;
            }
            else return MsgID.None;
        }

        /// <summary>
        /// Builds "BVM_" plus the chain status number, for example Nr 3 gives "BVM_3".
        /// </summary>
        private string BvmChainName(BvmCtrl.ChainStatus cs)
        {
          return "BVM_" + cs.Nr.ToString();
        }
    }
}

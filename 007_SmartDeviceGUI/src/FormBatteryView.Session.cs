/*
 * Loads the battery view's interface texts, runs the one-time start-up of a test session, and
 * drives the timers for the red ring lamp, freeze detection and heartbeat. Localize fills the
 * form's string fields from the localizer under three contexts and passes the localizer on to
 * child controls and static tool classes. SetFormTexts then pushes those strings onto tabs, labels
 * and keypad headers, so Localize has to run first for the texts to match the current language.
 * LoadSession runs its routine under GuiBlocker: it warns about an interrupted session or storage,
 * loads any existing session, resets the graph and creates the timers. The heartbeat (watchdog)
 * timer is created disabled and is only switched by the HB buttons and settings handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SmartDeviceGUI.ViewModel;
using SmartDeviceGUI.Tools;
using Evlevex;
using HardwareAbstractionLayer;
using SmartDeviceGUI.Utils;


namespace SmartDeviceGUI
{
    public partial class FormBatteryView : Form
    {
        #region Internationalisation

        /// <summary>
        /// Reads every display string in three blocks, and each block first sets lng.Context, so
        /// moving a GetText call to another block changes the context it is looked up under.
        /// </summary>
        private void Localize(Localization.Localizer lng)
        {
            // This context, the form's Name, covers the tab captions. The later blocks append
            // "_SETTINGS_TAB" and "_MSG_DIALOG_TEXTS" to the same Name.
            lng.Context = Name;

            //TabControl tabs
            TEST_SETTINGS_TAB_LBL = lng.GetText("MF_TAB_LBL_TEST_SETTINGS", "TEST");
            GRAPH_TAB_LBL = lng.GetText("MF_TAB_LBL_GRAPH", "GRAPH");
            PROFILE_I_TAB_LBL = lng.GetText("MF_TAB_LBL_PROFILE_I", "PROFILE I");
            PROFILE_P_TAB_LBL = lng.GetText("MF_TAB_LBL_PROFILE_P", "PROFILE P");
            RESULT_TAB_LBL = lng.GetText("MF_TAB_LBL_RESULT", "RESULT");
            BATTERY_TAB_LBL = lng.GetText("MF_TAB_LBL_BATTERY", "BATTERY");
            CELLS_TAB_LBL = lng.GetText("MF_TAB_LBL_CELLS", "CELLS");
            FACTORY_TAB_LBL = lng.GetText("MF_TAB_LBL_FACTORY", "FACTORY");

            //TabTestSettings page items
            lng.Context = Name + "_SETTINGS_TAB";

            TEST_METHOD_LBL = lng.GetText("MF_SETTINGS_TEST_METHOD_LBL", "Test Method");
            NOMINAL_TIME_LBL = lng.GetText("MF_TESTSETTING_NOMINAL_TIME_LBL", "Nominal Time");
            COMPENSATED_TIME_LBL = lng.GetText("MF_TESTSETTING_COMPENSATED_TIME_LBL", "Compensated Time");
            RATE_COMPENSATED_LBL = lng.GetText("MF_TESTSETTING_RATE_COMPENSATED_LBL", "Rate Compensated");
            VOLTAGE_LIMIT_LBL = lng.GetText("MF_SETTINGS_VOLTAGE_LIMIT_LBL", "Voltage");
            CAPACITY_LIMIT_LBL = lng.GetText("MF_SETTINGS_CAPACITY_LIMIT_LBL", "Capacity (Ah)");
            TIME_LIMIT_LBL = lng.GetText("MF_SETTINGS_TIME_LIMIT_LBL", "Time (hh:mm)");
            // These two parts are joined in SetFormTexts around VOLTAGE_UNIT. If that unit were
            // "V", the header would read "BVM (V / Cell)".
            CELL_VOLTAGE_LIMIT_LBL_1 = lng.GetText("MF_SETTINGS_CELL_VOLTAGE_LIMIT_LBL_1", "BVM");
            CELL_VOLTAGE_LIMIT_LBL_2 = lng.GetText("MF_SETTINGS_CELL_VOLTAGE_LIMIT_LBL_2", "Cell");

            //Test method quantity and unit
            CURRENT_TEXT = lng.GetText("M_SETTINGSF_CURRENT_TEST_VAL_QUANTITY", "Current");
            POWER_TEXT = lng.GetText("MF_SETTINGS_POWER_TEST_VAL_QUANTITY", "Power");
            RESISTANCE_TEXT = lng.GetText("MF_SETTINGS_RESISTANCE_TEST_VAL_QUANTITY", "Resistance");
            PERCENT_TEXT = lng.GetText("MF_SETTINGS_PERCENT_TEST_VAL_QUANTITY", "Percent");
            CURRENT_UNIT = lng.GetText("MF_SETTINGS_CURRENT_TEST_VAL_UNIT", "A");
            POWER_UNIT = lng.GetText("MF_SETTINGS_POWER_TEST_VAL_UNIT", "kW");
            RESISTANCE_UNIT = lng.GetText("MF_SETTINGS_RESISTANCE_TEST_VAL_UNIT", "Ohm");
            PERCENT_UNIT = lng.GetText("MF_SETTINGS_PERCENT_TEST_VAL_UNIT", "%");

            //Keypad headers
            KEYPAD_HDR_VOLTAGE_WARNING = lng.GetText("MF_KEYPAD_HDR_VOLTAGE_WARNING", "Voltage Warning");
            KEYPAD_HDR_CAPACITY_WARNING = lng.GetText("MF_KEYPAD_HDR_CAPACITY_WARNING", "Capacity Warning");
            KEYPAD_HDR_TIME_WARNING = lng.GetText("MF_KEYPAD_HDR_TIME_WARNING", "Time Warning");
            KEYPAD_HDR_BVM_VOLTAGE_WARNING = lng.GetText("MF_KEYPAD_HDR_BVM_VOLTAGE_WARNING", "BVM Voltage Warning");

            KEYPAD_HDR_VOLTAGE_STOP = lng.GetText("MF_KEYPAD_HDR_VOLTAGE_STOP", "Voltage Stop");
            KEYPAD_HDR_CAPACITY_STOP = lng.GetText("MF_KEYPAD_HDR_CAPACITY_STOP", "Capacity Stop");
            KEYPAD_HDR_TIME_STOP = lng.GetText("MF_KEYPAD_HDR_TIME_STOP", "Time Stop");
            KEYPAD_HDR_BVM_VOLTAGE_STOP = lng.GetText("MF_KEYPAD_HDR_BVM_VOLTAGE_STOP", "BVM Voltage Stop");

            //MsgBox texts
            lng.Context = Name + "_MSG_DIALOG_TEXTS";

            MSG_HDR_APPLICATION_ERROR = lng.GetText("MF_DIALOG_MSG_HDR_APPLICATION_ERROR", "Application Error");
            MSG_TEXT_APP_ERROR_LINE_1 = lng.GetText("MF_DIALOG_MSG_TEXT_APP_ERROR_LINE_1", "An unexpected error occurred.");
            MSG_TEXT_APP_ERROR_LINE_2 = lng.GetText("MF_DIALOG_MSG_TEXT_APP_ERROR_LINE_2", "Look in the ErrorLog for more information. ");
            MSG_TEXT_APP_ERROR_LINE_3 = lng.GetText("MF_DIALOG_MSG_TEXT_APP_ERROR_LINE_3", "Details: ");

            MSG_HDR_WARNING = lng.GetText("MF_DIALOG_MSG_HDR_WARNING", "Warning");
            MSG_TEXT_WARNING_STOP_TEST_LINE_1 = lng.GetText("MF_DIALOG_MSG_TEXT_WARNING_STOP_TEST_LINE_1", "The current test has not been stopped! ");
            MSG_TEXT_WARNING_STOP_TEST_LINE_2 = lng.GetText("MF_DIALOG_MSG_TEXT_WARNING_STOP_TEST_LINE_2", "If you want to continue the test you should verify that \nthe paused time is within acceptable limits.");
            MSG_TEXT_WARNING_STOP_TEST_LINE_3 = lng.GetText("MF_DIALOG_MSG_TEXT_WARNING_STOP_TEST_LINE_3", "Stop this test by clicking the red button.");
            // This text stops mid-sentence on purpose. CheckTestExceedingInStorage appends the
            // count and a full stop, for example "...Erase at least 3.".
            MSG_TEXT_WARNING_MAX_AMOUNT_TESTS_EXCEEDED = lng.GetText("MF_DIALOG_MSG_TEXT_WARNING_MAX_AMOUNT_TESTS_EXCEEDED",
                "The maximum amount of allowed tests in storage has been reached. Erase at least ");

            MSG_HDR_CONFIRMATION = lng.GetText("MF_DIALOG_MSG_HDR_CONFIRMATION", "Confirmation");
            MSG_TEXT_CONFIRM_ABORT = lng.GetText("MF_DIALOG_MSG_TEXT_CONFIRM_ABORT", "Are you sure that you want to Abort and Save the test?");

            MSG_OPENING_TEST_MANAGER = lng.GetText("MSG_OPENING_TEST_MANAGER", "Opening Test Manager");
            MSG_RECALIBRATES_FAN = lng.GetText("MSG_RECALIBRATES_FAN", "Recalibrates Fan, will beep");
            MSG_LOADING_NEW_SESSION = lng.GetText("MSG_LOADING_NEW_SESSION", "Loading new session");
            MSG_STOPPING_TEST = lng.GetText("MSG_STOPPING_TEST", "Stopping test");
            MSG_ELTATIX_STARTED = lng.GetText("MSG_ELTATIX_STARTED", "Started");
            MSG_ELTATIX_CREATE_NEW_TEST = lng.GetText("MSG_ELTATIX_CREATE_NEW_TEST", "Creating new Test");

            //Static views
            ViewModel.FormBatteryViewModel.Localize(lng);

            //Tools
            graphDiagram21.Localize(lng);
            reportUC1.Localize(lng);
            batteryUC1.Localize(lng);
            bvMdispUC1.Localize(lng);
            ProfileUserCtrl.Localize(lng);
            SystemSettingsUC.Localize(lng);
            Tools.TestManagerUC.Localize(lng);
            Tools.USBBrowserUC.Localize(lng);
            Tools.VirtualKeyboard.Localize(lng);
            Tools.CompensationUC.Localize(lng);
            Tools.SmDFileDialog.Localize(lng);
            Tools.MessageDialog.Localize(lng);
            Tools.MsgBoxForm.Localize(lng);
            SmartDeviceGUI.ViewModel.StatusMsg.Localize(lng);
            Tools.StopTestDlg.Localize(lng);
        }

        /// <summary>
        /// Sets all text labels and quantities/units
        /// </summary>
        /// <param name="updateBatteryViewModel">If true then the batteryViewModel will be updated. I.e. refresh part of the view</param>
        private void SetFormTexts(bool updateBatteryViewModel)
        {
            //Page texts
            tabTestSettings.Text = (" " + TEST_SETTINGS_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH, tabControlMain.Font);
            // Each tab caption is padded with one space on each side, then passed with a width and
            // the tab control's font to FixedTextWith. The Result tab uses TAB_PROFILE_WIDTH + 1
            // and the profile tab uses TAB_PROFILE_WIDTH + 2.
            tabGraph.Text = (" " + GRAPH_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH, tabControlMain.Font);
            //Label Texts            
            lblTestMethod.Text = TEST_METHOD_LBL;
            lblNominalDuration.Text = NOMINAL_TIME_LBL;
            lblCompensatedTime.Text = COMPENSATED_TIME_LBL;
            lblRateCompensated.Text = RATE_COMPENSATED_LBL;
            // VOLTAGE_UNIT is not set in Localize, so this header depends on that field already
            // holding a value when SetFormTexts runs.
            lblVoltageLimHdr.Text = VOLTAGE_LIMIT_LBL + " (" + VOLTAGE_UNIT + ")";
            lblCapacityLimHdr.Text = CAPACITY_LIMIT_LBL;
            lblTimeLimHdr.Text = TIME_LIMIT_LBL;
            lblCellVoltageLimHdr.Text = CELL_VOLTAGE_LIMIT_LBL_1 + " (" + VOLTAGE_UNIT + " / " + CELL_VOLTAGE_LIMIT_LBL_2 + ")";
            labelActualValueUnit.Text = CURRENT_UNIT;

            tabResult.Text = (" " + RESULT_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH + 1, tabControlMain.Font);
            tabBattery.Text = (" " + BATTERY_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH, tabControlMain.Font);
            tabCellPage.Text = (" " + CELLS_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH, tabControlMain.Font);
            tabFactory.Text = (" " + FACTORY_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH, tabControlMain.Font);

            //testtype dependant tabs and quantities and units
            switch (m_TestMetod)
            {
                // The switch has no default branch, so a method not listed here leaves
                // testValQuantity and testValUnit as they were. Only PROFILE_I and PROFILE_P set
                // the profile tab caption. For other methods that tab keeps its previous text.
                case LogicPart.Model.TestMethod.CONST_I:
                    testValQuantity = CURRENT_TEXT;
                    testValUnit = CURRENT_UNIT;
                    break;
                case LogicPart.Model.TestMethod.CONST_P:
                    testValQuantity = POWER_TEXT;
                    testValUnit = POWER_UNIT;
                    break;
                case LogicPart.Model.TestMethod.CONST_R:
                    testValQuantity = RESISTANCE_TEXT;
                    testValUnit = RESISTANCE_UNIT;
                    break;
                case LogicPart.Model.TestMethod.DUTY_CYCLE:
                    testValQuantity = PERCENT_TEXT;
                    testValUnit = PERCENT_UNIT;
                    break;
                case LogicPart.Model.TestMethod.PROFILE_I:
                    testValQuantity = CURRENT_TEXT;
                    testValUnit = CURRENT_UNIT;
                    tabProfilePage.Text = (" " + PROFILE_I_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH + 2, tabControlMain.Font);
                    break;
                case LogicPart.Model.TestMethod.PROFILE_P:
                    testValQuantity = POWER_TEXT;
                    testValUnit = POWER_UNIT;
                    tabProfilePage.Text = (" " + PROFILE_P_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH + 2, tabControlMain.Font);
                    break;
            }

            // The InternalHeader strings are the titles the keypad shows when each limit box is
            // edited.
            tBoxVoltageWarning.InternalHeader = KEYPAD_HDR_VOLTAGE_WARNING;
            tBoxCapacityWarning.InternalHeader = KEYPAD_HDR_CAPACITY_WARNING;
            tBoxTimeWarning.InternalHeader = KEYPAD_HDR_TIME_WARNING;
            tBoxVoltageWarningBVM.InternalHeader = KEYPAD_HDR_BVM_VOLTAGE_WARNING;

            tBoxVoltageStop.InternalHeader = KEYPAD_HDR_VOLTAGE_STOP;
            tBoxCapacityStop.InternalHeader = KEYPAD_HDR_CAPACITY_STOP;
            tBoxTimeStop.InternalHeader = KEYPAD_HDR_TIME_STOP;
            tBoxVoltageStopBVM.InternalHeader = KEYPAD_HDR_BVM_VOLTAGE_STOP;

            // The header is built from the pair chosen above. For CONST_P this gives "Power (kW)"
            // and the unit label shows "kW".
            tboxTestValue.InternalHeader = testValQuantity + " (" + testValUnit + ")";
            lblTestValueUnit.Text = testValUnit;

            // Child controls receive the voltage quantity or unit so that their own captions match
            // this form.
            graphDiagram21.SetControlTexts(VOLTAGE_QUANTITY);
            reportUC1.SetControlTexts(VOLTAGE_UNIT, m_TestMetod);
            batteryUC1.SetControlTexts(VOLTAGE_UNIT);
            bvMdispUC1.SetControlTexts(VOLTAGE_QUANTITY);
            ProfileUserCtrl.SetControlTexts(VOLTAGE_UNIT);

            checkForTimeCompensation();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs only once, after test session has been created/loaded.
        /// I.e. this is NOT called again after battery view model has loaded a new battery profile
        /// </summary>
        private void LoadSession()
        {
            if (sessionLoaded)
            {
                return;
            }

            // The routine is not run here. It is handed to GuiBlocker.ShowBlocker at the end, and
            // it closes the blocker itself as its final step.
            Action startRoutine = delegate
            {
                // This is read before the interrupted-session check, so the later load decision
                // uses the state as it stood at the start.
                bool tSessionExist = m_Logic.CurrentTestSessionInitialized();

                // An interrupted session shows only the stop-test warning. The storage and
                // test-count checks run only when the session was not interrupted.
                if (m_Logic.TestSessionInterrupted())
                {
                    MsgBox.Show(MSG_TEXT_WARNING_STOP_TEST_LINE_1 + "\n" + MSG_TEXT_WARNING_STOP_TEST_LINE_2 + "\n" + MSG_TEXT_WARNING_STOP_TEST_LINE_3, MSG_HDR_WARNING, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                }
                else
                {
                    CheckStorage();
                    CheckTestExceedingInStorage();
                }

                if (tSessionExist)
                {
                    // The progress control is bound to BatteryViewModel while the load runs, and
                    // the delegate closes it once LoadTestSessionAtStart returns. The using block
                    // disposes it afterwards.
                    using (ProgressActionUC progAction = new ProgressActionUC())
                    {
                        progAction.DataBind(BatteryViewModel);
                        progAction.ShowProgressControl(delegate
                        {
                            m_Logic.LoadTestSessionAtStart();
                            progAction.CloseProgressControl();
                        });
                    }
                }

                sessionLoaded = true;

                // The graph is reset and rescaled after any session load, so the scale, legend and
                // details menu reflect the loaded samples rather than an empty diagram.
                graphDiagram21.DiagramReset();
                graphDiagram21.ScaleRoutineByEverySample();
                graphDiagram21.UpdateScaleOnYAxis();
                graphDiagram21.UpdateGraphLegend();
                graphDiagram21.UpdateDetailsMenu();

                // The heartbeat controls are filled from the current settings, so the Apply
                // handler starts from these values.
                tboxHeartbeatInterval.Value = HBTimerInterval;
                cboxHBOnlyWhenDischarging.Checked = HeartBeatOnlyWhenDischarging;

                // Start the red ring timer
                RedRingTimer = new Timer();
                // At 500 ms per tick, the ring toggles twice a second while the device is not Off,
                // which makes one full blink cycle per second.
                RedRingTimer.Interval = 500;
                RedRingTimer.Tick += new EventHandler(RedRingTimer_Tick);
                RedRingTimer.Enabled = true;

                //Start the freeze detection
                var timeout = Settings.GetParam("ThreadMonitorTimeout", 15000) / 1000 ;
                FreezeDetector = new Evlevex.ThreadMonitor(timeout, true);
                FreezeTimer = new Timer();
                // A Windows Forms timer ticks on the UI thread, so a heartbeat every 3 s reaches
                // the monitor only while that thread is handling messages. A blocked UI thread
                // therefore misses beats for the whole timeout.
                FreezeTimer.Tick += ((s, eh) => FreezeDetector.Heartbeat());
                FreezeTimer.Interval = 3 * 1000;
                FreezeTimer.Enabled = true;
                
                //Start the watchdog
                WatchdogTimer = new Timer();
                WatchdogTimer.Tick += new EventHandler(WatchdogTimer_Tick);
                WatchdogTimer.Interval = HBTimerInterval;

                // The logic is told that initialisation is done only after the session is loaded
                // and all timers exist.
                m_Logic.InitializationDone();

                GuiBlocker.CloseBlocker();
            };

            GuiBlocker.ShowBlocker(startRoutine, MSG_LOADING_NEW_SESSION); // must be called LAST for this function NOT to return prematurely
        }
        #endregion

        #region Hooking upp buttons

        /// <summary>
        /// Each tick sends one heartbeat and counts it in HBCount, unless
        /// HeartBeatOnlyWhenDischarging is set and the mode is Off.
        /// </summary>
        private void WatchdogTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                //Only send if not idle, or if heartbeat should be on in idle
                if (HeartBeatOnlyWhenDischarging)
                {
                    if (m_IEltatixHal.Mode != HardwareAbstractionLayer.EltatixMode.Off)
                    {
                        HardwareAbstractionLayer.HeartbeatSender.Instance.SendHeartbeat();
                        HBCount++;
                    }
                    else
                    {
                        //The heartbeat is already not sent because of the above condition, but this also sets Hal.HeartbeatTimeout = 0, so that watchdog stops kicking
                        m_IEltatixHal.HeartbeatTimeout = 0.0;
                    }
                }
                else
                {
                    HardwareAbstractionLayer.HeartbeatSender.Instance.SendHeartbeat();
                    
                    HBCount++;
                }
            }
            catch (Exception ex)
            {
                // The timer is disabled before logging, so a repeating fault is logged once rather
                // than on every tick.
                WatchdogTimer.Enabled = false;
                Evlevex.Logger.Write("WatchdogTimer_Tick", Evlevex.Logger.LogLevel.Error, ex.ToString(), ex);

            }
        }

        /// <summary>
        /// When the mode is Off, the ring shows Status.Ready steadily. In any other mode it is
        /// inverted on each tick, which makes it blink.
        /// </summary>
        private void RedRingTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (m_IEltatixHal.Mode == HardwareAbstractionLayer.EltatixMode.Off)
                {
                    m_IEltatixHal.RedRing = m_IEltatixHal.Status.Ready;
                }
                else
                {
                        m_IEltatixHal.RedRing = !m_IEltatixHal.RedRing;

                }
            }
            catch (Exception ex)
            {
                // As with the watchdog, stopping the timer keeps one failure from being logged
                // every 500 ms.
                RedRingTimer.Enabled = false;
                Evlevex.Logger.Write("RedRingTimer_Tick", Evlevex.Logger.LogLevel.Error, ex.ToString(), ex);

            }
        }
        #endregion

        #region Handlers

        private void cboxHBOnlyWhenDischarging_CheckStateChanged(Object sender, EventArgs e)
        {
            // Only the flag changes here. WatchdogTimer_Tick reads it on its next tick, so the new
            // behaviour takes effect without restarting the timer.
            HeartBeatOnlyWhenDischarging = cboxHBOnlyWhenDischarging.Checked;
        }

        #endregion

        #region btnStartStopHBTimerClick
        private void BtnStartStopHBTimerClick(Object sender, EventArgs e)
        {
            try
            {
                // The count restarts on every start or stop, so HBCount covers only the current
                // run.
                HBCount = 0;

                // Apply is disabled while the timer state changes and enabled again only if no
                // exception occurs. If one does, it stays disabled.
                btnApplyHeartBeatTimeOut.Enabled = false;

                // Start / stop heartbeat timer
                bool hbIsOn = WatchdogTimer.Enabled;
                WatchdogTimer.Enabled = !hbIsOn;
                // The caption is chosen from the state before the toggle: if the timer was off, it
                // is now running and the button offers "Stop HB Timer".
                btnLockGUI.Text = hbIsOn == false ? "Stop HB Timer" : "Start HB Timer";

                btnApplyHeartBeatTimeOut.Enabled = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        #endregion

        #region btnHBApplySettingsClick
        private void BtnHBApplySettingsClick(Object sender, EventArgs e)
        {
            try
            {
                btnLockGUI.Enabled = false; //To avoid ugly exceptions if timer interval changes during locking/unlocking

                // The timer interval is changed only when the value differs, and the field and the
                // timer are updated together so they stay equal.
                int newInterval = Convert.ToInt32(tboxHeartbeatInterval.Value);
                if (newInterval != HBTimerInterval)
                {
                    WatchdogTimer.Interval = HBTimerInterval = newInterval;
                }

                HeartBeatSetValue = (double)tboxHeartBeatTimeOutValue.Value;

                // A timeout of zero also stops the timer and resets the button caption, so a later
                // start has to come from the start/stop button.
                if (HeartBeatSetValue == 0)  //Make heartbeatTimeout == 0 for timer to stop
                {
                    WatchdogTimer.Enabled = false;
                    btnLockGUI.Text = "Start HB Timer";
                }

                btnLockGUI.Enabled = true;
            }
            catch (Exception ex)
            {
                HandleError(ex);
            }
        }
        #endregion

        public void CheckStorage()
        {
            // Each status other than OK shows one modal box before the session continues. OK shows
            // nothing.
            switch (m_Logic.StorageStatus)
            {
                case LogicPart.Logic.STORAGE_STATUS.CRITICAL:
                    MsgBox.Show("The storage memory is critically low!\nNo more sampels can be stored.\nYou need to delete old tests\n in order to make more storage space available.",
                        "Warning", MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                    break;
                case LogicPart.Logic.STORAGE_STATUS.WARNING:
                    MsgBox.Show("The storage memory is low!\nWe strongly recomend that you delete old tests\nto avoid running out of storage memory\nduring a test.",
      "Attention", MessageBoxIcon.Asterisk, MsgBox.Buttons.OK);
                    break;
                case LogicPart.Logic.STORAGE_STATUS.OK:
                    break;
            }
        }

        /// <summary>
        /// The count of tests to erase comes back through the ref argument and is only shown when
        /// the limit is exceeded. LoadSession does not use the returned flag.
        /// </summary>
        private bool CheckTestExceedingInStorage()
        {
            // The amount of tests in storage are checked at LOAD or START in the FormBattery View (Left top corner)
            int indexCounter = 0;
            if (m_Logic.TooManyTestsInStorage(ref indexCounter))
            {
                MsgBox.Show(MSG_TEXT_WARNING_MAX_AMOUNT_TESTS_EXCEEDED + indexCounter.ToString() + ".", MSG_HDR_WARNING, MessageBoxIcon.Warning, MsgBox.Buttons.OK);
                return true;
            }
            return false;
        }
    }
}

/*
 * Connects the battery test form's buttons, tab control and view-model notifications to the logic
 * object m_Logic and to BatteryViewModel. Button handlers call helpers such as NewTest, RunTest
 * and StopTest, which call m_Logic (often inside GuiBlocker.ShowBlocker) and then select a tab by
 * name with GoToPage. Two PropertyChanged handlers refresh the diagram clock, localization, unit
 * texts, timer displays and the temperature-compensation controls. Shared state includes the
 * current test-value binding with its quantity and unit texts, P2Timer, and the FreezeDetector
 * state, which long operations switch off and then restore. FormBatteryTestLoad must run first,
 * because it binds the view model, feeds the diagram and creates P2Timer before handing the form
 * to m_Logic.FormLoaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using HardwareAbstractionLayer;
using LogicPart;
using LogicPart.Model;
using Microsoft.WindowsCE.Forms;
using Evlevex;
using LogLevel = Evlevex.Logger.LogLevel;
using SmartDeviceGUI.Controls;
using SmartDeviceGUI.Tools;
using SmartDeviceGUI.Utils;
using SmartDeviceGUI.ViewModel;

namespace SmartDeviceGUI
{
    public partial class FormBatteryView : Form
    {
        #region Private methods
        /// <summary>
        /// Tells to the view model (when during a test session)...
        /// ...to start a new/existing test.
        /// </summary>
        private void RunTest()
        {
            // Before the test starts, the hardware heartbeat timeout is set to HeartBeatSetValue
            // and WatchdogTimer is enabled, so supervision is already active when
            // m_Logic.StartTest runs.
            Logg(LogLevel.DEBUG2, "RunTest");

            m_IEltatixHal.HeartbeatTimeout = HeartBeatSetValue;
            WatchdogTimer.Enabled = true;

            // Tell the view model to start the ongoing test
            m_Logic.StartTest();

            // Change the state
            if (!CurrentTabPageName.Equals("tabCellPage"))
            {
                // On tabCellPage the user stays on that page; from any other page the graph tab is
                // shown.
                GoToPage("tabGraph");
            }
        }

        /// <summary>
        /// Tells to the view model (when during a test session)...
        /// ...to stop the ongoing test.
        /// </summary>
        private void StopTest()
        {
            Logg(LogLevel.DEBUG2, "StopTest");

            // The lambda closes the blocker itself once m_Logic.StopTest returns, so the blocker
            // message stays up for the whole stop.
            GuiBlocker.ShowBlocker(() =>
            {
                m_Logic.StopTest();
                GuiBlocker.CloseBlocker();
            }, MSG_STOPPING_TEST);

            // The result tab is selected after the ShowBlocker call returns.
            GoToPage("tabResult");
        }

        protected void Logic_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A "FormLoaded" notification leads to LoadSession, routed through InvokeIfRequired so
            // that it runs on the form's thread.
            if (e.PropertyName.Equals("FormLoaded"))
                this.InvokeIfRequired(c => LoadSession());

            if (e.PropertyName.Equals("TestTimeTotal") || e.PropertyName.Equals("PausedTimeTotal"))
            {
                // Both timing properties update the diagram from TestTimeTotal, and only once
                // sessionLoaded is set.
                if (sessionLoaded)
                {
                    // The total and the running flag are read before InvokeIfRequired, so the
                    // lambda works on the values from the moment of the notification. A zero total
                    // skips the update completely.
                    var tt = m_Logic.TestTimeTotal;
                    var running = BatteryViewModel.Running;
                    if (!tt.Equals(TimeSpan.Zero))
                    {
                        this.InvokeIfRequired(c =>
                        {
                            Logg(LogLevel.QUIET, "FormBatteryView handling prop: " + e.PropertyName);
                            //Update diagram with duration times that are connected to the actual test.
                            graphDiagram21.DiagramClock(tt);
                            graphDiagram21.UpdateDetailsMenu(tt, running);
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Method that handles PropertyChanged event from ViewModel
        /// It will take care of different text/label conditions and language settings since property changes
        /// in this context is about data and configuration changed.
        /// </summary>
        protected void BatteryViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The temperature box and compensation controls are refreshed on every notification,
            // whatever property changed. The named branches below add their own work on top of
            // that.
            boxTemperatureCompensationEnabled();

            if (e.PropertyName == "SelectedMethod")
            {
                SelectedTestMethod(BatteryViewModel.SelectedMethod);
                // The axes are rebuilt before SetFormTexts so that the new method starts on an
                // empty diagram.
                graphDiagram21.UpdateAxesByGraphSettings(false); //Removes all point and make sure that methodBanner will not be invoked!;
                SetFormTexts(true);
            }
            if (e.PropertyName == "Language")
            {
                // A Language of "None" clears lng.Language to null. Any other value is passed
                // through before Localize runs.
                if (m_Logic.SystemSettings.Language != "None")
                    lng.Language = m_Logic.SystemSettings.Language;
                else
                    lng.Language = null;
                VOLTAGE_QUANTITY = m_Logic.SystemSettings.SelectedVoltageQuantity;
                Localize(lng);
                SetFormTexts(true);
            }
            if (e.PropertyName == "SelectedVoltageQuantity")
            {
                VOLTAGE_QUANTITY = m_Logic.SystemSettings.SelectedVoltageQuantity;
                SetFormTexts(true);
            }
            if (e.PropertyName == "SelectedTempQuantity")
            {
                TEMP_QUANTITY = m_Logic.SystemSettings.SelectedTempQuantity;
                SetFormTexts(true);
            }

            // Pause/Test timer handling
            if (BatteryViewModel.CurrentStatus == STATUS.RUNNING || BatteryViewModel.CurrentStatus == STATUS.PAUSED)
            {
                this.TestTimerDisp.Visible = this.PauseTimerDisp.Visible = true;
                this.PauseTimerDisp.Location = this.btnSysSettings.Location;
                this.TestTimerDisp.Location = this.btnTestManager.Location;
            }
            else
            {
                this.TestTimerDisp.Visible = this.PauseTimerDisp.Visible = false;
            }

            if (e.PropertyName == "PausedTimeText")
            {
                // Each display shows its header constant on one line and the current value on the
                // next.
                this.PauseTimerDisp.Text = FormBatteryViewModel.PAUSE_TIME + Environment.NewLine + BatteryViewModel.PausedTime;
            }
            if (e.PropertyName == "TestTimeText")
            {
                this.TestTimerDisp.Text = FormBatteryViewModel.TEST_TIME + Environment.NewLine + BatteryViewModel.Duration;
            }
        }

        /// <summary>
        /// The order matters. Bindings and diagram settings come first, with the diagram pointed at
        /// the current session's time series list. Then P2Timer is created disabled at 500 ms,
        /// because tab changes enable it only on the factory tab. Then the test settings tab is
        /// selected. m_Logic.FormLoaded is called last.
        /// </summary>
        private void FormBatteryTestLoad(object sender, EventArgs e)
        {
            //Initiate the view-model-bindings
            BindToViewModel(BatteryViewModel);

            graphDiagram21.GraphSettings = BatteryViewModel.GraphSettings;

            graphDiagram21.LimitSettings = BatteryViewModel.LimitSettings;
            graphDiagram21.CurrentTimeSeriesList = m_Logic.CurrentSession.TimeSeriesList;

            P2Timer = new Timer();
            P2Timer.Tick += P2Tick;
            P2Timer.Interval = 500;
            P2Timer.Enabled = false;

            //Enter that tab first.
            GoToPage("tabTestSettings");

            m_Logic.FormLoaded(this);
        }

        private void P2Tick(Object state, EventArgs evArgs)
        {
            // Re-entry guard. A tick that arrives while p2TickFlag is set returns at once, so
            // UpdateP2Controls never runs nested inside itself.
            if (p2TickFlag) return;
            p2TickFlag = true;
            UpdateP2Controls();
            p2TickFlag = false;
        }

        private void FormBatteryTest_Closing(object sender, CancelEventArgs e)
        {
            // Closing pauses a running session, then stops and disposes P2Timer. The null check
            // covers a close that happens before load created the timer.
            m_Logic.PauseCurrentSessionIfRunning();
            if (P2Timer != null)
            {
                this.P2Timer.Enabled = false;
                this.P2Timer.Dispose();
            }
        }
        #endregion

        #region Control events
        private void btnCreateNew_Click(object sender, EventArgs e)
        {
            // The Create button reinitialises the view model and applies the storage limit check.
            NewTest(true, true);
        }


        private void NewTest(bool reinitBvm, bool checkNrOfTestsInStorage)
        {
            // SetState returns the previous detector state. It is restored on both exits: the
            // early return when storage is exceeded, and the finally block below. CheckStorage
            // runs even when the limit check is skipped.
            bool ftState = this.FreezeDetector.SetState(false);
            CheckStorage();
            // Callers that have already checked the limit, or that must not be stopped by it, pass
            // false here.
            if (checkNrOfTestsInStorage)
            {
                // When the storage limit is exceeded no test is created; the freeze detector
                // state is restored before this return.
                bool storageExceeded = CheckTestExceedingInStorage();
                if (storageExceeded)
                {
                    this.FreezeDetector.SetState(ftState);
                    return;
                }
            }
            GuiBlocker.ShowBlocker(() =>
            {
                // The finally block restores the freeze detector and closes the blocker even if
                // NewTest or the diagram reset throws. The diagram and profile steps are cleared
                // only after m_Logic.NewTest succeeds.
                try
                {
                    m_Logic.NewTest(reinitBvm);
                    graphDiagram21.Clear();
                    graphDiagram21.Init();
                    graphDiagram21.DiagramReset();

                    ProfileUserCtrl.ResetAllStepControls();
                }
                finally
                {
                    this.FreezeDetector.SetState(ftState);
                    GuiBlocker.CloseBlocker();
                }
            }, MSG_ELTATIX_CREATE_NEW_TEST);
        }

        private void bntStart_Click(object sender, EventArgs e)
        {
            RunTest();
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            // A heartbeat is sent right before pausing. HeartBeatOnlyWhenDischarging is passed to
            // PauseTest, and when it is set WatchdogTimer is switched off until RunTest enables it
            // again.
            HardwareAbstractionLayer.HeartbeatSender.Instance.SendHeartbeat();
            m_Logic.PauseTest(REASON.USER, "", HeartBeatOnlyWhenDischarging);
            if (HeartBeatOnlyWhenDischarging) 
            {   
                WatchdogTimer.Enabled = false;
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            bool shouldCreateNewTest = false;
            // Questions for user...
            using (StopTestDlg dlg = new StopTestDlg(lng, m_Logic.CurrentSession.MethodSettings.TestMethod != TestMethod.V_LOGG, false))
            {
                // The dialog is centred on the form. For example, a 640-wide form with a 400-wide
                // dialog gives X = (640 - 400) / 2 = 120.
                dlg.Location = new Point((this.Width - dlg.Width) / 2, (this.Height - dlg.Height) / 2);
                dlg.ShowDialog();

                // Zero is stop, continue if user don't want to save/abort
                if (dlg.UserChoice == 0 ||
                    dlg.UserChoice == StopTestDlg.Choice.SAVE_AND_RECOVERY ||
                    dlg.UserChoice == StopTestDlg.Choice.ABORT_WITHOUT_SAVING)
                {
                    // Only SAVE_AND_RECOVERY asks for a follow-up test. The other two stopping
                    // choices just stop, and any other choice leaves the test running.
                    shouldCreateNewTest = dlg.UserChoice == StopTestDlg.Choice.SAVE_AND_RECOVERY;

                    // With HeartBeatOnlyWhenDischarging, the heartbeat timeout is zeroed and the
                    // watchdog is disabled before StopTest runs.
                    if (HeartBeatOnlyWhenDischarging)
                    {
                        m_IEltatixHal.HeartbeatTimeout = 0; //Dont allow to change settings while heartbeat is running.
                        if (WatchdogTimer != null)
                            WatchdogTimer.Enabled = false;
                    }


                    StopTest();
                }
            }
            // The follow-up runs after the dialog has been disposed. The storage limit is checked
            // here, so NewTest is called with that check turned off and without reinitialising the
            // view model. The method is then forced to V_LOGG and RunTest arms the heartbeat
            // again. If storage is exceeded, no new test is created.
            if (shouldCreateNewTest && !CheckTestExceedingInStorage())
            {
                NewTest(false, false);
                m_Logic.CurrentSession.MethodSettings.TestMethod = TestMethod.V_LOGG;

                RunTest();
            }
        }

        private void btnSysSettings_Click(object sender, EventArgs e)
        {
            // The selected tab index is saved because the factory tab may be added or removed
            // while the settings dialog is open.
            int tabIndexBeforeClickingSettings = tabControlMain.SelectedIndex;

            btnCreateNew.Enabled = false;
            btnStart.Enabled = false;
            btnPause.Enabled = false;
            btnStop.Enabled = false;
            // The directory paths are set on the SystemSettingsUC type before the instance is
            // constructed.
            SystemSettingsUC.CurrentDirectory = CurrentDirectory;
            SystemSettingsUC.PersistentDirectory = PersistentDirectory;
            SystemSettingsUC.RemovableDirectory = RemovableDirectory;
            SystemSettingsUC.SimSelDlgFilePath = SimSelDlgFilePath;

            using (var child = new SystemSettingsUC(FreezeDetector))
            using (var frm = new TForm_Generic<SystemSettingsUC>(child,ScreenPositions.CenterTop))
            {
                // The buzzer is silenced while the dialog is open, and the previous value is put
                // back after ShowDialog returns.
                var sayBeepVal = m_Logic.BuzzerSilent;
                m_Logic.BuzzerSilent = true;
                var sysSettings = BatteryViewModel.SystemSettings;
                frm.Child.Initiate(ref sysSettings, BatteryViewModel.TempCompensationSettingButtonEnabled);
                // Settings the dialog sends back are assigned straight to m_Logic.SystemSettings,
                // which can raise the view-model notifications handled above.
                frm.Child.SendSystemSettings += (s, sysS) => m_Logic.SystemSettings = sysS;
                frm.ShowDialog();
                m_Logic.BuzzerSilent = sayBeepVal;
            }

            UpdateFactoryTabVisibility();

            System.Windows.Forms.Application.DoEvents();
            // The four test buttons are re-enabled from the view-model flags and not simply turned
            // back on, so they match the state after the settings change.
            btnCreateNew.Enabled = BatteryViewModel.TestCreatable;
            btnStart.Enabled = BatteryViewModel.TestStartable;
            btnPause.Enabled = BatteryViewModel.TestPauseable;
            btnStop.Enabled = BatteryViewModel.TestStoppable;

            // The old index is restored only if it still exists. For example, if the saved index
            // was 5 and only five pages remain after the factory tab was removed, the selection is
            // left as it is.
            if (tabIndexBeforeClickingSettings < tabControlMain.TabPages.Count)
            {
                tabControlMain.SelectedIndex = tabIndexBeforeClickingSettings;
            }
        }

        private void UpdateFactoryTabVisibility()
        {
            // The "ShowFactoryTab" parameter defaults to false when it is absent. The tab is
            // appended at the end when it is missing and removed when it is present, so repeated
            // calls change nothing.
            bool showFactoryPage = Settings.GetParam("ShowFactoryTab", false);

            if (showFactoryPage && !tabControlMain.TabPages.Contains(tabFactory))
            {
                tabControlMain.TabPages.Add(tabFactory);
            }
            else if (!showFactoryPage && tabControlMain.TabPages.Contains(tabFactory))
            {
                tabControlMain.Controls.Remove(tabFactory);
            }
        }

        /// <summary>
        /// Event for the tab controll clickings
        /// </summary>
        /// <param name="sender">TabControlMain</param>
        /// <param name="e"></param>
        private void tabControlMainSelectedIndexChanged(object sender, EventArgs e)
        {
            // Each tab change logs the page name, runs the per-page refresh, pushes the
            // temperature unit to the report, moves the bracket marker, then recomputes
            // compensation and the current display.
            Logger.Write("GUI", LogLevel.INFO, CurrentTabPageName);

            // only needed on factory page
            if (P2Timer != null)
                this.P2Timer.Enabled = (CurrentTabPageName == "tabFactory");

            // Special cases..
            switch (CurrentTabPageName)
            {
                case "tabGraph":
                    graphDiagram21.UpdateLimitLinesSettings();
                    break;
                case "tabTestSettings":
                    boxTemperatureCompensationEnabled();
                    break;
                case "tabBattery":
                    uppdateNominalCapacity();
                    break;
                case "tabResult":
                    uppdateNominalCapacity();
                    break;
                default:
                    break;
            }

            TEMP_QUANTITY = m_Logic.SystemSettings.SelectedTempQuantity;
            reportUC1.SetCmbTempUnit(TEMP_QUANTITY);

            //Remove old [] and set new coords for the selected tab page.
            foreach (TabPage tp in tabControlMain.TabPages)
            {
                // Brackets are stripped from every page whose text is wrapped in them, and then
                // the selected page is wrapped. For example, "[Result]" becomes "Result" and the
                // newly selected "Graph" becomes "[Graph]". Replace removes every bracket in the
                // text, not only the outer pair.
                if (tp.Text.StartsWith("[") && tp.Text.EndsWith("]"))
                {
                    tp.Text = tp.Text.Replace("[", "");
                    tp.Text = tp.Text.Replace("]", "");
                }
            }

            tabControlMain.TabPages[tabControlMain.SelectedIndex].Text = "[" + tabControlMain.TabPages[tabControlMain.SelectedIndex].Text + "]";
            
            checkForTimeCompensation();
            CheckForCurrent();
        }

        private void uppdateNominalCapacity()
        {
            // On tabBattery the value goes to the battery control. In every other case, which
            // means tabResult when coming from the tab switch, it goes to the report control.
            if (CurrentTabPageName == "tabBattery")
                batteryUC1.setNominalCapacity(BatteryViewModel.NominalCapacity);
            else
                reportUC1.setNominalCapacity(BatteryViewModel.NominalCapacity);
        }

        private void CheckForCurrent()
        {
            // Only the constant power and constant current methods push the actual current to the
            // report.
            if (BatteryViewModel.SelectedMethod == TestMethod.CONST_P || BatteryViewModel.SelectedMethod == TestMethod.CONST_I)
            {
                reportUC1.setCurrentValue(BatteryViewModel.ActualCurrent);
            }
        }

        /// <summary>
        /// This method/function checks if the current values should be showned or not..
        /// it also checks if the start button should be enabled or disabled depending on the temperatureValue
        /// </summary>
        private void boxTemperatureCompensationEnabled()
        {
            //Forces a redraw of the data in the temp box.
            nboxTemperature.Text = "";
            nboxTemperature.Text = m_Logic.Temperature.ToString();
            nboxTemperature.Text = BatteryViewModel.Temperature;
            lblTempUnit.Text = m_Logic.SystemSettings.SelectedTempQuantity;

            // When the actual current is visible, Start is enabled only if a temperature is
            // present (text other than "--") and the view model allows starting.
            if (BatteryViewModel.ActualCurrentVisible)
            {
                lblRateCompensated.Visible = true;
                if (nboxTemperature.Text != "--" && BatteryViewModel.TestStartable)
                    btnStart.Enabled = true;
            }
            else
            {
                lblRateCompensated.Visible = false;
            }

            // The time-based correction types (IEEE_Time, IEC_20, Time_Manual) get the full
            // compensation layout. Any other type, or compensation being off, falls back to
            // VisiableInvisibleControl.
            if (m_Logic.SystemSettings.TemperatureCompensationEnabled && BatteryViewModel.CorrectionMethod != MethodSettings.CorrectionType.None)
            {

                if (BatteryViewModel.CorrectionMethod == MethodSettings.CorrectionType.IEEE_Time ||
                    BatteryViewModel.CorrectionMethod == MethodSettings.CorrectionType.IEC_20 ||
                    BatteryViewModel.CorrectionMethod == MethodSettings.CorrectionType.Time_Manual)
                {
                    TimeCorrectiontextBox1.Visible = true;

                    // This can undo the enabling above: with no temperature entered, Start is
                    // disabled again.
                    if (nboxTemperature.Text == "--" && BatteryViewModel.TestStartable)
                        btnStart.Enabled = false;

                    // The inputs are locked when the test is stopped and unlocked otherwise.
                    // VisibleControls then shows them, and checkForTimeCompensation recomputes the
                    // time.
                    if (!BatteryViewModel.NotStopped)
                        DisableControls();
                    else
                        EnabledControls();

                    VisibleControls();

                    checkForTimeCompensation();
                }
                else
                    VisiableInvisibleControl();

            }
            else
                VisiableInvisibleControl();
        }

        /// <summary>
        /// EnableControls are used to enable some controls in the GUI
        /// </summary>
        private void EnabledControls()
        {
            // Counterpart of DisableControls. It unlocks the temperature and nominal-time inputs
            // and shows their labels.
            nboxTemperature.Enabled = true;
            nboxNominalTime.Enabled = true;
            nboxNominalTime.Enabled = true;
            label21.Visible = true;
            label22.Visible = true;
            lblTempUnit.Visible = true;
        }

        /// <summary>
        /// VisibleControls are used to set a numerous controls to visible
        /// </summary>
        private void VisibleControls()
        {
            nboxTemperature.Visible = true;
            // The nominal time is reloaded from the logic before the controls are made visible.
            nboxNominalTime.TimeSpanValue = m_Logic.NominalTime;
            lblNominalDuration.Visible = true;
            nboxNominalTime.Visible = true;
            lblCompensatedTime.Visible = true;
            label21.Visible = true;
            label22.Visible = true;
            lblTempUnit.Visible = true;
        }

        /// <summary>
        /// VisiableInvisibleControl are used to change the properties on some GUI controllers
        /// </summary>
        private void VisiableInvisibleControl()
        {
            // Layout without time compensation: the compensated time box, its label and label22
            // are hidden, while the temperature and nominal-time inputs stay visible and editable.
            TimeCorrectiontextBox1.Visible = false;
            nboxTemperature.Visible = true;
            nboxTemperature.Enabled = true;
            lblNominalDuration.Visible = true;
            nboxNominalTime.Visible = true;
            nboxNominalTime.Enabled = true;
            lblCompensatedTime.Visible = false;
            label21.Visible = true;
            label22.Visible = false;
            lblTempUnit.Visible = true;
        }

        /// <summary>
        /// DisableControls are used to disable the previously enabled controls
        /// </summary>
        private void DisableControls()
        {
            // Only Enabled is changed here. Visibility is left to VisibleControls, which
            // boxTemperatureCompensationEnabled calls right after this.
            nboxTemperature.Enabled = false;
            nboxTemperature.Enabled = false;
            nboxNominalTime.Enabled = false;
            nboxNominalTime.Enabled = false;
        }

        /// <summary>
        /// checkForTimeCompensation() is called within the if statements after nboxTemperature is created, if Temerature
        /// Compensation is enabled then do the ifstatement is used to change between Fahrenheit and Celsius from the systemsetting
        /// Which leads to different controls to be set to visable = true or false
        /// </summary>
        private void checkForTimeCompensation()
        {
            // The second entry of TempQuantityTypes selects the 32–122 range and the "F" unit. Any
            // other selection gets 0–50 and "C". These are the same limits, since 0 °C = 32 °F and
            // 50 °C = 50 × 9/5 + 32 = 122 °F.
            if (m_Logic.SystemSettings.SelectedTempQuantity == m_Logic.SystemSettings.TempQuantityTypes[1])
            {//Changes the boxValueMax and Min according to user selected unit
                nboxTemperature.ValueMax = 122; //Max temp in Fahrenheit.
                nboxTemperature.ValueMin = 32; //Min temp in Fahrenheit.
                // TempUnit is switched only when it currently holds the other letter, so a value
                // already matching is left untouched.
                if (m_Logic.TempUnit == "C")
                {
                    m_Logic.TempUnit = "F";
                }
            }
            else
            {
                nboxTemperature.ValueMax = 50; //Max temp in C
                nboxTemperature.ValueMin = 0; //Min temp in C
                if (m_Logic.TempUnit == "F")
                {
                    m_Logic.TempUnit = "C";
                }
            }
            nboxTemperature.Text = m_Logic.Temperature.ToString();
            nboxTemperature.Text = BatteryViewModel.Temperature;
            nboxNominalTime.TimeSpanValue = m_Logic.NominalTime;
            // The compensated time box shows "--" unless compensation is enabled, in which case it
            // is overwritten below.
            TimeCorrectiontextBox1.Text = "--";
            if (m_Logic.SystemSettings.TemperatureCompensationEnabled)
            {//Actual compensation happens here
                // The compensated time is nominal hours × correction factor. For example, 5 h with
                // a factor of 0.9 gives 4.5 h, which is TimeSpan 04:30:00. It is shown in the box
                // and stored in m_Logic.CompensatedTime.
                var nomTime = m_Logic.NominalTime;
                var timeInHours = nomTime.TotalHours;
                var corFactor = BatteryViewModel.CorrectionFactor;
                var compTime = timeInHours * corFactor;
                var compTimeSpan = TimeSpan.FromHours(compTime);
                TimeCorrectiontextBox1.TimeSpanValue = compTimeSpan;
                m_Logic.CompensatedTime = compTimeSpan;
            }
        }
       
        /// <summary>
        /// This event does something about a handler for a confirmation that is printed on a small windows on the screen
        /// to tell the user it\'s done..
        /// </summary>
        private void statusDisplayCtrlClick(object sender, EventArgs e)
        {
            // a right click does not confirm
            if (e is MouseEventArgs && ((MouseEventArgs)e).Button == MouseButtons.Right)
                return;
            // Any click other than a right mouse click confirms, including events that carry no
            // mouse data.
            m_Logic.ConfirmNotification();
        }

        /// <summary>
        /// Event for the form buttons, shows a pop-up window through the code in the if statements, used to change which
        /// method one would like to choose..
        /// </summary>
        private void btnTestMethod_Click(object sender, EventArgs e)
        {
            using (TestSelector tSel = new TestSelector(BatteryViewModel.AvailableTestMethods))
            {
                tSel.ShowDialog();
                // Whatever tSel.Selected holds is written to TestMethodText, whichever way the
                // dialog was closed.
                BatteryViewModel.TestMethodText = tSel.Selected;
            }
        }

        /// <summary>
        /// Event that is handling on which testmethod has been selected
        /// this will affect what unit will be used.. (current, charge, power, resistance)
        /// </summary>
        private void SelectedTestMethod(TestMethod testmethod)
        {
            // The default destination is the test settings tab. The profile methods change it to
            // tabProfile below.
            string tabToGoTo = "tabTestSettings";
            m_TestMetod = testmethod;
            // testValBinding holds the binding added by the previous call. It is removed only when
            // bindings exist, which covers the case where the previous method, such as V_LOGG,
            // added none.
            if (tboxTestValue.DataBindings.Count != 0) //Remove previous data bindings.. helps when you swap method in testmethod menu..
                tboxTestValue.DataBindings.Remove(testValBinding);
            btnTempCorrection2.Enabled = false;
            // The profile tab is removed every time, and only the profile cases put it back.
            if (tabControlMain.Controls.Contains(tabProfilePage))
            {
                tabControlMain.Controls.Remove(tabProfilePage);
            }
            // The value box and its unit label are shown only for methods that have a set value.
            tboxTestValue.Visible = lblTestValueUnit.Visible = BatteryViewModel.TestMethodHasSetValue;
            switch (testmethod)
            {
                case TestMethod.CONST_I:
                    testValQuantity = CURRENT_TEXT; //Setting text for GUI PopUp.
                    testValUnit = CURRENT_UNIT;
                    tboxTestValue.StepValue = (decimal)MethodSettings.RESOLUTION_SETCURRENT;
                    tboxTestValue.ValueMin = 0;
                    tboxTestValue.ValueMax = (decimal)(double)MethodSettings.UPPER_THRESHOLD_I;
                    // OnPropertyChanged pushes each edit to IValue right away, not only when the
                    // control loses focus.
                    testValBinding = new Binding("Value", BatteryViewModel, "IValue", false, DataSourceUpdateMode.OnPropertyChanged);
                    tboxTestValue.DataBindings.Add(testValBinding);
                    break;
                case TestMethod.CONST_P:
                    testValQuantity = POWER_TEXT; //Setting text for GUI PopUp.
                    testValUnit = POWER_UNIT;
                    tboxTestValue.StepValue = (decimal)MethodSettings.RESOLUTION_POWER;
                    tboxTestValue.ValueMin = 0;
                    tboxTestValue.ValueMax = (decimal)(double)MethodSettings.UPPER_THRESHOLD_P;
                    testValBinding = new Binding("Value", BatteryViewModel, "PValue", false, DataSourceUpdateMode.OnPropertyChanged);
                    tboxTestValue.DataBindings.Add(testValBinding);
                    break;
                case TestMethod.CONST_R:
                    testValQuantity = RESISTANCE_TEXT; //Setting text for GUI PopUp.
                    testValUnit = RESISTANCE_UNIT;
                    tboxTestValue.StepValue = MethodSettings.RESOLUTION_RESISTANCE;
                    // Resistance has a fixed range of 0.3 to 3000, unlike the threshold-based
                    // current and power ranges.
                    tboxTestValue.ValueMin = 0.3M;
                    tboxTestValue.ValueMax = 3000M;
                    testValBinding = new Binding("Value", BatteryViewModel, "RValue", false, DataSourceUpdateMode.OnPropertyChanged);
                    tboxTestValue.DataBindings.Add(testValBinding);
                    break;

                case TestMethod.PROFILE_I:
                    #region profile_I
                    testValQuantity = CURRENT_TEXT;
                    testValUnit = CURRENT_UNIT;
                    testValBinding = new Binding("Text", BatteryViewModel, "ProfValue", false, DataSourceUpdateMode.OnPropertyChanged);
                    tboxTestValue.DataBindings.Add(testValBinding);

                    // Profile setup runs in this order: bind the control, create the logic's
                    // profile process, give it to the control as ProcessManager, then initialise
                    // it.
                    ProfileUserCtrl.BindToViewModel(BatteryViewModel, ProfileType.Current);
                    m_Logic.InstanceProfileProcess(ProfileType.Current);
                    ProfileUserCtrl.ProcessManager = m_Logic.ProfileProcess;
                    m_Logic.InitProfileProcess();

                    // The tab label is padded by FixedTextWith to TAB_PROFILE_WIDTH + 2, measured
                    // in the tab control's font.
                    tabProfilePage.Text = (" " + PROFILE_I_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH + 2, tabControlMain.Font);

                    if (!tabControlMain.Controls.Contains(tabProfilePage))
                    {
                        // The profile tab is inserted at index 1, directly after the first page.
                        tabControlMain.TabPages.Insert(1, tabProfilePage);
                    }

                    tabToGoTo = "tabProfile";
                    btnTempCorrection2.Enabled = false;
                    #endregion profile_I
                    break;
                case TestMethod.PROFILE_P:
                    #region profile_P
                    testValQuantity = POWER_TEXT;
                    testValUnit = POWER_UNIT;
                    testValBinding = new Binding("Text", BatteryViewModel, "ProfValue", false, DataSourceUpdateMode.OnPropertyChanged);
                    tboxTestValue.DataBindings.Add(testValBinding);

                    ProfileUserCtrl.BindToViewModel(BatteryViewModel, ProfileType.Power);
                    m_Logic.InstanceProfileProcess(ProfileType.Power);
                    ProfileUserCtrl.ProcessManager = m_Logic.ProfileProcess;
                    m_Logic.InitProfileProcess();

                    tabProfilePage.Text = (" " + PROFILE_P_TAB_LBL + " ").FixedTextWith(TAB_PROFILE_WIDTH + 2, tabControlMain.Font);

                    if (!tabControlMain.Controls.Contains(tabProfilePage))
                    {
                        tabControlMain.TabPages.Insert(1, tabProfilePage);
                    }
                    tabToGoTo = "tabProfile";
                    btnTempCorrection2.Enabled = false;
                    #endregion profile_P
                    break;
                case TestMethod.DUTY_CYCLE:
                    testValQuantity = PERCENT_TEXT; //Setting text for GUI PopUp.
                    testValUnit = PERCENT_UNIT;
                    tboxTestValue.StepValue = (decimal)0.1;
                    tboxTestValue.ValueMin = 0;
                    tboxTestValue.ValueMax = 100;
                    testValBinding = new Binding("Value", BatteryViewModel, "DValue", false, DataSourceUpdateMode.OnPropertyChanged);
                    tboxTestValue.DataBindings.Add(testValBinding);
                    break;

                // V_LOGG adds no binding and keeps the quantity and unit texts from the previous
                // method.
                case TestMethod.V_LOGG:
                    break;
                default:
                    break;
            }
            GoToPage(tabToGoTo);

            // The header reads "quantity (unit)", built from the texts the selected case assigned.
            tboxTestValue.InternalHeader = testValQuantity + " (" + testValUnit + ")";
            lblTestValueUnit.Text = testValUnit;


            // Compensation is recomputed so the nominal and compensated times match the new
            // method.
            checkForTimeCompensation();
        }

        private void GoToPage(string name)
        {
            // The pages are searched by Name. An unknown name leaves the selection unchanged. When
            // the index does change, the tab control raises its SelectedIndexChanged handler.
            for (int i = 0; i < tabControlMain.TabPages.Count; i++)
            {
                if (tabControlMain.TabPages[i].Name.Equals(name))
                {
                    tabControlMain.SelectedIndex = i;
                    break;
                }
            }
        }

        private string CurrentTabPageName
        {
            // This requires SelectedIndex to point at an existing page.
            get { return tabControlMain.TabPages[tabControlMain.SelectedIndex].Name; }
        }

        /// <summary>
        /// Event for the test manager button on the form
        /// It also disable buttons during a pop-up window of the test manager
        /// </summary>
        private void BtnOpenTestManagerClick(object sender, EventArgs e)
        {
            TestManagerUC.CurrentDirectory = CurrentDirectory;
            TestManagerUC.PersistentDirectory = PersistentDirectory;

            btnCreateNew.Enabled = false;
            btnStart.Enabled = false;
            btnPause.Enabled = false;
            btnStop.Enabled = false;
            // Logic interrupts stay off from here until the end of the handler, after the buttons
            // have been restored.
            m_Logic.DisableInterrupt = true;

            using (var testManagerFrm = new TestManagerUC(this.FreezeDetector, lng))
            {
                // Initiate runs behind the blocker, and the lambda closes the blocker once loading
                // finishes.
                GuiBlocker.ShowBlocker(() =>
                {
                    testManagerFrm.Initiate(m_Logic.SystemSettings, m_TestManager);

                    GuiBlocker.CloseBlocker();
                }, MSG_OPENING_TEST_MANAGER);

                testManagerFrm.ShowDialog();
                // If the test manager changed storage, both storage counters are refreshed before
                // any opened or new test is handled.
                if (testManagerFrm.StorageChanged)
                {
                    Logg("StorageChanged");
                    m_Logic.RefreshSamplesCounter();
                    m_Logic.RefreshTestsInStorageCounter();
                }

                // An opened test takes priority. A new reset test is created through NewTest with
                // view-model reinitialisation and no storage limit check.
                if (testManagerFrm.TestOpened)
                {
                    TestOpened();
                }
                else if (testManagerFrm.NewResetTestCreated)
                {
                    NewTest(true, false);
                }
            }

            Logg(LogLevel.DEBUG1, "Enable buttons");
            System.Windows.Forms.Application.DoEvents();
            // The buttons are re-enabled from the view-model flags, matching the state left by
            // whatever the test manager did.
            btnCreateNew.Enabled = BatteryViewModel.TestCreatable;
            btnStart.Enabled = BatteryViewModel.TestStartable;
            btnPause.Enabled = BatteryViewModel.TestPauseable;
            btnStop.Enabled = BatteryViewModel.TestStoppable;
            
            m_Logic.DisableInterrupt = false;
            Logg("Test Manager Closed");
        }

        protected void TestOpened()
        {
            Logg("TestOpenNotification Begin");
            // The freeze detector is off while the test loads, and the finally block restores its
            // previous state even if loading throws.
            var ftState = this.FreezeDetector.SetState(false);

            try
            {
                using (var progAction = new ProgressActionUC())
                {
                    progAction.DataBind(BatteryViewModel);

                    progAction.ShowProgressControl(() =>
                    {
                        // OpenTest runs inside the progress control, whose lambda closes it when
                        // loading ends.
                        m_Logic.OpenTest();
                        progAction.CloseProgressControl();
                    });

                    // Only after loading is the diagram cleared, reinitialised, and rebuilt from
                    // the loaded samples: details, scaling, Y axis, then legend.
                    graphDiagram21.Clear();
                    graphDiagram21.Init();
                    graphDiagram21.DiagramReset();
                    
                    graphDiagram21.UpdateDetailsMenu();
                    graphDiagram21.ScaleRoutineByEverySample();
                    graphDiagram21.UpdateScaleOnYAxis();
                    graphDiagram21.UpdateGraphLegend();
                    
                    // The profile steps of an opened test are disabled.
                    ProfileUserCtrl.DisableAllSteps();
                    Logg("Diagram updated"); 
                }
            }
            finally
            {
                this.FreezeDetector.SetState(ftState);
            }

            Logg(LogLevel.DEBUG1, "TestOpenNotification End");
        }

        protected void HandleError(Exception exc)
        {
            // The error is logged and shown before a running session is paused.
            Logger.Write("FormBatteryView", LogLevel.ERROR, "HandleError", exc);
            RaiseErrorDialog(exc.Message);
            m_Logic.PauseCurrentSessionIfRunning();
        }

        public void RaiseErrorDialog(string message)
        {
            using (var msgDlg = new MessageDialog())
            using (var frm = new TForm_Generic<MessageDialog>(msgDlg,ScreenPositions.CenterOfScreen))
            {
                // Messages longer than 17 characters get the generic header. Shorter ones, such as
                // a 7-character "Timeout", become the header themselves. The full message is
                // always appended after the third body line.
                frm.Child.lblHeader.Text = (message.Length > 17) ? MSG_HDR_APPLICATION_ERROR : message;
                frm.Child.pBoxMsgType.Image = Images.ResourceManager.GetObject("Error_48x48") as Image;
                frm.Child.lblMessage.Text = MSG_TEXT_APP_ERROR_LINE_1 + "\n" + MSG_TEXT_APP_ERROR_LINE_2 + "\n" + MSG_TEXT_APP_ERROR_LINE_3 + message;
                // Confirming closes the form that hosts the message control, found through its
                // Parent.
                frm.Child.SendConfirmation += (s, ev) => { var f = (s as System.Windows.Forms.UserControl).Parent as System.Windows.Forms.Form; f.Close(); };
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Disable a pop-up window with the name based on the parameter of the method
        /// </summary>
        private bool aboxBVMVoltageStopEnabled
        {
            // Forwards straight to aboxBVMVoltageStop.Enabled in both directions.
            set { aboxBVMVoltageStop.Enabled = value; }
            get { return aboxBVMVoltageStop.Enabled; }
        }

        #endregion Control events
    }
}

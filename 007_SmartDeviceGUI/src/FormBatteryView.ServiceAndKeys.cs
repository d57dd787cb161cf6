/*
 * Refreshes the service tab from hardware readings and device objects read over CANopen, and
 * handles its buttons, dialogs, key navigation and parameter editing. UpdateP2Controls writes
 * measurements and device values into labels and boxes. The editable fan and temperature-limit
 * fields are reloaded only when _updateFanDrain or _updateTempDisc is set, and the Apply handlers
 * set those flags after writing, so user edits survive between refreshes. Long jobs (log copy, fan
 * recalibration) suspend FreezeDetector and run under GuiBlocker, whose task closes the blocker
 * itself. Many device accesses cast the HAL to EltatixHal, so with the simulator those parts are
 * skipped or end in catch blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using Timer = System.Windows.Forms.Timer;
using System.IO;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Diagnostics;
using LogicPart;
using HardwareAbstractionLayer;
using Evlevex;
using Licensing;
using System.Threading;
using System.Linq;
using SmartDeviceGUI.Controls;
using SmartDeviceGUI.ViewModel;

namespace SmartDeviceGUI
{
    public partial class FormBatteryView : Form
    {
        /// <summary>
        /// Asks for confirmation, then puts the fan under manual control at speed 0 and silences
        /// the buzzer before closing, so neither is left running by this form. Answering No returns
        /// before any of this happens.
        /// </summary>
        void P2ExitClick(object sender, EventArgs e)
        {
            if(MessageBox.Show("Do you really want to exit the application?", 
                "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;

            // The Explorer shell is started only on Windows CE. On other platforms nothing is
            // launched and the form just closes.
            if(Environment.OSVersion.Platform == PlatformID.WinCE)
                System.Diagnostics.Process.Start("\\Windows\\Explorer.exe", "");

            m_IEltatixHal.ManualFanControl = true;
            m_IEltatixHal.Fan = 0;
            m_Logic.BuzzerSilent = true;
            m_IEltatixHal.Buzzer = false;
            Close();
        }

        /// <summary>
        /// Fills the service tab's labels and boxes from the HAL and from CANopen reads. Each
        /// section has its own try block, so a failing device read blanks or freezes only its own
        /// boxes and the later sections still run.
        /// </summary>
        void UpdateP2Controls()
        {
            string USBstr = "";
            // Only TimeoutException is swallowed at this level. Any other exception from the
            // temperature or measurement section leaves the method and skips everything after it.
            try
            {
                _lblLicense.Text = Licensing.EltatixLicense.EltatixType;
                // Slots 1 to 6 of T feed six boxes, and slot 0 is not shown here. Each box is
                // guarded by a length check. For example, with T.Length 4 only boxes 1 to 3 are
                // updated, and boxes 4 to 6 keep their previous text.
                double[] T = m_IEltatixHal.T;
                if (T.Length >= 2)
                {
                    double t1 = m_Logic.ValidateTemperature(T[1]);
                    // A NaN from ValidateTemperature is shown as the literal "NaN". Other values
                    // use two decimals in ActualCultureInfo, so 23.456 becomes "23.46" with that
                    // culture's decimal separator.
                    string st1 = (double.IsNaN(t1) ? "NaN" : t1.ToString("0.00", FormBatteryView.ActualCultureInfo));
                    spnBoxTemp1.Text = st1;
                }
                if (T.Length >= 3)
                {
                    double t2 = m_Logic.ValidateTemperature(T[2]);
                    string st2 = (double.IsNaN(t2) ? "NaN" : t2.ToString("0.00", FormBatteryView.ActualCultureInfo));
                    spnBoxTemp2.Text = st2;
                }
                if (T.Length >= 4)
                {
                    double t3 = m_Logic.ValidateTemperature(T[3]);
                    string st3 = (double.IsNaN(t3) ? "NaN" : t3.ToString("0.00", FormBatteryView.ActualCultureInfo));
                    spnBoxTemp3.Text = st3;
                }
                if (T.Length >= 5)
                {
                    double t4 = m_Logic.ValidateTemperature(T[4]);
                    string st4 = (double.IsNaN(t4) ? "NaN" : t4.ToString("0.00", FormBatteryView.ActualCultureInfo));
                    spnBoxTemp4.Text = st4;
                }
                if (T.Length >= 6)
                {
                    double t5 = m_Logic.ValidateTemperature(T[5]);
                    string st5 = (double.IsNaN(t5) ? "NaN" : t5.ToString("0.00", FormBatteryView.ActualCultureInfo));
                    spnBoxTemp5.Text = st5;
                }
                if (T.Length >= 7)
                {
                    double t6 = m_Logic.ValidateTemperature(T[6]);
                    string st6 = (double.IsNaN(t6) ? "NaN" : t6.ToString("0.00", FormBatteryView.ActualCultureInfo));
                    spnBoxTemp6.Text = st6;
                }

                // N4 adds group separators and four decimals. In a culture with comma grouping,
                // 1234.5 becomes "U: 1,234.5000" followed by VOLTAGE_UNIT.
                string str = "U: " + string.Format(FormBatteryView.ActualCultureInfo,
                                                   "{0:N4}", m_IEltatixHal.U) + " " + VOLTAGE_UNIT;
                tboxVoltTemp.Text = str;
                string strcurr = "I: " + string.Format(FormBatteryView.ActualCultureInfo, "{0:N2}", m_IEltatixHal.I) + " A";
                tboxCurrTemp.Text = strcurr;
                string strPow = "P: " + string.Format(FormBatteryView.ActualCultureInfo, "{0:N1}", m_IEltatixHal.P) + " W";
                tboxCapTemp.Text = strPow;
                string str2 = "T2M: " + string.Format(FormBatteryView.ActualCultureInfo,
                                                   "{0:N1}", m_IEltatixHal.T2M) + " deg";
                tboxT2Mtemp.Text = str2;
                string strVCM = "VCM: " + string.Format(FormBatteryView.ActualCultureInfo,
                                                   "{0:N4}", m_IEltatixHal.VCM) + " " + VOLTAGE_UNIT;

                // If reading the three limits throws, the exception text itself is shown in
                // _lblDiscLimits, so the failure is visible on screen. The VCM box assignment sits
                // in the same try block.
                string discLimits = "";
                try
                {
                    tboxVCMtemp.Text = strVCM;
                    discLimits = "Disc: " + m_IEltatixHal.MaxAllowedCurrent
                        + "A " + m_IEltatixHal.MaxAllowedVoltage
                        + "V " + m_IEltatixHal.MaxAllowedPower
                        + "kW";
                } catch (Exception exc) {
                    discLimits = exc.ToString();
                }
                _lblDiscLimits.Text = discLimits;

                #region Disc hal comm

                try
                {
                    // Any failure here, including the cast when the HAL is not a EltatixHal, leaves
                    // both boxes showing "sim".
                    int resLevel = (int)(m_IEltatixHal as EltatixHal).CANopen.SdoUpload(65, 0x303C, 0);
                    // Only the values 1, 2, 4 and 8 map to a resistance text. Any other value
                    // leaves USBstr empty, so tboxResistance is cleared rather than showing "sim".
                    switch (resLevel) {
                        case (1): USBstr = "R: 125 mOhm"; break;
                        case (2): USBstr = "R: 500 mOhm"; break;
                        case (4): USBstr = "R: 2.0 Ohm"; break;
                        case (8): USBstr = "R: 8.0 Ohm"; break;
                    }
                    tboxResistance.Text = USBstr;

                    // The duty value is shown exactly as returned, with no scaling.
                    string sDuty = "d: " + (m_IEltatixHal as EltatixHal).CANopen.SdoUpload(65, 0x3016, 0) + " %";
                    tboxDuty.Text = sDuty;
                }
                catch (Exception)
                {
                    tboxResistance.Text = "sim" ;
                    tboxDuty.Text = "sim";
                }

                try
                {
                    // Reads subindices 1 to 8 (i + 1) of object 0x3100 and tracks their minimum
                    // and maximum. If any read throws, the catch leaves both labels and
                    // tachoFiltered unchanged, because those are assigned only after the loop
                    // finishes.
                    int[] speed = new int[8];
                    int max = Int32.MinValue, min = Int32.MaxValue;
                    for (int i = 0; i < speed.Length; i++)
                    {
                        speed[i] = (m_IEltatixHal as EltatixHal).CANopen.SdoUpload(0x74, 0x3100, i + 1);
                        if (speed[i] > max)
                            max = speed[i];
                        if (speed[i] < min)
                            min = speed[i];
                    }
                    // Any reading under 20 resets the filter to 0. Otherwise it moves 10% toward
                    // this sample's maximum: a previous value of 100 and a max of 200 give 100*0.9
                    // + 200*0.1 = 110.
                    if (min < 20)
                        tachoFiltered = 0;
                    else
                        tachoFiltered = tachoFiltered * 0.9 + max * 0.1;
                    // The two labels show the raw maximum and minimum of this sample of eight
                    // readings.
                    _lblMaxTacho.Text = max.ToString();
                    _lblMaxTachoFiltered.Text = min.ToString();
                } catch (Exception) { }

                #endregion Disc hal comm

                try
                {
                    // The flag is cleared before the reads. If one of the six reads throws, the
                    // remaining boxes are not refreshed until _btnApplyFanBlockedParams_Click sets
                    // the flag again.
                    if (_updateFanDrain)
                    {
                        _updateFanDrain = false;
                        _snbCntErr.Value = m_IEltatixHal.FanErrCount;
                        _snbCntWarn.Value = m_IEltatixHal.FanWarnCount;
                        _snbErr100.Value = m_IEltatixHal.Fan100Err;
                        _snbErr50.Value = m_IEltatixHal.Fan50Err;
                        _snbWarn100.Value = m_IEltatixHal.Fan100Warn;
                        _snbWarn50.Value = m_IEltatixHal.Fan50Warn;
                    }

                    // Limits are read once after startup or after Apply sets the flag, not on
                    // every refresh, and only when the HAL is a EltatixHal.
                    if (_updateTempDisc && m_IEltatixHal is EltatixHal)
                    {
                        _updateTempDisc = false;
                        // Warning and stop limits are divided by 1000 for display, and
                        // _btnApplyTemp_Click multiplies them back. A stored 45000 therefore shows
                        // as 45. The third value is shown unscaled.
                        _snbTempWarn.Value = (decimal)((m_IEltatixHal as EltatixHal).CANopen.SdoUpload(65, 0xF01D, 0) / 1000.0);
                        _snbTempStop.Value = (decimal)((m_IEltatixHal as EltatixHal).CANopen.SdoUpload(65, 0xF01E, 0) / 1000.0);
                        _snbTempFreq.Value = (decimal)(m_IEltatixHal as EltatixHal).CANopen.SdoUpload(65, 0xF01F, 0);
                    }

                } catch (Exception) { }

                // "\Hard Disk" is the copy target used by btnCopy2Usb_Click, so the button is
                // usable only while that directory exists.
                btnCopy2Usb.Enabled = Directory.Exists(@"\Hard Disk");

                // Each button is enabled only if the executable that its click handler launches
                // exists at the same path.
                btnRemote.Enabled = File.Exists(@"\SDMemory\Remote\Remote.WinCE.exe");
                btnCalib.Enabled = File.Exists(@"\SDMemory\Calibration Helper\CalibrationHelper_SmartDevice.exe");
            }
            catch (TimeoutException)
            {
            }

        }

        #region Event Handlers from UI changes

        #region RemoteControl

        #endregion RemoteControl

        /// <summary>
        /// The test buttons are disabled while the modal compensation dialog is open. Afterwards
        /// they are re-enabled from the view model's current state rather than restored to their
        /// earlier values.
        /// </summary>
        private void btnTempCorrection_Click(object sender, EventArgs e)
        {
            btnCreateNew.Enabled = false; btnStart.Enabled = false; btnPause.Enabled = false; btnStop.Enabled = false;
            using (Tools.CompensationUC childCtrl = new Tools.CompensationUC(BatteryViewModel))
            {
                using (Tools.TForm_Generic<Tools.CompensationUC> f2 = new Tools.TForm_Generic<Tools.CompensationUC>(childCtrl, Tools.ScreenPositions.CenterOfScreen))
                {
                    // When the child control raises SendCancelation with Cancel set, the hosting
                    // form is found through Parent and closed, which ends ShowDialog below.
                    f2.Child.SendCancelation += (s, ea) =>
                        {
                            if (ea.Cancel)
                            {
                                Form parentForm = ((UserControl)s).Parent as Form;
                                parentForm.Close();
                            }
                        };

                    f2.ShowDialog();
                    // Lets queued messages from the closed dialog be processed before the button
                    // states are recomputed.
                    Application.DoEvents();
                    btnCreateNew.Enabled = BatteryViewModel.TestCreatable;
                    btnStart.Enabled = BatteryViewModel.TestStartable;
                    btnPause.Enabled = BatteryViewModel.TestPauseable;
                    btnStop.Enabled = BatteryViewModel.TestStoppable;
                }
            }
        }

        #endregion Event Handlers from IRixRemote requests

        #region quick guide
        /// <summary>
        /// Uses the same disable, show modally, then recompute pattern as the temperature
        /// correction dialog, but with no cancel hook. Recomputing happens after both the control
        /// and the form are disposed.
        /// </summary>
        private void imgBtnQG_Click(object sender, EventArgs e)
        {
            btnCreateNew.Enabled = false; btnStart.Enabled = false; btnPause.Enabled = false; btnStop.Enabled = false;
            using (Tools.QuickGuideUC childCtrl = new Tools.QuickGuideUC())
            {
                using (Tools.TForm_Generic<Tools.QuickGuideUC> f2 = new Tools.TForm_Generic<Tools.QuickGuideUC>(childCtrl, Tools.ScreenPositions.CenterOfScreen))
                {
                    f2.ShowDialog();
                }
            }
            Application.DoEvents();
            btnCreateNew.Enabled = BatteryViewModel.TestCreatable;
            btnStart.Enabled = BatteryViewModel.TestStartable;
            btnPause.Enabled = BatteryViewModel.TestPauseable;
            btnStop.Enabled = BatteryViewModel.TestStoppable;
        }
        #endregion quick guide

        #region Test frame

        /// <summary>
        /// Launching is attempted only on Windows CE, and any failure is passed to HandleError.
        /// </summary>
        private void btnExplorer_Click(object sender, EventArgs e)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    System.Diagnostics.Process.Start("\\Windows\\Explorer.exe", "");
            } catch (Exception ex) { HandleError(ex); }
        }

        private void btnRemote_Click(object sender, EventArgs e)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    System.Diagnostics.Process.Start("\\SDMemory\\Remote\\Remote.WinCE.exe", "");
            }
            catch (Exception ex) { HandleError(ex); }
        }

        /// <summary>
        /// Copies logs, calibration files, text files and the database from SDMemory into a new
        /// folder on "\Hard Disk". This only happens on Windows CE; elsewhere nothing is copied.
        /// </summary>
        private void btnCopy2Usb_Click(object sender, EventArgs e)
        {
            // SetState returns the detector's previous state. That value is handed back at the
            // end, so the detector ends up as it was before the click.
            bool source = FreezeDetector.SetState(false);
                    
            try
            {
                Action copyTask = null;

                // The folder name contains the UI serial and a timestamp with one-second
                // resolution. Two copies started in the same second share a folder, and File.Copy
                // calls without the overwrite flag would then throw on files that already exist.
                string dateStr = "EltatixLogs_" + EltatixLicense.GetUISerial() + "_" + DateTime.Now.ToString("yyyyMMdd-HHmmss");
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                {
                    // The copy work runs as a GuiBlocker task, and that task closes the blocker
                    // itself as its last step.
                    copyTask = ()=> {
                        Directory.CreateDirectory("\\Hard Disk\\" + dateStr);
                        if (File.Exists(@"\SDMemory\Start_SmartDevice\ErrorLogFile.txt"))
                            File.Copy(@"\SDMemory\Start_SmartDevice\ErrorLogFile.txt", @"\Hard Disk\" + dateStr + "\\ErrorLogFile.txt");

                        string[] logFiles = Directory.GetFiles(@"\SDMemory\", "LOG*.txt");
                        foreach (string logFile in logFiles)
                            File.Copy(logFile, @"\Hard Disk\" + dateStr + "\\" + Path.GetFileName(logFile));

                        logFiles = Directory.GetFiles(@"\SDMemory\Storage\", "Cal_*.*");
                        foreach (string logFile in logFiles)
                            File.Copy(logFile, @"\Hard Disk\" + dateStr + "\\" + Path.GetFileName(logFile));

                        // This pass overwrites existing files because Cal_ files ending in .txt
                        // were already copied by the previous pass. Without the overwrite flag,
                        // File.Copy would throw on those duplicates.
                        logFiles = Directory.GetFiles(@"\SDMemory\Storage\", "*.txt");
                        foreach (string logFile in logFiles)
                            File.Copy(logFile, @"\Hard Disk\" + dateStr + "\\" + Path.GetFileName(logFile), true);

                        if (File.Exists(@"\SDMemory\Slogan.txt"))
                            File.Copy(@"\SDMemory\Slogan.txt", @"\Hard Disk\" + dateStr + "\\Slogan.txt");

                        if (File.Exists(@"\SDMemory\Storage\EltatixStorage\db1.sdf"))
                            File.Copy(@"\SDMemory\Storage\EltatixStorage\db1.sdf", @"\Hard Disk\" + dateStr + "\\db1.sdf");

                        Tools.GuiBlocker.CloseBlocker();
                    };

                    // Underscores in the folder name are replaced with spaces for the blocker's
                    // caption.
                    Tools.GuiBlocker.ShowBlocker(copyTask, "Copies Logs " + dateStr.Replace("_", " "));
                }

            }
            catch (Exception ex) { HandleError(ex); }

            // Restores the detector's state after the catch, so it runs whether or not an
            // Exception was thrown above.
            FreezeDetector.SetState(source);
        }

        private void btnCalib_Click(object sender, EventArgs e)
        {
            try
            {
                if (Environment.OSVersion.Platform == PlatformID.WinCE)
                    System.Diagnostics.Process.Start("\\SDMemory\\Calibration Helper\\CalibrationHelper_SmartDevice.exe", "");
            }
            catch (Exception ex) { HandleError(ex); }
        }

        /// <summary>
        /// Clicking the buzzer control acknowledges the current notification through m_Logic, the
        /// same as Return on statusDisplayCtrl.
        /// </summary>
        private void buzzerControl_Click(object sender, EventArgs e)
        {
            m_Logic.ConfirmNotification();
        }
        #endregion Test frame

        #region KeyHandlers

        /// <summary>
        /// Shows the focused control's text and name followed by m_Logic.Notifications. It is
        /// skipped while the debug box itself has focus, and an exception replaces the box text
        /// with its description.
        /// </summary>
        private void _tmrActiveCtrl_Tick(object sender, EventArgs e)
        {
            try {
                Control c = ActiveControl;
                if (c != _tbxActiveCtrl)
                {
                    _tbxActiveCtrl.Text = (c == null ? "" : " " + c.Text + " (" + c.Name + ")\r\n");
                    _tbxActiveCtrl.Text += m_Logic.Notifications;
                }
            } catch (Exception exc) { _tbxActiveCtrl.Text = exc.ToString(); }
        }

        /// <summary>
        /// Hides the inherited ActiveControl with a property that walks the whole control tree on
        /// every read. The setter focuses the given control only when it is not already focused; a
        /// null value throws.
        /// </summary>
        public virtual Control ActiveControl
        {
            get
            {
                return GetFocusedControl(this);
            }
            set
            {
                if (!value.Focused)
                    value.Focus();
            }
        }

        /// <summary>
        /// Helper function that finds the focused control within a control or its children.
        /// </summary>
        /// <param name="parent">The control to check</param>
        /// <returns>The focused control (either the control itself or a child), or null if none has focus.</returns>
        private Control GetFocusedControl(Control parent)
        {
            // Base cases
            if (parent.Focused)
                return parent;

            // Recursion
            foreach (Control childControl in parent.Controls)
            {
                // The search is depth-first: a child's whole subtree is searched before its next
                // sibling, and the first focused control found ends the search.
                Control ctrlInChild = GetFocusedControl(childControl);
                if (ctrlInChild != null)
                    return ctrlInChild;
            }

            // No focused control found...
            return null;
        }


        /// <summary>
        /// This method takes continues control over the keyboard for the tab control! Very nice.
        /// Using it for selecting suitable next control in the tab page.
        /// Using focus change from tab setting method.
        /// </summary>
        private void tabControlMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Each use of ActiveControl repeats the tree walk. When focus is on the tab control or
            // a page, Enter moves focus to the first selectable control of the selected page,
            // wrapping, with tab stops not required.
            if (ActiveControl is TabControl || ActiveControl is TabPage)
            {
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        tabControlMain.TabPages[tabControlMain.SelectedIndex].SelectNextControl(tabControlMain.TabPages[tabControlMain.SelectedIndex], true, false, true, true);
                        e.Handled = true;
                        break;
                }
            }
            else if (ActiveControl is ActivationBox)
            {
                switch (e.KeyCode)
                {
                    // Up is not marked handled, so default key processing still runs for it.
                    case Keys.Up:
                        break;
                    // Enter flips the Activated state of the focused ActivationBox and consumes
                    // the key.
                    case Keys.Enter:
                        (ActiveControl as ActivationBox).Activated = !(ActiveControl as ActivationBox).Activated;
                        e.Handled = true;
                        break;
                    //Bad fix for focus management.
                    case Keys.Left:
                        // Left and Right step to the previous or next control across the whole
                        // top-level form, wrapping at either end.
                        TopLevelControl.SelectNextControl(ActiveControl, false, false, true, true);
                        e.Handled = true;
                        break;
                    case Keys.Right:
                        TopLevelControl.SelectNextControl(ActiveControl, true, false, true, true);
                        e.Handled = true;
                        break;
                }
            }
            else if (ActiveControl is StatusControl)
            {
                //Bad fix for focus management.
                switch (e.KeyCode)
                {
                    case Keys.Left:
                        TopLevelControl.SelectNextControl(ActiveControl, false, false, true, true);
                        e.Handled = true;
                        break;
                    case Keys.Right:
                        TopLevelControl.SelectNextControl(ActiveControl, true, false, true, true);
                        e.Handled = true;
                        break;
                }
            }

            // Checked after the focus-based branches and regardless of which control has focus.
            // Shift+Ctrl+Alt+S inverts ShowFactoryTab (false when unset) and refreshes the tab's
            // visibility.
            if (e.Shift && e.Control && e.Alt && e.KeyCode == Keys.S)
            {
                Settings.SetParam("ShowFactoryTab", !Settings.GetParam("ShowFactoryTab", false));
                UpdateFactoryTabVisibility();
                e.Handled = true;
            }
        }


        private void FormBatteryView_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Return acknowledges the notification, and Left and Right move focus across the form. Up
        /// is left unhandled. The factory-tab shortcut is repeated here because this control
        /// receives keys itself.
        /// </summary>
        private void statusDisplayCtrl_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    m_Logic.ConfirmNotification();
                    e.Handled = true;
                    break;
                case Keys.Left:
                    TopLevelControl.SelectNextControl(ActiveControl, false, false, true, true);
                    e.Handled = true;
                    break;
                case Keys.Right:
                    TopLevelControl.SelectNextControl(ActiveControl, true, false, true, true);
                    e.Handled = true;
                    break;
                case Keys.Up:
                    break;
            }

            if (e.Shift && e.Control && e.Alt && e.KeyCode == Keys.S)
            {
                Settings.SetParam("ShowFactoryTab", !Settings.GetParam("ShowFactoryTab", false));
                UpdateFactoryTabVisibility();
                e.Handled = true;
            }
        }

        #endregion KeyHandlers

        #region Logging
        /// <summary>
        /// Both overloads forward to Logger under logMod; the first one adds a log level.
        /// </summary>
        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write(logMod, lev, msg); 
        }

        private void Logg(string msg)
        {
            Logger.Write(logMod, msg);
        }
        #endregion Logging

        /// <summary>
        /// Writes the six fan limits from the spin boxes into the HAL, then sets _updateFanDrain so
        /// the next refresh reads back what the HAL now holds. If any write throws, the flag stays
        /// unset and the error is ignored.
        /// </summary>
        private void _btnApplyFanBlockedParams_Click(object sender, EventArgs e)
        {
            try
            {
                m_IEltatixHal.FanErrCount = (int)_snbCntErr.Value;
                m_IEltatixHal.FanWarnCount = (int)_snbCntWarn.Value;
                m_IEltatixHal.Fan100Err = (int)_snbErr100.Value;
                m_IEltatixHal.Fan50Err = (int)_snbErr50.Value;
                m_IEltatixHal.Fan100Warn = (int)_snbWarn100.Value;
                m_IEltatixHal.Fan50Warn = (int)_snbWarn50.Value;

                _updateFanDrain = true;
            } catch(Exception) {}
        }

        #region Fan Related

        /// <summary>
        /// FreezeDetector is suspended and the buzzer silenced for the duration of recalibration.
        /// Both are then restored to their previous values, not switched on.
        /// </summary>
        private void _btnRecalibrateFan_Click(object sender, EventArgs e)
        {
            bool source = FreezeDetector.SetState(false);

            bool source2 = m_Logic.BuzzerSilent;
            m_Logic.BuzzerSilent = true;
            RecalibrateFan();
            FreezeDetector.SetState(source);
            m_Logic.BuzzerSilent = source2;
        }

        /// <summary>
        /// After RunFanCalib the task waits a fixed 20000 ms before closing the blocker. The
        /// blocker therefore stays up at least 20 seconds, however long calibration actually takes.
        /// </summary>
        private void RecalibrateFan()
        {
            Tools.GuiBlocker.ShowBlocker(() =>
            {
                m_IEltatixHal.RunFanCalib(); // Recalibrate Fan
                Thread.Sleep(20000);
                Tools.GuiBlocker.CloseBlocker();
            }, MSG_RECALIBRATES_FAN);
        }

        /// <summary>
        /// Toggles object 0x1025 between 22 and 0 based on its current value. The button text names
        /// the state the next click will produce. With a non-EltatixHal HAL the click does nothing.
        /// </summary>
        private void _btnFullSpeedFan_Click(object sender, EventArgs e)
        {
            if (m_IEltatixHal is EltatixHal)
            {
                if ((int)(m_IEltatixHal as EltatixHal).CANopen.SdoUpload(65, 0x1025, 0) != 22)
                {
                    (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0x1025, 0, 22);
                    _btnFullSpeedFan.Text = "Fan org";
                }
                else
                {
                    (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0x1025, 0, 0);
                    _btnFullSpeedFan.Text = "Fan 100%";
                }
            }
        }

        /// <summary>
        /// Limits are scaled by 1000 and truncated to int: 45.5 is written as 45500, and 45.0005
        /// becomes 45000. Setting _updateTempDisc makes the next refresh read back what the device
        /// stored.
        /// </summary>
        private void _btnApplyTemp_Click(object sender, EventArgs e)
        {
            if (m_IEltatixHal is EltatixHal)
            {
                (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0xF01D, 0, (int)(_snbTempWarn.Value * 1000));
                (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0xF01E, 0, (int)(_snbTempStop.Value * 1000));
                (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0xF01F, 0, (int)_snbTempFreq.Value);
                _updateTempDisc = true;
            }
        }

        /// <summary>
        /// Writes _spnDiscDbg to the same object 0x1025 used by the full-speed button. A value of 0
        /// is written at once; any other value needs four OK answers in a row, and Cancel at any
        /// step writes nothing.
        /// </summary>
        private void _btnResetT2M_Click(object sender, EventArgs e)
        {
            if (m_IEltatixHal is EltatixHal)
            {
                if ((int)_spnDiscDbg.Value == 0)
                    (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0x1025, 0, 0);
                else
                {
                    DialogResult chooseCancelOrDelete =
                        MessageBox.Show("This could be dangerous, \r\nstill want to send dbg " + _spnDiscDbg.Value + " flag to discharger",
                        "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    if (chooseCancelOrDelete == DialogResult.OK)
                    {
                        chooseCancelOrDelete =
                            MessageBox.Show("Really sure?",
                            "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                        if (chooseCancelOrDelete == DialogResult.OK)
                        {
                            chooseCancelOrDelete =
                                MessageBox.Show("Really REALLY sure?",
                                "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                            if (chooseCancelOrDelete == DialogResult.OK)
                            {
                                chooseCancelOrDelete =
                                    MessageBox.Show("OK, suit yourself",
                                    "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                                if (chooseCancelOrDelete == DialogResult.OK)
                                    (m_IEltatixHal as EltatixHal).CANopen.SdoDownload(65, 0x1025, 0, (int)_spnDiscDbg.Value);
                            }
                        }
                    }
                }
            }
        }

        #endregion Fan Related

        #region Mouse (For SIM-only)

        /// <summary>
        /// Records when the press started, but only when the HAL is EltatixSim.
        /// </summary>
        private void statusDisplayCtrl_MouseDown(object sender, MouseEventArgs e)
        {
            if (m_IEltatixHal is EltatixSim)
            {
                mouseDownTime = DateTime.Now;
            }
        }

        private void statusDisplayCtrl_MouseUp(object sender, MouseEventArgs e)
        {
            // A press held longer than 750 ms and shorter than 2.5 s opens the context menu at the
            // pointer position, unless the right button was used. Shorter or longer presses are
            // ignored.
            if (m_IEltatixHal is EltatixSim && (DateTime.Now - mouseDownTime) > new TimeSpan(0, 0, 0, 0, 750) 
                && (DateTime.Now - mouseDownTime) < new TimeSpan(0, 0, 0, 2, 500))
            {
                if (e != null && e.Button == System.Windows.Forms.MouseButtons.Right)
                    return;
                statusDisplayCtrl.ContextMenu.Show(statusDisplayCtrl, new Point(e.X, e.Y));
            }
        }

        #endregion Mouse

        private void FormBatteryView_Resize(object sender, EventArgs e)
        {
            // Stretches the debug box to 40 px above the form's bottom edge, but only if that
            // leaves more than 8 px. Width and height are then clamped to their minimums.
            int h = Height - _tbxActiveCtrl.Top - 40;
            if (h > 8) _tbxActiveCtrl.Height = h;
            if (Width < _minWidth) Width = _minWidth;
            if (Height < _minHeight) Height = _minHeight;
        }

        private void _tbxActiveCtrl_GotFocus(object sender, EventArgs e)
        {
            // The refresh timer is paused while the debug box has focus, so its text can be read
            // or selected without being rewritten. LostFocus restarts it.
            _tmrActiveCtrl.Enabled = false;
        }

        private void _tbxActiveCtrl_LostFocus(object sender, EventArgs e)
        {
            _tmrActiveCtrl.Enabled = true;
        }

        private void cmbTempUnit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbTempUnit_KeyDown(object sender, KeyEventArgs e)
        {

        }


        /// <summary>
        /// Text that does not parse sets Temperature to null, and "--" disables Start. The value is
        /// then converted if the unit no longer matches the selected quantity. With the second
        /// quantity type the range is 32 to 122, and a Celsius value of 20 becomes 20*9/5+32 = 68
        /// °F. Otherwise the range is 0 to 50, and 68 °F becomes (68-32)/1.8 = 20. A null stays
        /// null.
        /// </summary>
        private void nboxTemperature_Click(object sender, EventArgs e)
        {
            double enteredTemperature;
            this.m_Logic.Temperature = double.TryParse(nboxTemperature.Text, out enteredTemperature) ? enteredTemperature : (double?)null;

            if (nboxTemperature.Text == "--")
            {
                this.btnStart.Enabled = false;
            }
            else
            {
                this.btnStart.Enabled = true;
            }
            if (m_Logic.SystemSettings.SelectedTempQuantity == m_Logic.SystemSettings.TempQuantityTypes[1])
            {
                this.nboxTemperature.ValueMax = 122;
                this.nboxTemperature.ValueMin = 32;
                if (m_Logic.TempUnit == "C")
                {
                    m_Logic.Temperature = m_Logic.Temperature * 9 / 5 + 32;
                    m_Logic.TempUnit = "F";
                }
            }
            else
            {
                this.nboxTemperature.ValueMax = 50;
                this.nboxTemperature.ValueMin = 0;
                if (m_Logic.TempUnit == "F")
                {
                    m_Logic.Temperature = (m_Logic.Temperature - 32) / 1.8;
                    m_Logic.TempUnit = "C";
                }
            }

        }
        /// <summary>
        /// The same TimeSpan is stored in m_Logic, the view model and the view model's logic before
        /// checkForTimeCompensation runs. The report control then receives the view model's
        /// duration.
        /// </summary>
        private void nboxNominalTime_Click(object sender, EventArgs e)
        {
            m_Logic.NominalTime = nboxNominalTime.TimeSpanValue;
            BatteryViewModel.NominalDuration = nboxNominalTime.TimeSpanValue;
            BatteryViewModel.EltatixLogic.NominalTime = nboxNominalTime.TimeSpanValue;
            
            checkForTimeCompensation();

            reportUC1.setNominalDuration(BatteryViewModel.NominalDuration);
        }

        private void childCtrl_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

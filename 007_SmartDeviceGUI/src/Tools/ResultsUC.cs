/*
 * Displays the measured results of a test run and edits a few of its inputs, taking all values
 * from a FormBatteryViewModel. BindToViewModel wires each control to a view-model property, either
 * one way or both ways, and fills the controls at once. After that, every view-model change
 * reaches the controls through the shared mvp dispatcher. The Edit/Lock button and the view
 * model's NotStopped/Stopped flags both decide which input boxes are enabled. Localize supplies
 * translated label texts that SetControlTexts later reuses, so Localize should run before
 * SetControlTexts for the nominal-value label to appear translated.
 */
#define WINCE

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using LogicPart;
using LogicPart.Model;
using Localization;
using Evlevex;

namespace SmartDeviceGUI.Tools {
    public class ResultsUC :
        UserControl {
        /// <summary>
        /// Dispatches the view model's PropertyChanged events to the handlers registered under each
        /// property name; one name can collect several handlers.
        /// </summary>
        private HashedPropertyChanged mvp = new HashedPropertyChanged();
        /// <summary>
        /// Stays null until BindToViewModel runs; btnEdit_Click and the temperature-correction
        /// dialog dereference it without a check.
        /// </summary>
        private ViewModel.FormBatteryViewModel VM;

        /// <summary>
        /// Default texts that Localize overwrites through ref; SetControlTexts and btnEdit_Click
        /// read whatever value is current.
        /// </summary>
        private string NOMINAL_CURRENT_LBL = "Nominal Current";
        private string NOMINAL_POWER_LBL = "Nominal Power";
        private string EDIT_EDIT_BTN = "Edit";
        private string EDIT_LOCK_BTN = "Lock";

        private string VoltageUnit = "V";
        /// <summary>
        /// Starts false, matching the designer's initial "Edit" caption on btnEdit; btnEdit_Click
        /// flips it on each press.
        /// </summary>
        private bool editable = false;

        /// <summary>
        /// InitializeComponent must run first, because the two following calls touch controls that
        /// it creates.
        /// </summary>
        public ResultsUC() {
            InitializeComponent();
            SetHighLightColorToTextFields();
            InitCmbTempUnit();
        }

        /// <summary>
        /// Selecting index 0 here raises SelectedIndexChanged, but VM is still null, so the handler
        /// returns. The temperature range keeps its designer values of 0 to 50.
        /// </summary>
        private void InitCmbTempUnit() {
            cmbTempUnit.Items.Clear();
            cmbTempUnit.Items.Add("°C");
            cmbTempUnit.Items.Add("°F");
            cmbTempUnit.SelectedIndex = 0;
        }

        /// <summary>
        /// Only the exact string "°C" selects Celsius; any other value, including null, selects
        /// index 1 (°F).
        /// </summary>
        public void SetCmbTempUnit(string unit) {
            if (unit == "°C")
                cmbTempUnit.SelectedIndex = 0;

            else
                cmbTempUnit.SelectedIndex = 1;
        }

        private void SetHighLightColorToTextFields() {
            nboxNominalValue.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            nboxNominalTime.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            nboxNominalCapacity.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            nboxTemperature.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            tboxTestedBy.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
        }

        /// <summary>
        /// Nominal value, nominal duration, nominal capacity, temperature and tested-by are bound
        /// both ways, so the view model's setters run on every keystroke. The other fields only
        /// receive values. Each control's Enabled state is driven by NotStopped, which can override
        /// what the Edit button set earlier.
        /// </summary>
        internal void BindToViewModel(ViewModel.FormBatteryViewModel vm) {
            VM = vm;

            mvp["NominalValue"] += (s, e) => nboxNominalValue.Text = vm.NominalValue;
            // A method change also refreshes the nominal value, because the view model may report
            // a different value for the new method.
            mvp["SelectedMethod"] += (s, e) => nboxNominalValue.Text = vm.NominalValue;
            nboxNominalValue.TextChanged += (s, e) => vm.NominalValue = nboxNominalValue.Text;

            mvp["StartDateTime"] += (s, e) => tboxStartDateTime.Text = vm.StartDateTime;
            mvp["Duration"] += (s, e) => tboxDischargeTime.Text = vm.Duration;
            mvp["PausedTime"] += (s, e) => tboxPausedTime.Text = vm.PausedTime;
            mvp["NominalDuration"] += (s, e) => nboxNominalTime.TimeSpanValue = vm.NominalDuration;
            nboxNominalTime.TimeSpanValueChanged += (s, e) => vm.NominalDuration = nboxNominalTime.TimeSpanValue;
            mvp["NotStopped"] += (s, e) => nboxNominalTime.Enabled = vm.NotStopped;

            mvp["FloatVoltage"] += (s, e) => nboxFloat.Text = vm.FloatVoltage;
            mvp["OpenTotalVoltage"] += (s, e) => nboxOpenTotal.Text = vm.OpenTotalVoltage;
            mvp["StartVoltage"] += (s, e) => nboxStartVoltage.Text = vm.StartVoltage;
            mvp["EndVoltage"] += (s, e) => nboxEndVoltage.Text = vm.EndVoltage;

            mvp["Capacity"] += (s, e) => nboxMeasuredCapacity.Text = vm.Capacity;

            mvp["NominalCapacity"] += (s, e) => nboxNominalCapacity.Text = vm.NominalCapacity;
            nboxNominalCapacity.TextChanged += (s, e) => vm.NominalCapacity = nboxNominalCapacity.Text;
            mvp["NotStopped"] += (s, e) => nboxNominalCapacity.Enabled = vm.NotStopped;

            mvp["CorrectedCapacity"] += (s, e) => nboxCorrectedCapacity.Text = vm.CorrectedCapacity;

            mvp["CorrectedCapacityPercent"] += (s, e) => nboxCorrectedCapacityPercentage.Text = vm.CorrectedCapacityPercent;
            mvp["Temperature"] += (s, e) => nboxTemperature.Text = vm.Temperature;
            nboxTemperature.TextChanged += (s, e) => vm.Temperature = nboxTemperature.Text;
            mvp["NotStopped"] += (s, e) => nboxTemperature.Enabled = vm.NotStopped;
            mvp["TimeCorrectionAfterTestButtonEnabled"] += (s, e) => btnTempCorrectionReportUC.Enabled = vm.TimeCorrectionAfterTestButtonEnabled;
            mvp["TempCompensationButtonVisible"] += (s, e) => btnTempCorrectionReportUC.Visible = vm.TempCompensationButtonVisible;
            mvp["TempUnitIndex"] += (s, e) => cmbTempUnit.SelectedIndex = vm.TempUnitIndex;
            mvp["NotStopped"] += (s, e) => cmbTempUnit.Enabled = vm.NotStopped;
            mvp["TestedBy"] += (s, e) => tboxTestedBy.Text = vm.TestedBy;
            tboxTestedBy.TextChanged += (s, e) => vm.TestedBy = tboxTestedBy.Text;
            mvp["NotStopped"] += (s, e) => tboxTestedBy.Enabled = vm.NotStopped;

            // Editing is possible only after the test has stopped, while the input boxes
            // themselves are enabled only while it has not stopped.
            mvp["Stopped"] += (s, e) => btnEdit.Enabled = vm.Stopped;
            mvp["EditButtonText"] += (s, e) => btnEdit.Text = vm.EditButtonText;

            // Subscribing before the initial push means no change raised in the meantime is lost.
            vm.PropertyChanged += mvp.Push;
            // A null property name is the PropertyChangedEventArgs signal for "all properties". It
            // gives the controls their first values without waiting for a change.
            mvp.Push(vm, new PropertyChangedEventArgs(null));

            // The index was set in InitCmbTempUnit while VM was null, so the handler is run again
            // now to apply the temperature range and push TempUnit to the view model.
            cmbTempUnit_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Also copies the translated label texts into the input boxes' InternalHeader, so those
        /// header lines must stay after the SetControlText calls.
        /// </summary>
        public void Localize(Localizer lng) {
            lng.Context = "FormBatteryView_TEST_RESULT_TAB";
            lng.SetControlText("MF_RESULT_START_DATE_TIME_LBL", lblStartDateTime);
            lng.SetControlText("MF_RESULT_DURATION_TIME_LBL", lblDuration);
            lng.SetControlText("MF_RESULT_PAUSED_TIME_LBL", lblPausedTime);
            lng.SetControlText("MF_RESULT_NOMINAL_TIME_LBL", lblNominalDuration);
            lng.SetControlText("MF_RESULT_MEASURED_CAPACITY_LBL", lblMeasuredCapacity);
            lng.SetControlText("MF_RESULT_NOMINAL_CAPACITY_LBL", lblNominalCapacity);
            lng.SetControlText("MF_RESULT_CORRECTED_CAPACITY_LBL", lblCorrectedCapacity);
            lng.SetControlText("MF_RESULT_CORRECTED_CAPACITYPERC_LBL", lblCorrectedCapacityPercentage);
            lng.SetControlText("MF_RESULT_TEMPERATURE_LBL", lblTemperature);

            lng.SetText("MF_RESULT_NOMINAL_CURRENT_LBL", ref NOMINAL_CURRENT_LBL);
            lng.SetText("MF_RESULT_NOMINAL_POWER_LBL", ref NOMINAL_POWER_LBL);

            lng.SetControlText("MF_RESULT_TESTED_BY_LBL", lblTestedBy);

            lng.SetControlText("MF_RESULT_END_VOLTAGE_LBL", lblEndVoltage);
            lng.SetControlText("MF_RESULT_FLOAT_LBL", lblFloat);
            lng.SetControlText("MF_RESULT_OPEN_TOTAL_LBL", lblOpenTotal);
            lng.SetControlText("MF_RESULT_START_VOLTAGE_LBL", lblStartVoltage);

            // The old caption is kept so the button's current state can be recognised after the
            // translation. For example, if the button shows "Edit" when Localize runs, it gets the
            // new edit text; otherwise it gets the new lock text.
            string OldEditButtonText = EDIT_EDIT_BTN;
            lng.SetText("MF_RESULT_EDIT_EDIT_BTN", ref EDIT_EDIT_BTN);
            lng.SetText("MF_RESULT_EDIT_LOCK_BTN", ref EDIT_LOCK_BTN);
            btnEdit.Text = btnEdit.Text.Equals(OldEditButtonText) ? EDIT_EDIT_BTN : EDIT_LOCK_BTN;

            nboxNominalTime.InternalHeader = lblNominalDuration.Text;
            nboxNominalCapacity.InternalHeader = lblNominalCapacity.Text;
            nboxTemperature.InternalHeader = lblTemperature.Text;
        }

        /// <summary>
        /// Visibility is reset to true first, so switching from an unlisted method back to CONST_I
        /// or CONST_P shows the nominal row again.
        /// </summary>
        public void SetControlTexts(string voltage_unit, TestMethod testMetod) {
            VoltageUnit = voltage_unit;

            lblEndVoltUnit.Text = VoltageUnit;
            lblFloatUnit.Text = VoltageUnit;
            lblOpenTotalUnit.Text = VoltageUnit;
            lblStartVoltageUnit.Text = VoltageUnit;
            lblNominalValue.Visible = true;
            lblNominalUnit.Visible = true;
            nboxNominalValue.Visible = true;

            switch (testMetod) {
                case TestMethod.CONST_I:
                    lblNominalValue.Text = NOMINAL_CURRENT_LBL;
                    lblNominalUnit.Text = "A";
                    nboxNominalValue.InternalHeader = NOMINAL_CURRENT_LBL;
                    break;

                case TestMethod.CONST_P:
                    lblNominalValue.Text = NOMINAL_POWER_LBL;
                    lblNominalUnit.Text = "kW";
                    nboxNominalValue.InternalHeader = NOMINAL_POWER_LBL;
                    break;

                // Any other method hides the nominal label, unit and box. setCurrentValue then
                // stops writing to the box.
                default:
                    lblNominalValue.Visible = false;
                    lblNominalUnit.Visible = false;
                    nboxNominalValue.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Toggles between locked and editable. Unlocking enables temperature only if
        /// VM.TemperatureEnabled allows it. VM must already be bound, or the unlock branch throws.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) {
            if (editable) {
                nboxNominalValue.Enabled = false;
                nboxNominalTime.Enabled = false;
                nboxNominalCapacity.Enabled = false;
                nboxTemperature.Enabled = false;
                tboxTestedBy.Enabled = false;
                btnEdit.Text = EDIT_EDIT_BTN;
                editable = false;
                cmbTempUnit.Enabled = false;
            }
            else {
                nboxNominalValue.Enabled = true;
                nboxNominalTime.Enabled = true;
                nboxNominalCapacity.Enabled = true;
                nboxTemperature.Enabled = VM.TemperatureEnabled;
                tboxTestedBy.Enabled = true;
                btnEdit.Text = EDIT_LOCK_BTN;
                editable = true;
                cmbTempUnit.Enabled = true;
            }
        }

        /// <summary>
        /// The temperature limits follow the unit: 0 to 50 for Celsius, and 32 to 122 for
        /// Fahrenheit, which are the same bounds converted (0 °C = 32 °F, 50 °C = 122 °F). The
        /// value already in the box is not converted.
        /// </summary>
        private void cmbTempUnit_SelectedIndexChanged(object sender, EventArgs e) {
            if (VM == null) {
                return;
            }

            if (cmbTempUnit.SelectedIndex == 1) {
                nboxTemperature.ValueMax = 122;
                nboxTemperature.ValueMin = 32;
                VM.TempUnit = "F";
            }
            else {
                nboxTemperature.ValueMax = 50;
                nboxTemperature.ValueMin = 0;
                VM.TempUnit = "C";
            }
        }

        /// <summary>
        /// Raised by tboxTestedBy when its virtual keyboard opens or closes. The whole report panel
        /// is moved up by the displacement the box reports.
        /// </summary>
        private void vKeyBoardTextBoxVirtualKeyBoardExtended(object sender, bool VKExtended) {
            if (VKExtended) {
                int displacement = (sender as Controls.VKeyBoardTextBox).AdjustYDisplacement;
                if (displacement > 0) {
                    // For example, a displacement of 120 puts the panel at Y = -120. A zero or
                    // negative displacement, or a closed keyboard, returns the panel to Y = 0.
                    panelReport.Location = new Point(panelReport.Location.X, -displacement);
                }
                else {
                    panelReport.Location = new Point(panelReport.Location.X, 0);
                }
            }
            else {
                panelReport.Location = new Point(panelReport.Location.X, 0);
            }
        }

        /// <summary>
        /// Shows the compensation control modally in a centred generic form that shares this VM.
        /// Both objects are disposed when the dialog returns.
        /// </summary>
        private void btnTempCorrectionReportUC_Click(object sender, EventArgs e) {
            using (var usermessage = new CompensationUCExtended(VM)) {
                using (var f = new TForm_Generic<CompensationUCExtended>(usermessage, ScreenPositions.CenterOfScreen)) {
                    // When the child raises SendCancelation with Cancel set, the form hosting it
                    // is closed, which ends ShowDialog.
                    f.Child.SendCancelation += delegate(object s, CancelEventArgs ea) {
                        if (ea.Cancel) {
                            var form = ((UserControl)s).Parent as Form;
                            form.Close();
                        }
                    };

                    f.ShowDialog();
                }
            }

            // Reloads the nominal time after the dialog so the box shows any change made to
            // VM.NominalDuration while the dialog was open.
            nboxNominalTime.TimeSpanValue = VM.NominalDuration;
        }

        /// <summary>
        /// Left and Right move focus backward or forward through tab-stop controls of the top-level
        /// control, wrapping at the ends. Enter flips between the two units.
        /// </summary>
        private void cmbTempUnit_KeyDown(object sender, KeyEventArgs e) {
            switch (e.KeyCode) {
                case System.Windows.Forms.Keys.Left:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl((Control)sender, false, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Right:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl((Control)sender, true, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Enter:
                    if (sender is ComboBox) {
                        e.Handled = true;
                        ComboBox cbox = sender as ComboBox;
                        // Changing SelectedIndex here raises SelectedIndexChanged, so the
                        // temperature range and VM.TempUnit follow the toggle.
                        cbox.SelectedIndex = cbox.SelectedIndex == 0 ? 1 : 0;
                        cbox.Invalidate();
                    }
                    break;
                // Up is not handled, so the combo box keeps its default behaviour.
                case System.Windows.Forms.Keys.Up:
                    break;
            }
        }
    
        public void setNominalDuration(TimeSpan time) {
            nboxNominalTime.TimeSpanValue = time;
        }

        /// <summary>
        /// Writes only while the nominal row is visible, that is, after SetControlTexts chose
        /// CONST_I or CONST_P.
        /// </summary>
        public void setCurrentValue(string current) {
            if (nboxNominalValue.Visible) {
                nboxNominalValue.Text = current;
            }
        }

        private void nboxNominalCapacity_Click(object sender, EventArgs e) {
        }

        internal void setNominalCapacity(string capacity) {
            nboxNominalCapacity.Text = capacity;
        }

        private void nboxNominalTime_LostFocus(object sender, EventArgs e) {
            verifyFields();
        }

        private void nboxNominalCapacity_LostFocus(object sender, EventArgs e) {
        }

        /// <summary>
        /// Runs when nominal time loses focus and when temperature gains focus. A zero nominal time
        /// marks the box red, disables temperature and returns focus to nominal time. Any non-zero
        /// value restores white and re-enables temperature.
        /// </summary>
        private bool verifyFields() {
            bool retVal = true;

            if (nboxNominalTime.TimeSpanValue == TimeSpan.Zero) {
                retVal = false;
                nboxNominalTime.FieldColor = Color.Red;
                nboxTemperature.Enabled = false;
                nboxNominalTime.Focus();
            }
            else {
                retVal = true;
                nboxNominalTime.FieldColor = Color.White;
                nboxTemperature.Enabled = true;
            }

            return retVal;
        }

        private void nboxTemperature_GotFocus(object sender, EventArgs e) {
            verifyFields();
        }

        private void nboxNominalTime_ValueChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Disposes the designer's component container before the base control releases itself and
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the report panel and all of its child controls. Values such as voltages and
        /// capacities are shown in disabled boxes, while nominal time, nominal capacity,
        /// temperature, tested-by and the unit combo start enabled until bindings or the Edit
        /// button change them.
        /// </summary>
        private void InitializeComponent() {
            this.panelReport = new System.Windows.Forms.Panel();
            this.lblCorrectedCapacityPercentage = new System.Windows.Forms.Label();
            this.lblCorrectedCapacityPercentageUnit = new System.Windows.Forms.Label();
            this.nboxCorrectedCapacityPercentage = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.btnTempCorrectionReportUC = new SmartDeviceGUI.Controls.ImageButton();
            this.nboxEndVoltage = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxStartVoltage = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxOpenTotal = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxFloat = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxCorrectedCapacity = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxMeasuredCapacity = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxPausedTime = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxDischargeTime = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxStartDateTime = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.lblStartVoltageUnit = new System.Windows.Forms.Label();
            this.lblStartVoltage = new System.Windows.Forms.Label();
            this.lblOpenTotalUnit = new System.Windows.Forms.Label();
            this.lblOpenTotal = new System.Windows.Forms.Label();
            this.lblFloatUnit = new System.Windows.Forms.Label();
            this.lblFloat = new System.Windows.Forms.Label();
            this.lblCorrectedCapacityUnit = new System.Windows.Forms.Label();
            this.lblCorrectedCapacity = new System.Windows.Forms.Label();
            this.lblPausedTime = new System.Windows.Forms.Label();
            this.tboxTestedBy = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.nboxNominalValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblNominalUnit = new System.Windows.Forms.Label();
            this.lblDuration = new System.Windows.Forms.Label();
            this.lblStartDateTime = new System.Windows.Forms.Label();
            this.lblNominalValue = new System.Windows.Forms.Label();
            this.btnEdit = new SmartDeviceGUI.Controls.ImageButton();
            this.nboxNominalTime = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nboxNominalCapacity = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblNominalCapacityUnit = new System.Windows.Forms.Label();
            this.lblNominalCapacity = new System.Windows.Forms.Label();
            this.nboxTemperature = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblMeasuredCapacityUnit = new System.Windows.Forms.Label();
            this.lblEndVoltUnit = new System.Windows.Forms.Label();
            this.cmbTempUnit = new System.Windows.Forms.ComboBox();
            this.lblEndVoltage = new System.Windows.Forms.Label();
            this.lblNominalDuration = new System.Windows.Forms.Label();
            this.lblTemperature = new System.Windows.Forms.Label();
            this.lblMeasuredCapacity = new System.Windows.Forms.Label();
            this.lblTestedBy = new System.Windows.Forms.Label();
            this.panelReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReport
            // 
            this.panelReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panelReport.Controls.Add(this.lblCorrectedCapacityPercentage);
            this.panelReport.Controls.Add(this.lblCorrectedCapacityPercentageUnit);
            this.panelReport.Controls.Add(this.nboxCorrectedCapacityPercentage);
            this.panelReport.Controls.Add(this.btnTempCorrectionReportUC);
            this.panelReport.Controls.Add(this.nboxEndVoltage);
            this.panelReport.Controls.Add(this.nboxStartVoltage);
            this.panelReport.Controls.Add(this.nboxOpenTotal);
            this.panelReport.Controls.Add(this.nboxFloat);
            this.panelReport.Controls.Add(this.nboxCorrectedCapacity);
            this.panelReport.Controls.Add(this.nboxMeasuredCapacity);
            this.panelReport.Controls.Add(this.tboxPausedTime);
            this.panelReport.Controls.Add(this.tboxDischargeTime);
            this.panelReport.Controls.Add(this.tboxStartDateTime);
            this.panelReport.Controls.Add(this.lblStartVoltageUnit);
            this.panelReport.Controls.Add(this.lblStartVoltage);
            this.panelReport.Controls.Add(this.lblOpenTotalUnit);
            this.panelReport.Controls.Add(this.lblOpenTotal);
            this.panelReport.Controls.Add(this.lblFloatUnit);
            this.panelReport.Controls.Add(this.lblFloat);
            this.panelReport.Controls.Add(this.lblCorrectedCapacityUnit);
            this.panelReport.Controls.Add(this.lblCorrectedCapacity);
            this.panelReport.Controls.Add(this.lblPausedTime);
            this.panelReport.Controls.Add(this.tboxTestedBy);
            this.panelReport.Controls.Add(this.nboxNominalValue);
            this.panelReport.Controls.Add(this.lblNominalUnit);
            this.panelReport.Controls.Add(this.lblDuration);
            this.panelReport.Controls.Add(this.lblStartDateTime);
            this.panelReport.Controls.Add(this.lblNominalValue);
            this.panelReport.Controls.Add(this.btnEdit);
            this.panelReport.Controls.Add(this.nboxNominalTime);
            this.panelReport.Controls.Add(this.label1);
            this.panelReport.Controls.Add(this.nboxNominalCapacity);
            this.panelReport.Controls.Add(this.lblNominalCapacityUnit);
            this.panelReport.Controls.Add(this.lblNominalCapacity);
            this.panelReport.Controls.Add(this.nboxTemperature);
            this.panelReport.Controls.Add(this.lblMeasuredCapacityUnit);
            this.panelReport.Controls.Add(this.lblEndVoltUnit);
            this.panelReport.Controls.Add(this.cmbTempUnit);
            this.panelReport.Controls.Add(this.lblEndVoltage);
            this.panelReport.Controls.Add(this.lblNominalDuration);
            this.panelReport.Controls.Add(this.lblTemperature);
            this.panelReport.Controls.Add(this.lblMeasuredCapacity);
            this.panelReport.Controls.Add(this.lblTestedBy);
            this.panelReport.Location = new System.Drawing.Point(1, 2);
            this.panelReport.Name = "panelReport";
            this.panelReport.Size = new System.Drawing.Size(787, 353);
            // 
            // lblCorrectedCapacityPercentage
            // 
            this.lblCorrectedCapacityPercentage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCorrectedCapacityPercentage.Location = new System.Drawing.Point(16, 255);
            this.lblCorrectedCapacityPercentage.Name = "lblCorrectedCapacityPercentage";
            this.lblCorrectedCapacityPercentage.Size = new System.Drawing.Size(210, 28);
            this.lblCorrectedCapacityPercentage.Text = "Corrected Capacity %";
            // 
            // lblCorrectedCapacityPercentageUnit
            // 
            this.lblCorrectedCapacityPercentageUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCorrectedCapacityPercentageUnit.Location = new System.Drawing.Point(330, 255);
            this.lblCorrectedCapacityPercentageUnit.Name = "lblCorrectedCapacityPercentageUnit";
            this.lblCorrectedCapacityPercentageUnit.Size = new System.Drawing.Size(44, 27);
            this.lblCorrectedCapacityPercentageUnit.Text = "%";
            // 
            // nboxCorrectedCapacityPercentage
            // 
            this.nboxCorrectedCapacityPercentage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxCorrectedCapacityPercentage.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxCorrectedCapacityPercentage.Enabled = false;
            this.nboxCorrectedCapacityPercentage.FieldColor = System.Drawing.Color.White;
            this.nboxCorrectedCapacityPercentage.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxCorrectedCapacityPercentage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxCorrectedCapacityPercentage.InternalHeader = "Nominal capacity";
            this.nboxCorrectedCapacityPercentage.Location = new System.Drawing.Point(232, 255);
            this.nboxCorrectedCapacityPercentage.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxCorrectedCapacityPercentage.Name = "nboxCorrectedCapacityPercentage";
            this.nboxCorrectedCapacityPercentage.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxCorrectedCapacityPercentage.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxCorrectedCapacityPercentage.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxCorrectedCapacityPercentage.Precision = 4;
            this.nboxCorrectedCapacityPercentage.Size = new System.Drawing.Size(92, 28);
            this.nboxCorrectedCapacityPercentage.SpinColor = System.Drawing.Color.Yellow;
            this.nboxCorrectedCapacityPercentage.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxCorrectedCapacityPercentage.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxCorrectedCapacityPercentage.TabIndex = 114;
            this.nboxCorrectedCapacityPercentage.Tag = "";
            this.nboxCorrectedCapacityPercentage.Text = "0,0";
            this.nboxCorrectedCapacityPercentage.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxCorrectedCapacityPercentage.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxCorrectedCapacityPercentage.TextMarginBottom = 0;
            this.nboxCorrectedCapacityPercentage.TextMarginLeft = 6;
            this.nboxCorrectedCapacityPercentage.TextMarginRight = 12;
            this.nboxCorrectedCapacityPercentage.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxCorrectedCapacityPercentage.UnitStr = null;
            this.nboxCorrectedCapacityPercentage.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxCorrectedCapacityPercentage.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxCorrectedCapacityPercentage.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // btnTempCorrectionReportUC
            // 
            this.btnTempCorrectionReportUC.Checked = false;
            this.btnTempCorrectionReportUC.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnTempCorrectionReportUC.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnTempCorrectionReportUC.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnTempCorrectionReportUC.ImageName = "Temp-comp_64x64";
            this.btnTempCorrectionReportUC.Location = new System.Drawing.Point(541, 252);
            this.btnTempCorrectionReportUC.Name = "btnTempCorrectionReportUC";
            this.btnTempCorrectionReportUC.Size = new System.Drawing.Size(64, 64);
            this.btnTempCorrectionReportUC.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnTempCorrectionReportUC.TabIndex = 90;
            this.btnTempCorrectionReportUC.Tag = "";
            this.btnTempCorrectionReportUC.Click += new System.EventHandler(this.btnTempCorrectionReportUC_Click);
            // 
            // nboxEndVoltage
            // 
            this.nboxEndVoltage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxEndVoltage.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxEndVoltage.Enabled = false;
            this.nboxEndVoltage.FieldColor = System.Drawing.Color.White;
            this.nboxEndVoltage.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxEndVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxEndVoltage.InternalHeader = "Nominal capacity";
            this.nboxEndVoltage.Location = new System.Drawing.Point(626, 187);
            this.nboxEndVoltage.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxEndVoltage.Name = "nboxEndVoltage";
            this.nboxEndVoltage.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxEndVoltage.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxEndVoltage.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxEndVoltage.Precision = 4;
            this.nboxEndVoltage.Size = new System.Drawing.Size(92, 28);
            this.nboxEndVoltage.SpinColor = System.Drawing.Color.Yellow;
            this.nboxEndVoltage.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxEndVoltage.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxEndVoltage.TabIndex = 66;
            this.nboxEndVoltage.Tag = "";
            this.nboxEndVoltage.Text = "0,0";
            this.nboxEndVoltage.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxEndVoltage.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxEndVoltage.TextMarginBottom = 0;
            this.nboxEndVoltage.TextMarginLeft = 6;
            this.nboxEndVoltage.TextMarginRight = 12;
            this.nboxEndVoltage.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxEndVoltage.UnitStr = null;
            this.nboxEndVoltage.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxEndVoltage.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxEndVoltage.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nboxStartVoltage
            // 
            this.nboxStartVoltage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxStartVoltage.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxStartVoltage.Enabled = false;
            this.nboxStartVoltage.FieldColor = System.Drawing.Color.White;
            this.nboxStartVoltage.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxStartVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxStartVoltage.InternalHeader = "Nominal capacity";
            this.nboxStartVoltage.Location = new System.Drawing.Point(626, 152);
            this.nboxStartVoltage.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxStartVoltage.Name = "nboxStartVoltage";
            this.nboxStartVoltage.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxStartVoltage.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxStartVoltage.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxStartVoltage.Precision = 4;
            this.nboxStartVoltage.Size = new System.Drawing.Size(92, 28);
            this.nboxStartVoltage.SpinColor = System.Drawing.Color.Yellow;
            this.nboxStartVoltage.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxStartVoltage.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxStartVoltage.TabIndex = 65;
            this.nboxStartVoltage.Tag = "";
            this.nboxStartVoltage.Text = "0,0";
            this.nboxStartVoltage.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxStartVoltage.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxStartVoltage.TextMarginBottom = 0;
            this.nboxStartVoltage.TextMarginLeft = 6;
            this.nboxStartVoltage.TextMarginRight = 12;
            this.nboxStartVoltage.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxStartVoltage.UnitStr = null;
            this.nboxStartVoltage.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxStartVoltage.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxStartVoltage.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nboxOpenTotal
            // 
            this.nboxOpenTotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxOpenTotal.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxOpenTotal.Enabled = false;
            this.nboxOpenTotal.FieldColor = System.Drawing.Color.White;
            this.nboxOpenTotal.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxOpenTotal.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxOpenTotal.InternalHeader = "Nominal capacity";
            this.nboxOpenTotal.Location = new System.Drawing.Point(626, 118);
            this.nboxOpenTotal.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxOpenTotal.Name = "nboxOpenTotal";
            this.nboxOpenTotal.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxOpenTotal.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxOpenTotal.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxOpenTotal.Precision = 4;
            this.nboxOpenTotal.Size = new System.Drawing.Size(92, 28);
            this.nboxOpenTotal.SpinColor = System.Drawing.Color.Yellow;
            this.nboxOpenTotal.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxOpenTotal.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxOpenTotal.TabIndex = 64;
            this.nboxOpenTotal.Tag = "";
            this.nboxOpenTotal.Text = "0,0";
            this.nboxOpenTotal.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxOpenTotal.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxOpenTotal.TextMarginBottom = 0;
            this.nboxOpenTotal.TextMarginLeft = 6;
            this.nboxOpenTotal.TextMarginRight = 12;
            this.nboxOpenTotal.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxOpenTotal.UnitStr = null;
            this.nboxOpenTotal.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxOpenTotal.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxOpenTotal.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nboxFloat
            // 
            this.nboxFloat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxFloat.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxFloat.Enabled = false;
            this.nboxFloat.FieldColor = System.Drawing.Color.White;
            this.nboxFloat.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxFloat.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxFloat.InternalHeader = "Nominal capacity";
            this.nboxFloat.Location = new System.Drawing.Point(626, 84);
            this.nboxFloat.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxFloat.Name = "nboxFloat";
            this.nboxFloat.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxFloat.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxFloat.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxFloat.Precision = 4;
            this.nboxFloat.Size = new System.Drawing.Size(92, 28);
            this.nboxFloat.SpinColor = System.Drawing.Color.Yellow;
            this.nboxFloat.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxFloat.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxFloat.TabIndex = 63;
            this.nboxFloat.Tag = "";
            this.nboxFloat.Text = "0,0";
            this.nboxFloat.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxFloat.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxFloat.TextMarginBottom = 0;
            this.nboxFloat.TextMarginLeft = 6;
            this.nboxFloat.TextMarginRight = 12;
            this.nboxFloat.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxFloat.UnitStr = null;
            this.nboxFloat.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxFloat.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxFloat.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nboxCorrectedCapacity
            // 
            this.nboxCorrectedCapacity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxCorrectedCapacity.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxCorrectedCapacity.Enabled = false;
            this.nboxCorrectedCapacity.FieldColor = System.Drawing.Color.White;
            this.nboxCorrectedCapacity.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxCorrectedCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxCorrectedCapacity.InternalHeader = "Nominal capacity";
            this.nboxCorrectedCapacity.Location = new System.Drawing.Point(232, 221);
            this.nboxCorrectedCapacity.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxCorrectedCapacity.Name = "nboxCorrectedCapacity";
            this.nboxCorrectedCapacity.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxCorrectedCapacity.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxCorrectedCapacity.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxCorrectedCapacity.Precision = 4;
            this.nboxCorrectedCapacity.Size = new System.Drawing.Size(92, 28);
            this.nboxCorrectedCapacity.SpinColor = System.Drawing.Color.Yellow;
            this.nboxCorrectedCapacity.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxCorrectedCapacity.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxCorrectedCapacity.TabIndex = 39;
            this.nboxCorrectedCapacity.Tag = "";
            this.nboxCorrectedCapacity.Text = "0,0";
            this.nboxCorrectedCapacity.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxCorrectedCapacity.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxCorrectedCapacity.TextMarginBottom = 0;
            this.nboxCorrectedCapacity.TextMarginLeft = 6;
            this.nboxCorrectedCapacity.TextMarginRight = 12;
            this.nboxCorrectedCapacity.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxCorrectedCapacity.UnitStr = null;
            this.nboxCorrectedCapacity.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxCorrectedCapacity.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxCorrectedCapacity.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // nboxMeasuredCapacity
            // 
            this.nboxMeasuredCapacity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxMeasuredCapacity.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxMeasuredCapacity.Enabled = false;
            this.nboxMeasuredCapacity.FieldColor = System.Drawing.Color.White;
            this.nboxMeasuredCapacity.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxMeasuredCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxMeasuredCapacity.InternalHeader = "Nominal capacity";
            this.nboxMeasuredCapacity.Location = new System.Drawing.Point(232, 153);
            this.nboxMeasuredCapacity.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxMeasuredCapacity.Name = "nboxMeasuredCapacity";
            this.nboxMeasuredCapacity.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxMeasuredCapacity.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxMeasuredCapacity.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxMeasuredCapacity.Precision = 4;
            this.nboxMeasuredCapacity.Size = new System.Drawing.Size(92, 28);
            this.nboxMeasuredCapacity.SpinColor = System.Drawing.Color.Yellow;
            this.nboxMeasuredCapacity.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxMeasuredCapacity.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxMeasuredCapacity.TabIndex = 38;
            this.nboxMeasuredCapacity.Tag = "";
            this.nboxMeasuredCapacity.Text = "0,0";
            this.nboxMeasuredCapacity.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxMeasuredCapacity.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxMeasuredCapacity.TextMarginBottom = 0;
            this.nboxMeasuredCapacity.TextMarginLeft = 6;
            this.nboxMeasuredCapacity.TextMarginRight = 12;
            this.nboxMeasuredCapacity.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxMeasuredCapacity.UnitStr = null;
            this.nboxMeasuredCapacity.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxMeasuredCapacity.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxMeasuredCapacity.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // tboxPausedTime
            // 
            this.tboxPausedTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxPausedTime.Enabled = false;
            this.tboxPausedTime.FieldColor = System.Drawing.Color.White;
            this.tboxPausedTime.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxPausedTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxPausedTime.InternalVKeyBoard = true;
            this.tboxPausedTime.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxPausedTime.Location = new System.Drawing.Point(232, 85);
            this.tboxPausedTime.Name = "tboxPausedTime";
            this.tboxPausedTime.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxPausedTime.Size = new System.Drawing.Size(200, 28);
            this.tboxPausedTime.TabIndex = 2;
            this.tboxPausedTime.Text = " --  ";
            this.tboxPausedTime.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxPausedTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxPausedTime.TextMarginBottom = -2;
            this.tboxPausedTime.TextMarginLeft = 8;
            this.tboxPausedTime.TextMarginRight = 4;
            this.tboxPausedTime.TextSelectedColor = System.Drawing.Color.LightBlue;
            // 
            // tboxDischargeTime
            // 
            this.tboxDischargeTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxDischargeTime.Enabled = false;
            this.tboxDischargeTime.FieldColor = System.Drawing.Color.White;
            this.tboxDischargeTime.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxDischargeTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxDischargeTime.InternalVKeyBoard = true;
            this.tboxDischargeTime.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxDischargeTime.Location = new System.Drawing.Point(232, 50);
            this.tboxDischargeTime.Name = "tboxDischargeTime";
            this.tboxDischargeTime.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxDischargeTime.Size = new System.Drawing.Size(200, 28);
            this.tboxDischargeTime.TabIndex = 1;
            this.tboxDischargeTime.Text = " --  ";
            this.tboxDischargeTime.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxDischargeTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxDischargeTime.TextMarginBottom = -2;
            this.tboxDischargeTime.TextMarginLeft = 8;
            this.tboxDischargeTime.TextMarginRight = 4;
            this.tboxDischargeTime.TextSelectedColor = System.Drawing.Color.LightBlue;
            // 
            // tboxStartDateTime
            // 
            this.tboxStartDateTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxStartDateTime.Enabled = false;
            this.tboxStartDateTime.FieldColor = System.Drawing.Color.White;
            this.tboxStartDateTime.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxStartDateTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxStartDateTime.InternalVKeyBoard = true;
            this.tboxStartDateTime.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxStartDateTime.Location = new System.Drawing.Point(232, 15);
            this.tboxStartDateTime.Name = "tboxStartDateTime";
            this.tboxStartDateTime.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxStartDateTime.Size = new System.Drawing.Size(200, 28);
            this.tboxStartDateTime.TabIndex = 0;
            this.tboxStartDateTime.Text = " ----  ";
            this.tboxStartDateTime.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxStartDateTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxStartDateTime.TextMarginBottom = -2;
            this.tboxStartDateTime.TextMarginLeft = 8;
            this.tboxStartDateTime.TextMarginRight = 4;
            this.tboxStartDateTime.TextSelectedColor = System.Drawing.Color.LightBlue;
            // 
            // lblStartVoltageUnit
            // 
            this.lblStartVoltageUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblStartVoltageUnit.Location = new System.Drawing.Point(724, 153);
            this.lblStartVoltageUnit.Name = "lblStartVoltageUnit";
            this.lblStartVoltageUnit.Size = new System.Drawing.Size(53, 28);
            this.lblStartVoltageUnit.Text = "V";
            // 
            // lblStartVoltage
            // 
            this.lblStartVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblStartVoltage.Location = new System.Drawing.Point(450, 152);
            this.lblStartVoltage.Name = "lblStartVoltage";
            this.lblStartVoltage.Size = new System.Drawing.Size(170, 28);
            this.lblStartVoltage.Text = "Start Voltage";
            // 
            // lblOpenTotalUnit
            // 
            this.lblOpenTotalUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblOpenTotalUnit.Location = new System.Drawing.Point(724, 119);
            this.lblOpenTotalUnit.Name = "lblOpenTotalUnit";
            this.lblOpenTotalUnit.Size = new System.Drawing.Size(53, 28);
            this.lblOpenTotalUnit.Text = "V";
            // 
            // lblOpenTotal
            // 
            this.lblOpenTotal.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblOpenTotal.Location = new System.Drawing.Point(450, 118);
            this.lblOpenTotal.Name = "lblOpenTotal";
            this.lblOpenTotal.Size = new System.Drawing.Size(170, 28);
            this.lblOpenTotal.Text = "Open Voltage";
            // 
            // lblFloatUnit
            // 
            this.lblFloatUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblFloatUnit.Location = new System.Drawing.Point(724, 84);
            this.lblFloatUnit.Name = "lblFloatUnit";
            this.lblFloatUnit.Size = new System.Drawing.Size(53, 28);
            this.lblFloatUnit.Text = "V";
            // 
            // lblFloat
            // 
            this.lblFloat.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblFloat.Location = new System.Drawing.Point(450, 85);
            this.lblFloat.Name = "lblFloat";
            this.lblFloat.Size = new System.Drawing.Size(170, 28);
            this.lblFloat.Text = "Float Voltage";
            // 
            // lblCorrectedCapacityUnit
            // 
            this.lblCorrectedCapacityUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCorrectedCapacityUnit.Location = new System.Drawing.Point(330, 221);
            this.lblCorrectedCapacityUnit.Name = "lblCorrectedCapacityUnit";
            this.lblCorrectedCapacityUnit.Size = new System.Drawing.Size(44, 27);
            this.lblCorrectedCapacityUnit.Text = "Ah";
            // 
            // lblCorrectedCapacity
            // 
            this.lblCorrectedCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCorrectedCapacity.Location = new System.Drawing.Point(16, 221);
            this.lblCorrectedCapacity.Name = "lblCorrectedCapacity";
            this.lblCorrectedCapacity.Size = new System.Drawing.Size(210, 28);
            this.lblCorrectedCapacity.Text = "Corrected Capacity";
            // 
            // lblPausedTime
            // 
            this.lblPausedTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblPausedTime.Location = new System.Drawing.Point(16, 85);
            this.lblPausedTime.Name = "lblPausedTime";
            this.lblPausedTime.Size = new System.Drawing.Size(210, 28);
            this.lblPausedTime.Text = "Paused Time";
            // 
            // tboxTestedBy
            // 
            this.tboxTestedBy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxTestedBy.FieldColor = System.Drawing.Color.White;
            this.tboxTestedBy.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxTestedBy.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxTestedBy.InternalVKeyBoard = true;
            this.tboxTestedBy.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxTestedBy.Location = new System.Drawing.Point(232, 322);
            this.tboxTestedBy.Name = "tboxTestedBy";
            this.tboxTestedBy.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxTestedBy.Size = new System.Drawing.Size(283, 28);
            this.tboxTestedBy.TabIndex = 10;
            this.tboxTestedBy.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxTestedBy.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxTestedBy.TextMarginBottom = -2;
            this.tboxTestedBy.TextMarginLeft = 8;
            this.tboxTestedBy.TextMarginRight = 4;
            this.tboxTestedBy.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxTestedBy.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // nboxNominalValue
            // 
            this.nboxNominalValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxNominalValue.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxNominalValue.Enabled = false;
            this.nboxNominalValue.FieldColor = System.Drawing.Color.White;
            this.nboxNominalValue.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxNominalValue.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxNominalValue.InternalHeader = "Test current";
            this.nboxNominalValue.Location = new System.Drawing.Point(626, 16);
            this.nboxNominalValue.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxNominalValue.Name = "nboxNominalValue";
            this.nboxNominalValue.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxNominalValue.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxNominalValue.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxNominalValue.Precision = 4;
            this.nboxNominalValue.Size = new System.Drawing.Size(92, 28);
            this.nboxNominalValue.SpinColor = System.Drawing.Color.Yellow;
            this.nboxNominalValue.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalValue.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxNominalValue.TabIndex = 9;
            this.nboxNominalValue.Tag = "";
            this.nboxNominalValue.Text = "0,0";
            this.nboxNominalValue.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxNominalValue.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxNominalValue.TextMarginBottom = 0;
            this.nboxNominalValue.TextMarginLeft = 6;
            this.nboxNominalValue.TextMarginRight = 12;
            this.nboxNominalValue.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxNominalValue.UnitStr = null;
            this.nboxNominalValue.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalValue.ValueMax = new decimal(new int[] { 3000, 0, 0, 0 });
            this.nboxNominalValue.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // lblNominalUnit
            // 
            this.lblNominalUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalUnit.Location = new System.Drawing.Point(724, 16);
            this.lblNominalUnit.Name = "lblNominalUnit";
            this.lblNominalUnit.Size = new System.Drawing.Size(53, 28);
            this.lblNominalUnit.Text = "A";
            // 
            // lblDuration
            // 
            this.lblDuration.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblDuration.Location = new System.Drawing.Point(16, 50);
            this.lblDuration.Name = "lblDuration";
            this.lblDuration.Size = new System.Drawing.Size(210, 28);
            this.lblDuration.Text = "Test Time";
            // 
            // lblStartDateTime
            // 
            this.lblStartDateTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblStartDateTime.Location = new System.Drawing.Point(16, 15);
            this.lblStartDateTime.Name = "lblStartDateTime";
            this.lblStartDateTime.Size = new System.Drawing.Size(210, 28);
            this.lblStartDateTime.Text = "Start Date and Time";
            // 
            // lblNominalValue
            // 
            this.lblNominalValue.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalValue.Location = new System.Drawing.Point(450, 16);
            this.lblNominalValue.Name = "lblNominalValue";
            this.lblNominalValue.Size = new System.Drawing.Size(150, 28);
            this.lblNominalValue.Text = "Nominal Current";
            // 
            // btnEdit
            // 
            this.btnEdit.Checked = false;
            this.btnEdit.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnEdit.ImageName = "Blank_84x64";
            this.btnEdit.Location = new System.Drawing.Point(617, 252);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(84, 64);
            this.btnEdit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnEdit.TabIndex = 16;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // nboxNominalTime
            // 
            this.nboxNominalTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxNominalTime.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
            this.nboxNominalTime.FieldColor = System.Drawing.Color.White;
            this.nboxNominalTime.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxNominalTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxNominalTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.nboxNominalTime.InternalHeader = "Nominal time";
            this.nboxNominalTime.Location = new System.Drawing.Point(232, 119);
            this.nboxNominalTime.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxNominalTime.Name = "nboxNominalTime";
            this.nboxNominalTime.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxNominalTime.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxNominalTime.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.TimeKeyPad;
            this.nboxNominalTime.Precision = 4;
            this.nboxNominalTime.Size = new System.Drawing.Size(92, 28);
            this.nboxNominalTime.SpinColor = System.Drawing.Color.Yellow;
            this.nboxNominalTime.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalTime.StepValue = new decimal(new int[] { 60, 0, 0, 0 });
            this.nboxNominalTime.TabIndex = 3;
            this.nboxNominalTime.Tag = "";
            this.nboxNominalTime.Text = "0";
            this.nboxNominalTime.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxNominalTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxNominalTime.TextMarginBottom = 0;
            this.nboxNominalTime.TextMarginLeft = 6;
            this.nboxNominalTime.TextMarginRight = 12;
            this.nboxNominalTime.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxNominalTime.UnitStr = null;
            this.nboxNominalTime.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalTime.ValueMax = new decimal(new int[] { 864000, 0, 0, 0 });
            this.nboxNominalTime.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalTime.ValueChanged += new System.EventHandler(this.nboxNominalTime_ValueChanged);
            this.nboxNominalTime.LostFocus += new System.EventHandler(this.nboxNominalTime_LostFocus);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(330, 119);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(85, 27);
            this.label1.Text = "(hh:mm)";
            // 
            // nboxNominalCapacity
            // 
            this.nboxNominalCapacity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxNominalCapacity.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxNominalCapacity.FieldColor = System.Drawing.Color.White;
            this.nboxNominalCapacity.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxNominalCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxNominalCapacity.InternalHeader = "Nominal capacity";
            this.nboxNominalCapacity.Location = new System.Drawing.Point(232, 187);
            this.nboxNominalCapacity.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxNominalCapacity.Name = "nboxNominalCapacity";
            this.nboxNominalCapacity.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxNominalCapacity.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxNominalCapacity.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxNominalCapacity.Precision = 4;
            this.nboxNominalCapacity.Size = new System.Drawing.Size(92, 28);
            this.nboxNominalCapacity.SpinColor = System.Drawing.Color.Yellow;
            this.nboxNominalCapacity.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalCapacity.StepValue = new decimal(new int[] { 1, 0, 0, 65536 });
            this.nboxNominalCapacity.TabIndex = 5;
            this.nboxNominalCapacity.Tag = "";
            this.nboxNominalCapacity.Text = "0,0";
            this.nboxNominalCapacity.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxNominalCapacity.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxNominalCapacity.TextMarginBottom = 0;
            this.nboxNominalCapacity.TextMarginLeft = 6;
            this.nboxNominalCapacity.TextMarginRight = 12;
            this.nboxNominalCapacity.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxNominalCapacity.UnitStr = null;
            this.nboxNominalCapacity.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalCapacity.ValueMax = new decimal(new int[] { 999999, 0, 0, 65536 });
            this.nboxNominalCapacity.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxNominalCapacity.Click += new System.EventHandler(this.nboxNominalCapacity_Click);
            this.nboxNominalCapacity.LostFocus += new System.EventHandler(this.nboxNominalCapacity_LostFocus);
            // 
            // lblNominalCapacityUnit
            // 
            this.lblNominalCapacityUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalCapacityUnit.Location = new System.Drawing.Point(330, 187);
            this.lblNominalCapacityUnit.Name = "lblNominalCapacityUnit";
            this.lblNominalCapacityUnit.Size = new System.Drawing.Size(44, 27);
            this.lblNominalCapacityUnit.Text = "Ah";
            // 
            // lblNominalCapacity
            // 
            this.lblNominalCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalCapacity.Location = new System.Drawing.Point(16, 187);
            this.lblNominalCapacity.Name = "lblNominalCapacity";
            this.lblNominalCapacity.Size = new System.Drawing.Size(210, 28);
            this.lblNominalCapacity.Text = "Nominal Capacity";
            // 
            // nboxTemperature
            // 
            this.nboxTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxTemperature.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxTemperature.FieldColor = System.Drawing.Color.White;
            this.nboxTemperature.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxTemperature.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxTemperature.InternalHeader = "Temperature";
            this.nboxTemperature.Location = new System.Drawing.Point(232, 289);
            this.nboxTemperature.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxTemperature.Name = "nboxTemperature";
            this.nboxTemperature.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxTemperature.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.nboxTemperature.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxTemperature.Precision = 4;
            this.nboxTemperature.Size = new System.Drawing.Size(92, 28);
            this.nboxTemperature.SpinColor = System.Drawing.Color.Yellow;
            this.nboxTemperature.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxTemperature.StepValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.nboxTemperature.TabIndex = 7;
            this.nboxTemperature.Text = "0";
            this.nboxTemperature.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxTemperature.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxTemperature.TextMarginBottom = 0;
            this.nboxTemperature.TextMarginLeft = 6;
            this.nboxTemperature.TextMarginRight = 12;
            this.nboxTemperature.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxTemperature.UnitStr = "";
            this.nboxTemperature.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxTemperature.ValueMax = new decimal(new int[] { 50, 0, 0, 0 });
            this.nboxTemperature.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.nboxTemperature.GotFocus += new System.EventHandler(this.nboxTemperature_GotFocus);
            // 
            // lblMeasuredCapacityUnit
            // 
            this.lblMeasuredCapacityUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblMeasuredCapacityUnit.Location = new System.Drawing.Point(330, 153);
            this.lblMeasuredCapacityUnit.Name = "lblMeasuredCapacityUnit";
            this.lblMeasuredCapacityUnit.Size = new System.Drawing.Size(44, 27);
            this.lblMeasuredCapacityUnit.Text = "Ah";
            // 
            // lblEndVoltUnit
            // 
            this.lblEndVoltUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblEndVoltUnit.Location = new System.Drawing.Point(724, 187);
            this.lblEndVoltUnit.Name = "lblEndVoltUnit";
            this.lblEndVoltUnit.Size = new System.Drawing.Size(53, 28);
            this.lblEndVoltUnit.Text = "V";
            // 
            // cmbTempUnit
            // 
            this.cmbTempUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.cmbTempUnit.Location = new System.Drawing.Point(325, 289);
            this.cmbTempUnit.Name = "cmbTempUnit";
            this.cmbTempUnit.Size = new System.Drawing.Size(48, 28);
            this.cmbTempUnit.TabIndex = 8;
            this.cmbTempUnit.SelectedIndexChanged += new System.EventHandler(this.cmbTempUnit_SelectedIndexChanged);
            this.cmbTempUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTempUnit_KeyDown);
            // 
            // lblEndVoltage
            // 
            this.lblEndVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblEndVoltage.Location = new System.Drawing.Point(450, 186);
            this.lblEndVoltage.Name = "lblEndVoltage";
            this.lblEndVoltage.Size = new System.Drawing.Size(170, 28);
            this.lblEndVoltage.Text = "End Voltage";
            // 
            // lblNominalDuration
            // 
            this.lblNominalDuration.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalDuration.Location = new System.Drawing.Point(16, 119);
            this.lblNominalDuration.Name = "lblNominalDuration";
            this.lblNominalDuration.Size = new System.Drawing.Size(210, 28);
            this.lblNominalDuration.Text = "Nominal Time";
            // 
            // lblTemperature
            // 
            this.lblTemperature.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTemperature.Location = new System.Drawing.Point(16, 289);
            this.lblTemperature.Name = "lblTemperature";
            this.lblTemperature.Size = new System.Drawing.Size(210, 28);
            this.lblTemperature.Text = "Temperature";
            // 
            // lblMeasuredCapacity
            // 
            this.lblMeasuredCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblMeasuredCapacity.Location = new System.Drawing.Point(16, 153);
            this.lblMeasuredCapacity.Name = "lblMeasuredCapacity";
            this.lblMeasuredCapacity.Size = new System.Drawing.Size(210, 28);
            this.lblMeasuredCapacity.Text = "Measured Capacity";
            // 
            // lblTestedBy
            // 
            this.lblTestedBy.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTestedBy.Location = new System.Drawing.Point(16, 317);
            this.lblTestedBy.Name = "lblTestedBy";
            this.lblTestedBy.Size = new System.Drawing.Size(128, 28);
            this.lblTestedBy.Text = "Tested By";
            // 
            // ResultsUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.panelReport);
            this.Name = "ResultsUC";
            this.Size = new System.Drawing.Size(790, 358);
            this.panelReport.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Container for non-visual designer components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelReport;
        private System.Windows.Forms.Label lblTestedBy;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxNominalTime;
        private System.Windows.Forms.Label label1;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxNominalCapacity;
        private System.Windows.Forms.Label lblNominalCapacityUnit;
        private System.Windows.Forms.Label lblNominalCapacity;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxTemperature;
        private System.Windows.Forms.Label lblMeasuredCapacityUnit;
        private System.Windows.Forms.Label lblEndVoltUnit;
        private System.Windows.Forms.ComboBox cmbTempUnit;
        private System.Windows.Forms.Label lblEndVoltage;
        private System.Windows.Forms.Label lblNominalDuration;
        private System.Windows.Forms.Label lblTemperature;
        private System.Windows.Forms.Label lblMeasuredCapacity;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxNominalValue;
        private System.Windows.Forms.Label lblNominalUnit;
        private System.Windows.Forms.Label lblDuration;
        private System.Windows.Forms.Label lblStartDateTime;
        private System.Windows.Forms.Label lblNominalValue;
        private SmartDeviceGUI.Controls.ImageButton btnEdit;
        private SmartDeviceGUI.Controls.VKeyBoardTextBox tboxTestedBy;
        private System.Windows.Forms.Label lblPausedTime;
        private System.Windows.Forms.Label lblCorrectedCapacityUnit;
        private System.Windows.Forms.Label lblCorrectedCapacity;
        private System.Windows.Forms.Label lblStartVoltageUnit;
        private System.Windows.Forms.Label lblStartVoltage;
        private System.Windows.Forms.Label lblOpenTotalUnit;
        private System.Windows.Forms.Label lblOpenTotal;
        private System.Windows.Forms.Label lblFloatUnit;
        private System.Windows.Forms.Label lblFloat;
        private SmartDeviceGUI.Controls.VKeyBoardTextBox tboxStartDateTime;
        private SmartDeviceGUI.Controls.VKeyBoardTextBox tboxDischargeTime;
        private SmartDeviceGUI.Controls.VKeyBoardTextBox tboxPausedTime;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxMeasuredCapacity;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxCorrectedCapacity;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxEndVoltage;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxStartVoltage;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxOpenTotal;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxFloat;
        private SmartDeviceGUI.Controls.ImageButton btnTempCorrectionReportUC;
        private System.Windows.Forms.Label lblCorrectedCapacityPercentageUnit;
        private SmartDeviceGUI.Controls.SpinNumericBox nboxCorrectedCapacityPercentage;
        private System.Windows.Forms.Label lblCorrectedCapacityPercentage;
    }
}

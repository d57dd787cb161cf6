/*
 * Connects the battery-test form's controls to a FormBatteryViewModel in both directions. Handlers
 * keyed by view-model property name are added to mvp, and each copies one property into a control.
 * Control change events write the user's edits back into the view model. The foreground colours
 * and the fan trackbar use WinForms DataBindings instead. All handlers are registered and the two
 * user controls are bound before the view model's PropertyChanged is routed into mvp.Push and a
 * first push with a null property name is made.
 */
using System;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using SmartDeviceGUI.ViewModel;
using Localization;
using System.Linq.Expressions;
using Timer = System.Timers.Timer;

namespace SmartDeviceGUI
{
    public partial class FormBatteryView : System.Windows.Forms.Form



    {
        /// <summary>
        /// Each call adds another set of handlers and another PropertyChanged subscription, so a
        /// second call would run every handler twice. Adding the same ForeColor or Value binding to
        /// a control again makes DataBindings.Add throw.
        /// </summary>
        private void BindToViewModel(FormBatteryViewModel vm)
        {

            #region Options 
            // Only this view-to-model pair reacts to a value change but copies the box's enabled
            // state, not its value, back into the view model.
            this.mvp["TestValueNumBoxEnabled"] += (s, e) => 
                this.tboxTestValue.Enabled = vm.TestValueNumBoxEnabled;                    
                tboxTestValue.ValueChanged += (s, e) => vm.TestValueNumBoxEnabled = tboxTestValue.Enabled;

            // Each limit is a pair of handlers. The mvp handler copies the view-model Double into
            // the box, and ValueChanged copies the box's Decimal back. If setting Value from the
            // view model raises ValueChanged, that same value is written back once more. The
            // explicit Double-to-Decimal cast throws OverflowException for NaN, infinity or a
            // value outside the Decimal range.
            this.mvp["VoltageStopLimit"] += (s, e) =>
                tBoxVoltageStop.Value = (Decimal)vm.VoltageStopLimit;
            this.tBoxVoltageStop.ValueChanged += (s, e) => vm.VoltageStopLimit = (Double)this.tBoxVoltageStop.Value;

            this.mvp["VoltageWarningLimit"] += (s, e) =>
                tBoxVoltageWarning.Value = (Decimal)vm.VoltageWarningLimit;
            this.tBoxVoltageWarning.ValueChanged += (s, e) => vm.VoltageWarningLimit = (Double)this.tBoxVoltageWarning.Value;


            // The BVM limits use the same pattern with their own boxes and view-model properties.
            this.mvp["BVMVoltageStopLimit"] += (s, e) =>
                tBoxVoltageStopBVM.Value = (Decimal)vm.BVMVoltageStopLimit;
            this.tBoxVoltageStopBVM.ValueChanged += (s, e) => vm.BVMVoltageStopLimit = (Double)this.tBoxVoltageStopBVM.Value;

            this.mvp["BVMVoltageWarningLimit"] += (s, e) =>
                tBoxVoltageWarningBVM.Value = (Decimal)vm.BVMVoltageWarningLimit;
            this.tBoxVoltageWarningBVM.ValueChanged += (s, e) => vm.BVMVoltageWarningLimit = (Double)this.tBoxVoltageWarningBVM.Value;

            this.mvp["CapacityStopLimit"] += (s, e) =>
                tBoxCapacityStop.Value = (Decimal)vm.CapacityStopLimit;
            this.tBoxCapacityStop.ValueChanged += (s, e) => vm.CapacityStopLimit = (Double)this.tBoxCapacityStop.Value;

            this.mvp["CapacityWarningLimit"] += (s, e) =>
                tBoxCapacityWarning.Value = (Decimal)vm.CapacityWarningLimit;
            this.tBoxCapacityWarning.ValueChanged += (s, e) => vm.CapacityWarningLimit = (Double)this.tBoxCapacityWarning.Value;

            // Time limits carry a TimeSpan on both sides and need no numeric cast.
            this.mvp["TimeStopLimit"] += (s, e) =>
                tBoxTimeStop.TimeSpanValue = vm.TimeStopLimit;
            this.tBoxTimeStop.TimeSpanValueChanged += (s, e) => vm.TimeStopLimit = this.tBoxTimeStop.TimeSpanValue;

            this.mvp["TimeWarningLimit"] += (s, e) =>
                tBoxTimeWarning.TimeSpanValue = vm.TimeWarningLimit;
            this.tBoxTimeWarning.TimeSpanValueChanged += (s, e) => vm.TimeWarningLimit = this.tBoxTimeWarning.TimeSpanValue;

            // The activation boxes mirror the checked flags. ActivatedChanged writes the user's
            // toggle back, so the view model and the box hold the same flag.
            this.mvp["VWLimitChecked"] += (s, e) =>
                aboxVoltageWarning.Activated = vm.VWLimitChecked;
            this.aboxVoltageWarning.ActivatedChanged += (s, e) => vm.VWLimitChecked = this.aboxVoltageWarning.Activated;

            this.mvp["VSLimitChecked"] += (s, e) =>
                aboxVoltageStop.Activated = vm.VSLimitChecked;
            this.aboxVoltageStop.ActivatedChanged += (s, e) => vm.VSLimitChecked = this.aboxVoltageStop.Activated;

            this.mvp["CWLimitChecked"] += (s, e) =>
                aboxCapacityWarning.Activated = vm.CWLimitChecked;
            this.aboxCapacityWarning.ActivatedChanged += (s, e) => vm.CWLimitChecked = this.aboxCapacityWarning.Activated;

            this.mvp["CSLimitChecked"] += (s, e) =>
                aboxCapacityStop.Activated = vm.CSLimitChecked;
            this.aboxCapacityStop.ActivatedChanged += (s, e) => vm.CSLimitChecked = this.aboxCapacityStop.Activated;

            this.mvp["TWLimitChecked"] += (s, e) =>
                aboxTimeWarning.Activated = vm.TWLimitChecked;
            this.aboxTimeWarning.ActivatedChanged += (s, e) => vm.TWLimitChecked = this.aboxTimeWarning.Activated;

            this.mvp["TSLimitChecked"] += (s, e) =>
                aboxTimeStop.Activated = vm.TSLimitChecked;
            this.aboxTimeStop.ActivatedChanged += (s, e) => vm.TSLimitChecked = this.aboxTimeStop.Activated;

            this.mvp["BVMVWLimitChecked"] += (s, e) =>
                aboxBVMVoltageWarning.Activated = vm.BVMVWLimitChecked;
            this.aboxBVMVoltageWarning.ActivatedChanged += (s, e) => vm.BVMVWLimitChecked = this.aboxBVMVoltageWarning.Activated;

            this.mvp["BVMVSLimitChecked"] += (s, e) =>
                aboxBVMVoltageStop.Activated = vm.BVMVSLimitChecked;
            this.aboxBVMVoltageStop.ActivatedChanged += (s, e) => vm.BVMVSLimitChecked = this.aboxBVMVoltageStop.Activated;



            // The chained assignment enables or disables the activation box and its value box
            // together from one availability flag, so neither can be edited while the other is
            // locked.
            this.mvp["VSLimitAvail"] += (s, e) =>
                aboxVoltageStop.Enabled = tBoxVoltageStop.Enabled = vm.VSLimitAvail;

            this.mvp["VWLimitAvail"] += (s, e) =>
                aboxVoltageWarning.Enabled = tBoxVoltageWarning.Enabled = vm.VWLimitAvail;

            this.mvp["BVMVSLimitAvail"] += (s, e) =>
                aboxBVMVoltageStop.Enabled = tBoxVoltageStopBVM.Enabled= vm.BVMVSLimitAvail;

            this.mvp["BVMVWLimitAvail"] += (s, e) =>
                aboxBVMVoltageWarning.Enabled = tBoxVoltageWarningBVM.Enabled=vm.BVMVWLimitAvail;

            this.mvp["CSLimitAvail"] += (s, e) =>
                aboxCapacityStop.Enabled = tBoxCapacityStop.Enabled = vm.CSLimitAvail;

            this.mvp["CWLimitAvail"] += (s, e) =>
                aboxCapacityWarning.Enabled = tBoxCapacityWarning.Enabled = vm.CWLimitAvail;

            this.mvp["TSLimitAvail"] += (s, e) =>
                aboxTimeStop.Enabled = tBoxTimeStop.Enabled = vm.TSLimitAvail;

            this.mvp["TWLimitAvail"] += (s, e) =>
                aboxTimeWarning.Enabled = tBoxTimeWarning.Enabled = vm.TWLimitAvail;
            #endregion

            // formattingEnabled is false, so the Color is passed through unconverted.
            // OnPropertyChanged only governs the control-to-source direction, which a foreground
            // colour rarely uses.
            tBoxVoltageWarning.DataBindings.Add("ForeColor", vm, "VWLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxVoltageStop.DataBindings.Add("ForeColor", vm, "VSLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxCapacityWarning.DataBindings.Add("ForeColor", vm, "CWLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxCapacityStop.DataBindings.Add("ForeColor", vm, "CSLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxTimeWarning.DataBindings.Add("ForeColor", vm, "TWLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxTimeStop.DataBindings.Add("ForeColor", vm, "TSLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxVoltageWarningBVM.DataBindings.Add("ForeColor", vm, "BVMVWLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);
            tBoxVoltageStopBVM.DataBindings.Add("ForeColor", vm, "BVMVSLimitForeColor", false, DataSourceUpdateMode.OnPropertyChanged);

            // FieldColor goes through mvp rather than DataBindings. It is refreshed only when a
            // push names that property or comes from the initial null-name push.
            this.mvp["VWLimitFieldColor"] += (s, e) =>
               tBoxVoltageWarning.FieldColor = vm.VWLimitFieldColor;
            this.mvp["VSLimitFieldColor"] += (s, e) =>
               tBoxVoltageStop.FieldColor = vm.VSLimitFieldColor;
            this.mvp["CWLimitFieldColor"] += (s, e) =>
               tBoxCapacityWarning.FieldColor = vm.CWLimitFieldColor;
            this.mvp["CSLimitFieldColor"] += (s, e) =>
               tBoxCapacityStop.FieldColor = vm.CSLimitFieldColor;
            this.mvp["TWLimitFieldColor"] += (s, e) =>
               tBoxTimeWarning.FieldColor = vm.TWLimitFieldColor;
            this.mvp["TSLimitFieldColor"] += (s, e) =>
               tBoxTimeStop.FieldColor = vm.TSLimitFieldColor;
            this.mvp["BVMVWLimitFieldColor"] += (s, e) =>
               tBoxVoltageWarningBVM.FieldColor = vm.BVMVWLimitFieldColor;
            this.mvp["BVMVSLimitFieldColor"] += (s, e) =>
               tBoxVoltageStopBVM.FieldColor = vm.BVMVSLimitFieldColor;

            #region Button
            // Each test-control button gets two handlers, one for Visible and one for Enabled,
            // each keyed to its own view-model property.
            this.mvp["NotStartedORStopped"] += (s, e) => this.btnCreateNew.Visible = vm.NotStartedORStopped;
            this.mvp["TestCreatable"] += (s, e) => this.btnCreateNew.Enabled = vm.TestCreatable;

            this.mvp["TestStartVisible"] += (s, e) => this.btnStart.Visible = vm.TestStartVisible;
            this.mvp["TestStartable"] += (s, e) => this.btnStart.Enabled = vm.TestStartable;

            this.mvp["NotStartedORRunningOrNotLoaded"] += (s, e) => this.btnPause.Visible = vm.NotStartedORRunningOrNotLoaded;
            this.mvp["TestPauseable"] += (s, e) => this.btnPause.Enabled = vm.TestPauseable;

            this.mvp["PausedORStopped"] += (s, e) => this.btnStop.Visible = vm.PausedORStoppedOrNotLoaded;
            this.mvp["TestStoppable"] += (s, e) => this.btnStop.Enabled = vm.TestStoppable;

            // The test manager and system settings buttons are refreshed on a CurrentStatus change
            // rather than on NotRunning. Both are disabled whenever the view model reports a
            // running test.
            this.mvp["CurrentStatus"] += (s, e) => this.btnTestManager.Enabled = vm.NotRunning;
            this.mvp["CurrentStatus"] += (s, e) => this.btnSysSettings.Enabled = vm.NotRunning;

            this.mvp["NotStarted"] += (s, e) => this.btnTestMethod.Enabled = vm.NotStarted;
            #endregion
            #region Labels & Indicators
            // The status display takes its text and colours from four separate properties, each
            // refreshed only when its own name is pushed.
            this.mvp["StatusControlText"] += (s, e) => this.statusDisplayCtrl.Text = vm.StatusControlText;
            this.mvp["StatusControlForeColor"] += (s, e) => statusDisplayCtrl.ForeColor = vm.StatusControlForeColor;
            this.mvp["StatusControlBackColor"] += (s, e) => statusDisplayCtrl.BackColor = vm.StatusControlBackColor;
            this.mvp["StatusControlBackColorGrad"] += (s, e) => statusDisplayCtrl.BackColorGrad = vm.StatusControlBackColorGrad;
            // The same StatusControlForeColor and StatusControlBackColor keys also carry a second
            // handler that gives the buzzer control the status colours.
            this.mvp["StatusControlForeColor"] += (s, e) => buzzerControl.ForeColor = vm.StatusControlForeColor;
            this.mvp["StatusControlBackColor"] += (s, e) => buzzerControl.BackColor = vm.StatusControlBackColor;
            this.mvp["CurrentVoltageIndicationText"] += (s, e) => voltageDisplayCtrl.Text = vm.CurrentVoltageIndicationText;

            this.mvp["BuzzerSilent"] += (s, e) => chkboxBuzzer.Checked = vm.BuzzerSilent;
            this.mvp["Buzzing"] += (s, e) => buzzerControl.Buzzing = vm.Buzzing;
            // CheckStateChanged writes the checkbox back into BuzzerSilent, completing the round
            // trip begun by the handler above.
            this.chkboxBuzzer.CheckStateChanged += (s, e) => vm.BuzzerSilent = this.chkboxBuzzer.Checked;

            // CheckedChanged fires both on the radio button being checked and on the one being
            // unchecked. The Checked guard lets only the newly selected button write USource.
            this.rbUSourceAuto.CheckedChanged += (s, e) => { if(rbUSourceAuto.Checked)vm.SystemSettings.USource = HardwareAbstractionLayer.EltatixSource.Auto; };
            // Each of the three keys sets its radio button by comparing the shared USource with
            // one EltatixSource value. For example, with USource equal to Internal, only
            // rbUSourceInternal ends up checked.
            this.mvp["USourceAuto"] += (s, e) => rbUSourceAuto.Checked = vm.SystemSettings.USource == HardwareAbstractionLayer.EltatixSource.Auto;

            this.rbUSourceInternal.CheckedChanged += (s, e) => { if (rbUSourceInternal.Checked)vm.SystemSettings.USource = HardwareAbstractionLayer.EltatixSource.Internal; };
            this.mvp["USourceInternal"] += (s, e) => rbUSourceInternal.Checked = vm.SystemSettings.USource == HardwareAbstractionLayer.EltatixSource.Internal;

            this.rbUSourceExternal.CheckedChanged += (s, e) => { if (rbUSourceExternal.Checked)vm.SystemSettings.USource = HardwareAbstractionLayer.EltatixSource.External; };
            this.mvp["USourceExternal"] += (s, e) => rbUSourceExternal.Checked = vm.SystemSettings.USource == HardwareAbstractionLayer.EltatixSource.External;


            this.mvp["ShuntPictureOn"] += (s, e) => this.pboxShunt.Visible = vm.ShuntPictureOn;

            // The fan mode checkbox is two-way like the buzzer checkbox: the view model sets
            // Checked, and CheckStateChanged writes the user's choice back.
            this.mvp["FanControlManualMode"] += (s, e) => this.chkboxFanControlMode.Checked = vm.FanControlManualMode;
            this.chkboxFanControlMode.CheckStateChanged += (s, e) => vm.FanControlManualMode = this.chkboxFanControlMode.Checked;

          
            // The actual-current box and its unit label are refreshed on their own property names.
            this.mvp["ActualCurrent"] += (s, e) => this.tboxActualValue.Text = vm.ActualCurrent;
            this.mvp["ActualCurrentVisible"] += (s, e) => this.tboxActualValue.Visible = vm.ActualCurrentVisible;
            this.mvp["ActualCurrentVisible"] += (s, e) => this.labelActualValueUnit.Visible = vm.ActualCurrentVisible;
            // The same three updates run again on a NotStarted change, so the box and its unit
            // label are refreshed when the test state changes even if ActualCurrent itself was not
            // pushed.
            this.mvp["NotStarted"] += (s, e) => this.tboxActualValue.Text = vm.ActualCurrent;
            this.mvp["NotStarted"] += (s, e) => this.tboxActualValue.Visible = vm.ActualCurrentVisible;
            this.mvp["NotStarted"] += (s, e) => this.labelActualValueUnit.Visible = vm.ActualCurrentVisible;

            // btnTempCorrection2 visibility is set both here on NotStarted and by its own
            // TempCompensationButtonVisible key. imgBtnQG is enabled from NotRunning on the same
            // change.
            this.mvp["NotStarted"] += (s, e) => this.btnTempCorrection2.Visible = vm.TempCompensationButtonVisible;
            this.mvp["NotStarted"] += (s, e) => this.imgBtnQG.Enabled = vm.NotRunning;
            this.mvp["RateCompensationButtonEnabled"] += (s, e) => this.btnTempCorrection2.Enabled = vm.RateCompensationButtonEnabled;


            this.mvp["TempCompensationButtonVisible"] += (s, e) => this.btnTempCorrection2.Visible = vm.TempCompensationButtonVisible;
            
            // The test method button shows its current method text, and the NotStarted handler
            // above locks it once a test has started.
            this.mvp["TestMethodText"] += (s, e) => this.btnTestMethod.Text = vm.TestMethodText;
            

            #endregion
            // The report and battery user controls receive the same view model instance, so they
            // read the state shown by this form.
            this.reportUC1.BindToViewModel(vm);
            this.batteryUC1.BindToViewModel(vm);

            // Every view-model change notification goes to mvp.Push with the changed property's
            // name, which is the key the handlers above are registered under. Subscribing only
            // after all registrations means no notification arrives while the wiring is
            // incomplete.
            vm.PropertyChanged += mvp.Push;
            // This initial push uses a null property name, the INotifyPropertyChanged convention
            // for "all properties changed", so the controls can take the current view-model values
            // at once.
            mvp.Push(vm, new PropertyChangedEventArgs(null));
            // The trackbar's Value is bound directly to UpdateFanSpeed. WinForms reads the source
            // value when the binding is added and writes the trackbar back to the view model
            // whenever Value changes.
            this.trackBarFan.DataBindings.Add("Value",vm,"UpdateFanSpeed",false,DataSourceUpdateMode.OnPropertyChanged);

        }

    }
}

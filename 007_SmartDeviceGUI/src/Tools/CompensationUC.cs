/*
 * Shows a temperature compensation panel where the user picks rate and time correction standards,
 * a correction temperature with its unit and a correction factor, then returns the result to a
 * FormBatteryViewModel. The constructor reads the outer view model into a local
 * CompensationSettings, which a CompensationViewModel wraps. BindToLocalModel links control events
 * to that view model in one direction. In the other direction it routes the view model's
 * PropertyChanged notifications, by property name, back to the controls. OK copies Settings into
 * the outer view model while Cancel copies nothing; both then raise SendCancelation and drop the
 * outer view model reference. Left and Right arrows move focus in tab order, and Enter changes the
 * value of the focused control.
 */
#region

using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using SmartDeviceGUI.ViewModel;
using LogicPart.Model;
using SmartDeviceGUI.Controls;
using Evlevex;

#endregion

namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// The constructor and the handlers in this class write to Settings directly, while the
    /// controls follow CompViewModel, which is constructed over that same Settings instance.
    /// </summary>
    public class CompensationUC : System.Windows.Forms.UserControl
    {

        #region Privat declarations
        // ====================================================================================================

        private CompensationSettings Settings;
        /// <summary>
        /// Created from Settings in the constructor; its PropertyChanged notifications are what p
        /// receives, and every p handler reads its value back from here rather than from the event.
        /// </summary>
        private CompensationViewModel CompViewModel;
        /// <summary>
        /// The outer view model: read once in the constructor to seed Settings, written by
        /// btnOk_Click, and set to null by UnBindFromViewModel after either button is pressed.
        /// </summary>
        private FormBatteryViewModel VM;
        private CultureInfo SetCulture;
        /// <summary>
        /// Backing delegate for SendCancelation; OnSendCancelation invokes it only when at least
        /// one handler is attached.
        /// </summary>
        private System.ComponentModel.CancelEventHandler er;
        /// <summary>
        /// Recorded in the constructor; when both correction rows are hidden, btnOk is hidden as
        /// well and btnStop is moved to this point, so the remaining button takes the OK slot.
        /// </summary>
        private Point btnOk_Pos;
        private Point btn_Stop_Pos;

        public event System.ComponentModel.CancelEventHandler SendCancelation
        {
            // Synchronized accessors lock on this instance, so adding and removing handlers from
            // different threads cannot lose an update to er.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                er += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                er -= value;
            }
        }

        #region Viewmodel text
        // ----------------------------------------------------------------------------------------------------

        // Texts are localized in Localize()
        static private string TEMP_COMPENSATION_HDR = "Temperature Compensation";
        static private string RATE_STANDARD_LBL = "Rate Correction";
        static private string TIME_STANDARD_LBL = "Time Correction";
        static private string RATE_CORR_TEMP_LBL = "Temperature";
        static private string RATE_CORR_CORRECTION_FACTOR_LBL = "Correction Factor";
        /// <summary>
        /// Passed on to CompensationSettings.SetManualMetodName by SetControlTexts, so the
        /// localized form reaches the settings class too.
        /// </summary>
        static private string CORRECTION_METHOD_MANUAL = "Manual";

        // ----------------------------------------------------------------------------------------------------
        #endregion Viewmodel text

        #region PropertyChanged handlers
        // ----------------------------------------------------------------------------------------------------

        // General handlers for when a property changes
        private HashedPropertyChanged mvp = new HashedPropertyChanged();
        /// <summary>
        /// p["Name"] collects handlers per property name, and Push, subscribed to
        /// CompViewModel.PropertyChanged, runs those registered under the event's name; several
        /// handlers can share one name, e.g. RateCorrectionEnabled drives the activation box, its
        /// label and its combo box.
        /// </summary>
        private HashedPropertyChanged p = new HashedPropertyChanged();

        // ----------------------------------------------------------------------------------------------------
        #endregion PropertyChanged handlers
        #endregion Privat members
        // ====================================================================================================

        #region Private methods
        // ====================================================================================================

        public CompensationUC(FormBatteryViewModel vm)
        {
            // Order matters: the controls must exist before texts are set and positions captured,
            // and Settings must exist before the combo boxes are filled, because InitCmbStandard
            // asks it for item strings.
            this.VM = vm;

            InitializeComponent();

            this.SetControlTexts();
            this.lblFormula.Visible = false;

            // Grab their locations when the screen is initiated
            this.btnOk_Pos = btnOk.Location;
            this.btn_Stop_Pos = btnStop.Location;

            this.Settings = new CompensationSettings();
            CompViewModel = new CompensationViewModel(this.Settings);

            this.SetCulture = FormBatteryView.ActualCultureInfo;

            // InitCmbTempUnit selects index 0, which raises cmbTempUnit_SelectedIndexChanged now
            // that Settings exists, so the temperature box starts with the Celsius range of 0 to
            // 50.
            this.InitCmbTempUnit();
            this.InitCmbStandard();

            // BindToLocalModel ends with a Push carrying a null property name, so the controls
            // take CompViewModel's state as it is here, before the values from vm below are
            // written into Settings.
            this.BindToLocalModel();   // Bind this to localModel and CompViewModel

            this.SetHighLightColorToNumericFields();

            // The total test time is taken from EltatixLogic, not from a property of vm itself.
            Settings.TestTime = vm.EltatixLogic.TestTimeTotal;
            string UT=vm.TempUnit;
            // Any unit other than exactly "C" or "F" falls back to Celsius; the comparison is
            // case-sensitive, so "c" also ends up as "C".
            if (UT.Equals("C") || UT.Equals("F"))
                Settings.TempUnit = UT;
            else
                Settings.TempUnit = "C";
            // Setting index 1 raises cmbTempUnit_SelectedIndexChanged, which switches the
            // temperature box to the Fahrenheit range and writes "F" back to Settings; for "C" the
            // index is already 0 and no event fires.
            cmbTempUnit.SelectedIndex = (Settings.TempUnit == "C") ? 0 : 1;
            
            // Rate correction is offered only while vm is not stopped. Time correction is offered
            // when vm enables the rate compensation button, or after a stop when the chosen method
            // is not a rate method; e.g. stopped with a time method gives rate hidden and time
            // shown.
            Settings.RateCorrectionVisible = !vm.Stopped;
            Settings.TimeCorrectionVisible = vm.RateCompensationButtonEnabled || (vm.Stopped && !CompensationSettings.IsRateCorrectionMethod(vm.CorrectionMethod));

            // The temperature is copied only when EltatixLogic has a reading. Otherwise the box
            // keeps its designer value of 0.
            if (vm.EltatixLogic.Temperature != null)
            {
                // EltatixLogic.Temperature is only tested for null; the value itself comes from
                // vm.TemperatureValue, cast to decimal, and the same number goes to Settings and
                // to the box.
                Settings.CorrectionTemperatureValue = (decimal)vm.TemperatureValue;
                this.tboxCorrectionTemperature.Value = (decimal)vm.TemperatureValue;
            }

            // A row is enabled only when vm's method is of that row's kind and the row is visible.
            // Time correction is also kept off while time correction after the test is enabled,
            // and in that case the method itself is reset to None below.
            Settings.RateCorrectionEnabled = CompensationSettings.IsRateCorrectionMethod(vm.CorrectionMethod) && Settings.RateCorrectionVisible;
            Settings.TimeCorrectionEnabled = CompensationSettings.IsTimeCorrectionMethod(vm.CorrectionMethod) && Settings.TimeCorrectionVisible && !vm.TimeCorrectionAfterTestEnabled;

            if (vm.TimeCorrectionAfterTestEnabled)
                Settings.CorrectionMethod = MethodSettings.CorrectionType.None;
            else
                Settings.CorrectionMethod = vm.CorrectionMethod;

            // For the two manual methods, a stored factor below the minimum counts as not set.
            // The field then shows "--" and OK stays disabled until a valid factor is produced.
            if (Settings.CorrectionMethod == MethodSettings.CorrectionType.Rate_Manual ||
                Settings.CorrectionMethod == MethodSettings.CorrectionType.Time_Manual)
            {
                // Example: a stored factor below MinValueCorrectionFactor leaves the field at "--"
                // and OK disabled; a factor at or above the minimum is copied as decimal and
                // marked initialized.
                if (vm.CorrectionFactor < Settings.MinValueCorrectionFactor)
                {
                    this.tboxCompensationFactor.Text = "--";
                    Settings.CorrectionFactorInitialized = false;
                    this.btnOk.Enabled = false;
                }
                else
                {
                    this.Settings.CorrectionFactorValue = (decimal)vm.CorrectionFactor;
                    Settings.CorrectionFactorInitialized = true;
                }
            }
        }


        // Set item lists corresponding to prompt. Items can be added later due to culture change
        private void InitCmbStandard()
        {
            // Clearing first lets this run again without duplicating items. Rate items are added
            // as Std60, Std80, Std81 and time items as _UsNone, _DinNone, Din38404, API1584_1985;
            // the Enter handlers step by these indexes and the SelectedRateStd and SelectedTimeStd
            // bindings match them by string.
            this.cmbRateStandard.Items.Clear();
            this.cmbRateStandard.Items.Add(Settings.RateStdString(CompensationSettings.RateStd.Std60));
            this.cmbRateStandard.Items.Add(Settings.RateStdString(CompensationSettings.RateStd.Std80));
            this.cmbRateStandard.Items.Add(Settings.RateStdString(CompensationSettings.RateStd.Std81));
            this.cmbRateStandard.SelectedIndex = 0;

            this.cmbTimeStandard.Items.Clear();
            this.cmbTimeStandard.Items.Add(Settings.TimeStdString(CompensationSettings.TimeStd._UsNone));
            this.cmbTimeStandard.Items.Add(Settings.TimeStdString(CompensationSettings.TimeStd._DinNone));
            this.cmbTimeStandard.Items.Add(Settings.TimeStdString(CompensationSettings.TimeStd.Din38404));
            this.cmbTimeStandard.Items.Add(Settings.TimeStdString(CompensationSettings.TimeStd.API1584_1985));
            this.cmbTimeStandard.SelectedIndex = 0;
        }

        /// <summary>
        /// Item 0 is Celsius and item 1 Fahrenheit; cmbTempUnit_SelectedIndexChanged and the
        /// constructor rely on that order.
        /// </summary>
        private void InitCmbTempUnit()
        {
            cmbTempUnit.Items.Clear();
            cmbTempUnit.Items.Add("°C");
            cmbTempUnit.Items.Add("°F");
            cmbTempUnit.SelectedIndex = 0;
        }

        // Localize constants
        static public void Localize(Localization.Localizer lng)
        {
            // Overwrites static label texts shared by all instances. Instances built after this
            // call get the new texts through SetControlTexts; instances already built keep theirs,
            // because SetControlTexts runs only from the constructor.
            lng.Context = "TEMP COMPENSATION";
            TEMP_COMPENSATION_HDR = lng.GetText("TCF_TEMP_COMPENSATION_HDR", "Temperature Compensation");
            RATE_STANDARD_LBL = lng.GetText("TCF_RATE_CORRECTION_LBL", "Rate Correction");
            TIME_STANDARD_LBL = lng.GetText("TCF_TIME_CORRECTION_LBL", "Time Correction");
            RATE_CORR_TEMP_LBL = lng.GetText("TCF_CORRECTION_TEMPERATURE_LBL", "Temperature");
            RATE_CORR_CORRECTION_FACTOR_LBL = lng.GetText("TCF_CORRECTION_FACTOR_LBL", "Correction Factor");
            CORRECTION_METHOD_MANUAL = lng.GetText("TCF_CORRECTION_METHOD_MANUAL", "Manual");
        }

        private void SetControlTexts()
        {
            // Runs once from the constructor, before InitCmbStandard, so the manual method name is
            // already passed to CompensationSettings when Settings is asked for item strings.
            this.lblHeader.Text = TEMP_COMPENSATION_HDR;

            this.lblRateCorrectionStandard.Text = RATE_STANDARD_LBL;
            this.lblTimeCorrectionStandard.Text = TIME_STANDARD_LBL;
            this.lblCorrectionTemperature.Text = RATE_CORR_TEMP_LBL;
            this.lblCorrectionFactor.Text = RATE_CORR_CORRECTION_FACTOR_LBL;

            // Both user and soft keyboard should have full names
            this.tboxCorrectionTemperature.InternalHeader = RATE_CORR_TEMP_LBL;
            this.tboxCompensationFactor.InternalHeader = RATE_CORR_CORRECTION_FACTOR_LBL;

            CompensationSettings.SetManualMetodName(CORRECTION_METHOD_MANUAL);
        }
        private void SetHighLightColorToNumericFields()
        {
            // Only the temperature box and the two activation boxes get the shared highlight
            // colour; the factor box keeps the black focused border set in InitializeComponent.
            this.tboxCorrectionTemperature.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            this.aboxRateStd.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            this.aboxTimeStd.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
        }

        /* ====================================================================================================
        * CTRL-key  event handlers
        * ==================================================================================================== */

        #region ComboBox key_handlers for XCE7
        // ----------------------------------------------------------------------------------------------------
        // The following events are used to bind Navigation Circle & Center to XCE7-11 combobox-events.

        private void cmbTempUnit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Left and Right move focus to the previous or next control in tab order (tabStopOnly
            // false, nested true, wrap true), so Right on the last control wraps to the first.
            // Enter flips between the two units, 0 to 1 and 1 to 0. Up is marked unhandled, so the
            // combo box applies its own behaviour.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Left:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), false, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Right:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), true, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Enter:

                    if (sender is ComboBox)
                    {
                        e.Handled = true;
                        ComboBox cb = sender as ComboBox;
                        cb.SelectedIndex = (cb.SelectedIndex == 0) ? 1 : 0;
                        cb.Invalidate();
                    }
                    break;
                case System.Windows.Forms.Keys.Up:
                    e.Handled = false;
                    break;
                default:
                    break;
            }


        }

        private void cmbRateStandard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Enter advances one item, and past the last item the index becomes 1; with the three
            // rate items the sequence is 0, 1, 2, 1, 2. Left, Right and Up work as in
            // cmbTempUnit_KeyDown.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Left:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), false, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Right:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), true, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Enter:

                    if (sender is ComboBox)
                    {
                        e.Handled = true;
                        ComboBox cb = sender as ComboBox;
                        int sel=cb.SelectedIndex;
                        sel ++;
                         if (sel>=cb.Items.Count)
                            sel=1;
                        cb.SelectedIndex = sel;
                        cb.Invalidate();
                    }
                    break;
                case System.Windows.Forms.Keys.Up:
                    e.Handled = false;
                    break;
                default:
                    break;
            }
            
        }
        private void cmbTimeStandard_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Same stepping as the rate standard: with the four time items Enter goes 0, 1, 2, 3,
            // then back to 1.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Left:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), false, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Right:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), true, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Enter:

                    if (sender is ComboBox)
                    {
                        e.Handled = true;
                        ComboBox cb = sender as ComboBox;
                        int sel = cb.SelectedIndex;
                        sel++;
                        if (sel >= cb.Items.Count)
                            sel = 1;
                        cb.SelectedIndex = sel;
                        cb.Invalidate();
                    }
                    break;
                case System.Windows.Forms.Keys.Up:
                    e.Handled = false;
                    break;

                default:
                    break;
            }

        }

        // Cirkelpilar som börjar navigera på nya komponenter
        private void childCtrl_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Shared by the activation boxes, both numeric boxes and both buttons. Enter toggles
            // only an ActivationBox, and when the box raises ActivatedChanged the handlers in
            // BindToLocalModel pass the state to CompViewModel; for other senders Enter is left
            // unhandled.
            switch (e.KeyCode)
            {
                case System.Windows.Forms.Keys.Left:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), false, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Right:
                    e.Handled = true;
                    TopLevelControl.SelectNextControl(((Control)sender), true, false, true, true);
                    break;
                case System.Windows.Forms.Keys.Enter:

                    if (sender is ActivationBox)
                    {
                        e.Handled = true;
                        ActivationBox ab = sender as ActivationBox;
                        ab.Activated = !ab.Activated;
                    }

                    break;

                default:
                    break;
            }

        }
        // ----------------------------------------------------------------------------------------------------
        #endregion ComboBox key_handlers
        #endregion Private methods
        // ====================================================================================================
        #region PropertyChanged bindings
        // ====================================================================================================

        public void BindToLocalModel()
        {
            #region Pushbutton Ok
            // ----------------------------------------------------------------------------------------
            this.p["BtnOkEnabled"] += (s, e) =>
            {
                // Each p handler reads the current value from CompViewModel, so it gives the same
                // result whether it runs for its own property or for the null-named push at the
                // end of this method.
                this.btnOk.Enabled = CompViewModel.BtnOkEnabled;
            };
            #endregion Pushbutton Ok

            #region Min Value correction factor
            // ----------------------------------------------------------------------------------------
            this.p["MinValueCorrectionFactor"] += (s, e) =>
            {
                this.tboxCompensationFactor.ValueMin = CompViewModel.MinValueCorrectionFactor;
            };
            #endregion Min Value correction factor

            #region correction factor editable
            // ----------------------------------------------------------------------------------------
            this.p["CorrectionFactorEditable"] += (s, e) =>
            {
                this.tboxCompensationFactor.Enabled = CompViewModel.CorrectionFactorEditable;
            };
            #endregion correction factor editable

            #region Activation boxes
            // ----------------------------------------------------------------------------------------
            this.aboxRateStd.ActivatedChanged += (s, e) =>
            {
                // Control-to-model direction for the activation boxes; the p handlers just below
                // carry the model-to-control direction, making the link two-way.
                this.CompViewModel.RateCorrectionEnabled = aboxRateStd.Activated;
            };

            this.aboxTimeStd.ActivatedChanged += (s, e) =>
            {
                this.CompViewModel.TimeCorrectionEnabled = aboxTimeStd.Activated;
            };

            this.p["RateCorrectionEnabled"] += (s, e) =>
            {
                this.aboxRateStd.Activated = CompViewModel.RateCorrectionEnabled;
            };

            this.p["TimeCorrectionEnabled"] += (s, e) =>
            {
                this.aboxTimeStd.Activated = CompViewModel.TimeCorrectionEnabled;
            };

            this.p["RateCorrectionVisible"] += (s, e) =>
            {
                this.aboxRateStd.Visible = CompViewModel.RateCorrectionVisible;
            };

            this.p["TimeCorrectionVisible"] += (s, e) =>
            {
                this.aboxTimeStd.Visible = CompViewModel.TimeCorrectionVisible;
            };

            // ----------------------------------------------------------------------------------------
            #endregion Activation boxes

            #region Labels
            // ----------------------------------------------------------------------------------------

            this.p["RateCorrectionEnabled"] += (s, e) =>
            {
                this.lblRateCorrectionStandard.Enabled = this.CompViewModel.RateCorrectionEnabled;
            };

            this.p["RateCorrectionEnabled"] += (s, e) =>
            {
                this.cmbRateStandard.Enabled = this.CompViewModel.RateCorrectionEnabled;
            };

            this.p["TimeCorrectionEnabled"] += (s, e) =>
            {
                this.lblTimeCorrectionStandard.Enabled = this.CompViewModel.TimeCorrectionEnabled;
            };

            this.p["TimeCorrectionEnabled"] += (s, e) =>
            {
                this.cmbTimeStandard.Enabled = this.CompViewModel.TimeCorrectionEnabled;
            };

            this.cmbRateStandard.SelectedValueChanged += (s, e) =>
            {
                // The selected item is sent as its display string, so the view model works with
                // the text added in InitCmbStandard, not with an index or enum value.
                CompViewModel.SelectedRateStd = (string)this.cmbRateStandard.SelectedItem;
            };
            this.p["SelectedRateStd"] += (s, e) =>
            {
                this.cmbRateStandard.SelectedItem = CompViewModel.SelectedRateStd;
            };

            this.cmbTimeStandard.SelectedValueChanged += (s, e) =>
            {
                CompViewModel.SelectedTimeStd = (string)this.cmbTimeStandard.SelectedItem;
            };
            this.p["SelectedTimeStd"] += (s, e) =>
            {
                this.cmbTimeStandard.SelectedItem = CompViewModel.SelectedTimeStd;
            };

            // The temperature box reports its text and its numeric value separately, and
            // CompViewModel receives each one; only the text is written back, when
            // CorrectionTemperature changes.
            this.tboxCorrectionTemperature.TextChanged += (s, e) =>
            {
                CompViewModel.CorrectionTemperatureString = this.tboxCorrectionTemperature.Text;
            };

            this.tboxCorrectionTemperature.ValueChanged += (s, e) =>
            {
                CompViewModel.CorrectionTemperatureValue = this.tboxCorrectionTemperature.Value;
            };

            this.p["CorrectionTemperature"] += (s, e) =>
            {
                this.tboxCorrectionTemperature.Text = CompViewModel.CorrectionTemperatureString;
            };

            this.p["CorrectionFactorValue"] += (s, e) =>
            {
                // Together with the ValueChanged handler below, this forms a two-way link for the
                // factor between CompViewModel and the box.
                this.tboxCompensationFactor.Value = CompViewModel.CorrectionFactorValue;
            };
            this.tboxCompensationFactor.ValueChanged += (s, e) =>
            {
                CompViewModel.CorrectionFactorValue = this.tboxCompensationFactor.Value;
            };

            this.p["FieldEnable"] += (s, e) =>
            {
                // FieldEnable gates the temperature box and the unit combo together through two
                // handlers under one name.
                this.tboxCorrectionTemperature.Enabled = CompViewModel.FieldEnable;
            };

            this.p["FieldEnable"] += (s, e) =>
            {
                this.cmbTempUnit.Enabled = CompViewModel.FieldEnable;
            };

            // Set TimeStd to none if time-correction not enabled
            this.p["CorrectionMethod"] += (s, e) =>
            {
                this.cmbTimeStandard.SelectedItem = CompViewModel.SelectedTimeStd;
            };

            this.p["RateCorrectionVisible"] += (s, e) =>
            {
                // OK stays visible while either correction row is visible; the same expression
                // runs for both properties, so the result does not depend on which one changed
                // last.
                this.btnOk.Visible = (CompViewModel.RateCorrectionVisible || CompViewModel.TimeCorrectionVisible);
            };

            this.p["TimeCorrectionVisible"] += (s, e) =>
            {
                this.btnOk.Visible = (CompViewModel.RateCorrectionVisible || CompViewModel.TimeCorrectionVisible);
            };
            this.p["RateCorrectionVisible"] += (s, e) =>
            {
                // With both rows hidden, the handlers above also hide btnOk, and Stop is placed at
                // OK's original point taken from btnOk_Pos; Refresh redraws the control at once.
                if (CompViewModel.RateCorrectionVisible == false && CompViewModel.TimeCorrectionVisible == false)
                {
                    this.btnStop.Location = new Point(this.btnOk_Pos.X, this.btnOk_Pos.Y);
                    this.Refresh();
                }
            };

            this.p["TimeCorrectionVisible"] += (s, e) =>
            {
                if (CompViewModel.RateCorrectionVisible == false && CompViewModel.TimeCorrectionVisible == false)
                {
                    this.btnStop.Location = new Point(this.btnOk_Pos.X, this.btnOk_Pos.Y);
                    this.Refresh();
                }
            };

            // ----------------------------------------------------------------------------------------
            #endregion Labels

            // Connect this.p.Push with CompViewModel.Notify & initialize
            this.CompViewModel.PropertyChanged += this.p.Push;
            // A null property name is the standard PropertyChangedEventArgs way to say all
            // properties changed. It is sent only after every handler above is registered, so the
            // controls can take CompViewModel's current values.
            this.p.Push(this.CompViewModel, new PropertyChangedEventArgs(null));
        }

        // ====================================================================================================
        #endregion PropertyChanged bindings
        #region Public methods
        // ====================================================================================================

        public void BindToViewModel(FormBatteryViewModel vm)
        {
            // Replaces the outer view model that btnOk_Click writes to.
            this.VM = vm;
        }

        public void UnBindFromViewModel()
        {
            // Called at the end of both button handlers, after SendCancelation is raised.
            this.VM = null;
        }

        // ====================================================================================================
        #endregion Public methods
        #region LowLevel CTRL-key  event handlers
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Settings is copied into VM before SendCancelation is raised, so the listener sees
            // the new values. Time correction after the test is switched on exactly when time
            // correction was not chosen here.
            VM.CorrectionMethod = Settings.CorrectionMethod;
            VM.TimeCorrectionAfterTestButtonEnabled = !Settings.TimeCorrectionEnabled;
            VM.TimeCorrectionAfterTestEnabled = !Settings.TimeCorrectionEnabled;
            // Method None sends a factor of 0 regardless of what the factor box holds.
            if (Settings.CorrectionMethod == MethodSettings.CorrectionType.None)
                VM.CorrectionFactor = 0;
            else
                VM.CorrectionFactor = (double)Settings.CorrectionFactorValue;
            VM.TempUnit = Settings.TempUnit;
            // The temperature is copied only when CorrectionTempSet is true; otherwise VM keeps
            // its earlier TemperatureValue.
            if (Settings.CorrectionTempSet)
            {
                VM.TemperatureValue = (double)Settings.CorrectionTemperatureValue;
                {
                    VM.TemperatureValue = (double)Settings.CorrectionTemperatureValue;
                }
            }
            
            // Send cancelation in order for Formbattery to update the viewmodel
            OnSendCancelation(this, new CancelEventArgs(true));

            UnBindFromViewModel();
        }


        /// <summary>
        /// Cancel path: nothing from Settings reaches VM; the event is raised and VM released, as
        /// in the OK path.
        /// </summary>
        private void bntStop_Click(object sender, EventArgs e)
        {
            // Send cancelation in order for Formbattery to update the viewmodel
            OnSendCancelation(this, new CancelEventArgs(true));

            UnBindFromViewModel();
        }

        protected void OnSendCancelation(object sender, CancelEventArgs e)
        {
            // Invoking a delegate with no handlers attached would throw, since er is then null.
            if (er != null)
            {
                er(sender, e);
            }

        }

        #region Temperature
        // ----------------------------------------------------------------------------------------------------

        private void cmbTempUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores changes that arrive before the constructor has created Settings.
            if (Settings != null)
            {
                if (this.cmbTempUnit.SelectedIndex == 1)
                {
                    // Index 1 is Fahrenheit and allows 32 to 122; index 0 is Celsius and allows 0
                    // to 50. The unit is written straight to Settings here, so a unit chosen by
                    // Enter or touch reaches btnOk_Click without going through CompViewModel.
                    this.tboxCorrectionTemperature.ValueMax = 122;
                    this.tboxCorrectionTemperature.ValueMin = 32;
                    Settings.TempUnit = "F";
                }
                else
                {
                    this.tboxCorrectionTemperature.ValueMax = 50;
                    this.tboxCorrectionTemperature.ValueMin = 0;
                    Settings.TempUnit = "C";
                }
             }
        }

        // ----------------------------------------------------------------------------------------------------
        #endregion Temperature
        #endregion

        #region Component Designer generated code
        // ====================================================================================================

        private System.ComponentModel.IContainer components = null;
        private SmartDeviceGUI.Controls.ImageButton btnOk;
        private SmartDeviceGUI.Controls.ImageButton btnStop;
        private System.Windows.Forms.Panel pnlRateCorrection;
        private System.Windows.Forms.Label lblCorrectionFactor;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxCorrectionTemperature;
        private System.Windows.Forms.ComboBox cmbTempUnit;
        private System.Windows.Forms.Label lblCorrectionTemperature;
        private System.Windows.Forms.Label lblRateCorrectionStandard;
        private System.Windows.Forms.ComboBox cmbRateStandard;
        private SmartDeviceGUI.Controls.SpinNumericBox tboxCompensationFactor;
        private System.Windows.Forms.ComboBox cmbTimeStandard;
        private SmartDeviceGUI.Controls.ActivationBox aboxTimeStd;
        private System.Windows.Forms.Label lblTimeCorrectionStandard;
        private SmartDeviceGUI.Controls.ActivationBox aboxRateStd;
        private System.Windows.Forms.Label lblFormula;
        private SmartDeviceGUI.Controls.TextGradientDisplay lblHeader;

        /// <summary>
        /// Disposes the designer component container when managed resources are released; child
        /// controls are released through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the panel holds the rate, time, temperature and factor rows, with
        /// both buttons and the docked header outside it. Tab indexes 1 to 9 run rate combo, rate
        /// box, time combo, time box, temperature, unit, factor, Stop, OK, which sets the order the
        /// Left and Right handlers follow. Each combo box gets its own key handler, the other
        /// focusable controls use childCtrl_KeyDown, and cmbTempUnit also hooks
        /// SelectedIndexChanged here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlRateCorrection = new System.Windows.Forms.Panel();
            this.lblFormula = new System.Windows.Forms.Label();
            this.aboxTimeStd = new SmartDeviceGUI.Controls.ActivationBox();
            this.lblTimeCorrectionStandard = new System.Windows.Forms.Label();
            this.aboxRateStd = new SmartDeviceGUI.Controls.ActivationBox();
            this.cmbTimeStandard = new System.Windows.Forms.ComboBox();
            this.tboxCompensationFactor = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblRateCorrectionStandard = new System.Windows.Forms.Label();
            this.cmbRateStandard = new System.Windows.Forms.ComboBox();
            this.lblCorrectionFactor = new System.Windows.Forms.Label();
            this.tboxCorrectionTemperature = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.cmbTempUnit = new System.Windows.Forms.ComboBox();
            this.lblCorrectionTemperature = new System.Windows.Forms.Label();
            this.btnOk = new SmartDeviceGUI.Controls.ImageButton();
            this.btnStop = new SmartDeviceGUI.Controls.ImageButton();
            this.lblHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.pnlRateCorrection.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlRateCorrection
            // 
            this.pnlRateCorrection.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.pnlRateCorrection.Controls.Add(this.lblFormula);
            this.pnlRateCorrection.Controls.Add(this.aboxTimeStd);
            this.pnlRateCorrection.Controls.Add(this.lblTimeCorrectionStandard);
            this.pnlRateCorrection.Controls.Add(this.aboxRateStd);
            this.pnlRateCorrection.Controls.Add(this.cmbTimeStandard);
            this.pnlRateCorrection.Controls.Add(this.tboxCompensationFactor);
            this.pnlRateCorrection.Controls.Add(this.lblRateCorrectionStandard);
            this.pnlRateCorrection.Controls.Add(this.cmbRateStandard);
            this.pnlRateCorrection.Controls.Add(this.lblCorrectionFactor);
            this.pnlRateCorrection.Controls.Add(this.tboxCorrectionTemperature);
            this.pnlRateCorrection.Controls.Add(this.cmbTempUnit);
            this.pnlRateCorrection.Controls.Add(this.lblCorrectionTemperature);
            this.pnlRateCorrection.Location = new System.Drawing.Point(0, 33);
            this.pnlRateCorrection.Name = "pnlRateCorrection";
            this.pnlRateCorrection.Size = new System.Drawing.Size(659, 215);
            // 
            // lblFormula
            // 
            this.lblFormula.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.lblFormula.Location = new System.Drawing.Point(399, 157);
            this.lblFormula.Name = "lblFormula";
            this.lblFormula.Size = new System.Drawing.Size(225, 26);
            this.lblFormula.Text = "()";
            // 
            // aboxTimeStd
            // 
            this.aboxTimeStd.Activated = false;
            this.aboxTimeStd.ActiveColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.aboxTimeStd.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.aboxTimeStd.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxTimeStd.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxTimeStd.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxTimeStd.Location = new System.Drawing.Point(563, 62);
            this.aboxTimeStd.MouseDownColor = System.Drawing.Color.FromArgb(187, 224, 255);
            this.aboxTimeStd.Name = "aboxTimeStd";
            this.aboxTimeStd.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxTimeStd.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxTimeStd.Size = new System.Drawing.Size(58, 38);
            this.aboxTimeStd.TabIndex = 4;
            this.aboxTimeStd.Text = "TimeStd";
            this.aboxTimeStd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
            // 
            // lblTimeCorrectionStandard
            // 
            this.lblTimeCorrectionStandard.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTimeCorrectionStandard.Location = new System.Drawing.Point(62, 68);
            this.lblTimeCorrectionStandard.Name = "lblTimeCorrectionStandard";
            this.lblTimeCorrectionStandard.Size = new System.Drawing.Size(188, 26);
            this.lblTimeCorrectionStandard.Text = "Time Std";
            // 
            // aboxRateStd
            // 
            this.aboxRateStd.Activated = false;
            this.aboxRateStd.ActiveColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.aboxRateStd.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.aboxRateStd.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxRateStd.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxRateStd.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxRateStd.Location = new System.Drawing.Point(563, 17);
            this.aboxRateStd.MouseDownColor = System.Drawing.Color.FromArgb(187, 224, 255);
            this.aboxRateStd.Name = "aboxRateStd";
            this.aboxRateStd.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxRateStd.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxRateStd.Size = new System.Drawing.Size(58, 38);
            this.aboxRateStd.TabIndex = 2;
            this.aboxRateStd.Text = "RateStd";
            this.aboxRateStd.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
            // 
            // cmbTimeStandard
            // 
            this.cmbTimeStandard.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.cmbTimeStandard.Location = new System.Drawing.Point(264, 63);
            this.cmbTimeStandard.Name = "cmbTimeStandard";
            this.cmbTimeStandard.Size = new System.Drawing.Size(271, 31);
            this.cmbTimeStandard.TabIndex = 3;
            this.cmbTimeStandard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTimeStandard_KeyDown);
            // 
            // tboxCompensationFactor
            // 
            this.tboxCompensationFactor.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.tboxCompensationFactor.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxCompensationFactor.Enabled = false;
            this.tboxCompensationFactor.FieldColor = System.Drawing.Color.White;
            this.tboxCompensationFactor.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxCompensationFactor.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxCompensationFactor.InternalHeader = "";
            this.tboxCompensationFactor.Location = new System.Drawing.Point(264, 152);
            this.tboxCompensationFactor.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxCompensationFactor.Name = "tboxCompensationFactor";
            this.tboxCompensationFactor.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxCompensationFactor.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec3;
            this.tboxCompensationFactor.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxCompensationFactor.Precision = 4;
            this.tboxCompensationFactor.Size = new System.Drawing.Size(128, 28);
            this.tboxCompensationFactor.SpinColor = System.Drawing.Color.Yellow;
            this.tboxCompensationFactor.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.tboxCompensationFactor.StepValue = new decimal(new int[] { 1, 0, 0, 196608 });
            this.tboxCompensationFactor.TabIndex = 7;
            this.tboxCompensationFactor.Tag = "";
            this.tboxCompensationFactor.Text = "0.000";
            this.tboxCompensationFactor.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxCompensationFactor.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCompensationFactor.TextMarginBottom = 0;
            this.tboxCompensationFactor.TextMarginLeft = 6;
            this.tboxCompensationFactor.TextMarginRight = 12;
            this.tboxCompensationFactor.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxCompensationFactor.UnitStr = null;
            this.tboxCompensationFactor.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.tboxCompensationFactor.ValueMax = new decimal(new int[] { 20, 0, 0, 65536 });
            this.tboxCompensationFactor.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.tboxCompensationFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
            // 
            // lblRateCorrectionStandard
            // 
            this.lblRateCorrectionStandard.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblRateCorrectionStandard.Location = new System.Drawing.Point(62, 22);
            this.lblRateCorrectionStandard.Name = "lblRateCorrectionStandard";
            this.lblRateCorrectionStandard.Size = new System.Drawing.Size(188, 26);
            this.lblRateCorrectionStandard.Text = "Rate Std";
            // 
            // cmbRateStandard
            // 
            this.cmbRateStandard.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.cmbRateStandard.Location = new System.Drawing.Point(264, 17);
            this.cmbRateStandard.Name = "cmbRateStandard";
            this.cmbRateStandard.Size = new System.Drawing.Size(271, 31);
            this.cmbRateStandard.TabIndex = 1;
            this.cmbRateStandard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbRateStandard_KeyDown);
            // 
            // lblCorrectionFactor
            // 
            this.lblCorrectionFactor.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCorrectionFactor.Location = new System.Drawing.Point(62, 154);
            this.lblCorrectionFactor.Name = "lblCorrectionFactor";
            this.lblCorrectionFactor.Size = new System.Drawing.Size(188, 26);
            this.lblCorrectionFactor.Text = "Correction factor";
            // 
            // tboxCorrectionTemperature
            // 
            this.tboxCorrectionTemperature.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.tboxCorrectionTemperature.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxCorrectionTemperature.FieldColor = System.Drawing.Color.White;
            this.tboxCorrectionTemperature.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxCorrectionTemperature.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.tboxCorrectionTemperature.InternalHeader = "Temperature";
            this.tboxCorrectionTemperature.Location = new System.Drawing.Point(264, 109);
            this.tboxCorrectionTemperature.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxCorrectionTemperature.Name = "tboxCorrectionTemperature";
            this.tboxCorrectionTemperature.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxCorrectionTemperature.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.decNone;
            this.tboxCorrectionTemperature.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxCorrectionTemperature.Precision = 4;
            this.tboxCorrectionTemperature.Size = new System.Drawing.Size(128, 28);
            this.tboxCorrectionTemperature.SpinColor = System.Drawing.Color.Yellow;
            this.tboxCorrectionTemperature.StartValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.tboxCorrectionTemperature.StepValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.tboxCorrectionTemperature.TabIndex = 5;
            this.tboxCorrectionTemperature.Text = "0";
            this.tboxCorrectionTemperature.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxCorrectionTemperature.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCorrectionTemperature.TextMarginBottom = 0;
            this.tboxCorrectionTemperature.TextMarginLeft = 6;
            this.tboxCorrectionTemperature.TextMarginRight = 12;
            this.tboxCorrectionTemperature.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxCorrectionTemperature.UnitStr = "";
            this.tboxCorrectionTemperature.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.tboxCorrectionTemperature.ValueMax = new decimal(new int[] { 50, 0, 0, 0 });
            this.tboxCorrectionTemperature.ValueMin = new decimal(new int[] { 0, 0, 0, 0 });
            this.tboxCorrectionTemperature.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
            // 
            // cmbTempUnit
            // 
            this.cmbTempUnit.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.cmbTempUnit.Location = new System.Drawing.Point(399, 109);
            this.cmbTempUnit.Name = "cmbTempUnit";
            this.cmbTempUnit.Size = new System.Drawing.Size(59, 31);
            this.cmbTempUnit.TabIndex = 6;
            this.cmbTempUnit.SelectedIndexChanged += new System.EventHandler(this.cmbTempUnit_SelectedIndexChanged);
            this.cmbTempUnit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbTempUnit_KeyDown);
            // 
            // lblCorrectionTemperature
            // 
            this.lblCorrectionTemperature.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCorrectionTemperature.Location = new System.Drawing.Point(62, 111);
            this.lblCorrectionTemperature.Name = "lblCorrectionTemperature";
            this.lblCorrectionTemperature.Size = new System.Drawing.Size(188, 26);
            this.lblCorrectionTemperature.Text = "Temperature";
            // 
            // btnOk
            // 
            this.btnOk.Checked = false;
            this.btnOk.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnOk.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnOk.ImageName = "OK_89x44";
            this.btnOk.Location = new System.Drawing.Point(550, 264);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(89, 44);
            this.btnOk.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnOk.TabIndex = 9;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnOk.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
            // 
            // btnStop
            // 
            this.btnStop.Checked = false;
            this.btnStop.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnStop.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnStop.ImageName = "Cancel_89x44";
            this.btnStop.Location = new System.Drawing.Point(453, 264);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(89, 44);
            this.btnStop.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnStop.TabIndex = 8;
            this.btnStop.Click += new System.EventHandler(this.bntStop_Click);
            this.btnStop.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.lblHeader.BackColorGrad = System.Drawing.Color.FromArgb(87, 180, 255);
            this.lblHeader.BorderColor = System.Drawing.Color.White;
            this.lblHeader.BorderOn = false;
            this.lblHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.lblHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.GradientEnabled = false;
            this.lblHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.lblHeader.Location = new System.Drawing.Point(0, 0);
            this.lblHeader.MMouseDownEnabled = false;
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(659, 29);
            this.lblHeader.TabIndex = 144;
            this.lblHeader.Text = "Time Correction";
            this.lblHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.lblHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.lblHeader.TextMarginLeft = 4;
            this.lblHeader.TextMarginRight = 0;
            // 
            // CompensationUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.pnlRateCorrection);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnStop);
            this.Name = "CompensationUC";
            this.Size = new System.Drawing.Size(659, 320);
            this.pnlRateCorrection.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        // ====================================================================================================
        #endregion Component Designer generated code
    }
}

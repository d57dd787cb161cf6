/*
 * Shows a temperature-compensation panel where the operator picks a correction method,
 * temperature, rated time and correction factor for a battery test, and copies the result into
 * FormBatteryViewModel. The constructor fills a local CompensationSettings from the outer view
 * model and wraps it in a CompensationViewModel. BindToLocalModel then links the two ways:
 * property-change notifications update the controls, and control events update the view model.
 * Values are written to the outer view model only when OK passes verifyFields. OK and Cancel both
 * raise SendCancelation and then drop the VM reference, while key handlers let Left and Right move
 * focus and Enter toggle or cycle the focused field.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.ComponentModel;
using SmartDeviceGUI.ViewModel;
using SmartDeviceGUI.Controls;
using LogicPart.Model;
namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// Edits a private CompensationSettings instead of the outer view model, so Cancel leaves
    /// FormBatteryViewModel as it was; only btnOk_Click copies values back.
    /// </summary>
    public class CompensationUCExtended : UserControl
    {
        #region Declarations

        /// <summary>
        /// CompViewModel is built on this same instance, and btnOk_Click reads its final values
        /// from here rather than from CompViewModel.
        /// </summary>
        private CompensationSettings Settings;
        private CompensationViewModel CompViewModel;
        /// <summary>
        /// Outer view model: the source of the initial values in the constructor and the target of
        /// btnOk_Click; UnBindFromViewModel sets it to null.
        /// </summary>
        private FormBatteryViewModel VM;

        /// <summary>
        /// Static so Localize can replace them for the whole type; SetControlTexts copies them once
        /// in the constructor, so Localize must run before an instance is built for its texts to
        /// appear.
        /// </summary>
        static string TEMP_COMPENSATION_HDR = "Temperature Compensation";
        static string RATE_STANDARD_LBL = "Rate Correction";
        static string TIME_STANDARD_LBL = "Time Correction";
        static string CAPACITY_PERCENT_CORR_LBL = "% Capacity Corr.";
        static string RATE_CORR_TEMP_LBL = "Temperature";

        static string RATE_CORR_CORRECTION_FACTOR_LBL = "Correction Factor";

        static string NOMINAL_TIME_LBL = "Rated Time";
        static string CORRECTION_METHOD_MANUAL = "Manual";

        #region Events

        /// <summary>
        /// Raised by both OK and Cancel; add and remove are synchronized, so concurrent
        /// subscriptions cannot lose each other's handlers on the shared cp delegate.
        /// </summary>
        public event CancelEventHandler SendCancelation
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                cp += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                cp -= value;
            }
        }

        #endregion // Events

        private CancelEventHandler cp;
        private CultureInfo SetCulture;
        private Controls.ImageButton btnOk;
        private Controls.ImageButton btnStop;
        /// <summary>
        /// Design-time button positions captured in the constructor; the visibility handlers move
        /// btnStop into btnOk_Pos when OK is hidden and back to btn_Stop_Pos otherwise.
        /// </summary>
        private Point btnOk_Pos;
        private Point btn_Stop_Pos;

        private Panel pnlRateCorrection;
        private Label lblCorrectionFactor;
        private SpinNumericBox tboxCorrectionTemperature;
        private ComboBox cmbTempUnit;
		private Label lblCorrectionTemperature;
		private Label lblRateCorrectionStandard;
		private ComboBox cmbRateStandard;
        private SpinNumericBox tboxCompensationFactor;
        private ComboBox cmbTimeStandard;
        private ActivationBox aboxTimeStd;
        private Label lblTimeCorrectionStandard;
        private ActivationBox aboxRateStd;
		private Label lblFormula;
        private TextGradientDisplay lblHeader;
        private Label lblNominalTime;
		private SpinNumericBox nboxNominalTime;
		private Label lblTimeFormat;

		private Evlevex.HashedPropertyChanged mvp = new Evlevex.HashedPropertyChanged();
		#endregion // Declarations

		#region Constructor

		/// <summary>
		/// Order matters: the controls must exist before SetControlTexts, Settings must exist
		/// before InitCmbTempUnit triggers cmbTempUnit_SelectedIndexChanged, and the combos must be
		/// filled before BindToLocalModel's first push selects items in them.
		/// </summary>
		public CompensationUCExtended(FormBatteryViewModel vm)
        {
            VM = vm;

            InitializeComponent();
            SetControlTexts();
            lblFormula.Visible = false;
            btnOk_Pos = btnOk.Location;
            btn_Stop_Pos = btnStop.Location;
            Settings = new CompensationSettings();
            CompViewModel = new CompensationViewModel(this.Settings);
            SetCulture = FormBatteryView.ActualCultureInfo;
            InitCmbTempUnit(); 
            InitCmbStandard();
            BindToLocalModel();
            SetHighLightColorToNumericFields();

            Settings.TestTime = vm.EltatixLogic.TestTimeTotal;

			string tempUnitTmp = vm.TempUnit;
			// Only the exact strings "C" and "F" are accepted, so "c" or any other unit falls back
			// to Celsius.
			if (tempUnitTmp.Equals("C") || tempUnitTmp.Equals("F"))
				Settings.TempUnit = tempUnitTmp;
			else
				Settings.TempUnit = "C";
			// Index 0 is °C and 1 is °F, matching InitCmbTempUnit; moving to 1 fires
			// cmbTempUnit_SelectedIndexChanged, which switches the temperature range to 32–122.
			cmbTempUnit.SelectedIndex = Settings.TempUnit == "C" ? 0 : 1;
			// Rate correction is offered only while the test has not stopped.
			Settings.RateCorrectionVisible = (!vm.Stopped);
			// Example: a stopped test with a time method gives true; a stopped test with a rate
			// method gives true only if the rate-compensation button is enabled.
			Settings.TimeCorrectionVisible = vm.RateCompensationButtonEnabled || (vm.Stopped && !CompensationSettings.IsRateCorrectionMethod(vm.CorrectionMethod));
			// Without a measured temperature the field keeps its design value of 0.
			if(VM.EltatixLogic.Temperature.HasValue) {
				Settings.CorrectionTemperatureValue = (Decimal)vm.TemperatureValue;       // Default = test temp
				tboxCorrectionTemperature.Value = (Decimal)vm.TemperatureValue;
			}
			
			object nominalTimeTmp = VM.EltatixLogic.NominalTime;
            TimeSpan nominalDurationTmp = vm.NominalDuration;
			Settings.NominalDuration = nominalDurationTmp;
			nboxNominalTime.TimeSpanValue = nominalDurationTmp;
			// A kind is enabled only when the method is of that kind and the kind is visible; a
			// rate method on a stopped test is therefore disabled.
			Settings.RateCorrectionEnabled = CompensationSettings.IsRateCorrectionMethod(vm.CorrectionMethod) && Settings.RateCorrectionVisible;
			Settings.TimeCorrectionAfterTestEnabled = CompensationSettings.IsTimeCorrectionMethod(vm.CorrectionMethod) && Settings.TimeCorrectionVisible;
			Settings.CorrectionMethod = vm.CorrectionMethod;

			// For manual methods a stored factor below MinValueCorrectionFactor counts as not
			// entered: the field shows "--", which verifyFields treats as missing, and OK starts
			// disabled.
			if (Settings.CorrectionMethod == MethodSettings.CorrectionType.Rate_Manual ||
				Settings.CorrectionMethod == MethodSettings.CorrectionType.Time_Manual) {
				if (vm.CorrectionFactor < Settings.MinValueCorrectionFactor) {
					tboxCompensationFactor.Text = "--";
					Settings.CorrectionFactorInitialized = false;
					btnOk.Enabled = false;
				}
				else {
					Settings.CorrectionFactorValue = (Decimal)vm.CorrectionFactor;
					Settings.CorrectionFactorInitialized = true;
				}
			}
			
        }

		/// <summary>
		/// Index 0 of both combos is the NONE entry; the rate combo gets three entries and the time
		/// combo two, and the Enter-key cycling in their KeyDown handlers depends on these counts.
		/// </summary>
		private void InitCmbStandard()
		{
			cmbRateStandard.Items.Clear();
			cmbRateStandard.Items.Add(Settings.RateStdString(CompensationSettings.RateStandard.NONE));
			cmbRateStandard.Items.Add(Settings.RateStdString(CompensationSettings.RateStandard.NEW_CORR_FACT));
			cmbRateStandard.Items.Add(Settings.RateStdString(CompensationSettings.RateStandard.LAST_CORR_FACT));
			cmbRateStandard.SelectedIndex = 0;
			cmbTimeStandard.Items.Clear();
			cmbTimeStandard.Items.Add(Settings.TimeStdString(CompensationSettings.TimeStandard.NONE));
			cmbTimeStandard.Items.Add(Settings.TimeStdString(CompensationSettings.TimeStandard.NEW_CORR_FACT));
			cmbTimeStandard.SelectedIndex = 0;
		}

		/// <summary>
		/// Setting index 0 raises SelectedIndexChanged, which applies the 0–50 Celsius range
		/// because Settings already exists at this point.
		/// </summary>
		private void InitCmbTempUnit()
		{
			cmbTempUnit.Items.Clear();
			cmbTempUnit.Items.Add("°C");
			cmbTempUnit.Items.Add("°F");
			cmbTempUnit.SelectedIndex = 0;       // Default = °C
		}
		#endregion // Constructor

		#region Localization

		/// <summary>
		/// Replaces the static texts from the TEMP COMPENSATION context, each with an English
		/// fallback; instances built earlier keep the texts they copied.
		/// </summary>
		public static void Localize(Localization.Localizer lng)
        {
            lng.Context = "TEMP COMPENSATION";
			
			TEMP_COMPENSATION_HDR = lng.GetText("TCF_TEMP_COMPENSATION_HDR", "Temperature Compensation");
			RATE_STANDARD_LBL = lng.GetText("TCF_RATE_CORRECTION_LBL", "Rate Correction");
			CAPACITY_PERCENT_CORR_LBL = lng.GetText("TCF_CAPACITY_PERCENT_CORR_LBL", "% Capacity corr.");
			RATE_CORR_TEMP_LBL = lng.GetText("TCF_CORRECTION_TEMPERATURE_LBL", "Temperature");
			RATE_CORR_CORRECTION_FACTOR_LBL = lng.GetText("TCF_CORRECTION_FACTOR_LBL", "Correction Factor");
			CORRECTION_METHOD_MANUAL = lng.GetText("TCF_CORRECTION_METHOD_MANUAL", "Manual");
            NOMINAL_TIME_LBL = lng.GetText("MF_RESULT_NOMINAL_TIME_LBL", "Rated Time");
        }
        #endregion // Localization

        #region Private methods

		/// <summary>
		/// The percent-capacity text goes to the time-correction label, and the localized manual
		/// name is passed to CompensationSettings through its static setter.
		/// </summary>
		private void SetControlTexts()
        {
			lblHeader.Text = TEMP_COMPENSATION_HDR;
			lblRateCorrectionStandard.Text = RATE_STANDARD_LBL; 
			lblTimeCorrectionStandard.Text = CAPACITY_PERCENT_CORR_LBL;
			lblCorrectionTemperature.Text = RATE_CORR_TEMP_LBL;
			lblCorrectionFactor.Text = RATE_CORR_CORRECTION_FACTOR_LBL;
			tboxCorrectionTemperature.InternalHeader = RATE_CORR_TEMP_LBL;
            tboxCompensationFactor.InternalHeader = RATE_CORR_CORRECTION_FACTOR_LBL;
            lblNominalTime.Text = NOMINAL_TIME_LBL;
			CompensationSettings.SetManualMetodName(CORRECTION_METHOD_MANUAL);
		}

		/// <summary>
		/// Only the temperature field and the two activation boxes get the highlight border; the
		/// other numeric fields keep the black focused border set in the designer.
		/// </summary>
		private void SetHighLightColorToNumericFields()
		{
			// Color used is similar to Focused cite style
			tboxCorrectionTemperature.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
			aboxRateStd.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
			aboxTimeStd.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;		
		}

		/// <summary>
		/// Routes CompViewModel's PropertyChanged to handlers registered per property name; several
		/// handlers can share one name, as TimeCorrectionAfterTestEnabled does below.
		/// </summary>
		Evlevex.HashedPropertyChanged p = new Evlevex.HashedPropertyChanged();
        /// <summary>
        /// Registers view-model-to-control handlers on p and control-to-view-model handlers on the
        /// controls. It then connects p to CompViewModel and pushes one notification with a null
        /// name, the PropertyChanged convention for all properties, so the controls take their
        /// first state from the view model; that push must come after every registration.
        /// </summary>
        public void BindToLocalModel()
        {
            p["BtnOkEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { btnOk.Enabled = CompViewModel.BtnOkEnabled; });
            p["MinValueCorrectionFactor"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { tboxCompensationFactor.ValueMin = CompViewModel.MinValueCorrectionFactor; });
            p["CorrectionFactorEditable"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { tboxCompensationFactor.Enabled = CompViewModel.CorrectionFactorEditable; });
            // User toggles flow into the view model here, and the RateCorrectionEnabled and
            // TimeCorrectionAfterTestEnabled handlers below write the view model back into the
            // boxes.
            aboxRateStd.ActivatedChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.RateCorrectionEnabled = this.aboxRateStd.Activated; });
            aboxTimeStd.ActivatedChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.TimeCorrectionAfterTestEnabled = this.aboxTimeStd.Activated; });
            p["RateCorrectionEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { aboxRateStd.Activated = CompViewModel.RateCorrectionEnabled; });
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { aboxTimeStd.Activated = CompViewModel.TimeCorrectionAfterTestEnabled; });
            p["RateCorrectionVisible"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { aboxRateStd.Visible = CompViewModel.RateCorrectionVisible; });
            p["TimeCorrectionVisible"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { aboxTimeStd.Visible = CompViewModel.TimeCorrectionVisible; });

            // The rate label and combo follow the same enabled flag as the rate activation box.
            p["RateCorrectionEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { lblRateCorrectionStandard.Enabled = CompViewModel.RateCorrectionEnabled; });
            p["RateCorrectionEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { cmbRateStandard.Enabled = CompViewModel.RateCorrectionEnabled; });

            // Disabling time correction also greys out the rated-time row and the temperature
            // label.
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { lblTimeCorrectionStandard.Enabled = CompViewModel.TimeCorrectionAfterTestEnabled; });
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { cmbTimeStandard.Enabled = CompViewModel.TimeCorrectionAfterTestEnabled; });
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { lblNominalTime.Enabled = CompViewModel.TimeCorrectionAfterTestEnabled; });
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { nboxNominalTime.Enabled = CompViewModel.TimeCorrectionAfterTestEnabled; });
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { lblTimeFormat.Enabled = CompViewModel.TimeCorrectionAfterTestEnabled; });
            p["TimeCorrectionAfterTestEnabled"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { lblCorrectionTemperature.Enabled = CompViewModel.TimeCorrectionAfterTestEnabled; });

            // Combo items are the display strings from RateStdString and TimeStdString, so
            // selections move between combo and view model as those strings.
            cmbRateStandard.SelectedValueChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.SelectedRateStd = (string)cmbRateStandard.SelectedItem; });
            p["SelectedRateStd"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { cmbRateStandard.SelectedItem = CompViewModel.SelectedRateStd; });
            cmbTimeStandard.SelectedValueChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.SelectedTimeStd = (string)cmbTimeStandard.SelectedItem; });
            p["SelectedTimeStd"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { cmbTimeStandard.SelectedItem = CompViewModel.SelectedTimeStd; });

            // The view model receives both the typed text and the numeric value of the temperature
            // field.
            tboxCorrectionTemperature.TextChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.CorrectionTemperatureString = tboxCorrectionTemperature.Text; });
            tboxCorrectionTemperature.ValueChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.CorrectionTemperatureValue = tboxCorrectionTemperature.Value; });
            p["CorrectionTemperature"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { tboxCorrectionTemperature.Text = CompViewModel.CorrectionTemperatureString; });

            p["NominalDuration"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { nboxNominalTime.TimeSpanValue = CompViewModel.NominalDuration; });
            nboxNominalTime.TimeSpanValueChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.NominalDuration = nboxNominalTime.TimeSpanValue; });

            p["CorrectionFactorValue"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { tboxCompensationFactor.Value = CompViewModel.CorrectionFactorValue; });
            // A zero factor shows "--" instead of a number, which verifyFields treats as missing
            // for manual methods.
            if (Settings.CorrectionFactorValue == 0)
                tboxCompensationFactor.Text = "--";
            tboxCompensationFactor.ValueChanged += new EventHandler(delegate(object s, EventArgs e) { CompViewModel.CorrectionFactorValue = tboxCompensationFactor.Value; });

            // The temperature value and its unit are enabled and disabled together.
            p["FieldEnable"] += new PropertyChangedEventHandler(delegate (object s, PropertyChangedEventArgs e) { tboxCorrectionTemperature.Enabled = CompViewModel.FieldEnable; });
            p["FieldEnable"] += new PropertyChangedEventHandler(delegate (object s, PropertyChangedEventArgs e) { cmbTempUnit.Enabled = CompViewModel.FieldEnable; });

            // A change of method reselects the time combo from SelectedTimeStd.
            p["CorrectionMethod"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { cmbTimeStandard.SelectedItem = CompViewModel.SelectedTimeStd; });
            // OK is shown when at least one correction kind is visible.
            p["RateCorrectionVisible"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { btnOk.Visible = CompViewModel.RateCorrectionVisible || CompViewModel.TimeCorrectionVisible; });
            p["TimeCorrectionVisible"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { btnOk.Visible = CompViewModel.RateCorrectionVisible || CompViewModel.TimeCorrectionVisible; });
            // When both kinds are hidden, Cancel takes OK's original position; the same handler is
            // registered under both names because either flag can change.
            p["RateCorrectionVisible"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { if ((CompViewModel.RateCorrectionVisible == false) && (CompViewModel.TimeCorrectionVisible == false)) btnStop.Location = new Point(btnOk_Pos.X, btnOk_Pos.Y); else btnStop.Location = btn_Stop_Pos; this.Refresh(); });
            p["TimeCorrectionVisible"] += new PropertyChangedEventHandler(delegate(object s, PropertyChangedEventArgs e) { if ((CompViewModel.RateCorrectionVisible == false) && (CompViewModel.TimeCorrectionVisible == false)) btnStop.Location = new Point(btnOk_Pos.X, btnOk_Pos.Y); else btnStop.Location = btn_Stop_Pos; this.Refresh(); });

            CompViewModel.PropertyChanged += p.Push;
            p.Push(CompViewModel, new PropertyChangedEventArgs(null));
        }

		// Use BindToViewModel to get access to FormBatteryViewModel
		public void BindToViewModel(FormBatteryViewModel vm)
        {
            VM = vm;
		}

		public void UnBindFromViewModel()
		{
			// After this, btnOk_Click needs BindToViewModel to have set VM again.
			VM = null;
		}
		#endregion // Private methods
		#region Control event handlers

        private void btnOk_Click(object sender, EventArgs e)
        {
			// Nothing is written to the test unless the rated time and the temperature, and for a
			// manual method the factor, are filled in.
			if (!verifyFields()) {
				return;
			}

			// Values are taken from Settings, which the bindings keep in step with the controls,
			// not read from the controls directly.
			VM.NominalDuration = Settings.NominalDuration;

			VM.CorrectionMethod = Settings.CorrectionMethod;
            VM.TimeCorrectionAfterTestEnabled = Settings.TimeCorrectionAfterTestEnabled;
			VM.TempUnit = Settings.TempUnit;
			if (Settings.CorrectionTempSet) {
				VM.TemperatureValue = (double)Settings.CorrectionTemperatureValue;
				VM.TemperatureValue = (double)Settings.CorrectionTemperatureValue;
			}
            // With no method, the factor written back is 0 whatever the field shows.
            if (Settings.CorrectionMethod == MethodSettings.CorrectionType.None)
                VM.CorrectionFactor = 0;
            else
			    VM.CorrectionFactor = (double)Settings.CorrectionFactorValue;
			// Cancel is set to true for OK and for Cancel alike, so subscribers cannot tell the
			// two buttons apart from the event arguments.
			OnSendCancelation(this, new CancelEventArgs(true));
            UnBindFromViewModel();
        }

		/// <summary>
		/// OK is disabled when the rated time is zero, the temperature shows "--", or a manual
		/// method's factor shows "--", and enabled again otherwise. The result also gates btnOk_Click.
		/// </summary>
		private bool verifyFields() {
			Boolean verify = true;
            // Example: a rated time of 0:00 fails even when the other fields are filled, while a
            // non-manual rate method passes with the factor showing "--".
            if (nboxNominalTime.TimeSpanValue == TimeSpan.Zero || tboxCorrectionTemperature.Text == "--" ||
				((Settings.CorrectionMethod == MethodSettings.CorrectionType.Rate_Manual ||
				  Settings.CorrectionMethod == MethodSettings.CorrectionType.Time_Manual) && tboxCompensationFactor.Text == "--")){
				btnOk.Enabled = false;
				verify = false;
			}
			else {
				btnOk.Enabled = true;
				verify = true;
			}
			return verify;
		}

		/// <summary>
		/// Leaves the outer view model unchanged; it only raises the event and unbinds.
		/// </summary>
		private void bntStop_Click(object sender, EventArgs e){
            
            OnSendCancelation(this, new CancelEventArgs(true));
            UnBindFromViewModel();
        }

        /// <summary>
        /// Calls the subscribers synchronously on the calling thread and does nothing when there
        /// are none.
        /// </summary>
        protected void OnSendCancelation(object sender, CancelEventArgs e)
        {
            if (cp != null)
                cp(sender, e);
        }

		#endregion // Control event handlers

		#region ComboBox events

		/// <summary>
		/// The °F limits 32–122 and the °C limits 0–50 cover the same span, since 0 °C is 32 °F and
		/// 50 °C is 122 °F; this handler does not convert the value already in the field.
		/// </summary>
		private void cmbTempUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips the work if the index changes before the constructor has created Settings.
			if (Settings != null)
			{
				if (cmbTempUnit.SelectedIndex == 1)
				{
					tboxCorrectionTemperature.ValueMax = 122;
					tboxCorrectionTemperature.ValueMin = 32;
					Settings.TempUnit = "F";
				}
				else
				{
					tboxCorrectionTemperature.ValueMax = 50;
					tboxCorrectionTemperature.ValueMin = 0;
					Settings.TempUnit = "C";
				}       
			}
			
		}

		private void cmbTempUnit_KeyDown(object sender, KeyEventArgs e)
		{
			
			// Left and Right move focus backward and forward through all nested controls, ignoring
			// TabStop and wrapping at the ends; Enter toggles between °C and °F.
			switch (e.KeyCode)
			{
				case Keys.Left:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, false, false, true, true);
					break;
				case Keys.Right:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, true, false, true, true);
					break;
				case Keys.Enter:
					if (sender is ComboBox)
					{
						e.Handled = true;
						ComboBox combo = sender as ComboBox;
						combo.SelectedIndex = combo.SelectedIndex == 0 ? 1 : 0;
						combo.Invalidate();
					}
					break;
			}
		}

		private void cmbRateStandard_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, false, false, true, true);
					break;
				case Keys.Right:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, true, false, true, true);
					break;
				case Keys.Enter:
					if (sender is ComboBox)
					{
						e.Handled = true;
						ComboBox combo = sender as ComboBox;
						// Enter steps to the next entry and wraps to index 1, not 0, so NONE is
						// never reached this way: with three items, 2 goes to 1, and 0 goes to 1.
						int index = combo.SelectedIndex + 1;
						if (index >= combo.Items.Count)
							index = 1;
						combo.SelectedIndex = index;
						combo.Invalidate();
					}
					break;
			}
		}

		private void cmbTimeStandard_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, false, false, true, true);
					break;
				case Keys.Right:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, true, false, true, true);
					break;
				case Keys.Enter:
					if (sender is ComboBox)
					{
						e.Handled = true;
						ComboBox combo = sender as ComboBox;
						// With the two entries of the time combo, Enter moves NONE to the other
						// entry and then stays there: 0 goes to 1, and 1 goes to 2, which wraps to
						// 1.
						int index = combo.SelectedIndex + 1;
						if (index >= combo.Items.Count)
							index = 1;
						combo.SelectedIndex = index;
						combo.Invalidate();
					}
					break;
			}
		}
		#endregion // ComboBox events

		#region Child control event handlers

		/// <summary>
		/// Shared by the activation boxes, the temperature and factor fields and both buttons;
		/// Enter flips only an ActivationBox and is left unhandled for every other sender.
		/// </summary>
		private void childCtrl_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, false, false, true, true);
					break;
				case Keys.Right:
					e.Handled = true;
					this.TopLevelControl.SelectNextControl((Control)sender, true, false, true, true);
					break;
				case Keys.Enter:
					if (sender is ActivationBox)
					{
						e.Handled = true;
						ActivationBox actBox = sender as ActivationBox;
						actBox.Activated = !actBox.Activated;
					}
					break;				
			}
		}

		#endregion // Child control event handlers____
		#region Numeric box handling

		/// <summary>
		/// Checks the fields again when focus leaves, so OK's enabled state follows the rated time
		/// as it was edited.
		/// </summary>
		private void nboxNominalTime_LostFocus(object sender, EventArgs e) {
			verifyFields();
		}

		/// <summary>
		/// Same check for the temperature; a field showing "--" disables OK.
		/// </summary>
		private void tboxCorrectionTemperature_LostFocus(object sender, EventArgs e) {
			verifyFields();
		}


		#endregion // Numeric box handling

		private void nboxNominalTime_TextChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Disposes the designer container only on explicit disposal, then lets the base class
		/// release the child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlRateCorrection = new System.Windows.Forms.Panel();
			this.nboxNominalTime = new SmartDeviceGUI.Controls.SpinNumericBox();
			this.lblTimeFormat = new System.Windows.Forms.Label();
			this.lblNominalTime = new System.Windows.Forms.Label();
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
			this.lblHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
			this.btnOk = new SmartDeviceGUI.Controls.ImageButton();
			this.btnStop = new SmartDeviceGUI.Controls.ImageButton();
			this.pnlRateCorrection.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlRateCorrection
			// 
			this.pnlRateCorrection.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
			this.pnlRateCorrection.Controls.Add(this.nboxNominalTime);
			this.pnlRateCorrection.Controls.Add(this.lblTimeFormat);
			this.pnlRateCorrection.Controls.Add(this.lblNominalTime);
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
			// nboxNominalTime
			// 
			this.nboxNominalTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
			this.nboxNominalTime.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
			this.nboxNominalTime.FieldColor = System.Drawing.Color.White;
			this.nboxNominalTime.FocusedBorderColor = System.Drawing.Color.Black;
			this.nboxNominalTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.nboxNominalTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.nboxNominalTime.InternalHeader = "Nominal time";
			this.nboxNominalTime.Location = new System.Drawing.Point(264, 146);
			this.nboxNominalTime.MouseDownColor = System.Drawing.Color.WhiteSmoke;
			this.nboxNominalTime.Name = "nboxNominalTime";
			this.nboxNominalTime.NormalBorderColor = System.Drawing.Color.DimGray;
			this.nboxNominalTime.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
			this.nboxNominalTime.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.TimeKeyPad;
			this.nboxNominalTime.Precision = 4;
			this.nboxNominalTime.Size = new System.Drawing.Size(128, 28);
			this.nboxNominalTime.SpinColor = System.Drawing.Color.Yellow;
			this.nboxNominalTime.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.nboxNominalTime.StepValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
			this.nboxNominalTime.TabIndex = 7;
			this.nboxNominalTime.Tag = "";
			this.nboxNominalTime.Text = "0";
			this.nboxNominalTime.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
			this.nboxNominalTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
			this.nboxNominalTime.TextMarginBottom = 0;
			this.nboxNominalTime.TextMarginLeft = 6;
			this.nboxNominalTime.TextMarginRight = 12;
			this.nboxNominalTime.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
			this.nboxNominalTime.UnitStr = null;
			this.nboxNominalTime.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.nboxNominalTime.ValueMax = new decimal(new int[] {
            864000,
            0,
            0,
            0});
			this.nboxNominalTime.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.nboxNominalTime.TextChanged += new System.EventHandler(this.nboxNominalTime_TextChanged);
			this.nboxNominalTime.LostFocus += new System.EventHandler(this.nboxNominalTime_LostFocus);
			// 
			// lblTimeFormat
			// 
			this.lblTimeFormat.Font = new System.Drawing.Font("Arial", 14F);
			this.lblTimeFormat.Location = new System.Drawing.Point(398, 147);
			this.lblTimeFormat.Name = "lblTimeFormat";
			this.lblTimeFormat.Size = new System.Drawing.Size(85, 27);
			this.lblTimeFormat.Text = "(hh:mm)";
			// 
			// lblNominalTime
			// 
			this.lblNominalTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.lblNominalTime.Location = new System.Drawing.Point(62, 147);
			this.lblNominalTime.Name = "lblNominalTime";
			this.lblNominalTime.Size = new System.Drawing.Size(188, 26);
			this.lblNominalTime.Text = "Nominal Time";
			// 
			// lblFormula
			// 
			this.lblFormula.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.lblFormula.Location = new System.Drawing.Point(399, 185);
			this.lblFormula.Name = "lblFormula";
			this.lblFormula.Size = new System.Drawing.Size(225, 26);
			this.lblFormula.Text = "()";
			this.lblFormula.Visible = false;
			// 
			// aboxTimeStd
			// 
			this.aboxTimeStd.Activated = false;
			this.aboxTimeStd.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.aboxTimeStd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
			this.aboxTimeStd.DeactiveColor = System.Drawing.Color.WhiteSmoke;
			this.aboxTimeStd.FocusedBorderColor = System.Drawing.Color.DimGray;
			this.aboxTimeStd.GradDeactiveColor = System.Drawing.Color.Gainsboro;
			this.aboxTimeStd.Location = new System.Drawing.Point(563, 62);
			this.aboxTimeStd.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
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
			this.aboxRateStd.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.aboxRateStd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
			this.aboxRateStd.DeactiveColor = System.Drawing.Color.WhiteSmoke;
			this.aboxRateStd.FocusedBorderColor = System.Drawing.Color.DimGray;
			this.aboxRateStd.GradDeactiveColor = System.Drawing.Color.Gainsboro;
			this.aboxRateStd.Location = new System.Drawing.Point(563, 17);
			this.aboxRateStd.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
			this.aboxRateStd.Name = "aboxRateStd";
			this.aboxRateStd.NormalBorderColor = System.Drawing.Color.DarkGray;
			this.aboxRateStd.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
			this.aboxRateStd.Size = new System.Drawing.Size(58, 38);
			this.aboxRateStd.TabIndex = 2;
			this.aboxRateStd.Text = "RateStd";
			this.aboxRateStd.Visible = false;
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
            this.tboxCompensationFactor.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxCompensationFactor.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
			this.tboxCompensationFactor.Enabled = false;
            this.tboxCompensationFactor.FieldColor = System.Drawing.Color.White;
            this.tboxCompensationFactor.FocusedBorderColor = System.Drawing.Color.Black;
			this.tboxCompensationFactor.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxCompensationFactor.InternalHeader = "";
            this.tboxCompensationFactor.Location = new System.Drawing.Point(264, 180);
            this.tboxCompensationFactor.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxCompensationFactor.Name = "tboxCompensationFactor";
            this.tboxCompensationFactor.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxCompensationFactor.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec3;
            this.tboxCompensationFactor.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxCompensationFactor.Precision = 4;
            this.tboxCompensationFactor.Size = new System.Drawing.Size(128, 28);
            this.tboxCompensationFactor.SpinColor = System.Drawing.Color.Yellow;
            this.tboxCompensationFactor.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxCompensationFactor.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            196608});
            this.tboxCompensationFactor.TabIndex = 8;
            this.tboxCompensationFactor.Tag = "";
            this.tboxCompensationFactor.Text = "0,000";
            this.tboxCompensationFactor.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxCompensationFactor.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCompensationFactor.TextMarginBottom = 0;
            this.tboxCompensationFactor.TextMarginLeft = 6;
            this.tboxCompensationFactor.TextMarginRight = 12;
            this.tboxCompensationFactor.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxCompensationFactor.UnitStr = null;
            this.tboxCompensationFactor.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxCompensationFactor.ValueMax = new decimal(new int[] {
            20,
            0,
            0,
            65536});
            this.tboxCompensationFactor.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.tboxCompensationFactor.Visible = false;
			this.tboxCompensationFactor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.childCtrl_KeyDown);
			// 
			// lblRateCorrectionStandard
			// 
			this.lblRateCorrectionStandard.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.lblRateCorrectionStandard.Location = new System.Drawing.Point(62, 22);
			this.lblRateCorrectionStandard.Name = "lblRateCorrectionStandard";
			this.lblRateCorrectionStandard.Size = new System.Drawing.Size(188, 26);
			this.lblRateCorrectionStandard.Text = "Rate Std";
			this.lblRateCorrectionStandard.Visible = false;
			// 
			// cmbRateStandard
			// 
			this.cmbRateStandard.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
			this.cmbRateStandard.Location = new System.Drawing.Point(264, 17);
			this.cmbRateStandard.Name = "cmbRateStandard";
			this.cmbRateStandard.Size = new System.Drawing.Size(271, 31);
			this.cmbRateStandard.TabIndex = 1;
			this.cmbRateStandard.Visible = false;
			this.cmbRateStandard.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbRateStandard_KeyDown);
			// 
			// lblCorrectionFactor
			// 
			this.lblCorrectionFactor.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.lblCorrectionFactor.Location = new System.Drawing.Point(62, 182);
			this.lblCorrectionFactor.Name = "lblCorrectionFactor";
			this.lblCorrectionFactor.Size = new System.Drawing.Size(188, 26);
			this.lblCorrectionFactor.Text = "Correction factor";
			this.lblCorrectionFactor.Visible = false;
			// 
            // tboxCorrectionTemperature
            // 
            this.tboxCorrectionTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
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
            this.tboxCorrectionTemperature.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxCorrectionTemperature.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxCorrectionTemperature.TabIndex = 5;
            this.tboxCorrectionTemperature.Text = "0";
            this.tboxCorrectionTemperature.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxCorrectionTemperature.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCorrectionTemperature.TextMarginBottom = 0;
            this.tboxCorrectionTemperature.TextMarginLeft = 6;
            this.tboxCorrectionTemperature.TextMarginRight = 12;
            this.tboxCorrectionTemperature.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxCorrectionTemperature.UnitStr = "";
            this.tboxCorrectionTemperature.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxCorrectionTemperature.ValueMax = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.tboxCorrectionTemperature.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.tboxCorrectionTemperature.LostFocus += new System.EventHandler(this.tboxCorrectionTemperature_LostFocus);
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
			// lblHeader
			// 
			this.lblHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
			this.lblHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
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
			// CompensationUCExtended
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Controls.Add(this.lblHeader);
			this.Controls.Add(this.pnlRateCorrection);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnStop);
			this.Name = "CompensationUCExtended";
			this.Size = new System.Drawing.Size(659, 320);
			this.pnlRateCorrection.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion // Component Designer generated code
	}
}

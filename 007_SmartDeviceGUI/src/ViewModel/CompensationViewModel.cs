/*
 * Exposes a CompensationSettings object to data binding. Every property reads from or writes
 * straight into the settings, and no setter here raises a change. Instead, the settings'
 * PropertyChanged is relayed through settings_PropertyChanged, which turns each settings property
 * name into the view-model names that depend on it. All notifications are therefore driven by the
 * events of the settings instance passed to the constructor.
 */
using System;
using Evlevex;
using LogicPart.Model;
using System.ComponentModel;
using Localization;

namespace SmartDeviceGUI.ViewModel
{
    public class CompensationViewModel : NotifyPropertyChanged
    {
        private CompensationSettings Settings;

        public CompensationViewModel(CompensationSettings settings)
        {
            Settings = settings;
            // The handler delegate makes the settings object hold a reference to this view model
            // for as long as the subscription lasts.
            Settings.PropertyChanged += new PropertyChangedEventHandler(settings_PropertyChanged);
        }

        /// <summary>
        /// A null or empty property name, which by convention means everything changed, passes
        /// every test below. It therefore re-raises all names and recomputes
        /// CorrectionFactorInitialized.
        /// </summary>
        private void settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectionMethod") 
            { 
                // A change of correction method is also announced for the formula text, the OK
                // button state and whether the factor can be edited, so bound controls re-read
                // them.
                OnPropertyChanged("CorrectionMethod"); 
                OnPropertyChanged("FormulaString");
                OnPropertyChanged("BtnOkEnabled");
                OnPropertyChanged("CorrectionFactorEditable");
            }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "RateCorrectionEnabled") { OnPropertyChanged("RateCorrectionEnabled"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionEnabled") { OnPropertyChanged("TimeCorrectionEnabled"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "SelectedRateStd") { OnPropertyChanged("SelectedRateStd"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "SelectedTimeStd") { OnPropertyChanged("SelectedTimeStd"); }
            // A new temperature value is announced as CorrectionTemperature, together with
            // BtnOkEnabled.
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectionTemperatureValue") { OnPropertyChanged("CorrectionTemperature"); OnPropertyChanged("BtnOkEnabled");}
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "NominalDuration") { OnPropertyChanged("NominalDuration"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "CorrectionFactorValue")
            {
                // The factor counts as initialized from 0.1 upward: 0.05 sets false and 0.1 sets
                // true. The flag is written back into settings from inside its own change handler.
                // Its name matches no branch here, so a notification for it does not loop.
                this.Settings.CorrectionFactorInitialized = this.Settings.CorrectionFactorValue >= 0.1m;
                OnPropertyChanged("CorrectionFactorValue"); OnPropertyChanged("BtnOkEnabled");
            }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "FieldEnable") { OnPropertyChanged("FieldEnable"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "RateCorrectionVisible") { OnPropertyChanged("RateCorrectionVisible"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionVisible") { OnPropertyChanged("TimeCorrectionVisible"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "MinValueCorrectionFactor") { OnPropertyChanged("MinValueCorrectionFactor"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionAfterTestEnabled") { OnPropertyChanged("TimeCorrectionAfterTestEnabled"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionAfterTestButtonEnabled") { OnPropertyChanged("TimeCorrectionAfterTestButtonEnabled"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionBeforeTestEnabled") { OnPropertyChanged("TimeCorrectionBeforeTestEnabled"); }
            if (String.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "TimeCorrectionBeforeTestButtonEnabled") { OnPropertyChanged("TimeCorrectionBeforeTestButtonEnabled"); }
        }

        /// <summary>
        /// The settings value is cast to double and then to decimal, so it passes through double
        /// precision on the way.
        /// </summary>
        public decimal MinValueCorrectionFactor { get { return (decimal)(double)Settings.MinValueCorrectionFactor; } }
        public bool CorrectionFactorEditable { get { return Settings.CorrectionFactorEditable; } }
        /// <summary>
        /// Reads the settings' BtnOKEnabled. This getter has no setter, so the button state can
        /// only change in settings.
        /// </summary>
        public bool BtnOkEnabled { get { return Settings.BtnOKEnabled; } }
        /// <summary>
        /// The setters from here down write straight to settings. Binding learns of a change only
        /// when settings raises PropertyChanged and the handler above relays it.
        /// </summary>
        public bool RateCorrectionEnabled { get { return Settings.RateCorrectionEnabled; } set { Settings.RateCorrectionEnabled = value; } }
        public bool TimeCorrectionEnabled { get { return Settings.TimeCorrectionEnabled; } set { Settings.TimeCorrectionEnabled = value; } }
        public bool RateCorrectionVisible { get { return Settings.RateCorrectionVisible; } set { Settings.RateCorrectionVisible = value; } }
        public bool TimeCorrectionVisible { get { return Settings.TimeCorrectionVisible; } set { Settings.TimeCorrectionVisible = value; } }
        public string SelectedRateStd { get { return Settings.SelectedRateStd; } set { Settings.SelectedRateStd = value; } }
        public string SelectedTimeStd { get { return Settings.SelectedTimeStd; } set { Settings.SelectedTimeStd = value; } }
        public string CorrectionTemperatureString { get { return Settings.CorrectionTemperatureString; } set { Settings.CorrectionTemperatureString = value; } }
        public decimal CorrectionTemperatureValue { get { return Settings.CorrectionTemperatureValue; } set { Settings.CorrectionTemperatureValue = value; } }
        public TimeSpan NominalDuration { get { return Settings.NominalDuration; } set { Settings.NominalDuration = value; } }
        public decimal CorrectionFactorValue { get { return Settings.CorrectionFactorValue; } set { Settings.CorrectionFactorValue = value; } }
        public bool FieldEnable { get { return Settings.FieldEnable; } set { Settings.FieldEnable = value; } }
        public bool TimeCorrectionAfterTestEnabled { get { return Settings.TimeCorrectionAfterTestEnabled; } set { Settings.TimeCorrectionAfterTestEnabled = value; } }
        public bool TimeCorrectionAfterTestButtonEnabled { get { return Settings.TimeCorrectionAfterTestButtonEnabled; } set { Settings.TimeCorrectionAfterTestButtonEnabled = value; } }
        public bool TimeCorrectionBeforeTestEnabled { get { return Settings.TimeCorrectionBeforeTestEnabled; } set { Settings.TimeCorrectionBeforeTestEnabled = value; } }
        public bool TimeCorrectionBeforeTestButtonEnabled { get { return Settings.TimeCorrectionBeforeTestButtonEnabled; } set { Settings.TimeCorrectionBeforeTestButtonEnabled = value; } }
    }
}

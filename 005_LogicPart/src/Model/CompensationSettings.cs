/*
 * Holds the temperature-correction choices for a test and keeps the related view flags consistent.
 * Rate and time correction exclude each other: enabling one clears the other and selects the first
 * real option of its list, and disabling selects None. The CorrectionMethod setter is the hub: it
 * clears both enables on None, re-announces the selected labels, recomputes FieldEnable and
 * refreshes the correction factor. The temperature is kept in Celsius and shown in C or F per
 * TempUnit, and each temperature write recomputes the factor through GetCompensationFactor, except
 * for manual methods, where the user enters the factor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evlevex;

namespace LogicPart.Model
{
    public class CompensationSettings : NotifyPropertyChanged
    {
        #region string constants
        /// <summary>
        /// Shown when no temperature is set; the text setter ignores it, so writing it back never
        /// clears or changes the stored value.
        /// </summary>
        public const string EMPTY_VALUE = "--";

        /// <summary>
        /// Each label/option pair below shares an index in the parallel lists built by the
        /// constructor; for example, index 1 of the rate list is "IEEE 450/1188" with IEEE_Rate.
        /// </summary>
        public const string RateString_0 = "NONE";
        public const MethodSettings.CorrectionType RateOption_0 = MethodSettings.CorrectionType.None;

        public const string RateString_1 = "IEEE 450/1188";
        public const MethodSettings.CorrectionType RateOption_1 = MethodSettings.CorrectionType.IEEE_Rate;

        /// <summary>
        /// Not const, so it can be replaced at run time; see SetManualMetodName.
        /// </summary>
        public static string RateString_2 = "Rate-manual";
        public const MethodSettings.CorrectionType RateOption_2 = MethodSettings.CorrectionType.Rate_Manual;

        public const string TimeString_0 = "NONE";
        public const MethodSettings.CorrectionType TimeOption_0 = MethodSettings.CorrectionType.None;

        public const string TimeString_1 = "IEEE 450/1188";
        public const MethodSettings.CorrectionType TimeOption_1 = MethodSettings.CorrectionType.IEEE_Time;

        public const string TimeString_2 = "IEC 60896-11/21";
        public const MethodSettings.CorrectionType TimeOption_2 = MethodSettings.CorrectionType.IEC_20;

        public static string TimeString_3 = "Time-manual";
        public const MethodSettings.CorrectionType TimeOption_3 = MethodSettings.CorrectionType.Time_Manual;

        /// <summary>
        /// Indexes into the rate and time standard lists (RateStdString, TimeStdString), under the
        /// names the compensation views use.
        /// </summary>
        public static class RateStd { public const int Std60 = 0, Std80 = 1, Std81 = 2; }
        public static class TimeStd { public const int _UsNone = 0, _DinNone = 1, Din38404 = 2, API1584_1985 = 3; }
        public static class RateStandard { public const int NONE = 0, NEW_CORR_FACT = 1, LAST_CORR_FACT = 2; }
        public static class TimeStandard { public const int NONE = 0, NEW_CORR_FACT = 1; }

        /// <summary>
        /// These are lower bounds for the factor editor: MinValueCorrectionFactor takes the manual
        /// one when CorrectionFactorEditable sees a manual method, and the default one otherwise.
        /// </summary>
        public const double CORR_FACTOR_MIN_VALUE_DEFAULT = 0;
        public const double CORR_FACTOR_MIN_VALUE_MANUAL = 0.1;


        #endregion
        #region private members ,,,
        private MethodSettings.CorrectionType correctionMethod;
        /// <summary>
        /// Always stored in Celsius, whatever TempUnit is. Null means no temperature was entered,
        /// which gives a factor of 0 for computed methods and makes BtnOKEnabled false for them.
        /// </summary>
        private double? correctionTemperature;
        private bool rateCorrectionEnabled;
        private bool timeCorrectionEnabled;

        private bool rateCorrectionVisible;
        private bool timeCorrectionVisible;

        private bool timeCorrectionAfterTestEnabled;
        private bool timeCorrectionAfterTestButtonEnabled;

        private bool timeCorrectionBeforeTestEnabled;
        private bool timeCorrectionBeforeTestButtonEnabled;

        /// <summary>
        /// These are parallel lists: the string at index i labels the option at index i.
        /// SelectedRateStd and SelectedTimeStd translate between them by position, so each pair
        /// must keep the same order and length.
        /// </summary>
        private List<string> CmbRateStandarsStrings;
        private List<MethodSettings.CorrectionType> CmbRateStandarsOptions;
        private List<string> CmbTimeStandarsStrings;
        private List<MethodSettings.CorrectionType> CmbTimeStandarsOptions;

        private double correctionFactor;
        /// <summary>
        /// Only ever set from outside; BtnOKEnabled requires it for the manual methods.
        /// </summary>
        private bool correctionFactorInitialized;


        /// <summary>
        /// Passed to the factor calculation in seconds. Changing it raises no event and does not
        /// recompute the factor until the next method or temperature change.
        /// </summary>
        private TimeSpan testTime;
        private bool fieldEnabled;

        private TimeSpan nominalDuration;
        /// <summary>
        /// Set by TempUnit; it makes the next CorrectionTemperatureValue write skip its conversion
        /// once, so the stored Celsius value survives a unit switch.
        /// </summary>
        private bool tempUnitChanged;
        private bool correctionFactorEditable;
        private double minValueCorrectionFactor;
        private string tempUnit;
        #endregion
        public CompensationSettings()
        {
            this.rateCorrectionVisible = true;
            this.timeCorrectionVisible = true;

            this.testTime = TimeSpan.Zero;
            this.nominalDuration = TimeSpan.Zero;
            tempUnit = "C";

            CmbRateStandarsOptions = new List<MethodSettings.CorrectionType>(new[]
            {
               
                MethodSettings.CorrectionType.None,
                MethodSettings.CorrectionType.IEEE_Rate,
                MethodSettings.CorrectionType.Rate_Manual,
                
            });

            CmbTimeStandarsOptions = new List<MethodSettings.CorrectionType>(new[]
            {
                
                MethodSettings.CorrectionType.None,
                MethodSettings.CorrectionType.IEEE_Time,
                MethodSettings.CorrectionType.IEC_20,
                MethodSettings.CorrectionType.Time_Manual
            });

            this.CorrectionMethod = MethodSettings.CorrectionType.None;
            this.correctionFactor = 0;
            
            // The label lists mirror the option lists' order. RateString_2 and TimeString_3 are
            // copied here, so a later SetManualMetodName call does not relabel this instance.
            var list = new List<string>();
            list.Add(RateString_0);//"NONE"
            list.Add(RateString_1);//"IEEE 450/1188"
            list.Add(RateString_2);//"Rate-manual"
            CmbRateStandarsStrings = list;

            var timeList = new List<string>();
            timeList.Add(TimeString_0);
            timeList.Add(TimeString_1);
            timeList.Add(TimeString_2);
            timeList.Add(TimeString_3);
            CmbTimeStandarsStrings = timeList;
        }

        /// <summary>
        /// Changes the manual label of both the rate and time lists, but only for instances
        /// constructed afterwards; existing instances keep the label they copied.
        /// </summary>
        public static void SetManualMetodName(string manualName)
        {
            RateString_2 = manualName;
            TimeString_3 = manualName;
        }

        public bool CorrectionFactorEditable
        {
            get
            {
                // The getter has a side effect: when editability flips, it moves
                // MinValueCorrectionFactor (0.1 for Rate_Manual or Time_Manual, 0 otherwise) and
                // raises its change. The bound therefore updates only when this property is read.
                bool temp = (CorrectionMethod ==  MethodSettings.CorrectionType.Rate_Manual|| CorrectionMethod ==  MethodSettings.CorrectionType.Time_Manual);
                if (temp != correctionFactorEditable)
                {
                    correctionFactorEditable = temp;
                    if (temp)
                    {
                        MinValueCorrectionFactor = CORR_FACTOR_MIN_VALUE_MANUAL;
                    }
                    else
                    {
                        MinValueCorrectionFactor = CORR_FACTOR_MIN_VALUE_DEFAULT;
                    }
                }

                return temp;
            }
        }

        public bool CorrectionTempSet
        {
            get { return this.correctionTemperature.HasValue; }
        }

        public double MinValueCorrectionFactor
        {
            get
            {
                return minValueCorrectionFactor;
            }
            set
            {
                minValueCorrectionFactor = value;
                OnPropertyChanged("MinValueCorrectionFactor");
            }
        }

        #region RateCorrection Members
        /// <summary>
        /// Turning this on clears time correction and selects IEEE_Rate; turning it off selects
        /// None.
        /// </summary>
        public bool RateCorrectionEnabled
        {
            get { return this.rateCorrectionEnabled; }
            set
            {
                if (this.rateCorrectionEnabled == value)
                {
                    return;
                }

                if (value && this.TimeCorrectionEnabled)
                {
                    this.TimeCorrectionEnabled = false;
                }

                // The flag is stored before CorrectionMethod changes, so when that setter's None
                // branch calls back into this property it finds the value already equal and
                // returns.
                this.rateCorrectionEnabled = value;
                if (value)
                {
                    // Index 1 of the rate options is IEEE_Rate and index 0 is None.
                    this.CorrectionMethod = this.CmbRateStandarsOptions.ElementAt(1);
                }
                else
                {
                    this.CorrectionMethod = this.CmbRateStandarsOptions.ElementAt(0);
                }

                OnPropertyChanged("RateCorrectionEnabled");
            }
        }
        #endregion

        public TimeSpan TestTime
        {
            get { return this.testTime; }
            set { this.testTime = value; }
        }

        public TimeSpan NominalDuration
        {
            get
            {
                return this.nominalDuration;
            }
            set
            {
                this.nominalDuration = value;
                OnPropertyChanged("NominalDuration");
            }
        }
        /// <summary>
        /// Visibility only counts when FieldEnable is next assigned; changing it alone does not
        /// refresh that flag.
        /// </summary>
        public bool RateCorrectionVisible
        {
            get
            {
                return this.rateCorrectionVisible;
            }
            set
            {
                this.rateCorrectionVisible = value;
                OnPropertyChanged("RateCorrectionVisible");
            }
        }

        public bool TimeCorrectionVisible
        {
            get
            {
                return this.timeCorrectionVisible;
            }
            set
            {
                this.timeCorrectionVisible = value;
                OnPropertyChanged("TimeCorrectionVisible");
            }
        }

        #region TimeCorrection Members

        public bool TimeCorrectionEnabled
        {
            get { return this.timeCorrectionEnabled; }
            set
            {
                if (this.timeCorrectionEnabled == value)
                {
                    return;
                }

                if (value && this.RateCorrectionEnabled)
                {
                    this.RateCorrectionEnabled = false;
                }

                this.timeCorrectionEnabled = value;
                if (value)
                {
                    // Index 1 of the time options is IEEE_Time, so enabling time correction always
                    // starts from that standard.
                    this.CorrectionMethod = this.CmbTimeStandarsOptions.ElementAt(1);
                }
                else
                {
                    this.CorrectionMethod = this.CmbTimeStandarsOptions.ElementAt(0);
                }

                OnPropertyChanged("TimeCorrectionEnabled");
            }
        }
        #endregion

        /// <summary>
        /// True for IEEE_Time, IEC_20 and Time_Manual, the entries of the time option list; IEC_25
        /// counts as neither rate nor time here.
        /// </summary>
        public bool TimeCorrectionMethod
        {
            get
            {
                return (this.CorrectionMethod != MethodSettings.CorrectionType.None && CmbTimeStandarsOptions.Contains(CorrectionMethod));
            }
        }

        public bool RateCorrectionMethod
        {
            get
            {
                return (this.CorrectionMethod != MethodSettings.CorrectionType.None && CmbRateStandarsOptions.Contains(CorrectionMethod));
            }
        }

        /// <summary>
        /// Assigning true yields true only if the rate section is enabled, visible and on a rate
        /// method, or the time section (via TimeCorrectionEnabled or
        /// TimeCorrectionAfterTestEnabled) is visible and on a time method. Assigning false always
        /// gives false. For example, time enabled with IEC_20 but TimeCorrectionVisible false gives
        /// false.
        /// </summary>
        public bool FieldEnable
        {
            get { return this.fieldEnabled; }
            set
            {
                this.fieldEnabled = (RateCorrectionEnabled && this.RateCorrectionMethod && value && RateCorrectionVisible) || ((TimeCorrectionEnabled && this.TimeCorrectionMethod && value && TimeCorrectionVisible)
                                                                                                                        || (TimeCorrectionAfterTestEnabled && this.TimeCorrectionMethod && value && TimeCorrectionVisible)) ? true : false;

                OnPropertyChanged("FieldEnable");
            }
        }

        /// <summary>
        /// With None selected nothing is required and the result is true; IEC_20 with no
        /// temperature gives false.
        /// </summary>
        public bool BtnOKEnabled
        {
            get
            {  
                // return false if : corropt method selected and temp not set, or manual correction method and CorrectionFactor not set
                if (this.CorrectionMethod == MethodSettings.CorrectionType.IEEE_Rate
                    && !this.CorrectionTempSet)
                {
                    return false;
                }
                else if (this.CorrectionMethod == MethodSettings.CorrectionType.IEC_20
                    && !this.CorrectionTempSet)
                {
                    return false;
                }
                else if (this.CorrectionMethod == MethodSettings.CorrectionType.IEC_25
                    && !this.CorrectionTempSet)
                {
                    return false;
                }
                else if (this.CorrectionMethod == MethodSettings.CorrectionType.IEEE_Time
                    && !this.CorrectionTempSet)
                {
                    return false;
                }
                else if ((this.CorrectionMethod == MethodSettings.CorrectionType.Rate_Manual || this.CorrectionMethod == MethodSettings.CorrectionType.Time_Manual)
                    && !this.CorrectionFactorInitialized)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Equal values return early, so reassigning the current method raises nothing; the catch
        /// blocks in SelectedRateStd and SelectedTimeStd rely on this to leave the state untouched.
        /// </summary>
        public MethodSettings.CorrectionType CorrectionMethod
        {
            get { return this.correctionMethod; }
            set
            {
                if (this.correctionMethod == value)
                {
                    return;
                }

                this.correctionMethod = value;
                if (this.correctionMethod == MethodSettings.CorrectionType.None)
                {
                    // Both setters store their own flag before touching CorrectionMethod, and the
                    // method is already None here, so these calls do not loop back.
                    this.RateCorrectionEnabled = false;
                    this.TimeCorrectionEnabled = false;
                }

                // The labels are re-announced before the factor changes, so views re-read the
                // selected standards for the new method.
                OnPropertyChanged("SelectedRateStd");
                OnPropertyChanged("SelectedTimeStd");

                // Requests true for any real method; the FieldEnable setter narrows it by the
                // enable and visibility flags.
                this.FieldEnable = this.correctionMethod == MethodSettings.CorrectionType.None ? false : true;
                // Recomputes with the new method. For example, switching from IEEE_Rate to
                // Time_Manual keeps the previous factor unless it is below 0.1.
                SetCorrectionFactor();
                OnPropertyChanged("CorrectionMethod");
            }
        }

        /// <summary>
        /// ElementAt throws ArgumentOutOfRangeException for an index outside 0..2, or 0..3 for the
        /// time list.
        /// </summary>
        public string RateStdString(int index)
        {
            return this.CmbRateStandarsStrings.ElementAt(index);
        }

        public string TimeStdString(int index)
        {
            return this.CmbTimeStandarsStrings.ElementAt(index);
        }

        public string SelectedRateStd
        {
            get
            {
                try
                {
                    // A method outside the rate list gives IndexOf -1, so ElementAt throws and the
                    // catch returns the "NONE" label; for example, IEC_20 shows as "NONE" here.
                    return CmbRateStandarsStrings.ElementAt(CmbRateStandarsOptions.IndexOf(this.CorrectionMethod));
                }
                catch
                {
                    return CmbRateStandarsStrings.ElementAt(0);
                }
            }
            set
            {
                // Ignored unless rate correction is enabled. An unknown label falls into the
                // catch, which reassigns the current method and so changes nothing. The None label
                // is skipped too, so this selection cannot switch correction off. The event fires
                // either way, so the view shows the actual selection again.
                if (this.RateCorrectionEnabled)
                {
                    try
                    {
                        var correctionType = CmbRateStandarsOptions.ElementAt(CmbRateStandarsStrings.IndexOf(value));
                        if (correctionType != MethodSettings.CorrectionType.None)
                        {
                            this.CorrectionMethod = correctionType;
                        }

                    }
                    catch
                    {
                        this.CorrectionMethod = this.CorrectionMethod;
                    }

                    OnPropertyChanged("SelectedRateStd");
                }
            }
        }

        public string SelectedTimeStd
        {
            get
            {
                try
                {
                    return CmbTimeStandarsStrings.ElementAt(CmbTimeStandarsOptions.IndexOf(this.CorrectionMethod));
                }
                catch
                {
                    return CmbTimeStandarsStrings.ElementAt(0);
                }
            }
            set
            {
                // Same rules as SelectedRateStd but for the time list, gated only by
                // TimeCorrectionEnabled; while only TimeCorrectionAfterTestEnabled is on,
                // selections are ignored.
                if (this.TimeCorrectionEnabled)
                {
                    try
                    {
                        var correctionType = CmbTimeStandarsOptions.ElementAt(CmbTimeStandarsStrings.IndexOf(value));
                        if (correctionType != MethodSettings.CorrectionType.None)
                        {
                            this.CorrectionMethod = correctionType;
                        }
                    }
                    catch
                    {
                        this.CorrectionMethod = this.CorrectionMethod;
                    }

                    OnPropertyChanged("SelectedTimeStd");
                }
            }
        }

        public bool CorrectionFactorInitialized
        {
            get { return correctionFactorInitialized; }
            set { correctionFactorInitialized = value; }
        }

        public decimal CorrectionFactorValue
        {
            // The factor is kept as a double and exposed as a decimal; the change event fires only
            // when the double value actually differs.
            get { return (decimal)this.correctionFactor; }
            set
            {
                if ((double)value != correctionFactor)
                {
                    this.correctionFactor = (double)value;
                    OnPropertyChanged("CorrectionFactorValue");
                }
            }
        }

        /// <summary>
        /// A unit change does not convert the stored Celsius value. It marks tempUnitChanged and
        /// announces CorrectionTemperatureValue so the getter renders the value in the new unit;
        /// any unit other than "F" is treated as Celsius.
        /// </summary>
        public string TempUnit
        {
            get { return this.tempUnit; }
            set
            {
                if (value == this.tempUnit)
                {
                    return;
                }

                this.tempUnitChanged = true;
                this.tempUnit = value;
                OnPropertyChanged("CorrectionTemperatureValue");
            }
        }

        public string CorrectionTemperatureString
        {
            get
            {
                if (this.correctionTemperature.HasValue == false)
                {
                    return EMPTY_VALUE;
                }

                // Shows the rounded value in the current unit; for example, 21.4 °C under "F"
                // gives "71".
                return this.CorrectionTemperatureValue.ToString();
            }
            set
            {
                if (value == EMPTY_VALUE)
                {
                    return;
                }

                double dblValue = Convert.ToDouble(value);
                if (this.correctionTemperature != dblValue)
                {
                    this.CorrectionTemperatureValue = (decimal)dblValue;
                }
            }
        }

        public decimal CorrectionTemperatureValue
        {
            get
            {
                if (!this.correctionTemperature.HasValue)
                {
                    return 0;
                }

                // Example: 25 °C becomes 25 * 9 / 5 + 32 = 77, and 21.4 °C becomes 70.52, which
                // rounds to 71.
                if (this.TempUnit == "F")
                {
                    double value = this.correctionTemperature.Value;
                    value = Math.Round(((value * 9.0 / 5.0) + 32), 0);
                    return (decimal)Math.Round(value, 0);
                }

                // Math.Round without a mode rounds halves to even, so 22.5 °C shows as 22.
                return (decimal)Math.Round(this.correctionTemperature.Value, 0);
            }
            set
            {
                // Zero in Celsius is stored directly as 0 °C; in F it is converted like any other
                // value.
                if (value == 0 && this.TempUnit != "F")
                {
                    this.correctionTemperature = 0.0;
                }
                else
                {
                    // Right after a TempUnit change, the write leaves the stored Celsius value as
                    // it is and only clears the flag below.
                    if (!this.tempUnitChanged)
                    {
                        if (this.TempUnit == "F")
                        {
                            // The arithmetic is done in decimal before the cast: 77 °F gives (77 -
                            // 32) * 5 / 9 = 25 °C, and 70 °F gives about 21.11 °C.
                            double fahTemperature = (double)((value - 32) * 5 / 9);
                            this.correctionTemperature = fahTemperature;
                        }
                        else
                        {
                            this.correctionTemperature = (double)value;
                        }
                    }
                }

                // Cleared on every write, so the unit-change skip lasts for exactly one
                // assignment.
                this.tempUnitChanged = false;
                OnPropertyChanged("CorrectionTemperatureValue");

                // Every write, including a skipped one, recomputes the factor from the stored
                // Celsius value.
                this.SetCorrectionFactor();
            }
        }

        private void SetCorrectionFactor()
        {
            // Computed methods overwrite the factor from the temperature and TestTime, or set it
            // to 0 when no temperature is set; manual methods keep the user's factor.
            if (this.CorrectionMethod != MethodSettings.CorrectionType.Rate_Manual
                && this.CorrectionMethod != MethodSettings.CorrectionType.Time_Manual)
            {
                double factor = 0;
                if (this.correctionTemperature != null)
                {
                    // For None the helper sets the factor to 0.
                    GetCompensationFactor(ref factor, this.correctionMethod, (double)this.correctionTemperature, this.testTime);
                }

                this.CorrectionFactorValue = (decimal)factor;
            }
            else
            {
                // for manual set: if value is less than 0.1, set it to 1
                if (CorrectionFactorValue < 0.1M)
                {
                    CorrectionFactorValue = 1;
                }
            }
        }

        /// <summary>
        /// Mirrors TimeCorrectionEnabled, selecting IEEE_Time when on and None when off, but it
        /// neither sets nor clears TimeCorrectionEnabled. Turning rate correction on also leaves
        /// this flag as it is.
        /// </summary>
        public bool TimeCorrectionAfterTestEnabled
        {
            get { return this.timeCorrectionAfterTestEnabled; }
            set
            {
                if (this.timeCorrectionAfterTestEnabled == value)
                {
                    return;
                }

                if (value && this.RateCorrectionEnabled)
                {
                    this.RateCorrectionEnabled = false;
                }

                this.timeCorrectionAfterTestEnabled = value;
                if (value)
                {
                    this.CorrectionMethod = this.CmbTimeStandarsOptions.ElementAt(1);
                }
                else
                {
                    this.CorrectionMethod = this.CmbTimeStandarsOptions.ElementAt(0);
                }

                OnPropertyChanged("TimeCorrectionAfterTestEnabled");
            }
        }

        public bool TimeCorrectionAfterTestButtonEnabled
        {
            get { return this.timeCorrectionAfterTestButtonEnabled; }
            set
            {
                if (this.timeCorrectionAfterTestButtonEnabled == value)
                {
                    return;
                }

                this.timeCorrectionAfterTestButtonEnabled = value;
                OnPropertyChanged("TimeCorrectionAfterTestButtonEnabled");
            }
        }

        public bool TimeCorrectionBeforeTestEnabled
        {
            get { return this.timeCorrectionBeforeTestEnabled; }
            set
            {
                if (this.timeCorrectionBeforeTestEnabled == value)
                {
                    return;
                }

                this.timeCorrectionBeforeTestEnabled = value;
                OnPropertyChanged("TimeCorrectionBeforeTestEnabled");
            }
        }

        public bool TimeCorrectionBeforeTestButtonEnabled
        {
            get { return this.timeCorrectionBeforeTestButtonEnabled; }
            set
            {
                if (this.timeCorrectionBeforeTestButtonEnabled == value)
                {
                    return;
                }

                this.timeCorrectionBeforeTestButtonEnabled = value;
                OnPropertyChanged("TimeCorrectionBeforeTestButtonEnabled");
            }
        }

        /// <summary>
        /// Writes its result through ref. None sets 0; Rate_Manual and Time_Manual leave the
        /// caller's value untouched; IEEE_Rate goes to RateCompensation and every other method to
        /// TimeCompensation, with the time passed in seconds.
        /// </summary>
        public static void GetCompensationFactor(ref double correctionFactor, MethodSettings.CorrectionType type, double temp, TimeSpan time)
        {
            if (type == MethodSettings.CorrectionType.None)
            {
                correctionFactor = 0;
                return;
            }

            if (type != MethodSettings.CorrectionType.Rate_Manual && type != MethodSettings.CorrectionType.Time_Manual)
            {
                if (type == MethodSettings.CorrectionType.IEEE_Rate)
                {
                    RateCompensation compensation = new RateCompensation();
                    correctionFactor = compensation.GetCompensationFactor(type, temp, time.TotalSeconds);
                }
                else
                {
                    TimeCompensation compensation = new TimeCompensation();
                    correctionFactor = compensation.GetCompensationFactor(type, temp, time.TotalSeconds);
                }
            }
        }

        /// <summary>
        /// Only IEEE_Rate and Rate_Manual count as rate methods; None and IEC_25 match neither this
        /// nor IsTimeCorrectionMethod.
        /// </summary>
        public static bool IsRateCorrectionMethod(MethodSettings.CorrectionType method)
        {
            switch (method)
            {
                case MethodSettings.CorrectionType.IEEE_Rate:
                case MethodSettings.CorrectionType.Rate_Manual:
                    return true;
            }

            return false;
        }

        public static bool IsTimeCorrectionMethod(MethodSettings.CorrectionType method)
        {
            switch (method)
            {
                case MethodSettings.CorrectionType.IEEE_Time:
                case MethodSettings.CorrectionType.IEC_20:
                case MethodSettings.CorrectionType.Time_Manual:
                    return true;
            }

            return false;
        }
    }
}

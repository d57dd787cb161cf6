/*
 * Computes temperature correction factors for time-based capacity tests and applies them. IEC_20
 * uses the linear form 1 + λ(T − 20), with λ 0.01 for tests under three hours and 0.006 from three
 * hours on. Every other method reads a per-degree table, interpolating between entries and
 * clamping to its end values. The static helpers create a fresh instance, then either divide a
 * capacity by the factor or turn rated and actual times into a corrected percentage.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LogicPart.Model
{
    public class TimeCompensation : ICompensation
    {
        #region constants 
        /// <summary>
        /// This is 10800 seconds; a test of exactly this length already uses the over-three-hour λ.
        /// </summary>
        private const int THREE_HOUR_SEC = 3 * 60 * 60;
        private const double IEC_BELOW_THREE_HOUR_LAMBDA = 1.0 / 100.0;
        private const double IEC_OVER_THREE_HOUR_LAMBDA = 6.0 / 1000.0;
        #endregion

        /// <summary>
        /// Keys are whole degrees inserted in ascending order, with 1.000 at 25; interpolation
        /// relies on that order.
        /// </summary>
        private Dictionary<int, double> temperatureCorrectionFactors;

        public TimeCompensation()
        {
            this.CorrectionFactors = new Dictionary<int, double>()
            {
               {5, 0.684},
               {10, 0.790},
               {15, 0.873},
               {16, 0.888},
               {17, 0.902},
               {18, 0.916},
               {19, 0.929},
               {20, 0.942},
               {21, 0.954},
               {22, 0.966},
               {23, 0.977},
               {24, 0.986},
               {25, 1.000},
               {26, 1.006},
               {27, 1.015},
               {28, 1.025},
               {29, 1.036},
               {30, 1.045},
               {31, 1.054},
               {32, 1.063},
               {33, 1.072},
               {34, 1.081},
               {35, 1.090},
               {40, 1.134},
               {45, 1.177},
            };
        }

        public Dictionary<int, double> CorrectionFactors
        {
            get { return this.temperatureCorrectionFactors; }
            set { this.temperatureCorrectionFactors = value; }
        }

        public static double GetCorrected_C_Value(double CIn, double cf)
        {
            TimeCompensation compensation = new TimeCompensation();
            return compensation.GetCompensated_C_Value(CIn, cf);
        }
   
        public static decimal GetPercentageCapacity_C_Value(MethodSettings.CorrectionType correctionMethod, double ratedTime, double actualTime, double temp)
        {
            TimeCompensation compensation = new TimeCompensation();
            return compensation.GetPercentageCapacity(correctionMethod, ratedTime, actualTime, temp);
        }

        #region private
        private decimal GetPercentageCapacity(MethodSettings.CorrectionType correctionMethod, double ratedTime, double actualTime, double temp) 
        {
            // Time 0 is passed here, so IEC_20 would take the under-three-hour λ. Only IEEE_Time
            // produces a result below; every other method returns 0.
            double cf = this.GetCompensationFactor(correctionMethod, temp, 0);
            double result = 0;
            double time = actualTime, ratedt = ratedTime;
            if (correctionMethod == MethodSettings.CorrectionType.IEEE_Time)
            {
                // Example: rated 60, actual 57 at 20 °C gives cf 0.942 and 57 / (60 * 0.942) * 100
                // ≈ 100.85.
                if (cf != 0)
                {
                    //t =  atime /( rtime * cf)* 100
                    result = (time / (ratedt * cf)) * 100;
                }
                else
                {
                    result = 0;
                }
            }                     
            return (decimal)result;
        }

        private double GetCompensated_C_Value(double CIn, double cf) 
        {
            // A zero factor, as returned for an unusable temperature, yields 0 instead of a
            // division.
            if (cf == 0)
            {
                return 0;
            }

            return CIn / cf;//C = C/cf
        }
      
        #endregion

        public double GetCompensationFactor(MethodSettings.CorrectionType correctionMethod, double temp, double totalSec)
        {
            double cf = 0;
            if (correctionMethod == MethodSettings.CorrectionType.IEC_20)
            {
                cf = 0;
                // Below 0 °C the factor stays 0. Example: 30 °C over 2 h gives 1 + 0.01 * 10 =
                // 1.10, and over 4 h gives 1 + 0.006 * 10 = 1.06.
                if (temp >= 0)
                {
                    double factor;
                    if (totalSec >= THREE_HOUR_SEC)
                    {
                        factor = IEC_OVER_THREE_HOUR_LAMBDA;
                    }
                    else
                    {
                        factor = IEC_BELOW_THREE_HOUR_LAMBDA;
                    }

                    cf = (1 + factor * (temp - 20));
                }
            }
            else
            {
                // The cast truncates toward zero, so 24.9 looks up 24 (0.986), and -0.5 becomes 0,
                // which then clamps to the 5 °C entry.
                if (!temperatureCorrectionFactors.TryGetValue((int)temp, out cf))
                {
                    if (!GetCompFactorWithInperpolation((int)temp, temperatureCorrectionFactors, out cf))
                    {
                        cf = 0;
                    }
                }
            }

            return cf;
        }

        /// <summary>
        /// Treats the table's enumeration order as ascending keys. Above the last key it returns
        /// the last factor; below the first it returns the first factor for non-negative
        /// temperatures and false for negative ones.
        /// </summary>
        public static bool GetCompFactorWithInperpolation(int temp, Dictionary<int, double> table, out double Kt)
        {
            bool rv = false;
            Kt = 0;
            try 
            {
                if (temp > table.ElementAt(table.Count() - 1).Key)
                {
                    Kt = table.ElementAt(table.Count() - 1).Value;
                    return true;
                }

                if (temp < table.ElementAt(0).Key)
                {
                    if (temp >= 0) 
                    {
                        Kt = table.ElementAt(0).Value;
                        return true;
                    }

                    return false;
                }

                for (int i = 0; i < table.Count() - 1; i++)
                {
                    var v1 = table.ElementAt(i);
                    var v2 = table.ElementAt(i + 1);

                    int diff = v2.Key - v1.Key;
                    double d1 = v1.Value;
                    double d2 = v2.Value;

                    //inner temp
                    if (temp > v1.Key && temp < v2.Key)
                    {
                        int tick = temp - v1.Key;
                        Kt = d1 + tick * ((d2 - d1) / diff);
                        return true;
                    }
                }
            }
            catch
            {
                // An empty table makes ElementAt throw, which ends here as false.
                return false;
            }

            // Reached when the temperature equals a key, with Kt 0; GetCompensationFactor finds
            // exact keys through TryGetValue before calling this.
            return rv;
        }
    }
}

/*
 * Keeps a table of correction factors keyed by whole-number temperature and applies a factor to a
 * value by dividing or by multiplying. GetCompensationFactor looks up a factor for a temperature
 * and falls back to TimeCompensation's interpolation over the same table. The static helpers apply
 * a factor the caller passes in, through a throwaway instance.
 */
using System.Collections.Generic;

namespace LogicPart.Model
{
    public class RateCompensation : ICompensation
    {
        Dictionary<int, double> rateCorrectionFactors;

        public RateCompensation()
        {
            // Keys are integers because lookups truncate the temperature. Key 25 maps to exactly
            // 1.0; factors are above 1 below that key and below 1 above it.
            this.CorrectionFactors = new Dictionary<int, double>(){ { 5, 1.289d },
            { 10, 1.19d },
            { 15, 1.119d },
            { 16, 1.11d },
            { 17, 1.094d },
            { 18, 1.083d },
            { 19, 1.07d },
            { 20, 1.056d },
            { 21, 1.042d },
            { 22, 1.031d },
            { 23, 1.021d },
            { 24, 1.01d },
            { 25, 1.0d },
            { 26, 0.988d },
            { 27, 0.979d },
            { 28, 0.971d },
            { 29, 0.963d },
            { 30, 0.956d },
            { 31, 0.949d },
            { 32, 0.941d },
            { 33, 0.937d },
            { 34, 0.934d },
            { 35, 0.930d },
            { 40, 0.894d },
            { 45, 0.874d }};

        }
        public Dictionary<int, double> CorrectionFactors
        {
            get
            {
                return rateCorrectionFactors;
            }
            set
            {
                rateCorrectionFactors = value;
            }
        }
        /// <summary>
        /// Each call builds a new instance only to reach the private helper; the factor table plays
        /// no part, because cf comes from the caller.
        /// </summary>
        public static double GetCorrected_I_Value(double IIn, double cf)
        {
            RateCompensation temp_RC = new RateCompensation();
            return temp_RC.GetCompensated_I_Value(IIn, cf);
        }
        public static double GetCorrected_C_Value(double IIn, double cf)
        {
            RateCompensation temp_RC = new RateCompensation();
            return temp_RC.GetCompensated_C_Value(IIn, cf);
        }
        /// <summary>
        /// Divides by the factor, so 100 with cf 1.19 gives about 84.03. A zero factor returns 0
        /// instead of an infinite result.
        /// </summary>
        private double GetCompensated_I_Value(double Iin, double cf)
        {
            if (cf == 0)
                return 0;
            return Iin / cf;
        }
        /// <summary>
        /// Multiplies instead, so 100 with cf 1.19 gives 119. A zero factor also yields 0.
        /// </summary>
        private double GetCompensated_C_Value(double Iin, double cf)
        {
            if (cf == 0)
                return 0;
            return Iin * cf;
        }
        public double GetCompensationFactor(MethodSettings.CorrectionType correctionMethod, double temp, double totalSec)
        {
            double compensationFactor = 0d;
            // The cast truncates, so 25.7 hits key 25 and returns 1.0. A temperature such as 12
            // has no key and goes to interpolation; if that fails, the method returns 0, which the
            // compensators above treat as no factor.
            if (!rateCorrectionFactors.TryGetValue((int)temp, out compensationFactor))
            {
                if (!TimeCompensation.GetCompFactorWithInperpolation((int)temp, rateCorrectionFactors, out compensationFactor))
                    return 0;
            }
            return compensationFactor;
        }
    }
}

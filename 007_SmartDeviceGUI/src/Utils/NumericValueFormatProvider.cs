using System;
using System.Linq;
using System.Globalization;

namespace SmartDeviceGUI.Utils
{
    /// <summary>
    /// Returns a string for the given value in a format based on the current resolution level.
    /// Modifed to allow for arbitrary format sizes and step sizes.
    /// </summary>
    public class NumericValueFormatProvider : IFormatProvider, ICustomFormatter
    {
        /// <summary>
        /// Resolution is the smallest step and Precision the number of significant digits shown.
        /// Both are read on every call.
        /// </summary>
        public double Resolution;
        public int Precision;
        public object GetFormat(Type formatType)
        {
            if (formatType == typeof(ICustomFormatter))
                return this;
            else if (formatType == typeof(NumberFormatInfo))
                return CultureInfo.InvariantCulture.NumberFormat;
            return null;
        }

        private static string[] format = { "F0", "F1", "F2", "F3", "F4", "F5", "F6" };

        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            // Ignores the format string passed in and picks F0 to F6 from the value's size.
            return Convert.ToDouble(arg).ToString(this.Format(Convert.ToDouble(arg)), formatProvider);
        }

        public NumericValueFormatProvider(double resolution, int precision)
        {
            this.Resolution = resolution;
            this.Precision = precision;
        }
        /// <summary>
        /// Returns the floor value of the base-10 logarithm of d
        /// </summary>
        private static int FloorLog10(double d)
        {
            int exp = 0;
            if (d < 1)
                while ((d *= 10) < 10)
                    exp--;
            else if (d > 1)
                while ((d /= 10) > .01)
                    exp++;
            return exp;
        }

        /// <summary>
        /// Returns an appropriate formatting string for the given value.
        /// </summary>
        private string Format(double value)
        {
            // Only the size matters, so negative values format like positive ones.
            value = Math.Abs(value);
            int shift = FloorLog10(Resolution);
            double bounds = Exp10(Precision + shift);
            double mult = Exp10(shift);
            for (int i = -shift; i > 0; i--)
            {
                // Values below bounds keep more decimals. For Resolution 0.01 and Precision 3,
                // bounds starts at 10, so 5 gives F2 and 50 gives F1. Index i must stay at 6 or
                // below.
                if (value < bounds)
                    return format[i];
                bounds *= 10;
                mult *= 10;
            }
            return format[0];
        }

        /// <summary>
        /// Increments value to the next increment in the useful changing range.
        /// </summary>
        public double Increment(double value)
        {
            // Negative values step toward zero through Decrement, keeping the steps symmetric.
            if (value < 0) return -Decrement(-value);
            if (value < Resolution) return Resolution;
            int shift = FloorLog10(Resolution);
            double bounds = Exp10(Precision + shift);
            double mult = Exp10(shift);

            for (int i = -shift; i > 0; i--)
            {
                if (value < bounds)
                {
                    // Steps by the decade's unit and stops at the bound. For example, with
                    // Resolution 0.01 and Precision 3, 9.995 becomes 10.
                    return Math.Min(value + Math.Max(mult, Resolution), bounds);
                }
                bounds *= 10;
                mult *= 10;
            }
            return value + 1;
        }
        /// <summary>
        /// Returns the exponential of the given value.
        /// </summary>
        private static double Exp10(int d)
        {
            double total = 1.0;
            if (d > 0)
                while (d-- > 0)
                    total *= 10;
            else if (d < 0)
                while (d++ < 0)
                    total /= 10;

            return total;
        }

        /// <summary>
        /// Decrements value to the next increment in the useful changing range.
        /// </summary>
        public double Decrement(double value)
        {
            int shift = FloorLog10(Resolution);

            // Decrement starts from the largest decade Exp10(Precision - 1) rather than from the
            // resolution. Above it each step is 1, and the step shrinks tenfold per lower decade.
            double bounds = Exp10(Precision - 1);
            double mult = 1;
            for (int i = 0; i < -shift; i++)
            {
                if (value > bounds)
                {
                    return Math.Max(value - mult, bounds);
                }
                bounds /= 10;
                mult /= 10;
            }
            if (value > Resolution)
                return Math.Max(value - Resolution, Resolution);
            // A value between 0 and Resolution drops straight to 0.
            if (value > 0)
                return 0;
            return -Increment(-value);
        }
    }

}

/*
 * Builds a composite format string whose decimal places match those of a step value. For example,
 * step 0.25 gives "{0:0.00}" and step 1 gives "{0:0}".
 */
namespace SmartDeviceGUI.Utils
{
    public static class NumericStringFormatProvider
    {
        public static int NrOfdecimals(double figure, ref string formatZeros)
        {
            bool decsStarted = false;
            int nrOfDecimals = 0;
            formatZeros = "";
            string figureString = figure.ToString();
            for (int i = 0; i < figureString.Length; i++)
            {
                if (decsStarted) 
                { 
                    nrOfDecimals++;
                    formatZeros = formatZeros + "0";
                }
                // The first "." or "," starts the count, and every later character adds one
                // decimal and one "0". A value printed in exponent form, such as 1E-05, has no
                // separator, so it counts none.
                if ((figureString[i].ToString() == ".") || (figureString[i].ToString() == ",")) { decsStarted = true; }
            }
            return nrOfDecimals;
        }
        
        public static string GetNumericFormat(double stepValue)
        {
            string formatZeros = string.Empty;
            int nrOfDecimals = NumericStringFormatProvider.NrOfdecimals(stepValue, ref formatZeros);

            if (nrOfDecimals == 0)
            { return "{0:0}"; }
            else
            {
                return "{0:0." + formatZeros + "}";
            }
        }
    }
}

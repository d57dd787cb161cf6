/*
 * Helpers for WinForms code: running an action on a control's UI thread, parsing numbers
 * leniently, and fitting text to a pixel width. FixedTextWith and LimitedText measure candidate
 * strings through MeasureString, which draws on a private 1×1 bitmap, so no visible control is
 * needed. LimitedText reports any failure through Logg and the shared Logger. ComboBoxItem pairs a
 * display text with any value for list controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Evlevex;

namespace SmartDeviceGUI.Utils
{
    public class ComboBoxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// List controls such as ComboBox show an item's ToString, so the item appears as Text
        /// while Value stays hidden.
        /// </summary>
        public override string ToString()
        {
            return Text;
        }
    }

    public static class CommonExtensions
    {
        /// <summary>
        /// Runs action on the thread that owns control: through a synchronous Invoke when called
        /// from another thread, and directly otherwise. A disposed control makes the call do
        /// nothing.
        /// </summary>
        public static void InvokeIfRequired(this Control control, Action<Control> action)
        {
            try
            {
                if (!control.IsDisposed)
                {
                    if (control.InvokeRequired)
                    {
                        control.Invoke(new Action(() => action(control)));
                    }
                    else
                    {
                        action(control);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Tries to convert input string to a real flanting point number of type double.
        /// If culture is not supplied the current culture is used.
        /// As shortcuts both comma and dot are allowed as decimal separator, making this work also with WindowsCE that does not convert "."
        /// </summary>
        /// <param name="val"></param>
        /// <param name="cultInfo"></param>
        /// <param name="valOutput"></param>
        /// <returns></returns>
        public static bool isNumeric(string val, System.Globalization.CultureInfo cultInfo, out double valOutput)
        {
            if(cultInfo == null) { cultInfo = System.Globalization.CultureInfo.CurrentCulture; }

            try
            {
                // A comma is turned into the culture's decimal separator before parsing, so "1,5"
                // is read as a decimal number in any culture. Thousands separators are lost by this
                // replacement.
                if (val.Contains(","))
                { val = val.Replace(",", cultInfo.NumberFormat.NumberDecimalSeparator); }

                valOutput = Double.Parse(val, cultInfo);
                return true;
            }
            catch
            {
                // Any failure, including a null val or an unparsable string, reports false with
                // NaN in valOutput.
                valOutput = Double.NaN;
                return false;
            }
        }


        /// <summary>
        /// Returns errorVal instead of throwing for any parse failure, such as null, badly formed
        /// or out-of-range text.
        /// </summary>
        public static decimal TryParseToDecimal(IFormatProvider f, string text, decimal errorVal)
        {
            try
            {
                var dTest = Decimal.Parse(text, f);
                return dTest;
            }
            catch
            {
                return errorVal;
            }
        }

        /// <summary>
        /// Doubles outside decimal's range, NaN and infinities make the conversion throw, so they
        /// come back as errorVal.
        /// </summary>
        public static decimal TryParseToDecimal(IFormatProvider f, double input, decimal errorVal)
        {
            try
            {
                var dTest = System.Convert.ToDecimal(input, f);
                return dTest;
            }
            catch
            {
                return errorVal;
            }
        }

        /// <summary>
        /// Pads text until it is just narrower than width, or cuts it to the longest prefix no
        /// wider than width. All widths are measured pixels truncated to int.
        /// </summary>
        public static string FixedTextWith(this string text, int width, System.Drawing.Font font)
        {
            string textOut = string.Empty;
            string textWithPad = string.Empty;
            int textOutWidth = 0;
            int i;
            SizeF textSize = MeasureString(text, font);
            textOutWidth = (int)textSize.Width;
            if (textOutWidth < width) //padd text with width
            {
                textOut = textWithPad = text;
                while (textOutWidth < width)
                {
                    // textOut keeps the last padded version that is still narrower than width, so
                    // the loop ends one step past the result.
                    textOut = textWithPad;
                    textWithPad += (Environment.OSVersion.Platform != PlatformID.WinCE ? "-g " : " ");//We need a leading empty space outside Windows CE to get correct alignment
                    SizeF textWithPadSize = MeasureString(textWithPad, font);
                    textOutWidth = (int)textWithPadSize.Width;
                }
                // Removing every "-g" leaves only the spaces, and it also removes any "-g" that
                // was in the original text.
                if (Environment.OSVersion.Platform != PlatformID.WinCE)
                { textOut = textOut.Replace("-g", ""); }
            }
            else
            {
                // Example: with width 50, if the prefixes measure 48 and then 53, the loop stops
                // at the second character and returns only the first. Text that fits exactly comes
                // back whole.
                for (i = 0; i < text.Length; i++)
                {
                    textOut = text.Substring(0, i + 1);
                    textOutWidth = (int)MeasureString(textOut, font).Width;
                    if (textOutWidth > width)
                    {
                        textOut = text.Substring(0, i);
                        break;
                    }
                }
            }

            return textOut;
        }

        /// <summary>
        /// Limit the text so that it fits width
        /// </summary>
        public static string LimitedText(this string text, int maxWidth, System.Drawing.Font font)
        {
            string textOut = string.Empty;
            int textOutWidth = 0;
            // A null or empty text, or a width under 1, gives an empty string without measuring.
            if (String.IsNullOrEmpty(text)) { return textOut; }
            if (maxWidth < 1 ) { return textOut; }

            try
            {
                textOutWidth = (int)MeasureString(text, font).Width;
                // Text exactly maxWidth wide still goes through the prefix loop, which then ends
                // with the whole text.
                if (textOutWidth < maxWidth) //padd text with width
                {
                    textOut = text;
                }
                else
                {
                    for (int i = 0; i < text.Length; i++)
                    {
                        textOut = text.Substring(0, i + 1);
                        textOutWidth = (int)MeasureString(textOut, font).Width;
                        if (textOutWidth > maxWidth)
                        {
                            textOut = text.Substring(0, i);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex) 
            {
                // Measuring failures are logged and shown as "--" rather than thrown to the
                // caller.
                Logg(Logger.LogLevel.ERROR, "LimitedText()", ex);
                return "--";
            }


            return textOut;
        }

        private static void Logg(Logger.LogLevel lev, string msg, Exception e)
        {
            string ThisClass = "CommonExtensions";
            if (e != null) { Logger.Write(ThisClass, lev, msg, e); }
            else { Logger.Write(ThisClass, lev, msg); }
        }

        public static SizeF MeasureString(string s, Font font)
        {
            SizeF result;

            // A new bitmap and Graphics are made and disposed on every call, and the padding and
            // cutting loops call this once per step.
            using (var image = new Bitmap(1, 1, PixelFormat.Format32bppArgb))
            using (var g = Graphics.FromImage(image))
            {
                result = g.MeasureString(s, font);
            }

            return result;
        }

    }
}

using System.Drawing;
using System.Windows.Forms;

namespace SmartDeviceGUI.Controls
{
    /// <summary>
    /// Image Button Style.
    /// </summary>
    public enum ImageButtonStyle
    {
        /// <summary>
        /// Press and release only, with no state kept between presses.
        /// </summary>
        PushButton,
        CheckBox,
        RadioButton
    }
}

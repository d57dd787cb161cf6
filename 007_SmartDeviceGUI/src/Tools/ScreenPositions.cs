using Microsoft.WindowsCE.Forms;
using System.Windows.Forms;

namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// Where a pop-up screen is placed.
    /// </summary>
    public enum ScreenPositions
    {
        CenterOfApplication,
        CenterOfScreen,
        CenterTop,
        CenterBottom,
        CenterBottomStopVisible,
        FullScreen
    }
}

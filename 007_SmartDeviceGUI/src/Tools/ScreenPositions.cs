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
        // The application fills the screen, so its centre is the screen's.
        CenterOfScreen = CenterOfApplication,
        CenterTop,
        CenterBottom,
        CenterBottomStopVisible,
        FullScreen,
        // No placement: the form keeps the location it was given.
        None,
        // The same positions under the names the forms use.
        Top = CenterTop, Bottom = CenterBottom, Bottom_above_panel = CenterBottomStopVisible,
        ScreenSize = FullScreen, SmallTopLeft = None, Center = CenterOfApplication
    }
}

using System.Windows.Forms;
using SmartDeviceGUI.Tools;

namespace Start_SmartDevice
{
    static partial class Program
    {
        /// <summary>
        /// A mode chosen in the selection dialog closes it: Yes for the hardware, No for the
        /// simulator (Main runs the simulator on any answer but Yes).
        /// </summary>
        static void SelectedAppModeHandler(object sender, AppModeSelector.AppMode mode)
        {
            ((Control)sender).FindForm().DialogResult = mode == AppModeSelector.AppMode.Hardware ? DialogResult.Yes : DialogResult.No;
        }
    }
}

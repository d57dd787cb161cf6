using System;
using System.Windows.Forms;
#if WINDOWS_SMART_DEVICES
using Microsoft.WindowsCE.Forms;
#else
using System.Windows.Forms;
#endif
using HardwareAbstractionLayer;
using Localization;
using Licensing;

namespace SmartDeviceGUI
{
    public partial class FormBatteryView : Form
    {
        public enum DeviceCap
        {
            VERTRES = 10,
            DESKTOPVERTRES = 117
        }

        // field for caching invisible/visible state of form.   
        bool isToggled = false;

        static FormBatteryView()
        {
        }
    }
}

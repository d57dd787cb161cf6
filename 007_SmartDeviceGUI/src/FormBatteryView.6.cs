using System;
using System.Windows.Forms;
#if WINDOWS_SMART_DEVICES
using Microsoft.WindowsCE.Forms;
#else
using System.Windows.Forms;
#endif
using Utils;
using Logic;
using HardwareAbstractionLayer;
using Localization;
using Licensing;

namespace SmartDeviceGUI
{
    public partial class FormBatteryView : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = new System.ComponentModel.Container();

        // Gets the current screen width and height in pixels
        [System.Runtime.InteropServices.DllImport("coredll.dll")]
        private static extern int GetDeviceCaps(System.IntPtr hdc, int nIndex);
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

using System;
using Microsoft.WindowsCE.Forms;
using System.Runtime.InteropServices;

namespace SmartDeviceGUI.Utils
{
    /// <summary>
    /// Hidden message window that reports serial-port devices arriving and being removed through
    /// the UsbConnected and UsbDisconnected callbacks.
    /// </summary>
    public class MessageWinCE : MessageWindow
    {
        #region Declare constant parameters, the struct, and something else for C++ API

        const int WM_DEVICECHANGE = 0x0219; // Notifies an application of a change to the hardware configuration of a device or the computer
        const int DBT_DEVICEARRIVAL = 0x8000; // Event code for USB host connect
        const int DBT_DEVICEREMOVEPENDING = 0x8003; // Event code for USB host disconnect   
        const int DBT_DEVICEREMOVECOMPLETE = 0x8004; // Event code for USB host remove
        const int DBT_DEVTYP_PORT = 3; // hdr.dbch_devicetype value for a serial port
        public struct DEV_BROADCAST_HDR
        {
            public int dbch_size;
            public int dbch_devicetype;
            public int dbch_reserved;
        }
        DEV_BROADCAST_HDR hdr;

        /// <summary>
        /// Notify when a usb Client is connected
        /// </summary>
        public Action<string> UsbConnected { get; set; }
        /// <summary>
        /// Notify when usb Client is not connected (Is Disconnected)
        /// </summary>
        public Action<string> UsbDisconnected { get; set; }
        #endregion

        protected override void WndProc(ref Message m)
        {
            string DeviceName = string.Empty;

            // Message notifies an application of a change to the hardware configuration of a device or the computer.
            if (m.Msg == WM_DEVICECHANGE)
            {
                // Only arrival and complete removal are handled. The remove-pending event is
                // ignored.
                switch (((IntPtr)m.WParam).ToInt32())
                {
                    case DBT_DEVICEARRIVAL:
                        {
                            // The lParam header is read first so that only port devices, device
                            // type 3, are passed on.
                            hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));

                            if (hdr.dbch_devicetype == DBT_DEVTYP_PORT)
                            {
                                DeviceName = GetDeviceName(m.LParam);
                                // Both callbacks must be set before a port event arrives, because
                                // they are called without a null check.
                                UsbConnected(DeviceName);
                            }
                        }
                        break;
                    
                    case DBT_DEVICEREMOVECOMPLETE:
                        {
                            hdr = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));

                            if (hdr.dbch_devicetype == DBT_DEVTYP_PORT)
                            {
                                DeviceName = GetDeviceName(m.LParam);
                                UsbDisconnected(DeviceName);
                            }
                        }
                        break;

                    default:
                        break;
                }
            }
            // The base handler always runs, so other messages keep their default handling.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Reads UTF-16 characters starting at byte offset 12, just past the three-int header,
        /// until a zero character is found.
        /// </summary>
        private string GetDeviceName(IntPtr lParam)
        {
            string deviceName = string.Empty;
            char next = '\n';
            int counter = 0;
            while (next != 0)
            {
                next = Convert.ToChar(Marshal.ReadInt16(lParam, 12 + (counter * 2)));
                if (next != 0)
                { deviceName += next; }
                counter++;
            }

            return deviceName;
        }

    }
}

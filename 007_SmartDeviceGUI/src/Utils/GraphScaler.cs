/*
 * Declares a handler type for change notifications that takes the sender and plain EventArgs.
 */
using System;
using System.Windows.Forms;

namespace SmartDeviceGUI.Utils
{
    public delegate void GraphScalerChangedEventHandler(object sender, EventArgs e);
}

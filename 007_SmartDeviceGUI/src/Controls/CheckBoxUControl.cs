/*
 * Wraps a single designer-placed image button, showing an unchecked check-box image, inside a
 * small white user control.
 */
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;
using SmartDeviceGUI.Utils;

namespace SmartDeviceGUI.Controls
{
    public partial class CheckBoxUControl : UserControl
    {
        public CheckBoxUControl()
        {
            InitializeComponent();
        }
    }
}

/*
 * Hosts one row of axis settings built by the designer (a label box, an auto-scale toggle, and
 * minimum and maximum spin boxes) and gives both spin boxes the shared highlight border color.
 */
using System;
using System.Windows.Forms;
using SmartDeviceGUI.Utils;

namespace SmartDeviceGUI.Controls
{
	public partial class AxisSettingUC : UserControl
	{
		public AxisSettingUC()
		{
			InitializeComponent();
			tboxAxisMin.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
			tboxAxisMax.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
		}

		private void aboxAutoScale_ActivatedChanged(object sender, EventArgs e)
		{

		}
	}
}

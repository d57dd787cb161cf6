/*
 * Lets the user step a diagram's Y axis through a fixed table of scales and edit its offset,
 * writing the results straight into the bound Axis and passing that axis out through
 * SendScaleZoom. Load binds an axis and fills the boxes. The plus and minus buttons move an index
 * into the scale table and call UpdateZoom at once. Offset edits go through a 100 ms one-shot
 * timer that then calls UpdateZoom(true). Auto Adjust recenters the offset after a scale step, and
 * Auto Scale locks the manual scale buttons and forces Auto Adjust on. The loading and zooming
 * flags stop the box's own writes from restarting the timer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static SmartDeviceGUI.Tools.Diagram;
using System.Globalization;
using Localization;
using Evlevex;

namespace SmartDeviceGUI.Tools
{
    public partial class ScaleZoomUC:UserControl
    {
        #region ============= Constructor =================
        public ScaleZoomUC()
        {
            InitializeComponent();
            nboxYOffset.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
            cultureInfo = FormBatteryView.ActualCultureInfo;
            // The timer restarts on every offset edit and stops itself after one tick, so a run of
            // spins inside 100 ms causes only one update.
            tmrUpdateGraph = new Timer();
            tmrUpdateGraph.Tick += tmrUpdateGraph_Tick;
            tmrUpdateGraph.Interval = 100;

            // Keys 0 to 11 are the positions selectedKey walks through; the plus and minus buttons
            // rely on the keys being contiguous from 0.
            NormYScValues.Add(0, 0.1);
            NormYScValues.Add(1, 0.2);
            NormYScValues.Add(2, 0.5);
            NormYScValues.Add(3, 1);
            NormYScValues.Add(4, 2);
            NormYScValues.Add(5, 5);
            NormYScValues.Add(6, 10);
            NormYScValues.Add(7, 20);
            NormYScValues.Add(8, 50);
            NormYScValues.Add(9, 100);
            NormYScValues.Add(10, 500);
            NormYScValues.Add(11, 1000);
        }
        #endregion
        #region ================ Events ========================
        /// <summary>
        /// Raised with true when the panel opens and false when it closes.
        /// </summary>
        public event Action<bool> OpenZoomMenu;
        /// <summary>
        /// Carries the edited axis after a scale step, a debounced offset change or closing the
        /// panel.
        /// </summary>
        public event Action<Axis> SendScaleZoom;
        #endregion

        #region ========================= Properties and Fields =================================
        /// <summary>
        /// These texts are static, so Localize changes them for every instance; each panel shows
        /// them only on its next SetControlTexts call.
        /// </summary>
        private static string ZOOM_TEXT = "Zoom";
        private static string AUTO_SCALE_TEXT = "Auto";
        private static string OFFSET_LBL = "Offset";
        private static string SCALE_VALUE_LBL = "Scale";
        private static string AUTO_CENTER_ADJUST = "Auto Adjust";
        protected string VOLTAGE_QUANT = "U";
        private string actualUnit = "Unit";
        /// <summary>
        /// Backing field for AutoScActivated; it starts false, matching the Auto Scale box's
        /// initial state.
        /// </summary>
        private bool _AutoScActivated = false;
        public Axis YAxis { get; set; }
        public Axis TAxis { get; set; }
        public bool AutoScActivated
        {
            get { return _AutoScActivated; }
            set
            {
                // SetAutoScale runs only on a real change, so setting the same value again does
                // not re-force Auto Adjust.
                if (value!=_AutoScActivated)
                {
                    _AutoScActivated = value;
                    this.SetAutoScale(value);
                }
            }
        }
        private Dictionary<int, double> NormYScValues = new Dictionary<int, double>();
        private Timer tmrUpdateGraph;
        private string ActualQuantity;
        private bool controlLoaded;
        private bool loading = false;
        private bool zooming = false;
        /// <summary>
        /// Index into NormYScValues of the scale currently shown.
        /// </summary>
        private int selectedKey;
        private decimal yOffset;
        /// <summary>
        /// Null until the first plus or minus click, then the direction of the latest step;
        /// ApplyAutoCenter leaves the offset alone while it is null.
        /// </summary>
        private bool? latestMinus = null;
        private CultureInfo cultureInfo;
        #endregion

        #region ============== Methods ==========================
        public static void Localize(Localizer lng)
        {
            lng.Context = "ScaleZoomUC_SCALEZOOM_DLG";
            ZOOM_TEXT = lng.GetText("MF_SCALEZOOM_ZOOM_TEXT", "Zoom");
            AUTO_SCALE_TEXT = lng.GetText("MF_SCALEZOOM_AUTO_SCALE_TEXT", "AutoScale");
            OFFSET_LBL = lng.GetText("MF_SCALEZOOM_OFFSET_LBL", "Offset");
            SCALE_VALUE_LBL = lng.GetText("MF_SCALEZOOM_SCALE_VALUE_LBL", "Scale");
            AUTO_CENTER_ADJUST = lng.GetText("MF_SCALE_AUTO_CENTER_ADJUST_LBL", "Auto Adjust");
        }
        private void SetControlTexts()
        {
            this.SetControlTexts(null);
        }
        public void SetControlTexts(string voltQuantity)
        {
            // Passing null keeps the previously set voltage label.
            if (!(voltQuantity == null))
            {
                this.VOLTAGE_QUANT = voltQuantity;
            }
            // Only the quantity "U" is shown under the replaceable voltage label; any other
            // quantity is shown as given. With "U", label "U" and unit "V", the header reads "Zoom
            // U" and the scale label "Scale (V/div)".
            string quantity2Disp = this.ActualQuantity == "U" ? VOLTAGE_QUANT : this.ActualQuantity;
            this.lblZoomHeader.Text = ZOOM_TEXT + " " + quantity2Disp;
            this.lblZoomAutoScale.Text = AUTO_SCALE_TEXT;
            this.lblAutoCenter.Text = AUTO_CENTER_ADJUST;
            this.lblYOffset.Text = OFFSET_LBL + " (" + this.actualUnit + ")";
            this.nboxYOffset.InternalHeader = OFFSET_LBL + " (" + this.actualUnit + ")";
            this.lblScaleValue.Text = SCALE_VALUE_LBL + " (" + this.actualUnit + "/div)";
            this.nboxScaleValue.InternalHeader = SCALE_VALUE_LBL + " (" + this.actualUnit + "/div)";
        }
        internal void Load(string selectedQuantity, Axes axes)
        {
            // Makes nboxOffset_ValueChanged ignore the next offset change and clear this flag
            // instead of starting the timer.
            loading = true;
            YAxis = axes[selectedQuantity];

            if (YAxis != null && !String.IsNullOrEmpty(selectedQuantity))
            {
                ActualQuantity = selectedQuantity;
                this.actualUnit = YAxis.Unit;
                SetControlTexts();
                this.aboxZoomAutoScale.Activated = YAxis.AutoScale;

                double scVal = YAxis.UnitsPerDivision;
                // Needs an exact double match; for a scale not in the table FirstOrDefault yields
                // the default pair, so selectedKey falls back to 0 (0.1).
                selectedKey = NormYScValues.FirstOrDefault(x => x.Value == scVal).Key;
                nboxScaleValue.Value = Convert.ToDecimal(scVal, cultureInfo);
                try
                {
                    // If the offset cannot be converted to decimal, the box shows 0 instead.
                    yOffset = Convert.ToDecimal(YAxis.YOffset);
                }
                catch
                {
                    yOffset = 0.0M;
                }
                nboxYOffset.Value = yOffset;
            }
        }

        private double ApplyAutoCenter(double scVal)
        {

            // With c standing for YDivCenter: a plus step from 1 to 2 with offset 0 gives 0 - 1*c,
            // using the previous scale at selectedKey - 1. A minus step from 2 to 1 gives 0 + 1*c,
            // using the new scale. Under Auto Scale the offset stays as it is.
            if (!YAxis.AutoScale && latestMinus.HasValue)
            {
                // After a plus step selectedKey is at least 1, so selectedKey - 1 stays inside the
                // table.
                if (!(bool)latestMinus) { return (YAxis.YOffset - (NormYScValues[selectedKey - 1] * Diagram.Axis.YDivCenter)); }
                return (YAxis.YOffset + (scVal * Diagram.Axis.YDivCenter));
            }
            else { return YAxis.YOffset; }
        }


        private void UpdateZoom(bool byOffset)
        {
            // An offset edit keeps the axis's own scale, which may be one the table does not list.
            double scVal = byOffset ? YAxis.UnitsPerDivision : NormYScValues[selectedKey];
            nboxScaleValue.Value = (decimal)scVal;
            YAxis.UnitsPerDivision = scVal;

            if (aboxAutoAdjust.Activated)
            {
                double newYOffset = ApplyAutoCenter(YAxis.UnitsPerDivision);
                // Only a scale step writes the recentered offset back into the box; zooming makes
                // that write skip the timer in nboxOffset_ValueChanged.
                if (!byOffset)
                {
                    zooming = true;
                    nboxYOffset.Value = (decimal)newYOffset;
                }
                YAxis.YOffset = newYOffset;
            }
            else
            {
                // Without Auto Adjust, the offset box is the source of the axis offset.
                YAxis.YOffset = (double)nboxYOffset.Value;
            }

            zooming = false;
        }

        private void SetAutoScale(bool on)
        {
            // The scale buttons are locked while Auto Scale is on.
            this.lblScaleValue.Enabled = !on;
            this.btnScaleValPlus.Enabled = !on;
            this.btnScaleValMinus.Enabled = !on;
            YAxis.AutoScale = on;
            // Disabling Auto Adjust before turning it on makes aboxAutoAdjustActivatedChanged skip
            // its forward back to the Auto Scale handler.
            this.aboxAutoAdjust.Enabled = !on;
            if (on)
            {
                aboxAutoAdjust.Activated = true;
            }
        }
        #endregion

        #region ====================== Events ==============================
        private void tmrUpdateGraph_Tick(object sender, EventArgs e)
        {
            // An offset change keeps the axis's current scale and takes the offset from the box,
            // or recenters it under Auto Adjust.
            UpdateZoom(true);
            this.OnSendScaleZoom(YAxis);
            this.tmrUpdateGraph.Enabled = false;
        }
        #endregion =======================================================
        #region ==================== Event Subscribings =======================
        private void nboxOffset_ValueChanged(object sender, EventArgs e)
        {
            if (!loading)
            {
                if (!zooming)
                {
                    // Turning the timer off and on again restarts the 100 ms countdown.
                    tmrUpdateGraph.Enabled = false;
                    tmrUpdateGraph.Enabled = true;
                }
            }
            else
            {
                loading = false;
            }
        }
        private void aboxAutoScaleActivatedChanged(object sender, EventArgs e)
        {
            bool actScaleActivated = aboxZoomAutoScale.Activated;
            // This handler also runs for Auto Adjust, called from aboxAutoAdjustActivatedChanged;
            // turning Auto Adjust on then turns Auto Scale on too.
            if (((Control)sender).Name == aboxAutoAdjust.Name)
            {
                if (!actScaleActivated)
                {
                    aboxZoomAutoScale.Activated = true;
                }
            }
            else
            {
                this.AutoScActivated = actScaleActivated;
            }

        }
        private void aboxAutoAdjustActivatedChanged(object sender, EventArgs e)
        {

            // The offset can be edited by hand only while Auto Adjust is off.
            nboxYOffset.Enabled = !aboxAutoAdjust.Activated;
            lblYOffset.Enabled = !aboxAutoAdjust.Activated;
            if (aboxAutoAdjust.Activated && aboxAutoAdjust.Enabled)
            {
                this.aboxAutoScaleActivatedChanged(aboxAutoAdjust, EventArgs.Empty);
            }
        }
        public void btnOpen_Click(object sender, EventArgs e)
        {
            // The working area as far as the diagram shows it, in the diagram's coordinates as
            // Location is.
            Rectangle visibleRect = Rectangle.Intersect(Parent.RectangleToClient(Screen.PrimaryScreen.WorkingArea), Parent.ClientRectangle);
            Rectangle controlRect = new Rectangle(new Point(Location.X + (this.Width - 24), Location.Y), this.Size);
            // True when the panel, shifted right by its width less 24 pixels, would start past the
            // right edge of the visible area; the inner controls are then moved.
            bool limitExceed = controlRect.Left > visibleRect.Right;
            Logger.Write("GUI", Logger.LogLevel.D, "Open");
            // Clicking again while the panel is already open does nothing.
            if (!controlLoaded)
            {
                if (limitExceed)
                {
                    this.pnlZoomYLed.Location = new Point(0, 77);
                    this.lblZoomAutoScale.Location = new Point(164, 97);
                    this.aboxZoomAutoScale.Location = new Point(3, 67);
                }

                base.Enabled = true;
                // The Diagram adds the plot before this panel, so it is brought over the plot.
                BringToFront();
                this.btnOk.Visible = true;
                this.aboxZoomAutoScale.Visible = true;
                this.aboxZoomAutoScale.Enabled = true;
                this.pnlZoomYLed.Visible = true;
                this.pnlZoomYLed.Enabled = true;
                controlLoaded = true;

                // Lines the panel's bottom up with the visible bottom: bottom 400 and height 371
                // give Y 29.
                Location = new Point(Location.X, visibleRect.Bottom - this.Height);

                this.OnOpenZoomMenu(controlLoaded);

            }
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Closing reports the axis once more, so any last change reaches the listeners.
            if (controlLoaded)
            {
                base.Enabled = false;
                // Back behind the plot, which hides what stays of the closed panel.
                SendToBack();
                this.aboxZoomAutoScale.Visible = false;
                this.aboxZoomAutoScale.Enabled = false;
                this.pnlZoomYLed.Visible = false;
                this.pnlZoomYLed.Enabled = false;
                this.btnOk.Visible = false;
                controlLoaded = false;
                this.OnSendScaleZoom(YAxis);
                this.OnOpenZoomMenu(controlLoaded);
            }
        }
        private void btnScaleValPlus_Click(object sender, EventArgs e)
        {
            Logger.Write("GUI", Logger.LogLevel.D, "ScaleValPlus");
            // The upper bound is the last key, 11, so repeated clicks stop at 1000.
            if (selectedKey < NormYScValues.Count - 1)
            {
                selectedKey++;
                latestMinus = false;
                this.UpdateZoom(false);
                this.OnSendScaleZoom(YAxis);
            }
        }
        private void btnScaleValMinus_Click(object sender, EventArgs e)
        {
            Logger.Write("GUI", Logger.LogLevel.D, "ScaleValMinus");
            // Stops at key 0, the smallest scale.
            if (selectedKey > 0)
            {
                selectedKey--;
                latestMinus = true;
                this.UpdateZoom(false);
                this.OnSendScaleZoom(YAxis);
            }
        }
        protected void OnOpenZoomMenu(bool onLoad)
        {
            if (this.OpenZoomMenu != null)
            {
                this.OpenZoomMenu(onLoad);
            }
        }
        protected void OnSendScaleZoom(Axis yaxis)
        { if (this.SendScaleZoom != null) { this.SendScaleZoom(yaxis); } }

        #endregion ===============================================================
    }
}

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using SmartDeviceGUI.ViewModel;

namespace SmartDeviceGUI.Controls
{
  public partial class BattCell : UserControl, IComparable
  {
    /// <summary>
    /// Set to force a repaint on the next RefreshIfNeeded call, whatever the voltages are.
    /// </summary>
    public bool Dirty;
    public event EventHandler BattClick;
		private double voltage;
		private double floatV;
		private double startV;
		private double endV;
    private double ppv; // pixel per volt
		private bool dataReceived;

    // public-property all the relevant view-model data for this cell
    public BVMViewModel Host { get; private set; }
    public LogicPart.Model.BVM.Connection Connection { get; private set; }

    /// <summary>
    /// When the presented cell-data is derived from s sample sequence,
    /// we cover updates of that entire file and keep only the latest value.
    /// </summary>
    private ulong lastSample = UInt64.MaxValue; // just any new value

    public BattCell(LogicPart.Model.BVM.Connection c, BVMViewModel host)
    {
      Init();

      Connection = c;
      Host = host;
      Dirty = true;
    }

    /// <summary>
    /// Re-initialize with a Connection.
    /// </summary>
    /// <param name="c">the Connection to use as data</param>
    public void ReInit(LogicPart.Model.BVM.Connection c)
    {
      Connection = c;
      Dirty = true;
    }

    /// <summary>
    /// Check if the cell's value needs updating and if so
    /// instruct control to paint itself again.
    /// </summary>
    /// <returns>true if repaint was initiated</returns>
    public bool RefreshIfNeeded()
    {      
      var rtn = Dirty;

      if (Connection.SampleCount != this.lastSample)
      {
        this.lastSample = Connection.SampleCount;
        // A changed sample only repaints when a voltage has moved more than one pixel's worth,
        // VperPix. A null source voltage makes the ?? 0 treat that term as unchanged.
        rtn |=
          (Connection.Voltage == null) ||
          (Math.Abs((voltage - Connection.Voltage) ?? 0) > VperPix) ||
          (Math.Abs((floatV - Connection.FloatVoltage) ?? 0) > VperPix) ||
          (Math.Abs((startV - Connection.OpenVoltage) ?? 0) > VperPix) ||
					(Math.Abs((endV - Connection.EndVoltage) ?? 0) > VperPix) ||
					(Connection.Voltage != null && !dataReceived);
      }

      if (rtn)
      {
        this.Dirty = false;

        this.Refresh();
      }

      return rtn;
    }

    #region -- render impl --
    private void Init()
    {
      this.InitializeComponent();

      // color for a battery cell's voltage
      this.NormalColor = Color.Green;
      // color for a battery cell's voltage reaching end voltage
      this.WarningColor = Color.Orange;
      // color to show a battery when the unit was stopped by this cell
      this.StopColor = Color.Red;
      // color to show the floating voltage
      this.FloatColor = Color.Blue;
      // color to show the end voltage 
      this.EndColor = Color.Cyan;
      // color to show for a cell for which no data has arrived yet
      // allowing breathing room visually (no slash color)
      this.JustAddedColor = Color.AntiqueWhite;
    }

    /// <summary>
    /// Helper-function to shorten things. 
    /// </summary>
    public double MaxV { get { return Host.MaxV; } }

    /// <summary>
    /// Helper-function to shorten things. 
    /// </summary>
    /// <returns></returns>
    public int X { get { return Location.X; } set { Location = new Point(value, 0); } }

    /// <summary>
    /// On the screen, a battery's height corresponds with the units' Max V (normally 32V = 128V =< 128 pixels).
    /// This function tells us how many pixels represent 1one volt 
    /// </summary>
    private double PixPerV { get { return Parent.Height / this.MaxV; } }
    /// <summary>
    /// With MaxV 32 and a parent 128 px high, this gives 0.25 V per pixel, and PixPerV is 4.
    /// </summary>
    private double VperPix { get { return this.MaxV / Parent.Height; } }

    /// <summary>
    /// When cells run down, their voltage looks different once it goes about some level
    /// </summary>
    public double WarningLevel { get { return Host.WarningVoltage; } }

    /// <summary>
    /// color for a battery cell's voltage
    /// </summary>
    public Color NormalColor { get; set; }
    /// <summary>
    /// color for a battery cell's voltage reaching end voltage
    /// </summary>
    public Color WarningColor { get; set; }
    /// <summary>
    /// color to show a battery when the unit was stopped by this cell
    /// </summary>
    public Color StopColor { get; set; }
    /// <summary>
    /// color to show the floating voltage
    /// </summary>
    public Color FloatColor { get; set; }
    /// <summary>
    /// color to show the end voltage 
    /// </summary>
    public Color EndColor { get; set; }
    /// <summary>
    /// color to show for a cell for which no data has arrived yet
    /// allowing breathing room visually (no slash color)
    /// </summary>
    public Color JustAddedColor { get; set; }

    /// <summary>
    /// Calculate a rectangle between two volt-marks, expressed as the limits' Y-coordinates.
    /// </summary>
    /// <param name="minV">lower volt</param>
    /// <param name="maxV">upper volt</param>
    private Rectangle vArea(double minV, double maxV, int borderW)
    {
      // Voltages map to y measured from the bottom of the parent. With ppv 4, 30 V gives dV 120,
      // so a top of 8 in a 128-px parent.
      var dV = (int)(((double)maxV * ppv) + 0.5d);
      var y0 = Parent.Height - dV + borderW;
      var y1 = Parent.Height - ((int)((double)minV * ppv - 0.5d));
      var rtn = new Rectangle(borderW, y0, Width - 1 - borderW, y1 - y0);

      return rtn;
    }

    protected override void OnPaint(PaintEventArgs pe)
    {
      var drawing = pe.Graphics;
      int borderW = 1;
      // rule: in most cases, a battery reveals how much status a floating-charger would give
      //       but in an unlikely case this status is the open-battery status, taken earlier,
      //       so this keeps showing the time frame shown up on the output-less unit
      //       for consistency
      ppv = this.PixPerV;

      // no data on any channel yet: the cell is kept at half of 'MaxV' for easy visualisation
      var justAdded = Connection.Voltage == null &&
                      Connection.FloatVoltage == null &&
                      Connection.OpenVoltage == null;

      // avoid flashing
      if (Connection.Voltage != null)
      {
        dataReceived = true;
      }

			double v = Connection.Voltage ?? 0;
			double fv = Connection.FloatVoltage ?? 0;
			double sv = Connection.OpenVoltage ?? 0;
			double ev = Connection.EndVoltage ?? 0;
			var values = new double[] { v, fv, sv };

      // don't exaggerate: the picture should outline the battery, even when VTinit = 38V 

			var maxV = (values).Select(m => m).Max();
      if (maxV > MaxV) maxV = MaxV;
      var frameArea = this.vArea(0, maxV, 0);
      // from 0 on, there is a black wire
      using (var border = new Pen(Color.Black, borderW))
      {
        drawing.DrawRectangle(border, frameArea);
      }

      // icky prios
      if (fv > sv && fv > v)
      {
        using (var brush = new SolidBrush(FloatColor))
        {
					drawing.FillRectangle(brush, this.vArea(sv, fv, borderW));
        }
      }

			if (v > ev)
			{
				var col = EndColor;
				using (var brush = new SolidBrush(col))
				{
					drawing.FillRectangle(brush, this.vArea(ev, v, borderW));
				}
			}

			if (ev > 0.001)
			{
				// The cell that stopped the unit is shown in StopColor first. Otherwise an end
				// voltage above WarningLevel is normal, and one at or below it is a warning.
				var col = Connection.Nr == this.Host.StoppedByCell ? StopColor : ev > WarningLevel ? NormalColor : WarningColor;
				using (var brush = new SolidBrush(col))
				{
					drawing.FillRectangle(brush, this.vArea(0, ev, borderW));
				}
			}

      if (justAdded)
      {
        using (var brush = new SolidBrush(JustAddedColor))
        {
          // A placeholder bar at half of MaxV, so a cell with no data yet still has a visible
          // size.
          drawing.FillRectangle(brush, this.vArea(0, MaxV / 2, borderW));
        }
      }

      if (Connection.IsExcluded)
      {
        using (var brush = new SolidBrush(Color.Black))
        {
          drawing.FillRectangle(brush, this.vArea(0, (MaxV / 16), borderW));
        }
      }

      base.OnPaint(pe);

      // These are remembered to compare against in RefreshIfNeeded. Null sources are stored as 0.
      voltage = v;
      floatV = fv;
      startV = sv;
      endV = ev;
    }

    #endregion

    private void BattCell_Click(object sender, EventArgs e)
    {
      e.ToString();
      if (BattClick != null)
      {
        BattClick(this, e);
      }
    }

    #region IComparable Members

    public int CompareTo(object obj)
    {
      var o = (BattCell)obj;

      // Cells sort by Connection.Ix. Subtraction is fine for small index values.
      return Connection.Ix - o.Connection.Ix;
    }

    #endregion
  }
}

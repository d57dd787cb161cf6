/*
 * Drives an interactive time-series chart: it scales sample series onto a GraphPlot, keeps a
 * legend and a details panel in step, and lets the user move a cursor ruler and zoom the time
 * axis. Each Axis holds one quantity's vertical scale and GraphScaler curves, while the time scale
 * lives in static Axis fields that all axes share. Sample updates flow from GraphScaler events and
 * DiagramClock into min/max tracking, then AutoYScale and AutoTScale, then label and legend
 * updates, and finally a coalesced repaint. graphPlotPaint draws everything and clears the flags
 * that gate further repaint requests and zoom commands.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Localization;
using Evlevex;
using LogLevel = Evlevex.Logger.LogLevel;

using HardwareAbstractionLayer;

using LogicPart.Model;

using SmartDeviceGUI.Controls;
using SmartDeviceGUI.Utils;


namespace SmartDeviceGUI.Tools
{
	public partial class Diagram : UserControl
	{


		/// <summary>
		/// One horizontal or vertical marker line. LimitValue is a measured value for value limits
		/// and seconds for time limits; it is NaN until set.
		/// </summary>
		public class LimitLine
		{
			private double limitVal = double.NaN;

			public bool Activated { get; set; }

			public LimitType LimitType { get; set; }
			public double LimitValue 
			{ 
				get { return limitVal; } 
				set { limitVal = value; } 
			}
			public Color LineColor { get; set; }
			public DashStyle LineDash { get; set; }
		}

		/// <summary>
		/// Vertical scaling for one quantity plus the shared time scaling. Static members describe
		/// the X axis and grid and are the same for every instance; instance members hold one
		/// quantity's range, scale and curves.
		/// </summary>
		public class Axis
		{
			#region VARIABLES:

			/// <summary>
			/// Seconds shown per grid division; every axis reads this same value, so changing it
			/// rescales all curves at once.
			/// </summary>
			public static double SecondsPerDivision = 2; // = zoom factor
			public static double tOffset = 0; // = shift on x axis
			/// <summary>
			/// Left edge of the visible time window in seconds. The setter clamps negatives to 0,
			/// so the zoom code can add a negative shift without taking it below zero.
			/// </summary>
			public static double TOffset
			{
				get
				{
					return tOffset;
				}
				set
				{
					tOffset = value < 0 ? 0 : value; // normalize always positive
				}
			}
			/// <summary>
			/// Latest sample time seen, in seconds. UpdateTMaxValue only ever raises it, so it
			/// falls back only through DiagramReset or manual time settings.
			/// </summary>
			public static double TMax = 0;
			/// <summary>
			/// True while the time window is fitted to the data; false while a manual window or
			/// time zoom is in use.
			/// </summary>
			public static bool TAutoScale = true;
			
			/// <summary>
			/// Grid geometry set once in the constructor from the plot size. With the designer
			/// sizes, (639-45)/54 gives 11 X divisions, (372-28)/43 gives 8 Y divisions, and the
			/// centers are 5 and 4.
			/// </summary>
			public static double YDivisions = 0;
			public static double XDivisions = 0;
			public static int YDivCenter = 0;
			public static int XDivCenter = 0;
			public static int GridHeight = 0;

			public LimitLine WarningLine { get; set; }
			public LimitLine StopLine { get; set; }
			
			/// <summary>
			/// GraphScaler objects keyed by series name; DiagramClock and DrawCachedCurve look them
			/// up by the axis quantity.
			/// </summary>
			public Hashtable Curves = new Hashtable();
			public bool AutoScale { get; set; }
			public bool Visible { get; set; }
			public bool ScaleSelected { get; set; }

			public string Quantity { get; set; }
			public string Unit { get; set; }

			/// <summary>
			/// Data range tracked from samples. The min starts at +infinity so the first sample
			/// replaces it; the max starts at 0, so an all-negative series leaves it at 0.
			/// </summary>
			private double ySampleMax;
			private double ySampleMin = double.PositiveInfinity;
			private bool curveActive;

			public bool Active
			{
				get
				{
					return curveActive;
				}
				set
				{
					if (value == curveActive)
						return;
					curveActive = value;
				}
			}

			private Color color;

			private float curveThickness = 2;

			private double ymax;
			private double ymin = double.PositiveInfinity;
			
			private double unitsPerDivision = 1;
			private double yscaleOffset;

			private int lastIndex;

			public int LastIndex
			{
				get { return lastIndex; }
				set
				{
					if (value == lastIndex)
						return;
					lastIndex = value;
				}
			}

			public Color Color
			{
				get
				{
					return color;
				}
				set
				{
					if (value == color)
						return;
					color = value;
				}
			}

			public float CurveThickness
			{
				get
				{
					return curveThickness;
				}
				set
				{
					if (value == curveThickness)
						return;
					curveThickness = value;
				}
			}

			public double YMax
			{
				get
				{
					return ymax;
				}
				set
				{
					if (value == ymax)
						return;
					ymax = value;
				}
			}

			public double YSampleMax
			{
				get
				{
					return ySampleMax;
				}
				set
				{
					if (value == ySampleMax)
						return;
					ySampleMax = value;
				}
			}

			public double YSampleMin
			{
				get
				{
					return ySampleMin;
				}
				set
				{
					if (value == ySampleMin)
						return;
					ySampleMin = value;
				}
			}

			public double YMin
			{
				get
				{
					return ymin;
				}
				set
				{
					if (value == ymin)
						return;
					ymin = value;
				}
			}
			
			public double YOffset
			{
				get
				{
					return yscaleOffset;
				}
				set
				{
					if (value == yscaleOffset)
						return;
					yscaleOffset = value;
				}
			}
			
			public double UnitsPerDivision
			{
				get
				{
					return unitsPerDivision;
				}
				set
				{
					if (value == unitsPerDivision)
						return;
					unitsPerDivision = value;
				}
			}

			/// <summary>
			/// Units per pixel, recomputed by ScaleY and AutoYScale before use.
			/// </summary>
			private double uPP = 1;

			/// <summary>
			/// Cached time-to-pixel mapping filled by QprepScaleT. QScaleT and GetTimeFromXPosition
			/// read this cache, so they give stale pixels until QprepScaleT runs after any change
			/// of SecondsPerDivision or TOffset.
			/// </summary>
			public static double secsPP;	// Seconds Per Pixel scaling
			private static int tMinPxl;
			private static int tcomplPxl;
			#endregion VARIABLES

			/// <summary>
			/// Maps a time in seconds to an X pixel with the cached scale. Example: 2 s/div on a 54
			/// px grid gives secsPP 2/54; with TOffset 10, tcomplPxl is 45-270 = -225, so t = 20
			/// maps to about 540-225 = 315.
			/// </summary>
			public static int QScaleT(double tVal)
			{
				return (int)(tVal / secsPP) + tcomplPxl;
			}

			/// <summary>
			/// Refreshes the cache used by QScaleT; call it after every change of
			/// SecondsPerDivision or TOffset and before QScaleT.
			/// </summary>
			public static void QprepScaleT(GraphPlot plot)
			{
				secsPP = SecondsPerDivision / plot.GridSquareWidthpx;
				tMinPxl = (int)(TOffset / secsPP);
				tcomplPxl = plot.AxisYLeftMarginPxl - tMinPxl;
			}

			/// <summary>
			/// Same mapping as QScaleT but recomputed from the current statics on each call, so it
			/// never depends on when QprepScaleT last ran.
			/// </summary>
			public int ScaleT(double tVal, GraphPlot plot)
			{
				double _secsPP = SecondsPerDivision / plot.GridSquareWidthpx;
				int _tMinPxl = (int)(TOffset / _secsPP);
				return (int)(tVal / _secsPP) + plot.AxisYLeftMarginPxl - _tMinPxl;
			}

			/// <summary>
			/// Maps a value to a Y pixel measured from the top, with the plot bottom minus the X
			/// margin as zero. Example: 1 unit/div on a 43 px grid gives uPP 1/43; value 2 with
			/// offset 0 lands roughly 86 px above 372-28 = 344, near pixel 258.
			/// </summary>
			internal int ScaleY(double yVal, GraphPlot plot)
			{
				uPP = UnitsPerDivision / GridHeight;
				return plot.Height - plot.AxisXBottomMarginPxl + (int)(YOffset / uPP) - (int)(yVal / uPP);
			}

			//Normalize step-value for better UI-view presentation
			public double NormalizeY(double scaleValue)
			{
				// Rounds a step up to the next of 0.1, 0.2, 0.5, 1, 2, 5, 10, 20, 50, 100, 500,
				// 1000. The tests are strict, so an exact 0.5 becomes 1, 3.2 becomes 5, and
				// anything from 500 up becomes 1000.
				if (scaleValue < 0.10)
					return 0.10;
				else if (scaleValue < 0.20)
					return 0.20;
				else if (scaleValue < 0.50)
					return 0.50;
				else if (scaleValue < 1)
					return 1;
				else if (scaleValue < 2)
					return 2;
				else if (scaleValue < 5)
					return 5;
				else if (scaleValue < 10)
					return 10;
				else if (scaleValue < 20)
					return 20;
				else if (scaleValue < 50)
					return 50;
				else if (scaleValue < 100)
					return 100;
				else if (scaleValue < 500)
					return 500;
				else
					return 1000;
			}

			/// <summary>
			/// Raises the shared TMax to the given elapsed time; it never lowers it.
			/// </summary>
			internal static void UpdateTMaxValue(GraphPlot plot, TimeSpan lastSample)
			{
				Axis.TMax = Math.Max(lastSample.TotalSeconds, Axis.TMax);
			}

			/// <summary>
			/// Widens the tracked maximum and minimum with one sample; repeated calls can only grow
			/// the range.
			/// </summary>
			internal void UpdateYMaxValues(GraphPlot plot, Sample lastSample)
			{
				YSampleMax = Math.Max(lastSample.Data, YSampleMax);
			}

			internal void UpdateYMinValues(GraphPlot graphPlotCtrl, Sample lastSample)
			{
				YSampleMin = Math.Min(lastSample.Data, YSampleMin);
			}

			/// <summary>
			/// Clears this axis's curves and scale back to a fine 0.01 units per division.
			/// DiagramReset calls AddGraphScalerToAxes afterwards to refill Curves.
			/// </summary>
			internal void ResetAxis()
			{
				ySampleMin = double.PositiveInfinity;
				ymax = 0;
				ymin = double.PositiveInfinity;
				unitsPerDivision = 0.01;
				Curves.Clear();
			}


			/// <summary>
			/// Picks units per division and offset when AutoScale is on, then always pushes the
			/// pixel offset and the full-scale value into every GraphScaler, so manual zoom values
			/// reach the curves too.
			/// </summary>
			internal void AutoYScale(GraphPlot graphPlotCtrl)
			{
				if (AutoScale)
				{
					// Voltage and capacity scale from zero: step = NormalizeY(max / YDivisions).
					// Example: max 13.2 over 8 divisions is 1.65, which gives 2 per division and a
					// 0 to 16 view.
					if (Quantity == "U" || Quantity == "Q")
					{
						UnitsPerDivision = NormalizeY(YSampleMax / YDivisions);
						YOffset = 0;
					}
					else
					{
						// Other quantities fit the span between min and max and center it. For R
						// the top of the span is capped at 3000 so that large values cannot
						// stretch the scale.
						double yMin = Quantity == "R" ? Math.Min(YSampleMax, 3000) : YSampleMax;
						double yDataSpan = (yMin - YSampleMin);

						UnitsPerDivision = NormalizeY(yDataSpan / YDivisions);

						double yOffSetCenter = YDivCenter * UnitsPerDivision;
						double center = yDataSpan / 2.0;
						double yOffsetTemp = (center - yOffSetCenter + YSampleMin);
						yOffsetTemp = ((int)(yOffsetTemp / UnitsPerDivision)) * UnitsPerDivision;
						if (yOffsetTemp < 0)
							yOffsetTemp = 0;

						YOffset = yOffsetTemp;
					}
				}
				uPP = UnitsPerDivision / GridHeight;
				foreach (DictionaryEntry obj in Curves)
				{
					((GraphScaler)obj.Value).YOffset = (int)(-YOffset / uPP);
					((GraphScaler)obj.Value).MaxValueInGraph = YDivisions * UnitsPerDivision;
				}
			}

			/// <summary>
			/// Draws the warning and stop lines horizontally from time 0 to the right edge. A line
			/// is skipped when its Y pixel is not greater than the bottom margin value, which keeps
			/// it out of the top strip of the plot.
			/// </summary>
			internal void DrawLimitLines(Graphics graphics, GraphPlot plot)
			{
				if (WarningLine != null && WarningLine.Activated)
				{
					using (Pen pen = new Pen(WarningLine.LineColor, 1))
					{
						pen.DashStyle = WarningLine.LineDash;
						int ypos = ScaleY(WarningLine.LimitValue, plot);
						if (ypos > plot.AxisXBottomMarginPxl)
							graphics.DrawLine(pen, ScaleT(0, plot), ypos, plot.Width, ypos);
					}
				}
				if (StopLine != null && StopLine.Activated)
				{
					using (Pen pen = new Pen(StopLine.LineColor, 1))
					{
						pen.DashStyle = StopLine.LineDash;
						int ypos = ScaleY(StopLine.LimitValue, plot);
						if (ypos > plot.AxisXBottomMarginPxl)
							graphics.DrawLine(pen, ScaleT(0, plot), ypos, plot.Width, ypos);
					}
				}
			}
		}

		/// <summary>
		/// Axis list with a lookup by quantity; BindingList raises list-change events when axes are
		/// added or removed.
		/// </summary>
		internal class Axes : BindingList<Axis>
		{
			/// <summary>
			/// Linear search that returns the first axis with that quantity, or null when none
			/// matches; callers that index without a null check depend on InitAxes having added
			/// that quantity.
			/// </summary>
			public Axis this[string quantityName]
			{
				get
				{
					foreach (Axis axis in this)
						if (axis.Quantity == quantityName)
							return axis;
					return null;
				}
			}
		}

		#region VARIABLES:

		enum XUnit { seconds, minutes, hours };

		/// <summary>
		/// Kinds of limit line; only the Time kinds are drawn vertically by DrawLimitLine, and Volt
		/// and Capacity kinds belong to the axes' own lines.
		/// </summary>
		public enum LimitType { VoltWarning, VoltStop, CapacityWarning, CapacityStop, TimeWarning, TimeStop, BVMWarningVoltage, BVMStopVoltage };

		// Device hardware keys without a named Keys member
		private const Keys HardwareKeyForward = (Keys)146;
		/// <summary>
		/// Key codes sent by the device's hardware buttons; graphPlotKeyDown treats them like the
		/// arrow keys.
		/// </summary>
		private const Keys HardwareKeyBack = (Keys)147;

		private CultureInfo actualCultInfo;

		/// <summary>
		/// Time limit lines; index 0 is the warning and index 1 is the stop, as added by
		/// InitTimeLimitLines and read by UpdateLimitLinesSettings and graphPlotPaint.
		/// </summary>
		private List<LimitLine> limitLines;
		private XUnit actualXUnit;
		/// <summary>
		/// X pixel of the cursor ruler; -1 until AutoTScale or a click places it.
		/// </summary>
		private int rulerPosition = -1;

		/// <summary>
		/// Arrow fill colors; the zoom and ruler methods swap black and white between them to show
		/// the last direction of movement.
		/// </summary>
		private Color rulerRightArrowColor = Color.Black;
		public Color RightArrowColor
		{
			get
			{
				return rulerRightArrowColor;
			}
			set
			{
				if (value == rulerRightArrowColor)
					return;
				rulerRightArrowColor = value;
			}
		}

		private Color rulerLeftArrowColor = Color.Black;
		

		public Color LeftArrowColor
		{
			get
			{
				return rulerLeftArrowColor;
			}
			set
			{
				if (value == rulerLeftArrowColor)
					return;
				rulerLeftArrowColor = value;
			}
		}

		private bool rulerIsActivated = false;
		public bool RulerIsActivated
		{
			get
			{
				return rulerIsActivated;
			}
			set
			{
				rulerIsActivated = value;
			}
		}

		/// <summary>
		/// Instance copy of the latest time, updated from Axis.TMax in UpdateMaxMinTAxisValues.
		/// </summary>
		double TMax = 0;
		double TMin = 0;
		
		// SmartDeviceGUI.Utils:
		private GSettings GrafScaleSettings;

		private TimeSeriesBindingList timeSeries;

		private Axes axes = new Axes();

		/// <summary>
		/// Time under the ruler; AutoTScale saves it before rescaling so the ruler can be moved
		/// back onto the same time.
		/// </summary>
		private TimeSpan SelectedTime = TimeSpan.Zero;		

		double XDivisions;

		private Localizer LNG;

		public LimitSettings LimitSettings { get; set; }

		public GraphSettings GraphSettings { get; set; }

		public TimeSeriesBindingList CurrentTimeSeriesList
		{
			get
			{
				return timeSeries;
			}
			set
			{
				timeSeries = value;
			}
		}

		private static bool dbg20Flag = false;

		public int RulerPosition
		{
			get
			{
				return rulerPosition;
			}
			set
			{
				rulerPosition = value;
			}
		}

		/// <summary>
		/// True once the last requested repaint has been painted; InvalidateIfNeeded clears it and
		/// graphPlotPaint sets it again, so bursts of updates cause one repaint.
		/// </summary>
		bool GraphUpdatedOnScreen = true;

		/// <summary>
		/// Set by scaleZoomUC1Apply and cleared only at the end of graphPlotPaint, so zoom commands
		/// that arrive before the next paint are dropped.
		/// </summary>
		private bool yZoomBusy; // Flag to prevent overflow of YZoom ctrl commands (due to button press delay)

		// *** String Constants for Graph:
		string VoltageQuantity = "U";
		string ScaleDivText = "div";
		string ScaleHeader = "Y Scale Val";
		string CurrentUnitText = "A";
		string CapacityUnitText = "Ah";
		string PowerUnitText = "kW";
		string ResistanceUnitText = "Ohm";

		string VoltageUnit = "V";

		string _VoltageValue = "0.5";
		/// <summary>
		/// Legend texts per quantity. The setters read GraphSettings, so it must be set before
		/// UpdateGraphLegend runs, and they store "--:--" when that quantity's curves are hidden.
		/// </summary>
		private string VoltageValue
		{
			get
			{
				return _VoltageValue;
			}
			set
			{
				if (GraphSettings["U"].CurvesVisible)
					_VoltageValue = value;
				else
					_VoltageValue = "--:--";
			}
		}
		string _CurrentValue = "1";
		private string CurrentValue
		{
			get
			{
				return _CurrentValue;
			}
			set
			{
				if (GraphSettings["I"].CurvesVisible)
					_CurrentValue = value;
				else
					_CurrentValue = "--:--";
			}
		}

		string _CapacityValue = "1";
		private string CapacityValue
		{
			get
			{
				return _CapacityValue;
			}
			set
			{
				if (GraphSettings["Q"].CurvesVisible)
					_CapacityValue = value;
				else
					_CapacityValue = "--:--";
			}
		}
		string _PowerValue = "1";
		private string PowerValue
		{
			get
			{
				return _PowerValue;
			}
			set
			{
				if (GraphSettings["P"].CurvesVisible)
					_PowerValue = value;
				else
					_PowerValue = "--:--";
			}
		}
		string _ResistanceValue = "1";
		private string ResistanceValue
		{
			get
			{
				return _ResistanceValue;
			}
			set
			{
				if (GraphSettings["R"].CurvesVisible)
					_ResistanceValue = value;
				else
					_ResistanceValue = "--:--";
			}
		}

		// Strings to display:
		private string GRAPH_MENU_VOLTAGE_STRING = "0 V";
		private string GRAPH_MENU_HEADER_LIVE_VALUES = "Live Values";
		private string GRAPH_MENU_HEADER_STOPPED_VALUES = "Stopped";
		private string GRAPH_MENU_HEADER_FROZEN_VALUES = "Frozen Values";

		/// <summary>
		/// Numeric format strings for the details panel, all built for a resolution of 0.1.
		/// </summary>
		string VoltageResolutionFormat = SmartDeviceGUI.Utils.NumericStringFormatProvider.GetNumericFormat(0.1);
		string CurrentResolutionFormat = SmartDeviceGUI.Utils.NumericStringFormatProvider.GetNumericFormat(0.1);
		string CapacityResolutionFormat = SmartDeviceGUI.Utils.NumericStringFormatProvider.GetNumericFormat(0.1);

		/// <summary>
		/// Curve color per quantity; the order of the Add calls in the constructor decides which
		/// legend slot gets which color.
		/// </summary>
		Dictionary<string, Color> CColors = new Dictionary<string, Color>();


		/// <summary>
		/// Quantity whose scale the zoom control edits; set from the first selected axis in axes
		/// order.
		/// </summary>
		private string SelectedAxisQuant = "U";

		bool scaleZoomOpened = false;
		bool tZoomOn = false;
		public bool TimeZoomOn
		{
			get
			{
				return tZoomOn;
			}
			set
			{
				if (value == tZoomOn)
					return;
				tZoomOn = value;
			}
		}
		/// <summary>
		/// Allowed seconds per division, indexed 0 to 14, from 1 s up to 86400 s.
		/// SelTimeNormValIndex points at the current step and is stepped by TimeZoomIn and
		/// TimeZoomOut.
		/// </summary>
		private Dictionary<int, double> NormTimeScValues = new Dictionary<int, double>();
		int SelTimeNormValIndex = 0;
		int tempRulerPos = 0;

		#endregion VARIABLES

		#region CONSTRUCTOR, DESTRUCTOR, INIT...

		/// <summary>
		/// Builds the controls, then derives the grid geometry from the laid-out plot, so
		/// InitializeComponent has to come first.
		/// </summary>
		public Diagram()
		{
			Logg(LogLevel.VERBOSE, "Ctor");

			InitializeComponent();

			//Initialize scaler and max y divs
			Axis.GridHeight = graphPlotCtrl.GridSquareHeightpx;

			// *** Init curve colors
			CColors.Add("U", LayoutSettings.BatteryVoltageCol);
			// Added in the order U, I, Q, P, R to match legend slots 0 to 4;
			// SetColorsOnGraphLegend pairs entries with slots by enumeration position.
			CColors.Add("I", LayoutSettings.DischargeCurrentCol);
			CColors.Add("Q", LayoutSettings.AccumulatedCapacityCol);
			CColors.Add("P", LayoutSettings.LoadCol);
			CColors.Add("R", LayoutSettings.ResistanceCol);

			SetColorsOnGraphLegend();
			graphLegendCtr.Text = ScaleHeader + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[0].Text = VoltageValue + " " + VoltageUnit + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[1].Text = CurrentValue + " " + CurrentUnitText + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[2].Text = CapacityValue + " " + CapacityUnitText + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[3].Text = PowerValue + " " + PowerUnitText + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[4].Text = ResistanceValue + " " + ResistanceUnitText + "/" + ScaleDivText;

			actualCultInfo = FormBatteryView.ActualCultureInfo;

			limitLines = new List<LimitLine>();
			graphPlotCtrl.Paint += new PaintEventHandler(graphPlotPaint);


			//Calculate divisions on X axis
			XDivisions = (double)(graphPlotCtrl.Width - graphPlotCtrl.AxisYLeftMarginPxl) / (double)graphPlotCtrl.GridSquareWidthpx;
			// Division counts are fractional plot-area sizes divided by grid sizes; the centers
			// are truncated, so 11 divisions give a center of 5.
			Axis.YDivisions = (double)(graphPlotCtrl.Height - graphPlotCtrl.AxisXBottomMarginPxl) / (double)graphPlotCtrl.GridSquareHeightpx;
			Axis.XDivisions = (double)(graphPlotCtrl.Width - graphPlotCtrl.AxisYLeftMarginPxl) / (double)graphPlotCtrl.GridSquareWidthpx;
			Axis.XDivCenter = (int)(Axis.XDivisions / 2.0);
			Axis.YDivCenter = (int)(Axis.YDivisions / 2.0);

			NormTimeScValues.Add(0, 1);
			NormTimeScValues.Add(1, 2);
			NormTimeScValues.Add(2, 5);
			NormTimeScValues.Add(3, 10);
			NormTimeScValues.Add(4, 30);
			NormTimeScValues.Add(5, 60);
			NormTimeScValues.Add(6, 120);
			NormTimeScValues.Add(7, 300);
			NormTimeScValues.Add(8, 600);
			NormTimeScValues.Add(9, 1800);
			NormTimeScValues.Add(10, 3600);
			NormTimeScValues.Add(11, 7200);
			NormTimeScValues.Add(12, 21600);
			NormTimeScValues.Add(13, 43200);
			NormTimeScValues.Add(14, 86400);

			Init();

			// *** Zoom
			scaleZoomUC1.OpenZoomMenu += new Action<bool>(scaleZoomUC1OpenZoomMenu);
			scaleZoomUC1.SendScaleZoom += new Action<Axis>(scaleZoomUC1Apply);
		}

		/// <summary>
		/// Applies the zoom control's settings to the selected axis. It copies AutoScale, step and
		/// offset, rescans every sample of that quantity, reruns AutoYScale (which overwrites the
		/// copied step and offset only when AutoScale is on), and then refreshes the Y labels,
		/// legend and plot. Nothing happens while yZoomBusy is set.
		/// </summary>
		private void scaleZoomUC1Apply(Axis YAxisChanged)
		{
			if (yZoomBusy)
				return;

			yZoomBusy = true;

			Logg(LogLevel.DEBUG, "scaleZoomUC1Apply");

			// Indexing CurrentTimeSeriesList by SelectedAxisQuant requires a series for that
			// quantity to exist.
			if (axes != null &&
				CurrentTimeSeriesList[SelectedAxisQuant].SampleList.Count > 0)
			{
				axes[SelectedAxisQuant].AutoScale = YAxisChanged.AutoScale;
				axes[SelectedAxisQuant].UnitsPerDivision = YAxisChanged.UnitsPerDivision;
				axes[SelectedAxisQuant].YOffset = YAxisChanged.YOffset;

				UpdateMaxMinAxisValuesByCheckingEverySample(SelectedAxisQuant);

				AutoYScaleAxes(SelectedAxisQuant);

				UpdateScaleOnYAxis();

				UpdateGraphLegend();
				InvalidateIfNeeded();
			}
		}

		/// <summary>
		/// Called when the zoom control opens or closes. While it is open the settings button is
		/// disabled; on close focus returns to that button.
		/// </summary>
		void scaleZoomUC1OpenZoomMenu(bool onOpened)
		{
			Logg(LogLevel.VERBOSE, "scaleZoomUC1OpenZoomMenu");

			btnCurveSettings.Enabled = !onOpened;
			if (btnCurveSettings.Enabled)
				btnCurveSettings.Focus(); // Focus fix for Dispose bug

			scaleZoomOpened = onOpened;

			if (onOpened)
			{
				string selQuantitiy = null;
				// Passes the first axis marked ScaleSelected, or null when none is, to the zoom
				// control.
				foreach (Axis ax in axes)
				{
					if (ax.ScaleSelected)
					{
						SelectedAxisQuant = selQuantitiy = ax.Quantity;
						break;
					}
				}

				scaleZoomUC1.Load(selQuantitiy, axes);
			}

		}

		/// <summary>
		/// Stores the localizer and reloads the translatable texts, then hands it to the details
		/// control and to the static Localize methods of the settings form and zoom control. Texts
		/// already shown change only when SetControlTexts or UpdateGraphLegend run again.
		/// </summary>
		public void Localize(Localization.Localizer lng)
		{
			Logg(LogLevel.VERBOSE, "Localize: " + lng.Language);

			LNG = lng;

			lng.Context = "FormBatteryView_GRAPH_TAB";
			ScaleHeader = lng.GetText("MF_GRAPH_SCALE_HEADER", "Y Scale Val");
			ScaleDivText = lng.GetText("MF_GRAPH_SCALE_DIV_TEXT", "div");
			CurrentUnitText = lng.GetText("MF_GRAPH_CURRENT_UINT_TEXT", "A");
			CapacityUnitText = lng.GetText("MF_GRAPH_POWER_UNIT_TEXT", "Ah");

			GRAPH_MENU_HEADER_LIVE_VALUES = lng.GetText("GRAPH_MENU_HEADER_LIVE_VALUES", "Live");
			GRAPH_MENU_HEADER_STOPPED_VALUES = lng.GetText("GRAPH_MENU_HEADER_STOPPED_VALUES", "Stopped");
			GRAPH_MENU_HEADER_FROZEN_VALUES = lng.GetText("GRAPH_MENU_HEADER_FROZEN_VALUES", "Cursor Value");

			graphDetailsCtrl.Localize(lng);

			// *** Libs

			CurveSettingsForm.Localize(LNG);
			ScaleZoomUC.Localize(LNG);
		}

		// Set Dynamic Strings to Graph, depending on chosen voltage quantity:
		public void SetControlTexts(string voltageQuantity)
		{
			Logg(LogLevel.VERBOSE, "SetControlTexts: " + voltageQuantity);

			// Rebuilds the legend and details texts from the current strings; the details header
			// is reset to the stopped text.
			VoltageQuantity = voltageQuantity;
			graphLegendCtr.Text = ScaleHeader + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[0].Text = VoltageValue + " " + VoltageUnit + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[1].Text = CurrentValue + " " + CurrentUnitText + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[2].Text = CapacityValue + " " + CapacityUnitText + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[3].Text = PowerValue + " " + PowerUnitText + "/" + ScaleDivText;
			graphLegendCtr.ScaleValueSettings[4].Text = ResistanceValue + " " + ResistanceUnitText + "/" + ScaleDivText;
			graphLegendCtr.Invalidate();

			// *** Details Ctrl
			graphDetailsCtrl.graphMenuHeader.Text = GRAPH_MENU_HEADER_STOPPED_VALUES;
			graphDetailsCtrl.graphMenuVoltage.Text = GRAPH_MENU_VOLTAGE_STRING + " " + VoltageUnit;
			graphDetailsCtrl.SetControlTexts();

			// ***
			scaleZoomUC1.SetControlTexts(VoltageQuantity);
		}

		/// <summary>
		/// Empties axes and time limit lines; Init must follow before any code indexes axes by
		/// quantity or reads limitLines[0] and [1].
		/// </summary>
		internal void Clear()
		{
			axes.Clear();
			limitLines.Clear();
		}

		/// <summary>
		/// Adds the axes and time lines. Calling it again without Clear would add duplicates, and
		/// the quantity indexer would keep returning the first copies.
		/// </summary>
		internal void Init()
		{
			InitAxes();
			InitTimeLimitLines();
		}

		/// <summary>
		/// Axes are added as R, P, I, Q, U. Paint draws curves in this order, so the voltage curve
		/// lands on top, and UpdateAxesByGraphSettings picks the first selected scale in this
		/// order.
		/// </summary>
		private void InitAxes()
		{
			Logg(LogLevel.VERBOSE, "InitAxes");

			axes.Add(new Axis
			{
				Color = CColors["R"],
				Quantity = "R",
				Unit = "Ohm",
				UnitsPerDivision = 0.01,
				Active = true
			});

			axes.Add(new Axis
			{
				Color = CColors["P"],
				Quantity = "P",
				Unit = "kW",
				UnitsPerDivision = 0.01,
				Active = true
			});

			axes.Add(new Axis
			{
				Color = CColors["I"],
				Quantity = "I",
				Unit = "A",
				UnitsPerDivision = 1,
				Active = true,
				WarningLine = null,
				StopLine = null
			});

			// Only capacity and voltage get warning and stop lines, both starting deactivated;
			// UpdateLimitLinesSettings later sets their values and flags.
			axes.Add(new Axis
			{
				Color = CColors["Q"],
				Quantity = "Q",
				Unit = "Ah",
				UnitsPerDivision = 0.01,
				Active = true,

				WarningLine = new LimitLine
				{
					LimitType = LimitType.CapacityWarning,
					LineColor = CColors["Q"],
					LineDash = DashStyle.Dash,
					Activated = false
				},
				StopLine = new LimitLine
				{
					LimitType = LimitType.CapacityStop,
					LineColor = CColors["Q"],
					LineDash = DashStyle.Solid,
					Activated = false
				}
			});

			axes.Add(new Axis
			{
				Color = CColors["U"],
				Quantity = "U",
				Unit = "V",
				UnitsPerDivision = 1,
				Active = true,

				WarningLine = new LimitLine
				{
					LimitType = LimitType.VoltWarning,
					LineColor = CColors["U"],
					LineDash = DashStyle.Dash,
					Activated = false
				},
				StopLine = new LimitLine
				{
					LimitType = LimitType.VoltStop,
					LineColor = CColors["U"],
					LineDash = DashStyle.Solid,
					Activated = false
				}
			});
		}


		private void InitTimeLimitLines()
		{
			Logg(LogLevel.VERBOSE, "InitTimeLimitLines");

			limitLines.Add(
				new LimitLine
				{
					LimitType = LimitType.TimeWarning,
					LimitValue = 0,
					LineColor = Color.Black,
					LineDash = DashStyle.Dash
				});
			limitLines.Add(
				new LimitLine
				{
					LimitType = LimitType.TimeStop,
					LimitValue = 0,
					LineColor = Color.Black,
					LineDash = DashStyle.Solid
				});
		}

		#endregion CONSTRUCTOR, DESTRUCTOR, INIT...

		#region PUBLIC

		/// <summary>
		/// Per-tick update: raises TMax, may refit the time axis, and passes the elapsed
		/// milliseconds to each axis's curve scaler. Each axis needs a GraphScaler keyed by its
		/// quantity before this runs.
		/// </summary>
		internal void DiagramClock(TimeSpan time)
		{
			UpdateMaxMinTAxisValues(time);
			if ((int)time.TotalMilliseconds > Axis.SecondsPerDivision * XDivisions)
				AutoTScale(true);

			foreach (Axis axis in axes)
			{
				GraphScaler scaler = (GraphScaler)axis.Curves[axis.Quantity];
				scaler.TestTimeUsed((int)time.TotalMilliseconds);
			}

			if (!dbg20Flag && time.TotalSeconds > 20)
			{
				dbg20Flag = false;
				return;
			}
			else if (time.TotalSeconds < 20)
				dbg20Flag = true;
		}

		/// <summary>
		/// GraphScaler UpdateGraph handler; routes through InvalidateIfNeeded so that many scaler
		/// events between paints cause a single repaint.
		/// </summary>
		private void Diagram_UpdateGraph(Object sender, EventArgs e)
		{
			InvalidateIfNeeded();
		}

		/// <summary>
		/// Returns the chart to an empty state. The order matters: statics and axes are cleared
		/// first, then the labels, details and Y scale are rebuilt from GraphSettings, and last
		/// AddGraphScalerToAxes recreates scalers, which it only does for axes whose Curves were
		/// emptied by ResetAxis.
		/// </summary>
		internal void DiagramReset()
		{
			Logg(LogLevel.VERBOSE, "DiagramReset");

			TMax = 0;
			TMin = 0;

			Axis.SecondsPerDivision = 1; // Min. Time on X Axis
			Axis.TMax = 0; // note: protected by checking Count of Sample-List
			Axis.TOffset = 0;

			// rescale 
			Axis.secsPP = Axis.SecondsPerDivision / graphPlotCtrl.GridSquareWidthpx;

			GraphUpdatedOnScreen = true;

			if (axes != null)
			{
				foreach (Axis axis in axes)
				{
					axis.ResetAxis();
				}
			}

			actualXUnit = XUnit.seconds;

			//Reset Ruler-Drawing
			RulerIsActivated = false;
			ResetGraphPlot();
			ResetDetailsMenu();
			UpdateAxesByGraphSettings(false);
			UpdateScaleOnYAxis();
			UpdateGraphLegend();

			AddGraphScalerToAxes();
		}

		/// <summary>
		/// Creates one GraphScaler per series that has an axis and no curve yet. The shared
		/// GSettings window runs from zero to the elapsed time of the first series whose last
		/// sample is past zero; with the designer sizes the plot box is at x 45, 594 px wide and
		/// 344 px high.
		/// </summary>
		public void AddGraphScalerToAxes()
		{
			Logg(LogLevel.VERBOSE, "AddGraphScalerToAxes");

			// Obtain test time belonging to the current sample-series:
			TimeSpan timeSpan = TimeSpan.FromSeconds(0);
			foreach (TimeSeries series in timeSeries)
			{
				// Obtain test time belonging to the current sample-series:
				if (series.SampleList.Count > 0 && series.SampleList.Last().TimeElapsed > TimeSpan.FromSeconds(0))
				{
					timeSpan = series.SampleList.Last().TimeElapsed;
					break;
				}
			}


			GrafScaleSettings = new GSettings(
				TimeSpan.Zero,
				timeSpan,

				// Draw box where the points are plotted
				new Rectangle(
					graphPlotCtrl.AxisYLeftMarginPxl,
					0,
					graphPlotCtrl.Width - graphPlotCtrl.AxisYLeftMarginPxl,
					graphPlotCtrl.Height - graphPlotCtrl.AxisXBottomMarginPxl
					)
				);

			foreach (TimeSeries series in timeSeries)
			{
				if (axes[series.Quantity] == null || axes[series.Quantity].Curves.Count > 0)
					continue;

				// Obtain max value of the current sample-series:
				double maxVal = 0;
				for (int i = 0; i < series.SampleList.Count; i++)
					if (series.SampleList[i].Data > maxVal)
						maxVal = series.SampleList[i].Data;

				axes[series.Quantity].YMax = axes[series.Quantity].YSampleMax = maxVal;

				axes[series.Quantity].Curves.Add(
					series.Name,
					new GraphScaler(
						series.SampleList,
						series.Name,
						GrafScaleSettings,
						maxVal));

				((GraphScaler)axes[series.Quantity].Curves[series.Name]).MaxValReached += new GraphScalerChangedEventHandler(GraphDiagramMaxYValueReached);
				((GraphScaler)axes[series.Quantity].Curves[series.Name]).UpdateGraph += new GraphScalerChangedEventHandler(Diagram_UpdateGraph);

			}
		}

		/// <summary>
		/// Cheap rescale path: only the last sample of each series widens the ranges before all
		/// axes are auto-scaled and relabeled.
		/// </summary>
		protected void GraphDiagramMaxYValueReached(Object sender, EventArgs e)
		{
			UpdateMaxMinYAxisValuesByLastSample();
			AutoYScaleAxes();

			UpdateScaleOnYAxis();
			UpdateGraphLegend();

			InvalidateIfNeeded();
		}

		/// <summary>
		/// Invalidates only when the last request has already been painted; graphPlotPaint sets
		/// GraphUpdatedOnScreen back to true.
		/// </summary>
		private void InvalidateIfNeeded()
		{
			if (GraphUpdatedOnScreen)
			{
				GraphUpdatedOnScreen = false;
				graphPlotCtrl.Invalidate(); // Redraw graph
			}
		}

		/// <summary>
		/// Full rescale from the voltage series' last time. The time axis is fitted before the Y
		/// ranges are rescanned, and nothing happens while the voltage series is empty.
		/// </summary>
		internal void ScaleRoutineByEverySample()
		{
			Logg(LogLevel.VERBOSE, "ScaleRoutineByEverySample");

			if (CurrentTimeSeriesList["U"].SampleList.Count > 0)
			{
				// Get max-time to obtain max-time-value
				TimeSpan span = CurrentTimeSeriesList["U"].SampleList.Last().TimeElapsed;
				UpdateMaxMinTAxisValues(span);
				AutoTScale(true); // X Axis Must be processed first!

				UpdateMaxMinAxisValuesByCheckingEverySample();

				AutoYScaleAxes();
			}
		}

		#endregion Public

		#region PRIVATE

		private void AutoYScaleAxes()
		{
			foreach (Axis axis in axes)
				axis.AutoYScale(graphPlotCtrl);
		}

		private void AutoYScaleAxes(string Quantity)
		{
			if (axes[Quantity] != null)
				axes[Quantity].AutoYScale(graphPlotCtrl);
		}


		/// <summary>
		/// Widens each axis's range with only the newest sample of its series; series without an
		/// axis or without samples are skipped.
		/// </summary>
		private void UpdateMaxMinYAxisValuesByLastSample()
		{
			BindingList<Sample> samples;
			foreach (TimeSeries series in CurrentTimeSeriesList)
			{
				if (axes[series.Quantity] == null)
					continue;
				samples = series.SampleList;
				if (samples.Count <= 0)
					continue;

				axes[series.Quantity].UpdateYMaxValues(graphPlotCtrl, samples.Last());
				axes[series.Quantity].UpdateYMinValues(graphPlotCtrl, samples.Last());
			}

		}

		/// <summary>
		/// Rescans only the first series with the given quantity. The values fold into the existing
		/// min and max, so the range can grow but never shrink here.
		/// </summary>
		private void UpdateMaxMinAxisValuesByCheckingEverySample(string Quantity)
		{
			BindingList<Sample> samples;
			foreach (TimeSeries series in CurrentTimeSeriesList)
			{
				if (series.Quantity == Quantity)
				{
					if (axes[Quantity] == null)
						break;
					samples = series.SampleList;
					if (samples.Count <= 0)
						break;

					for (int i = 0; i < samples.Count; i++)
					{
						axes[Quantity].UpdateYMaxValues(graphPlotCtrl, samples[i]);
						axes[Quantity].UpdateYMinValues(graphPlotCtrl, samples[i]);
					}

					break;
				}
			}
		}




		/// <summary>
		/// Same rescan for every series that has an axis; the tracked ranges again only widen.
		/// </summary>
		private void UpdateMaxMinAxisValuesByCheckingEverySample()
		{
			Logg(LogLevel.VERBOSE, "UpdateMaxMinAxisValuesByCheckingEverySample");

			BindingList<Sample> samples;
			// Obtain test time belonging to the current sample-series:
			foreach (TimeSeries series in CurrentTimeSeriesList)
			{
				if (axes[series.Quantity] == null)
					continue;
				samples = series.SampleList;
				if (samples.Count > 0)
				{
					// Obtain max value of the current sample-series:
					for (int i = 0; i < samples.Count; i++)
					{
						axes[series.Quantity].UpdateYMaxValues(graphPlotCtrl, samples[i]);
						axes[series.Quantity].UpdateYMinValues(graphPlotCtrl, samples[i]);
					}
				}
			}
		}

		#endregion PRIVATE

		#region SettingsManager

		/// <summary>
		/// Opens the modal settings dialog with the current settings and the names of series that
		/// already hold samples. Changes come back through SendGraphConfiguration into
		/// UpdateGraphSettings, and the dialog is disposed when it closes.
		/// </summary>
		private void OpenCurveSettingsManagerClick(Object sender, EventArgs e)
		{
			Logg(LogLevel.INFO, "OpenCurveSettingsManagerClick");

			// *** Curve Settings Dlg:
			using (CurveSettingsForm curveSettingsForm = new CurveSettingsForm())
			{
				// *** Dynamic Strings
				curveSettingsForm.SetControlTexts(VoltageQuantity);

				List<string> measuredQuantitiesList = new List<string>();
				foreach (TimeSeries series in timeSeries)
					if (series.SampleList.Count > 0)
						measuredQuantitiesList.Add(series.Name);

				// *** Settings
				curveSettingsForm.LoadGraphSettings(GraphSettings, measuredQuantitiesList);

				curveSettingsForm.SendGraphConfiguration += new Action<object, GraphSettings>(UpdateGraphSettings);

				curveSettingsForm.ShowDialog();
			}
		}

		/// <summary>
		/// Takes the new settings but leaves each axis's AutoScale as it is (curveSettings true),
		/// then rescales everything and redraws.
		/// </summary>
		protected void UpdateGraphSettings(Object sender, GraphSettings gSettings)
		{
			Logg(LogLevel.VERBOSE, "UpdateGraphSettings");

			GraphSettings = gSettings;
			UpdateAxesByGraphSettings(true);

			ScaleRoutineByEverySample();

			UpdateScaleOnYAxis();
			UpdateGraphLegend();

			InvalidateIfNeeded();
		}

		/// <summary>
		/// Copies visibility and scale selection from GraphSettings to each axis, and AutoScale too
		/// when curveSettings is false. SelectedAxisQuant becomes the first selected quantity in
		/// axes order. For time, manual mode uses the settings' Min as TOffset and Max as TMax,
		/// while auto mode puts the offset back to 0.
		/// </summary>
		internal void UpdateAxesByGraphSettings(bool curveSettings)
		{
			Logg(LogLevel.VERBOSE, "UpdateAxesByGraphSettings(" + curveSettings.ToString() + ")");

			if (axes != null && GraphSettings != null)
			{
				bool SelectScaleLock = false;

				foreach (Axis axis in axes)
				{
					if (!curveSettings)
						axis.AutoScale = GraphSettings[axis.Quantity].AutoScale;
					axis.Visible = GraphSettings[axis.Quantity].CurvesVisible;

					bool scalesel = GraphSettings[axis.Quantity].CurveScaleSelected;

					if (scalesel && !SelectScaleLock)
					{
						SelectedAxisQuant = axis.Quantity;
						SelectScaleLock = true;
					}
					axis.ScaleSelected = scalesel;

				}

				Axis.TAutoScale = GraphSettings["T"].AutoScale;
				if (Axis.TAutoScale == false)
				{
					Axis.TOffset = GraphSettings["T"].Min;
					Axis.TMax = GraphSettings["T"].Max;
				}
				else
				{
					Axis.TOffset = 0;
				}
			}
		}


		/// <summary>
		/// Shows the Y scale of one selected quantity, checked in the order U, I, Q, P, R; the
		/// first selected one wins. With none selected the scale numbers and label are hidden.
		/// GraphSettings must hold all five quantities.
		/// </summary>
		public void UpdateScaleOnYAxis()
		{
			if (GraphSettings["U"].CurveScaleSelected)
			{
				graphPlotCtrl.ShowYScaleValues = true;
				graphPlotCtrl.YOffsetValue = axes["U"].YOffset;
				graphPlotCtrl.AxisYScaleValue = axes["U"].UnitsPerDivision;
				graphPlotCtrl.AxisYLabel = "[" + VoltageUnit + "]";
				graphPlotCtrl.FontYAxisColor = CColors["U"];
			}

			else if (GraphSettings["I"].CurveScaleSelected)
			{
				graphPlotCtrl.ShowYScaleValues = true;
				graphPlotCtrl.YOffsetValue = axes["I"].YOffset;
				graphPlotCtrl.AxisYScaleValue = axes["I"].UnitsPerDivision;
				graphPlotCtrl.AxisYLabel = "[A]";
				graphPlotCtrl.FontYAxisColor = CColors["I"];
			}

			else if (GraphSettings["Q"].CurveScaleSelected)
			{
				graphPlotCtrl.ShowYScaleValues = true;
				graphPlotCtrl.YOffsetValue = axes["Q"].YOffset;
				graphPlotCtrl.AxisYScaleValue = axes["Q"].UnitsPerDivision;
				graphPlotCtrl.AxisYLabel = "[Ah]";
				graphPlotCtrl.FontYAxisColor = CColors["Q"];
			}

			else if (GraphSettings["P"].CurveScaleSelected)
			{
				graphPlotCtrl.ShowYScaleValues = true;
				graphPlotCtrl.YOffsetValue = axes["P"].YOffset;
				graphPlotCtrl.AxisYScaleValue = axes["P"].UnitsPerDivision;
				graphPlotCtrl.AxisYLabel = "[kW]";
				graphPlotCtrl.FontYAxisColor = CColors["P"];
			}

			else if (GraphSettings["R"].CurveScaleSelected)
			{
				graphPlotCtrl.ShowYScaleValues = true;
				graphPlotCtrl.YOffsetValue = axes["R"].YOffset;
				graphPlotCtrl.AxisYScaleValue = axes["R"].UnitsPerDivision;
				graphPlotCtrl.AxisYLabel = "[Ohm]";
				graphPlotCtrl.FontYAxisColor = CColors["R"];
			}

			else
			{
				graphPlotCtrl.ShowYScaleValues = false;
				graphPlotCtrl.AxisYLabel = String.Empty;
			}
		}

		/// <summary>
		/// Writes each axis's units per division into its legend slot in the current culture;
		/// hidden quantities show "--:--" through the property setters.
		/// </summary>
		public void UpdateGraphLegend()
		{
			double uValue = axes["U"].UnitsPerDivision;
			VoltageValue = uValue.ToString(actualCultInfo);
			graphLegendCtr.ScaleValueSettings[0].Text = VoltageValue + " " + VoltageUnit + "/" + ScaleDivText;

			double iValue = axes["I"].UnitsPerDivision;
			CurrentValue = iValue.ToString(actualCultInfo);
			graphLegendCtr.ScaleValueSettings[1].Text = CurrentValue + " " + CurrentUnitText + "/" + ScaleDivText;

			double qValue = axes["Q"].UnitsPerDivision;
			CapacityValue = qValue.ToString(actualCultInfo);
			graphLegendCtr.ScaleValueSettings[2].Text = CapacityValue + " " + CapacityUnitText + "/" + ScaleDivText;

			double pValue = axes["P"].UnitsPerDivision;
			PowerValue = pValue.ToString(actualCultInfo);
			graphLegendCtr.ScaleValueSettings[3].Text = PowerValue + " " + PowerUnitText + "/" + ScaleDivText;

			double rValue = axes["R"].UnitsPerDivision;
			ResistanceValue = rValue.ToString(actualCultInfo);
			graphLegendCtr.ScaleValueSettings[4].Text = ResistanceValue + " " + ResistanceUnitText + "/" + ScaleDivText;

			bool recoverCrash = false;
			graphLegendCtr.ScaleValueSettings[0].Selected = recoverCrash = GraphSettings["U"].CurveScaleSelected;
			graphLegendCtr.ScaleValueSettings[1].Selected = (recoverCrash) ? false : recoverCrash = GraphSettings["I"].CurveScaleSelected;
			graphLegendCtr.ScaleValueSettings[2].Selected = (recoverCrash) ? false : recoverCrash = GraphSettings["Q"].CurveScaleSelected;
			graphLegendCtr.ScaleValueSettings[3].Selected = (recoverCrash) ? false : recoverCrash = GraphSettings["P"].CurveScaleSelected;
			graphLegendCtr.ScaleValueSettings[4].Selected = (recoverCrash) ? false : recoverCrash = GraphSettings["R"].CurveScaleSelected;

			graphLegendCtr.Invalidate();
		}

		/// <summary>
		/// Handler of the magnifier button; opens the Y zoom control the same way as Enter on the
		/// legend.
		/// </summary>
		private void GraphLegendClick(object sender, EventArgs e)
		{
			Logg(LogLevel.INFO, "GraphLegendClick");

			scaleZoomUC1.btnOpen_Click(this, EventArgs.Empty);
		}



		/// <summary>
		/// Gives legend slot i the color of the i-th CColors entry.
		/// </summary>
		private void SetColorsOnGraphLegend()
		{
			Logg(LogLevel.VERBOSE, "SetColorsOnGraphLegend");

			int i = 0;
			foreach (KeyValuePair<string, Color> kv in CColors)
			{
				graphLegendCtr.ScaleValueSettings[i].TextColor = kv.Value;
				i++;
			}
			graphLegendCtr.Invalidate();
		}

		#endregion SettingsManager

		#region LimitSettings

		/// <summary>
		/// Copies limit settings into the voltage and capacity axis lines and the two time lines,
		/// with times stored in seconds. LimitSettings must be set, and axes must hold U and Q with
		/// their lines.
		/// </summary>
		public void UpdateLimitLinesSettings()
		{
			Logg(LogLevel.VERBOSE, "UpdateLimitLinesSettings");

			axes["U"].WarningLine.Activated = LimitSettings.Voltage.Warning.Enabled;
			axes["U"].WarningLine.LimitValue = LimitSettings.Voltage.Warning.Value;
			axes["U"].StopLine.Activated = LimitSettings.Voltage.Stop.Enabled;
			axes["U"].StopLine.LimitValue = LimitSettings.Voltage.Stop.Value;

			axes["Q"].WarningLine.Activated = LimitSettings.Capacity.Warning.Enabled;
			axes["Q"].WarningLine.LimitValue = LimitSettings.Capacity.Warning.Value;
			axes["Q"].StopLine.Activated = LimitSettings.Capacity.Stop.Enabled;
			axes["Q"].StopLine.LimitValue = LimitSettings.Capacity.Stop.Value;

			limitLines[0].Activated = LimitSettings.Time.Warning.Enabled;
			limitLines[0].LimitValue = LimitSettings.Time.Warning.Value.TotalSeconds;
			limitLines[1].Activated = LimitSettings.Time.Stop.Enabled;
			limitLines[1].LimitValue = LimitSettings.Time.Stop.Value.TotalSeconds;
		}

		/// <summary>
		/// Draws the first time line of the given type as a vertical line at the value's X pixel,
		/// using the uncached ScaleT. Lines at or left of the Y axis margin are skipped, which
		/// hides limits that fall before the visible window.
		/// </summary>
		private void DrawLimitLine(LimitType limitType, double limVal, Axis axis, Graphics g)
		{
			foreach (LimitLine limit in limitLines)
			{
				if (limit.LimitType == limitType)
				{
					using (Pen pen = new Pen(limit.LineColor, 1))
					{
						pen.DashStyle = limit.LineDash;
						if (limit.LimitType == LimitType.TimeWarning || limit.LimitType == LimitType.TimeStop)
						{
							int xpos = axis.ScaleT(limVal, graphPlotCtrl);
							if (xpos > graphPlotCtrl.AxisYLeftMarginPxl)
								g.DrawLine(pen, xpos, 0, xpos, graphPlotCtrl.Height - graphPlotCtrl.AxisXBottomMarginPxl);
						}
					}
					break;
				}
			}
		}

		#endregion LimitSettings

		#region NESTED

		/// <summary>
		/// Left and Right move focus backwards or forwards through the top-level control's
		/// controls, wrapping at the ends; Enter opens the Y zoom. The event is then raised again
		/// as this control's own KeyDown.
		/// </summary>
		private void graphLegendCtr_KeyDown(object sender, KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Left:
					base.TopLevelControl.SelectNextControl(this, false, false, true, true);
					e.Handled = true;
					break;
				case Keys.Right:
					base.TopLevelControl.SelectNextControl(this, true, false, true, true);
					e.Handled = true;
					break;

				case Keys.Enter: // Open Zoom Wnd
					scaleZoomUC1.btnOpen_Click(this, EventArgs.Empty);
					e.Handled = true;
					break;

				case Keys.Up:
					break;
			}
			base.OnKeyDown(e);
		}

		/// <summary>
		/// Writes a log entry under the source "Diagram".
		/// </summary>
		private void Logg(LogLevel lev, String msg)
		{
			Logger.Write("Diagram", lev, msg);
		}

		#endregion NESTED

		#region TIME-SCALING

		/// <summary>
		/// Raises TMax to t only when voltage samples exist.
		/// </summary>
		private void UpdateMaxMinTAxisValues(TimeSpan t)
		{
			if (CurrentTimeSeriesList["U"].SampleList.Count > 0)
			{
				Axis.UpdateTMaxValue(graphPlotCtrl, t);
				TMax = 0;
				TMax = Math.Max(Axis.TMax, TMax);
			}
		}

		/// <summary>
		/// Fits the time axis to 0..TMax when auto time scaling is on. The ruler's time is read
		/// before the scale changes, so the ruler can then be put back on that time, or on the
		/// newest sample when the ruler is off. Example: TMax 100 with 11 divisions gives 9.09 → 10
		/// s/div, a 110 s window, and a ruler near 540 + 45 = 585.
		/// </summary>
		private void AutoTScale(bool includeCursor)
		{
			if (Axis.TAutoScale)
			{
				if (RulerIsActivated && includeCursor)
					SelectedTime = GetTimeFromXPosition(RulerPosition);

				Axis.SecondsPerDivision = NormalizeX((Axis.TMax - Axis.TOffset) / Axis.XDivisions);
				Axis.QprepScaleT(graphPlotCtrl);

				GrafScaleSettings.Duration = TimeSpan.FromSeconds(XDivisions * Axis.SecondsPerDivision);
				// The scaler's time offset is the negated left-edge time.
				GrafScaleSettings.TimeOffset = -TimeSpan.FromSeconds(Axis.TOffset);

				UpdateXAxisUnit(Axis.SecondsPerDivision, Axis.TOffset);

				if (includeCursor)
					RulerPosition = RulerIsActivated
						? Axis.QScaleT(SelectedTime.TotalSeconds)
						: Axis.QScaleT(Axis.TMax - Axis.TOffset);
			}
		}

		/// <summary>
		/// Rounds a seconds-per-division value up to the next allowed step and records its index
		/// for the time zoom. The tests are strict, so exactly 1 gives 2 and 9.09 gives 10;
		/// anything from 43200 up gives 86400.
		/// </summary>
		public double NormalizeX(double scaleValue)
		{
			if (scaleValue < 1)
				return NormTimeScValues[SelTimeNormValIndex = 0];
			else if (scaleValue < 2)
				return NormTimeScValues[SelTimeNormValIndex = 1];
			else if (scaleValue < 5)
				return NormTimeScValues[SelTimeNormValIndex = 2];
			else if (scaleValue < 10)
				return NormTimeScValues[SelTimeNormValIndex = 3];
			else if (scaleValue < 30)
				return NormTimeScValues[SelTimeNormValIndex = 4];
			else if (scaleValue < 60)
				return NormTimeScValues[SelTimeNormValIndex = 5];
			else if (scaleValue < 120)
				return NormTimeScValues[SelTimeNormValIndex = 6];
			else if (scaleValue < 300)
				return NormTimeScValues[SelTimeNormValIndex = 7];
			else if (scaleValue < 600)
				return NormTimeScValues[SelTimeNormValIndex = 8];
			else if (scaleValue < 1800)
				return NormTimeScValues[SelTimeNormValIndex = 9];
			else if (scaleValue < 3600)
				return NormTimeScValues[SelTimeNormValIndex = 10];
			else if (scaleValue < 7200)
				return NormTimeScValues[SelTimeNormValIndex = 11];
			else if (scaleValue < 21600)
				return NormTimeScValues[SelTimeNormValIndex = 12];
			else if (scaleValue < 43200)
				return NormTimeScValues[SelTimeNormValIndex = 13];
			else
				return NormTimeScValues[SelTimeNormValIndex = 14];
		}

		/// <summary>
		/// Picks the time label format from the right-edge time and the step size. Examples with 11
		/// divisions: 2 s/div is 22 s and gives [s]; 30 s/div is 330 s and gives [mm:ss]; 60 s/div
		/// is 660 s and gives [hh:mm]; 10 s/div with a 3600 s offset ends past an hour and gives
		/// [hh:mm:ss]; 3600 s/div gives [h]. The label X position follows the label width.
		/// </summary>
		private void UpdateXAxisUnit(double secsPerDiv, double tOffset)
		{
			double timeOnXAxisMax = secsPerDiv * Axis.XDivisions + tOffset;

			if (timeOnXAxisMax < 60) // Smaller than 1 min.
			{
				graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.s;
				graphPlotCtrl.AxisXLabel = "[s]";
				graphPlotCtrl.AxisXLabelPos[0] = 40;
			}
			else if (timeOnXAxisMax < 3600) // Smaller than 1 hr.
			{
				if (secsPerDiv < 60)
				{
					graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.mmss;
					graphPlotCtrl.AxisXLabel = "[mm:ss]";
				}
				else
				{
					graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.hhmm;
					graphPlotCtrl.AxisXLabel = "[hh:mm]";
				}
				graphPlotCtrl.AxisXLabelPos[0] = 52;
			}
			else if (secsPerDiv < 60)
			{
				graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.hhmmss;
				graphPlotCtrl.AxisXLabel = "[hh:mm:ss]";
				graphPlotCtrl.AxisXLabelPos[0] = 64;
			}
			else if (secsPerDiv < 3600)
			{
				graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.hhmm;
				graphPlotCtrl.AxisXLabel = "[hh:mm]";
				graphPlotCtrl.AxisXLabelPos[0] = 52;
			}
			else
			{
				graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.h;
				graphPlotCtrl.AxisXLabel = "[h]";
				graphPlotCtrl.AxisXLabelPos[0] = 40;
			}
			graphPlotCtrl.AxisXScaleValue = secsPerDiv;

			//X-Offset
			if (!Axis.TAutoScale)
				graphPlotCtrl.ScaleXMinVal = tOffset;
			else
				graphPlotCtrl.ScaleXMinVal = 0;
		}
		#endregion TIME-SCALING

		#region CURSOR

		/// <summary>
		/// Live details from the newest samples, shown only while the ruler is off and voltage
		/// samples exist. The shown time is whichever is later, tsp or the last voltage sample, and
		/// hours are not wrapped, so 26 h 5 min 3 s reads 26:05:03.
		/// </summary>
		public void UpdateDetailsMenu(TimeSpan tsp, bool running)
		{
			Logg(LogLevel.DEBUG, "UpdateDetailsMenu(" + tsp.ToString() + ", " + running.ToString() + ")");

			if (!rulerIsActivated && CurrentTimeSeriesList["U"].SampleList.Count > 0)
			{
				Sample lastUsample = CurrentTimeSeriesList["U"].SampleList.Last();

				// *** Menu Header
				graphDetailsCtrl.graphMenuHeader.Text = running
					? GRAPH_MENU_HEADER_LIVE_VALUES
					: GRAPH_MENU_HEADER_STOPPED_VALUES;

				// *** Details: Time
				if (lastUsample.TimeElapsed > tsp)
					tsp = lastUsample.TimeElapsed;
				graphDetailsCtrl.graphMenuTime.ForeColor = LayoutSettings.TRAFFIC_WHITE;
				graphDetailsCtrl.graphMenuTime.Text = string.Format(actualCultInfo, "{0:00}:{1:D2}:{2:D2}", (int)tsp.TotalHours, tsp.Minutes, tsp.Seconds);

				// *** Details: Voltage
				graphDetailsCtrl.graphMenuVoltage.ForeColor = LayoutSettings.TRAFFIC_WHITE;
				GRAPH_MENU_VOLTAGE_STRING = string.Format(actualCultInfo, 
					VoltageResolutionFormat,
					lastUsample.Data) + " ";
				graphDetailsCtrl.graphMenuVoltage.Text = GRAPH_MENU_VOLTAGE_STRING + " " + VoltageUnit;

				// *** Details: Current
				graphDetailsCtrl.graphMenuCurrent.ForeColor = LayoutSettings.TRAFFIC_WHITE;
				// Current and capacity texts change only when those series have samples; otherwise
				// the previous text stays.
				if (CurrentTimeSeriesList["I"].SampleList.Count > 0)
					graphDetailsCtrl.graphMenuCurrent.Text = string.Format(actualCultInfo, 
						CurrentResolutionFormat, 
						CurrentTimeSeriesList["I"].SampleList.Last().Data) + " A";

				// *** Details: Capacity
				graphDetailsCtrl.graphMenuCapacity.ForeColor = LayoutSettings.TRAFFIC_WHITE;
				if (CurrentTimeSeriesList["Q"].SampleList.Count > 0)
					graphDetailsCtrl.graphMenuCapacity.Text = string.Format(actualCultInfo, 
						CapacityResolutionFormat,
						CurrentTimeSeriesList["Q"].SampleList.Last().Data) + " Ah";
				
				// *** Redraw Ctrl
				graphDetailsCtrl.Invalidate();
			}
		}

		/// <summary>
		/// Shortcut that shows the latest samples with the stopped header.
		/// </summary>
		public void UpdateDetailsMenu()
		{
			UpdateDetailsMenu(TimeSpan.Zero, false);
		}

		private void UpdateDetailsMenuByTime(TimeSpan selectedTime)
		{
			double VoltageVal = CurrentTimeSeriesList["U"].GetSampleDataByTime(selectedTime);
			double CurrentVal = CurrentTimeSeriesList["I"].GetSampleDataByTime(selectedTime);
			double CapacityVal = CurrentTimeSeriesList["Q"].GetSampleDataByTime(selectedTime);

			// *** Menu Header
			graphDetailsCtrl.graphMenuHeader.Text = GRAPH_MENU_HEADER_FROZEN_VALUES;

			// *** Details: Time
			graphDetailsCtrl.graphMenuTime.ForeColor = Color.LightGray;
			graphDetailsCtrl.graphMenuTime.Text = string.Format(actualCultInfo, "{0:00}:{1:D2}:{2:D2}", (int)selectedTime.TotalHours, selectedTime.Minutes, selectedTime.Seconds);

			// *** Details: Voltage
			graphDetailsCtrl.graphMenuVoltage.ForeColor = Color.LightGray;
			GRAPH_MENU_VOLTAGE_STRING = string.Format(actualCultInfo,
				VoltageResolutionFormat,
				VoltageVal) + " ";
			graphDetailsCtrl.graphMenuVoltage.Text = GRAPH_MENU_VOLTAGE_STRING + " " + VoltageUnit;

			// *** Details: Current
			graphDetailsCtrl.graphMenuCurrent.ForeColor = Color.LightGray;
			graphDetailsCtrl.graphMenuCurrent.Text = string.Format(actualCultInfo,
				CurrentResolutionFormat,
				CurrentVal) + " A";

			// *** Details: Capacity
			graphDetailsCtrl.graphMenuCapacity.ForeColor = Color.LightGray;
			graphDetailsCtrl.graphMenuCapacity.Text = string.Format(actualCultInfo,
				CapacityResolutionFormat,
				CapacityVal) + " Ah";

			// *** Redraw Ctrl
			graphDetailsCtrl.Invalidate();
		}

		/// <summary>
		/// Puts the details panel back to zero values and a zero time under the stopped header.
		/// </summary>
		private void ResetDetailsMenu()
		{
			Logg(LogLevel.VERBOSE, "ResetDetailsMenu");

			// *** Menu Header
			graphDetailsCtrl.graphMenuHeader.Text = GRAPH_MENU_HEADER_STOPPED_VALUES;

			// *** Details: Time
			graphDetailsCtrl.graphMenuTime.ForeColor = LayoutSettings.TRAFFIC_WHITE;
			graphDetailsCtrl.graphMenuTime.Text = "00:00:00";

			// *** Details: Voltage
			graphDetailsCtrl.graphMenuVoltage.ForeColor = LayoutSettings.TRAFFIC_WHITE;
			GRAPH_MENU_VOLTAGE_STRING = string.Format(actualCultInfo, 
				VoltageResolutionFormat,
				0);
			graphDetailsCtrl.graphMenuVoltage.Text = GRAPH_MENU_VOLTAGE_STRING + " " + VoltageUnit;

			// *** Details: Current
			graphDetailsCtrl.graphMenuCurrent.ForeColor = LayoutSettings.TRAFFIC_WHITE;
			graphDetailsCtrl.graphMenuCurrent.Text = string.Format(actualCultInfo, 
				CurrentResolutionFormat, 
				0) + " A";

			// *** Details: Capacity
			graphDetailsCtrl.graphMenuCapacity.ForeColor = LayoutSettings.TRAFFIC_WHITE;
			graphDetailsCtrl.graphMenuCapacity.Text = string.Format(actualCultInfo, 
				CapacityResolutionFormat, 
				0) + " Ah";

			graphDetailsCtrl.Invalidate();
		}

		#endregion CURSOR

		#region ZOOM-RULER

		/// <summary>
		/// Moves the ruler one pixel left and shows the values at its new time. It stops at the Y
		/// axis margin.
		/// </summary>
		private void MoveRulerToLeft()
		{
			if (RulerPosition > graphPlotCtrl.AxisYLeftMarginPxl)
			{
				RulerPosition -= 1;
				SelectedTime = GetTimeFromXPosition(RulerPosition);
				LeftArrowColor = LayoutSettings.TRAFFIC_BLACK;
				RightArrowColor = LayoutSettings.TRAFFIC_WHITE;
				graphPlotCtrl.Invalidate();
				UpdateDetailsMenuByTime(SelectedTime);
			}
		}

		/// <summary>
		/// At the newest sample's pixel a further right step turns the ruler off and returns to
		/// live view; before that pixel it moves one pixel right. Past that pixel nothing happens.
		/// </summary>
		private void MoveRulerToRight()
		{
			if (RulerPosition == Axis.QScaleT(Axis.TMax))
			{
				// Ruler reached the latest sample: back to live view
				RulerIsActivated = false;
				graphPlotCtrl.Invalidate();
				UpdateDetailsMenuByTime(SelectedTime);
			}
			else if (RulerPosition < Axis.QScaleT(Axis.TMax))
			{
				RulerPosition += 1;
				SelectedTime = GetTimeFromXPosition(RulerPosition);
				LeftArrowColor = LayoutSettings.TRAFFIC_WHITE;
				RightArrowColor = LayoutSettings.TRAFFIC_BLACK;
				graphPlotCtrl.Invalidate();
				UpdateDetailsMenuByTime(SelectedTime);
			}
		}

		/// <summary>
		/// Each key sends a heartbeat. Because KeyData is matched, a key held with a modifier
		/// matches no case. Right-type keys zoom in or move an active ruler; left-type keys zoom
		/// out, or switch the ruler on and move it left.
		/// </summary>
		private void graphPlotKeyDown(object sender, KeyEventArgs e)
		{
			HeartbeatSender.Instance.SendHeartbeat();

			switch (e.KeyData)
			{
				case Keys.Right:
				case Keys.Down:
				case Keys.R:
				case HardwareKeyForward:
					if (TimeZoomOn)
						TimeZoomIn();
					else if (RulerIsActivated)
						MoveRulerToRight();
					break;

				case Keys.Left:
				case Keys.Up:
				case Keys.L:
				case HardwareKeyBack:
					if (TimeZoomOn)
						TimeZoomOut();
					else
					{
						RulerIsActivated = true;
						MoveRulerToLeft();
					}
					break;

				// Enter toggles the time zoom when the ruler is right of the margin. Entering the
				// zoom fixes the time axis to manual so that auto-fitting does not undo the zoom.
				case Keys.Enter: // Toggle time zoom at ruler position
					if (RulerPosition > graphPlotCtrl.AxisYLeftMarginPxl)
					{
						if (!RulerIsActivated)
							RulerIsActivated = true;

						TimeZoomOn = !TimeZoomOn;
						if (TimeZoomOn)
						{
							if (GraphSettings != null)
								GraphSettings["T"].AutoScale = Axis.TAutoScale = false;
							// Called only for its side effect of setting SelTimeNormValIndex to
							// the current step: 10 s/div gives 9, which selects index 3, the step
							// of 10.
							NormalizeX(Axis.SecondsPerDivision - 1);
							graphPlotCtrl.Invalidate();
						}
						else
						{
							Axis.QprepScaleT(graphPlotCtrl);
							graphPlotCtrl.Invalidate();
						}
					}
					break;
			}
		}

		/// <summary>
		/// Moves one step coarser and shifts the window so the time under the ruler stays under it.
		/// SelectedTime is read while secsPP still holds the old scale; after QprepScaleT,
		/// tempRulerPos is where that time would land with the new scale. Example: going from 10 to
		/// 30 s/div with offset 1000 and the ruler at 315 gives time 1050 landing near 135; a shift
		/// of about -3.33 divisions makes the offset 900, and 1050 is again near 315.
		/// </summary>
		private void TimeZoomOut()
		{
			if (SelTimeNormValIndex < 14)
			{
				LeftArrowColor = LayoutSettings.TRAFFIC_BLACK;
				RightArrowColor = LayoutSettings.TRAFFIC_WHITE;

				SelTimeNormValIndex++;
				Axis.SecondsPerDivision = NormTimeScValues[SelTimeNormValIndex];
				SelectedTime = GetTimeFromXPosition(RulerPosition);
				Axis.QprepScaleT(graphPlotCtrl);
				tempRulerPos = Axis.QScaleT(SelectedTime.TotalSeconds);

				// Shift the time offset so the selected time stays under the ruler
				double newOffset = Axis.TOffset;
				double divShift = (double)(tempRulerPos - RulerPosition) / graphPlotCtrl.GridSquareWidthpx;
				newOffset += divShift * Axis.SecondsPerDivision;
				// The offset is rounded down to whole steps. If it reaches 0 or less, the zoom-out
				// falls back to the fitted view instead.
				newOffset = (int)(newOffset / Axis.SecondsPerDivision) * Axis.SecondsPerDivision;
				if (newOffset > 0)
				{
					Axis.TOffset = newOffset;
				}
				else
				{
					ApplyTimeAutoScale();
					return;
				}

				GrafScaleSettings.Duration = TimeSpan.FromSeconds(XDivisions * Axis.SecondsPerDivision);
				GrafScaleSettings.TimeOffset = TimeSpan.FromSeconds(Axis.TOffset);
				UpdateXAxisUnit(Axis.SecondsPerDivision, Axis.TOffset);
				graphPlotCtrl.Invalidate();
			}
		}

		/// <summary>
		/// Moves one step finer around the ruler; this needs voltage samples and a step above the
		/// finest. The shift is truncated to whole divisions before scaling. Example: going from 30
		/// to 10 s/div with offset 900 and the ruler at 315 maps time 1050 near 855; (855-315)/54 =
		/// 10 divisions, so the offset becomes 1000 and 1050 returns to 315.
		/// </summary>
		private void TimeZoomIn()
		{
			if (CurrentTimeSeriesList["U"].SampleList.Count > 0 && SelTimeNormValIndex > 0)
			{
				LeftArrowColor = LayoutSettings.TRAFFIC_WHITE;
				RightArrowColor = LayoutSettings.TRAFFIC_BLACK;

				SelTimeNormValIndex--;
				Axis.SecondsPerDivision = NormTimeScValues[SelTimeNormValIndex];
				SelectedTime = GetTimeFromXPosition(RulerPosition);
				Axis.QprepScaleT(graphPlotCtrl);
				tempRulerPos = Axis.QScaleT(SelectedTime.TotalSeconds);

				// Shift the time offset so the selected time stays under the ruler
				double offsetShift = (int)((double)(tempRulerPos - RulerPosition) / graphPlotCtrl.GridSquareWidthpx) * Axis.SecondsPerDivision;
				Axis.TOffset += offsetShift;

				GrafScaleSettings.Duration = TimeSpan.FromSeconds(XDivisions * Axis.SecondsPerDivision);
				GrafScaleSettings.TimeOffset = TimeSpan.FromSeconds(Axis.TOffset);
				UpdateXAxisUnit(Axis.SecondsPerDivision, Axis.TOffset);
				graphPlotCtrl.Invalidate();
			}
		}

		private void graphPlotCtrl_Click(object sender, EventArgs e)
		{
		}

		private void graphPlotCtrl_LostFocus(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// A double-click returns the time axis to the fitted view.
		/// </summary>
		private void graphPlotDoubleClick(object sender, EventArgs e)
		{
			ApplyTimeAutoScale();
		}

		/// <summary>
		/// Leaves the ruler and zoom modes, switches the time axis to auto with no offset, refits
		/// it, and shows the newest time and its values in the details panel.
		/// </summary>
		private void ApplyTimeAutoScale()
		{
			Logg(LogLevel.VERBOSE, "ApplyTimeAutoScale");

			RulerIsActivated = false;
			if (GraphSettings != null)
				GraphSettings["T"].AutoScale = Axis.TAutoScale = true;
			Axis.TOffset = 0;
			TimeZoomOn = false;

			AutoTScale(true);

			RulerPosition = Axis.QScaleT(Axis.TMax);
			SelectedTime = TimeSpan.FromSeconds(Axis.TMax);
			UpdateDetailsMenuByTime(SelectedTime);
			graphPlotCtrl.Invalidate();
		}

		/// <summary>
		/// Leaves the zoom mode and refreshes the cached scale. A click between the margin and the
		/// newest sample's pixel sets the ruler there; a click exactly on that pixel falls in the
		/// first branch; clicks further right refit the time axis; clicks at or left of the margin
		/// do nothing.
		/// </summary>
		private void graphPlotMouseDown(object sender, MouseEventArgs e)
		{
			Logg(LogLevel.INFO, "graphPlotMouseDown");

			if (TimeZoomOn)
				TimeZoomOn = false;

			if (CurrentTimeSeriesList["U"].SampleList.Count > 0)
			{
				Axis.QprepScaleT(graphPlotCtrl);
				if (e.X <= Axis.QScaleT(Axis.TMax) && e.X > graphPlotCtrl.AxisYLeftMarginPxl)
				{
					RulerIsActivated = true;
					RulerPosition = e.X;
					SelectedTime = GetTimeFromXPosition(RulerPosition);
					graphPlotCtrl.Invalidate();
					UpdateDetailsMenuByTime(SelectedTime);
				}
				else if (e.X >= Axis.QScaleT(Axis.TMax))
				{
					ApplyTimeAutoScale();
				}
			}
		}

		/// <summary>
		/// Inverse of QScaleT using the cached secsPP; the offset is added only in manual mode.
		/// Example: 10 s/div and x 315 give (10/54)*270 = 50 s.
		/// </summary>
		private TimeSpan GetTimeFromXPosition(int xpos)
		{
			if (Axis.TAutoScale)
				return TimeSpan.FromSeconds(Axis.secsPP * (xpos - graphPlotCtrl.AxisYLeftMarginPxl));
			return TimeSpan.FromSeconds(Axis.secsPP * (xpos - graphPlotCtrl.AxisYLeftMarginPxl) + Axis.TOffset);
		}

		private void graphPlotGotFocus(object sender, EventArgs e)
		{
			graphPlotCtrl.Invalidate();
		}

		#endregion ZOOM-RULER

		#region PAINT

		/// <summary>
		/// Puts the X axis back to seconds at 1 per division and the Y axis to voltage colors and
		/// 0.01 resolution.
		/// </summary>
		private void ResetGraphPlot()
		{
			Logg(LogLevel.VERBOSE, "ResetGraphPlot");

			graphPlotCtrl.TimeScaleType = GraphPlot.TimeScaleTypeEnum.s;
			graphPlotCtrl.AxisXLabel = "[s]";
			graphPlotCtrl.AxisXLabelPos[0] = 40;
			graphPlotCtrl.AxisXScaleValue = 1;
			graphPlotCtrl.ScaleYPosOffSet[0] = 43;
			graphPlotCtrl.AxisYScaleValueResolution = 0.01m;
			graphPlotCtrl.FontYAxisColor = CColors["U"];
		}

		/// <summary>
		/// Paints in layers: time limit lines, value limit lines of visible axes, curves, then the
		/// ruler on top. Curves and ruler need a non-empty series list with voltage samples. The
		/// flags at the end allow the next repaint request and the next zoom command.
		/// </summary>
		private void graphPlotPaint(object sender, PaintEventArgs e)
		{
			// *** Time limit lines
			if (LimitSettings != null)
			{
				if (limitLines[0].Activated)
					DrawLimitLine(LimitType.TimeWarning, (int)limitLines[0].LimitValue, axes["U"], e.Graphics);
				if (limitLines[1].Activated)
					DrawLimitLine(LimitType.TimeStop, (int)limitLines[1].LimitValue, axes["U"], e.Graphics);
			}

			// *** Value limit lines
			foreach (Axis axis in axes)
			{
				if (axis.Visible)
					axis.DrawLimitLines(e.Graphics, graphPlotCtrl);
			}

			if (CurrentTimeSeriesList != null && CurrentTimeSeriesList.Count > 0 && CurrentTimeSeriesList["U"].SampleList.Count > 0)
			{
				// *** Curves
				foreach (Axis axis in axes)
				{
					if (axis.Visible && axis.Active)
						DrawCachedCurve(axis.Quantity, axis, e.Graphics);
				}

				// *** Ruler
				if (RulerIsActivated)
				{
					// Active ruler: two filled triangles 6 to 20 px either side of the line,
					// centered at y 50, in the current arrow colors, plus a black full-height
					// line.
					using (SolidBrush leftArrowBrush = new SolidBrush(rulerLeftArrowColor))
					using (SolidBrush rightArrowBrush = new SolidBrush(rulerRightArrowColor))
					using (Pen rulerPen = new Pen(Color.Black))
					{
						e.Graphics.FillPolygon(leftArrowBrush, new Point[]
						{
							new Point(RulerPosition - 20, 50),
							new Point(RulerPosition - 6, 64),
							new Point(RulerPosition - 6, 36)
						});
						e.Graphics.FillPolygon(rightArrowBrush, new Point[]
						{
							new Point(RulerPosition + 20, 50),
							new Point(RulerPosition + 6, 64),
							new Point(RulerPosition + 6, 36)
						});
						e.Graphics.DrawLine(rulerPen, RulerPosition, 0, RulerPosition, graphPlotCtrl.Height - graphPlotCtrl.AxisXBottomMarginPxl);

						// In zoom mode a plus on the right and a minus on the left show which keys
						// zoom in and out.
						if (TimeZoomOn)
						{
							// Plus sign on the right side
							using (Pen plusPen = new Pen(rulerRightArrowColor, 2))
							{
								e.Graphics.DrawLine(plusPen, RulerPosition + 10, 75, RulerPosition + 20, 75);
								e.Graphics.DrawLine(plusPen, RulerPosition + 15, 70, RulerPosition + 15, 80);
							}
							// Minus sign on the left side
							using (Pen minusPen = new Pen(rulerLeftArrowColor, 2))
							{
								e.Graphics.DrawLine(minusPen, RulerPosition - 20, 75, RulerPosition - 10, 75);
							}
						}
					}
				}
				else
				{
					// Inactive ruler: a gray left arrow and line mark the newest-sample position.
					using (SolidBrush grayBrush = new SolidBrush(Color.Gray))
					using (Pen grayPen = new Pen(Color.Gray))
					{
						e.Graphics.FillPolygon(grayBrush, new Point[]
						{
							new Point(RulerPosition - 20, 50),
							new Point(RulerPosition - 6, 64),
							new Point(RulerPosition - 6, 36)
						});
						e.Graphics.DrawLine(grayPen, RulerPosition, 0, RulerPosition, graphPlotCtrl.Height - graphPlotCtrl.AxisXBottomMarginPxl);
					}
				}
			}

			GraphUpdatedOnScreen = true;
			yZoomBusy = false;
		}

		/// <summary>
		/// Draws the scaler's line segments for one axis, each from (X, MinY) to (X2, MaxY); an
		/// axis without a scaler under that key draws nothing.
		/// </summary>
		private void DrawCachedCurve(string name, Axis axis, Graphics graphics)
		{
			GraphScaler scaler = (GraphScaler)axis.Curves[name];
			if (scaler != null)
			{
				using (Pen pen = new Pen(axis.Color, axis.CurveThickness))
				{
					for (int i = 0; i < scaler.Count; i++)
					{
						Line line = scaler[i];
						graphics.DrawLine(pen, line.X, line.MinY, line.X2, line.MaxY);
					}
				}
			}
		}

		#endregion PAINT
	}
}

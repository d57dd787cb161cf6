namespace SmartDeviceGUI.Tools
{
	partial class Diagram
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Diagram));
			this.graphPlotCtrl = new SmartDeviceGUI.Controls.GraphPlot();
			this.scaleZoomUC1 = new ScaleZoomUC();
			this.graphDetailsCtrl = new GraphDetailsCtrl();
			this.btnCurveSettings = new SmartDeviceGUI.Controls.ImageButton();
			this.graphLegendCtr = new SmartDeviceGUI.Controls.GraphLegend();
			this.imgBtnYZoom = new SmartDeviceGUI.Controls.ImageButton();
			this.SuspendLayout();
			// 
			// graphPlotCtrl
			// 
			this.graphPlotCtrl.AutoScale = true;
			this.graphPlotCtrl.AxesColor = System.Drawing.Color.Black;
			this.graphPlotCtrl.AxisXBottomMarginPxl = 28;
			this.graphPlotCtrl.AxisXLabel = "[hh:mm:ss]";
			this.graphPlotCtrl.AxisXLabelPos = new int[] {
		64,
		18};
			this.graphPlotCtrl.AxisXScaleValue = 2D;
			this.graphPlotCtrl.AxisYLabel = "[V]";
			this.graphPlotCtrl.AxisYLabelPos = new int[] {
		5,
		0};
			this.graphPlotCtrl.AxisYLeftMarginPxl = 45;
			this.graphPlotCtrl.AxisYScaleValue = 0.5D;
			this.graphPlotCtrl.AxisYScaleValueResolution = new decimal(new int[] {
		1,
		0,
		0,
		0});
			this.graphPlotCtrl.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.graphPlotCtrl.CurveColor = System.Drawing.Color.Red;
			this.graphPlotCtrl.FocusedBorderColor = System.Drawing.Color.Black;
			this.graphPlotCtrl.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
			this.graphPlotCtrl.FontYAxisColor = System.Drawing.Color.Black;
			this.graphPlotCtrl.GraphAreaColor = System.Drawing.Color.WhiteSmoke;
			this.graphPlotCtrl.GridColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.graphPlotCtrl.GridLineThickness = 1.7F;
			this.graphPlotCtrl.GridSquareHeightpx = 43;
			this.graphPlotCtrl.GridSquareWidthpx = 54;
			this.graphPlotCtrl.Location = new System.Drawing.Point(4, 12);
			this.graphPlotCtrl.Name = "graphPlotCtrl";
			this.graphPlotCtrl.ScaleTextLeftMargin = 55;
			this.graphPlotCtrl.ScaleXMinVal = 0D;
			this.graphPlotCtrl.ScaleXPosOffSet = new int[] {
		0,
		10};
			this.graphPlotCtrl.ScaleYPosOffSet = new int[] {
		30,
		3};
			this.graphPlotCtrl.ShowXScaleValues = true;
			this.graphPlotCtrl.ShowYScaleValues = true;
			this.graphPlotCtrl.Size = new System.Drawing.Size(639, 372);
			this.graphPlotCtrl.TabIndex = 2;
			this.graphPlotCtrl.TabStop = false;
			this.graphPlotCtrl.YOffsetValue = 0D;
			this.graphPlotCtrl.DoubleClick += new System.EventHandler(this.graphPlotDoubleClick);
			this.graphPlotCtrl.Click += new System.EventHandler(this.graphPlotCtrl_Click);
			this.graphPlotCtrl.GotFocus += new System.EventHandler(this.graphPlotGotFocus);
			this.graphPlotCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.graphPlotMouseDown);
			this.graphPlotCtrl.LostFocus += new System.EventHandler(this.graphPlotCtrl_LostFocus);
			this.graphPlotCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.graphPlotKeyDown);
			// 
			// scaleZoomUC1
			// 
			this.scaleZoomUC1.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.scaleZoomUC1.Enabled = false;
			this.scaleZoomUC1.ForeColor = System.Drawing.Color.Black;
			this.scaleZoomUC1.Location = new System.Drawing.Point(490, 10);
			this.scaleZoomUC1.Name = "scaleZoomUC1";
			this.scaleZoomUC1.Size = new System.Drawing.Size(159, 369);
			this.scaleZoomUC1.TabIndex = 3;
			this.scaleZoomUC1.TAxis = null;
			this.scaleZoomUC1.YAxis = null;
			// 
			// graphDetailsCtrl
			// 
			this.graphDetailsCtrl.BackColor = System.Drawing.Color.FromArgb(153, 209, 255);
			this.graphDetailsCtrl.Enabled = false;
			this.graphDetailsCtrl.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.graphDetailsCtrl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.graphDetailsCtrl.Location = new System.Drawing.Point(655, 11);
			this.graphDetailsCtrl.Name = "graphDetailsCtrl";
			this.graphDetailsCtrl.Size = new System.Drawing.Size(132, 163);
			this.graphDetailsCtrl.TabIndex = 4;
			this.graphDetailsCtrl.TabStop = false;
			// 
			// btnCurveSettings
			// 
			this.btnCurveSettings.Checked = false;
			this.btnCurveSettings.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnCurveSettings.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.btnCurveSettings.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnCurveSettings.ImageName = "Graph-setting_74x38";
			this.btnCurveSettings.Location = new System.Drawing.Point(654, 316);
			this.btnCurveSettings.Name = "btnCurveSettings";
			this.btnCurveSettings.Size = new System.Drawing.Size(74, 38);
			this.btnCurveSettings.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnCurveSettings.TabIndex = 1;
			this.btnCurveSettings.Click += new System.EventHandler(this.OpenCurveSettingsManagerClick);
			// 
			// graphLegendCtr
			// 
			this.graphLegendCtr.BackColor = System.Drawing.Color.FromArgb(153, 209, 255);
			this.graphLegendCtr.BackColorGrad = System.Drawing.Color.FromArgb(200, 245, 247);
			this.graphLegendCtr.BorderColor = System.Drawing.Color.FromArgb(153, 209, 255);
			this.graphLegendCtr.Clickable = false;
			this.graphLegendCtr.DistanceBW = 22;
			this.graphLegendCtr.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold);
			this.graphLegendCtr.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.graphLegendCtr.GradientEnabled = false;
			this.graphLegendCtr.HeaderMarginTop = 6;
			this.graphLegendCtr.LeftMargin = 5;
			this.graphLegendCtr.Location = new System.Drawing.Point(655, 178);
			this.graphLegendCtr.Name = "graphLegendCtr";
			this.graphLegendCtr.ScaleLineLenght = 7;
			this.graphLegendCtr.ScaleValueSettings = ((System.Collections.Generic.List<SmartDeviceGUI.Controls.AxisScaleValueSettings>)(resources.GetObject("graphLegendCtr.ScaleValueSettings")));
			this.graphLegendCtr.Size = new System.Drawing.Size(132, 133);
			this.graphLegendCtr.TabIndex = 0;
			this.graphLegendCtr.UpperMargin = 2;
			this.graphLegendCtr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.graphLegendCtr_KeyDown);
			// 
			// imgBtnYZoom
			// 
			this.imgBtnYZoom.Checked = false;
			this.imgBtnYZoom.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.imgBtnYZoom.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.imgBtnYZoom.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.imgBtnYZoom.ImageName = "Magnifier_40x38";
			this.imgBtnYZoom.Location = new System.Drawing.Point(746, 316);
			this.imgBtnYZoom.Name = "imgBtnYZoom";
			this.imgBtnYZoom.Size = new System.Drawing.Size(40, 38);
			this.imgBtnYZoom.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.imgBtnYZoom.TabIndex = 5;
			this.imgBtnYZoom.Click += new System.EventHandler(this.GraphLegendClick);
			// 
			// Diagram
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.Controls.Add(this.graphPlotCtrl);
			this.Controls.Add(this.scaleZoomUC1);
			this.Controls.Add(this.imgBtnYZoom);
			this.Controls.Add(this.graphDetailsCtrl);
			this.Controls.Add(this.btnCurveSettings);
			this.Controls.Add(this.graphLegendCtr);
			this.Name = "Diagram";
			this.Size = new System.Drawing.Size(790, 388);
			this.ResumeLayout(false);

		}

		#endregion

		private SmartDeviceGUI.Controls.GraphLegend graphLegendCtr;
		private SmartDeviceGUI.Controls.GraphPlot graphPlotCtrl;
		private SmartDeviceGUI.Controls.ImageButton btnCurveSettings;
		private GraphDetailsCtrl graphDetailsCtrl;
		private ScaleZoomUC scaleZoomUC1;
		private SmartDeviceGUI.Controls.ImageButton imgBtnYZoom;
	}
}

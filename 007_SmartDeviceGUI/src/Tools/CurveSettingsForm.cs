/*
 * Shows a dialog where the user picks, for each quantity U, I, Q, P and R, whether its curves are
 * visible and which single quantity supplies the scale. The caller passes in a GraphSettings
 * object and the list of measured quantities through LoadGraphSettings. Rows for quantities that
 * were not measured are disabled and shown as hidden. The event handlers keep at most one scale
 * box checked, fall back to U when the last one is cleared, and clear a quantity's scale when its
 * curve is hidden. OK writes the control states back into GraphSettings, closes the form, then
 * raises SendGraphConfiguration; Cancel only closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using LogicPart.Model;
using SmartDeviceGUI.Controls;

using Localization;

namespace SmartDeviceGUI.Tools
{
    public class CurveSettingsForm : Form
    {
        /// <summary>
        /// Backing delegate for SendGraphConfiguration; add and remove change it under lock(this).
        /// </summary>
        private Action<object, GraphSettings> ed = null;
        private CultureInfo cultureInfo = null;

        private IContainer components = null;
        private ImageButton btnExit;
        private ImageButton btnOk;
        private Panel panel3;
        private Panel panelU;
        private Panel panelI;
        private Panel panelQ;
        private TextGradientDisplay colHeaderAxisQuant;
        private TextGradientDisplay colHeaderCurveVisible;
        private Label lblCtrAxisU;
        private Label lblCtrAxisI;
        private Label lblCtrAxisQ;
        private Panel panelP;
        private Label lblCtrAxisP;
        private Panel panelR;
        private Label lblCtrAxisR;
        private TextGradientDisplay colHeaderScaleSelected;
        private ImageButton chkboxIScaleValOn;
        private ImageButton chkboxUScaleValOn;
        private ImageButton chkboxQScaleValOn;
        private ImageButton chkboxPScaleValOn;
        private ImageButton chkboxRScaleValOn;
        private TextGradientDisplay topHeader;
        private ActivationBox aboxUCurvesVisible;
        private ActivationBox aboxICurvesVisible;
        private ActivationBox aboxQCurvesVisible;
        private ActivationBox aboxPCurvesVisible;
        private ActivationBox aboxRCurvesVisible;

        /// <summary>
        /// These static texts are shared by every instance; Localize replaces the defaults, and
        /// SetControlTexts copies them into the controls, so Localize has to run before
        /// SetControlTexts for translations to appear.
        /// </summary>
        private static string TOP_HEADER = "Curve Settings";
        private static string COL_HEADER_AXIS = "Curve";
        private static string COL_HEADER_CURVE_VISIBLE = "Visible";
        private static string COL_HEADER_SCALE_SELECTED = "Scale On";
        private static string AXIS_U_LBL = "U";
        private static string AXIS_I_LBL = "I";
        private static string AXIS_Q_LBL = "Q";
        private static string AXIS_P_LBL = "P";
        private static string AXIS_R_LBL = "R";
        private static string RESISTANCE_UNIT = "ohm";

        /// <summary>
        /// Raised from btnOk_Click after the settings have been saved and the form closed; handlers
        /// receive this form as sender and the edited GraphSettings.
        /// </summary>
        public event Action<object, GraphSettings> SendGraphConfiguration
        {
            add
            {
                lock (this)
                {
                    ed += value;
                }
            }

            remove
            {
                lock (this)
                {
                    ed -= value;
                }
            }
        }

        public CurveSettingsForm()
        {
            this.InitializeComponent();
            // Centres the form on a 640x480 area; with the 321x350 client size from
            // InitializeComponent and no border, X = (640-321)/2 = 159 and Y = (480-350)/2 = 65.
            // StartPosition is Manual, so this location is used.
            var position = this.Location;
            var size = Size;
            position.Y = (480 - size.Height)/2;
            position.X = (640 - size.Width)/2;
            this.Location = new Point(position.X, position.Y);
            // The U visibility box is hidden and disabled so the user cannot switch the U curve
            // off; its handler also forces it back on.
            this.aboxUCurvesVisible.Enabled = false;
            this.aboxUCurvesVisible.Visible = false;
            // All scale boxes start disabled; they are enabled again only in the ActivatedChanged
            // handlers below when a row's visibility box turns on.
            this.chkboxUScaleValOn.Enabled = false;
            this.chkboxIScaleValOn.Enabled = false;
            this.chkboxQScaleValOn.Enabled = false;
            this.chkboxPScaleValOn.Enabled = false;
            this.chkboxRScaleValOn.Enabled = false;
            this.cultureInfo = FormBatteryView.ActualCultureInfo;
        }

        /// <summary>
        /// Label shown for the U row; only SetControlTexts changes it, and only when given a
        /// non-null value.
        /// </summary>
        private string VOLTAGE_QUANTITY = "U";

        /// <summary>
        /// Must be set, normally by LoadGraphSettings, before OK is pressed, because
        /// SaveGraphSettings indexes it with "U", "I", "Q", "P" and "R".
        /// </summary>
        public GraphSettings GraphSettings
        {
            get;
            set;
        }

        private void ScaleValuesOnCheckedChanged(object sender, EventArgs e)
        {
            var imgButton = sender as ImageButton;
            if (imgButton.Checked)
            {
                if (this.chkboxUScaleValOn.Checked |
                    this.chkboxIScaleValOn.Checked |
                    this.chkboxQScaleValOn.Checked |
                    this.chkboxPScaleValOn.Checked |
                    this.chkboxRScaleValOn.Checked)
                {
                    if (imgButton.Name != this.chkboxUScaleValOn.Name)
                    {
                        this.chkboxUScaleValOn.Checked = false;
                    }
                    if (imgButton.Name != this.chkboxIScaleValOn.Name)
                    {
                        this.chkboxIScaleValOn.Checked = false;
                    }
                    if (imgButton.Name != this.chkboxQScaleValOn.Name)
                    {
                        this.chkboxQScaleValOn.Checked = false;
                    }
                    if (imgButton.Name != this.chkboxPScaleValOn.Name)
                    {
                        this.chkboxPScaleValOn.Checked = false;
                    }
                    if (imgButton.Name != this.chkboxRScaleValOn.Name)
                    {
                        this.chkboxRScaleValOn.Checked = false;
                    }
                }
            }
            else if (!this.chkboxUScaleValOn.Checked &
                     !this.chkboxIScaleValOn.Checked &
                     !this.chkboxQScaleValOn.Checked &
                     !this.chkboxPScaleValOn.Checked &
                     !this.chkboxRScaleValOn.Checked)
            {
                // No scale is left, so U is checked by default; e.g. unchecking the only checked
                // box R lands here.
                this.chkboxUScaleValOn.Checked = true;
            }
        }

        /// <summary>
        /// Copies the settings into the controls; measuredGraphs decides which rows can be edited,
        /// matching the exact strings "U", "I", "Q", "P", "R".
        /// </summary>
        public void LoadGraphSettings(GraphSettings graphSettings, List<string> measuredGraphs)
        {
            GraphSettings = graphSettings;

            Boolean scaleSelected = false;

            this.chkboxUScaleValOn.Checked = scaleSelected = GraphSettings["U"].CurveScaleSelected;
            this.chkboxIScaleValOn.Checked = scaleSelected ? false : (scaleSelected = GraphSettings["I"].CurveScaleSelected);
            this.chkboxQScaleValOn.Checked = scaleSelected ? false : (scaleSelected = GraphSettings["Q"].CurveScaleSelected);
            this.chkboxPScaleValOn.Checked = scaleSelected ? false : (scaleSelected = GraphSettings["P"].CurveScaleSelected);
            this.chkboxRScaleValOn.Checked = scaleSelected ? false : (scaleSelected = GraphSettings["R"].CurveScaleSelected);
            
            this.panelU.Enabled = measuredGraphs.Contains("U");
            this.panelI.Enabled = measuredGraphs.Contains("I");
            this.panelQ.Enabled = measuredGraphs.Contains("Q");
            this.panelP.Enabled = measuredGraphs.Contains("P");
            this.panelR.Enabled = measuredGraphs.Contains("R");

            // A row for an unmeasured quantity always shows its curves as hidden, whatever value
            // is stored.
            this.aboxUCurvesVisible.Activated = this.panelU.Enabled ? GraphSettings["U"].CurvesVisible : false;
            this.aboxICurvesVisible.Activated = this.panelI.Enabled ? GraphSettings["I"].CurvesVisible : false;
            this.aboxQCurvesVisible.Activated = this.panelQ.Enabled ? GraphSettings["Q"].CurvesVisible : false;
            this.aboxPCurvesVisible.Activated = this.panelP.Enabled ? GraphSettings["P"].CurvesVisible : false;
            this.aboxRCurvesVisible.Activated = this.panelR.Enabled ? GraphSettings["R"].CurvesVisible : false;

            // A scale stays checked only on a row whose curves are visible; U is not tested here
            // because its visibility cannot be turned off.
            if (!this.aboxICurvesVisible.Activated) this.chkboxIScaleValOn.Checked = false;
            if (!this.aboxQCurvesVisible.Activated) this.chkboxQScaleValOn.Checked = false;
            if (!this.aboxPCurvesVisible.Activated) this.chkboxPScaleValOn.Checked = false;
            if (!this.aboxRCurvesVisible.Activated) this.chkboxRScaleValOn.Checked = false;
        }
        
        /// <summary>
        /// Sets the lookup context, then loads each text by key, with the English default as the
        /// fallback; the result is shared by all later instances.
        /// </summary>
        public static void Localize(Localizer lng)
        {
            lng.Context = "FormBatteryView_GRAPH_SETUP_DLG";

            TOP_HEADER = lng.GetText("MF_GRAPH_TOP_HEADER" , "Curve Settings");
            COL_HEADER_AXIS = lng.GetText( "MF_GRAPH_AXIS_COL_HEADER" , "Curve");
            COL_HEADER_CURVE_VISIBLE = lng.GetText( "MF_GRAPH_CURVE_COL_HEADER" , "Visible");
            COL_HEADER_SCALE_SELECTED = lng.GetText( "COL_HEADER_SCALE_SELECTED" , "Scale On");
            AXIS_U_LBL = lng.GetText( "MF_GRAPH_AXIS_U_LBL" , "U");
            AXIS_I_LBL = lng.GetText( "MF_GRAPH_AXIS_I_LBL" , "I");
            AXIS_Q_LBL = lng.GetText( "MF_GRAPH_AXIS_Q_LBL" , "Q");
            AXIS_P_LBL = lng.GetText("MF_GRAPH_AXIS_P_LBL","P");
            AXIS_R_LBL = lng.GetText( "MF_GRAPH_AXIS_R_LBL" , "R");
            RESISTANCE_UNIT = lng.GetText("MF_GRAPH_RESISTANCE_UNIT","ohm");
        }

        public void SetControlTexts()
        {
            SetControlTexts(null);
        }
        /// <summary>
        /// Passing null keeps the earlier U label, "U" by default. The U row shows VOLTAGE_QUANTITY
        /// rather than AXIS_U_LBL.
        /// </summary>
        public void SetControlTexts(string voltQuantity)
        {
            if ((voltQuantity) != null)
            {
                VOLTAGE_QUANTITY = voltQuantity;
            }

            topHeader.Text = TOP_HEADER;
            colHeaderAxisQuant.Text = COL_HEADER_AXIS;
            colHeaderCurveVisible.Text = COL_HEADER_CURVE_VISIBLE;
            colHeaderScaleSelected.Text = COL_HEADER_SCALE_SELECTED;

            this.lblCtrAxisU.Text = VOLTAGE_QUANTITY;
            this.lblCtrAxisI.Text = AXIS_I_LBL;
            this.lblCtrAxisQ.Text = AXIS_Q_LBL;
            this.lblCtrAxisP.Text = AXIS_P_LBL;
            this.lblCtrAxisR.Text = AXIS_R_LBL;
        }

        /// <summary>
        /// The form closes before the handlers run, so subscribers see a closed dialog.
        /// </summary>
        protected void OnSendGraphConfiguration(object sender, GraphSettings graphConfig)
        {
            this.Close();
            if (null != ed)
                ed.Invoke(sender, graphConfig);
        }

        /// <summary>
        /// Cancel writes nothing back; the controls reach GraphSettings only through
        /// SaveGraphSettings.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The control states must be written into GraphSettings before the event passes it on.
            SaveGraphSettings();

            OnSendGraphConfiguration(this, GraphSettings);
        }

        /// <summary>
        /// Rows that were disabled as unmeasured are saved as hidden, because LoadGraphSettings set
        /// their boxes to false.
        /// </summary>
        private void SaveGraphSettings()
        {
            this.GraphSettings["U"].CurvesVisible = this.aboxUCurvesVisible.Activated;
            this.GraphSettings["I"].CurvesVisible = this.aboxICurvesVisible.Activated;
            this.GraphSettings["Q"].CurvesVisible = this.aboxQCurvesVisible.Activated;
            this.GraphSettings["P"].CurvesVisible = this.aboxPCurvesVisible.Activated;
            this.GraphSettings["R"].CurvesVisible = this.aboxRCurvesVisible.Activated;

            this.GraphSettings["U"].CurveScaleSelected = this.chkboxUScaleValOn.Checked;
            this.GraphSettings["I"].CurveScaleSelected = this.chkboxIScaleValOn.Checked;
            this.GraphSettings["Q"].CurveScaleSelected = this.chkboxQScaleValOn.Checked;
            this.GraphSettings["P"].CurveScaleSelected = this.chkboxPScaleValOn.Checked;
            this.GraphSettings["R"].CurveScaleSelected = this.chkboxRScaleValOn.Checked;
        }

        /// <summary>
        /// Switching U off is undone at once, which keeps the U curve visible; when it is on, U's
        /// scale box is enabled.
        /// </summary>
        private void aboxUCurvesVisibleActivatedChanged(object sender, EventArgs e)
        {
            if (!aboxUCurvesVisible.Activated)
            {
                aboxUCurvesVisible.Activated = true;
            }
            else
            {
                chkboxUScaleValOn.Enabled = true;
            }
        }

        private void aboxICurvesVisibleActivatedChanged(object sender, EventArgs e)
        {
            if (!aboxICurvesVisible.Activated)
            {
                chkboxIScaleValOn.Checked = false;
                chkboxIScaleValOn.Enabled = false;
            }
            else
            {
                chkboxIScaleValOn.Enabled = true;
            }
        }

        private void aboxQCurvesVisibleActivatedChanged(object sender, EventArgs e)
        {
            if (!aboxQCurvesVisible.Activated)
            {
                chkboxQScaleValOn.Checked = false;
                chkboxQScaleValOn.Enabled = false;
            }
            else
            {
                chkboxQScaleValOn.Enabled = true;
            }
        }

        private void aboxPCurvesVisibleActivatedChanged(object sender, EventArgs e)
        {
            if (!aboxPCurvesVisible.Activated)
            {
                chkboxPScaleValOn.Checked = false;
                chkboxPScaleValOn.Enabled = false;
            }
            else
            {
                chkboxPScaleValOn.Enabled = true;
            }
        }

        private void aboxRCurvesVisibleActivatedChanged(object sender, EventArgs e)
        {
            if (!aboxRCurvesVisible.Activated)
            {
                chkboxRScaleValOn.Checked = false;
                chkboxRScaleValOn.Enabled = false;
            }
            else
            {
                chkboxRScaleValOn.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; the child controls are disposed with
            // the form by the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a top header, a row of column headers, five 42-pixel rows starting at
        /// y = 65 and spaced 43 apart, then Cancel and OK at y = 291. Every scale box starts
        /// checked here, and the constructor then disables them; each row's visibility box and
        /// scale box are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel3 = new Panel();
            this.colHeaderScaleSelected = new TextGradientDisplay();
            this.colHeaderAxisQuant = new TextGradientDisplay();
            this.colHeaderCurveVisible = new TextGradientDisplay();
            this.panelU = new Panel();
            this.aboxUCurvesVisible = new ActivationBox();
            this.chkboxUScaleValOn = new ImageButton();
            this.lblCtrAxisU = new Label();
            this.panelI = new Panel();
            this.aboxICurvesVisible = new ActivationBox();
            this.chkboxIScaleValOn = new ImageButton();
            this.lblCtrAxisI = new Label();
            this.panelQ = new Panel();
            this.aboxQCurvesVisible = new ActivationBox();
            this.chkboxQScaleValOn = new ImageButton();
            this.lblCtrAxisQ = new Label();
            this.panelP = new Panel();
            this.aboxPCurvesVisible = new ActivationBox();
            this.chkboxPScaleValOn = new ImageButton();
            this.lblCtrAxisP = new Label();
            this.panelR = new Panel();
            this.aboxRCurvesVisible = new ActivationBox();
            this.chkboxRScaleValOn = new ImageButton();
            this.lblCtrAxisR = new Label();
            this.topHeader = new TextGradientDisplay();
            this.btnOk = new ImageButton();
            this.btnExit = new ImageButton();
            this.panel3.SuspendLayout();
            this.panelU.SuspendLayout();
            this.panelI.SuspendLayout();
            this.panelQ.SuspendLayout();
            this.panelP.SuspendLayout();
            this.panelR.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(87, 180, 255);
            this.panel3.Controls.Add(this.colHeaderScaleSelected);
            this.panel3.Controls.Add(this.colHeaderAxisQuant);
            this.panel3.Controls.Add(this.colHeaderCurveVisible);
            this.panel3.Location = new Point(0, 32);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(321, 32);
            // 
            // colHeaderScaleSelected
            // 
            this.colHeaderScaleSelected.BackColor = Color.FromArgb(0, 114, 207);
            this.colHeaderScaleSelected.BackColorGrad = Color.FromArgb(87, 180, 255);
            this.colHeaderScaleSelected.BorderColor = Color.White;
            this.colHeaderScaleSelected.BorderOn = false;
            this.colHeaderScaleSelected.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.colHeaderScaleSelected.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.colHeaderScaleSelected.ForeColor = Color.White;
            this.colHeaderScaleSelected.GradientEnabled = false;
            this.colHeaderScaleSelected.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.colHeaderScaleSelected.Location = new Point(199, 1);
            this.colHeaderScaleSelected.MMouseDownEnabled = false;
            this.colHeaderScaleSelected.Name = "colHeaderScaleSelected";
            this.colHeaderScaleSelected.Size = new Size(121, 30);
            this.colHeaderScaleSelected.TabIndex = 110;
            this.colHeaderScaleSelected.Text = "Scale On";
            this.colHeaderScaleSelected.TextAlignHorizontal = StringAlignment.Center;
            this.colHeaderScaleSelected.TextAlignVertical = StringAlignment.Center;
            this.colHeaderScaleSelected.TextMarginLeft = 0;
            this.colHeaderScaleSelected.TextMarginRight = 0;
            // 
            // colHeaderAxisQuant
            // 
            this.colHeaderAxisQuant.BackColor = Color.FromArgb(0, 114, 207);
            this.colHeaderAxisQuant.BackColorGrad = Color.FromArgb(87, 180, 255);
            this.colHeaderAxisQuant.BorderColor = Color.White;
            this.colHeaderAxisQuant.BorderOn = false;
            this.colHeaderAxisQuant.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.colHeaderAxisQuant.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.colHeaderAxisQuant.ForeColor = Color.White;
            this.colHeaderAxisQuant.GradientEnabled = false;
            this.colHeaderAxisQuant.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.colHeaderAxisQuant.Location = new Point(1, 1);
            this.colHeaderAxisQuant.MMouseDownEnabled = false;
            this.colHeaderAxisQuant.Name = "colHeaderAxisQuant";
            this.colHeaderAxisQuant.Size = new Size(101, 30);
            this.colHeaderAxisQuant.TabIndex = 109;
            this.colHeaderAxisQuant.Text = "Curve";
            this.colHeaderAxisQuant.TextAlignHorizontal = StringAlignment.Center;
            this.colHeaderAxisQuant.TextAlignVertical = StringAlignment.Center;
            this.colHeaderAxisQuant.TextMarginLeft = 0;
            this.colHeaderAxisQuant.TextMarginRight = 0;
            // 
            // colHeaderCurveVisible
            // 
            this.colHeaderCurveVisible.BackColor = Color.FromArgb(0, 114, 207);
            this.colHeaderCurveVisible.BackColorGrad = Color.FromArgb(87, 180, 255);
            this.colHeaderCurveVisible.BorderColor = Color.White;
            this.colHeaderCurveVisible.BorderOn = false;
            this.colHeaderCurveVisible.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.colHeaderCurveVisible.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.colHeaderCurveVisible.ForeColor = Color.White;
            this.colHeaderCurveVisible.GradientEnabled = false;
            this.colHeaderCurveVisible.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.colHeaderCurveVisible.Location = new Point(103, 1);
            this.colHeaderCurveVisible.MMouseDownEnabled = false;
            this.colHeaderCurveVisible.Name = "colHeaderCurveVisible";
            this.colHeaderCurveVisible.Size = new Size(95, 30);
            this.colHeaderCurveVisible.TabIndex = 108;
            this.colHeaderCurveVisible.Text = "Visible";
            this.colHeaderCurveVisible.TextAlignHorizontal = StringAlignment.Center;
            this.colHeaderCurveVisible.TextAlignVertical = StringAlignment.Center;
            this.colHeaderCurveVisible.TextMarginLeft = 0;
            this.colHeaderCurveVisible.TextMarginRight = 0;
            // 
            // panelU
            // 
            this.panelU.BackColor = Color.White;
            this.panelU.Controls.Add(this.aboxUCurvesVisible);
            this.panelU.Controls.Add(this.chkboxUScaleValOn);
            this.panelU.Controls.Add(this.lblCtrAxisU);
            this.panelU.Location = new Point(0, 65);
            this.panelU.Name = "panelU";
            this.panelU.Size = new Size(321, 42);
            // 
            // aboxUCurvesVisible
            // 
            this.aboxUCurvesVisible.Activated = false;
            this.aboxUCurvesVisible.ActiveColor = Color.FromArgb(0, 114, 207);
            this.aboxUCurvesVisible.BackColor = Color.White;
            this.aboxUCurvesVisible.DeactiveColor = Color.WhiteSmoke;
            this.aboxUCurvesVisible.FocusedBorderColor = Color.DimGray;
            this.aboxUCurvesVisible.GradDeactiveColor = Color.Gainsboro;
            this.aboxUCurvesVisible.Location = new Point(123, 3);
            this.aboxUCurvesVisible.MouseDownColor = Color.FromArgb(187, 224, 255);
            this.aboxUCurvesVisible.Name = "aboxUCurvesVisible";
            this.aboxUCurvesVisible.NormalBorderColor = Color.DarkGray;
            this.aboxUCurvesVisible.OuterBorderColor = Color.WhiteSmoke;
            this.aboxUCurvesVisible.Size = new Size(58, 36);
            this.aboxUCurvesVisible.TabIndex = 108;
            this.aboxUCurvesVisible.Text = "activationBox1";
            this.aboxUCurvesVisible.ActivatedChanged += new EventHandler(this.aboxUCurvesVisibleActivatedChanged);
            // 
            // chkboxUScaleValOn
            // 
            this.chkboxUScaleValOn.Checked = true;
            this.chkboxUScaleValOn.CheckState = CheckState.Checked;
            this.chkboxUScaleValOn.ImageName = "Check-box-marked_blue_30x30";
            this.chkboxUScaleValOn.Location = new Point(244, 6);
            this.chkboxUScaleValOn.Name = "chkboxUScaleValOn";
            this.chkboxUScaleValOn.Size = new Size(30, 30);
            this.chkboxUScaleValOn.Style = ImageButtonStyle.CheckBox;
            this.chkboxUScaleValOn.TabIndex = 106;
            this.chkboxUScaleValOn.Tag = "";
            this.chkboxUScaleValOn.CheckedChanged += new EventHandler(this.ScaleValuesOnCheckedChanged);
            // 
            // lblCtrAxisU
            // 
            this.lblCtrAxisU.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblCtrAxisU.Location = new Point(3, 6);
            this.lblCtrAxisU.Name = "lblCtrAxisU";
            this.lblCtrAxisU.Size = new Size(99, 32);
            this.lblCtrAxisU.Text = "U";
            this.lblCtrAxisU.TextAlign = ContentAlignment.TopRight;
            // 
            // panelI
            // 
            this.panelI.BackColor = Color.White;
            this.panelI.Controls.Add(this.aboxICurvesVisible);
            this.panelI.Controls.Add(this.chkboxIScaleValOn);
            this.panelI.Controls.Add(this.lblCtrAxisI);
            this.panelI.Location = new Point(0, 108);
            this.panelI.Name = "panelI";
            this.panelI.Size = new Size(321, 42);
            // 
            // aboxICurvesVisible
            // 
            this.aboxICurvesVisible.Activated = false;
            this.aboxICurvesVisible.ActiveColor = Color.FromArgb(0, 114, 207);
            this.aboxICurvesVisible.BackColor = Color.White;
            this.aboxICurvesVisible.DeactiveColor = Color.WhiteSmoke;
            this.aboxICurvesVisible.FocusedBorderColor = Color.DimGray;
            this.aboxICurvesVisible.GradDeactiveColor = Color.Gainsboro;
            this.aboxICurvesVisible.Location = new Point(123, 3);
            this.aboxICurvesVisible.MouseDownColor = Color.FromArgb(187, 224, 255);
            this.aboxICurvesVisible.Name = "aboxICurvesVisible";
            this.aboxICurvesVisible.NormalBorderColor = Color.DarkGray;
            this.aboxICurvesVisible.OuterBorderColor = Color.WhiteSmoke;
            this.aboxICurvesVisible.Size = new Size(58, 36);
            this.aboxICurvesVisible.TabIndex = 109;
            this.aboxICurvesVisible.Text = "activationBox1";
            this.aboxICurvesVisible.ActivatedChanged += new EventHandler(this.aboxICurvesVisibleActivatedChanged);
            // 
            // chkboxIScaleValOn
            // 
            this.chkboxIScaleValOn.Checked = true;
            this.chkboxIScaleValOn.CheckState = CheckState.Checked;
            this.chkboxIScaleValOn.ImageName = "Check-box-marked_blue_30x30";
            this.chkboxIScaleValOn.Location = new Point(244, 6);
            this.chkboxIScaleValOn.Name = "chkboxIScaleValOn";
            this.chkboxIScaleValOn.Size = new Size(30, 30);
            this.chkboxIScaleValOn.Style = ImageButtonStyle.CheckBox;
            this.chkboxIScaleValOn.TabIndex = 105;
            this.chkboxIScaleValOn.Tag = "";
            this.chkboxIScaleValOn.CheckedChanged += new EventHandler(this.ScaleValuesOnCheckedChanged);
            // 
            // lblCtrAxisI
            // 
            this.lblCtrAxisI.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblCtrAxisI.Location = new Point(3, 6);
            this.lblCtrAxisI.Name = "lblCtrAxisI";
            this.lblCtrAxisI.Size = new Size(99, 32);
            this.lblCtrAxisI.Text = "I";
            this.lblCtrAxisI.TextAlign = ContentAlignment.TopRight;
            // 
            // panelQ
            // 
            this.panelQ.BackColor = Color.White;
            this.panelQ.Controls.Add(this.aboxQCurvesVisible);
            this.panelQ.Controls.Add(this.chkboxQScaleValOn);
            this.panelQ.Controls.Add(this.lblCtrAxisQ);
            this.panelQ.Location = new Point(0, 151);
            this.panelQ.Name = "panelQ";
            this.panelQ.Size = new Size(321, 42);
            // 
            // aboxQCurvesVisible
            // 
            this.aboxQCurvesVisible.Activated = false;
            this.aboxQCurvesVisible.ActiveColor = Color.FromArgb(0, 114, 207);
            this.aboxQCurvesVisible.BackColor = Color.White;
            this.aboxQCurvesVisible.DeactiveColor = Color.WhiteSmoke;
            this.aboxQCurvesVisible.FocusedBorderColor = Color.DimGray;
            this.aboxQCurvesVisible.GradDeactiveColor = Color.Gainsboro;
            this.aboxQCurvesVisible.Location = new Point(123, 3);
            this.aboxQCurvesVisible.MouseDownColor = Color.FromArgb(187, 224, 255);
            this.aboxQCurvesVisible.Name = "aboxQCurvesVisible";
            this.aboxQCurvesVisible.NormalBorderColor = Color.DarkGray;
            this.aboxQCurvesVisible.OuterBorderColor = Color.WhiteSmoke;
            this.aboxQCurvesVisible.Size = new Size(58, 36);
            this.aboxQCurvesVisible.TabIndex = 110;
            this.aboxQCurvesVisible.Text = "activationBox1";
            this.aboxQCurvesVisible.ActivatedChanged += new EventHandler(this.aboxQCurvesVisibleActivatedChanged);
            // 
            // chkboxQScaleValOn
            // 
            this.chkboxQScaleValOn.Checked = true;
            this.chkboxQScaleValOn.CheckState = CheckState.Checked;
            this.chkboxQScaleValOn.ImageName = "Check-box-marked_blue_30x30";
            this.chkboxQScaleValOn.Location = new Point(244, 6);
            this.chkboxQScaleValOn.Name = "chkboxQScaleValOn";
            this.chkboxQScaleValOn.Size = new Size(30, 30);
            this.chkboxQScaleValOn.Style = ImageButtonStyle.CheckBox;
            this.chkboxQScaleValOn.TabIndex = 106;
            this.chkboxQScaleValOn.Tag = "";
            this.chkboxQScaleValOn.CheckedChanged += new EventHandler(this.ScaleValuesOnCheckedChanged);
            // 
            // lblCtrAxisQ
            // 
            this.lblCtrAxisQ.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblCtrAxisQ.Location = new Point(3, 6);
            this.lblCtrAxisQ.Name = "lblCtrAxisQ";
            this.lblCtrAxisQ.Size = new Size(99, 32);
            this.lblCtrAxisQ.Text = "Q";
            this.lblCtrAxisQ.TextAlign = ContentAlignment.TopRight;
            // 
            // panelP
            // 
            this.panelP.BackColor = Color.White;
            this.panelP.Controls.Add(this.aboxPCurvesVisible);
            this.panelP.Controls.Add(this.chkboxPScaleValOn);
            this.panelP.Controls.Add(this.lblCtrAxisP);
            this.panelP.Location = new Point(0, 194);
            this.panelP.Name = "panelP";
            this.panelP.Size = new Size(321, 42);
            // 
            // aboxPCurvesVisible
            // 
            this.aboxPCurvesVisible.Activated = false;
            this.aboxPCurvesVisible.ActiveColor = Color.FromArgb(0, 114, 207);
            this.aboxPCurvesVisible.BackColor = Color.White;
            this.aboxPCurvesVisible.DeactiveColor = Color.WhiteSmoke;
            this.aboxPCurvesVisible.FocusedBorderColor = Color.DimGray;
            this.aboxPCurvesVisible.GradDeactiveColor = Color.Gainsboro;
            this.aboxPCurvesVisible.Location = new Point(123, 3);
            this.aboxPCurvesVisible.MouseDownColor = Color.FromArgb(187, 224, 255);
            this.aboxPCurvesVisible.Name = "aboxPCurvesVisible";
            this.aboxPCurvesVisible.NormalBorderColor = Color.DarkGray;
            this.aboxPCurvesVisible.OuterBorderColor = Color.WhiteSmoke;
            this.aboxPCurvesVisible.Size = new Size(58, 36);
            this.aboxPCurvesVisible.TabIndex = 111;
            this.aboxPCurvesVisible.Text = "activationBox1";
            this.aboxPCurvesVisible.ActivatedChanged += new EventHandler(this.aboxPCurvesVisibleActivatedChanged);
            // 
            // chkboxPScaleValOn
            // 
            this.chkboxPScaleValOn.Checked = true;
            this.chkboxPScaleValOn.CheckState = CheckState.Checked;
            this.chkboxPScaleValOn.ImageName = "Check-box-marked_blue_30x30";
            this.chkboxPScaleValOn.Location = new Point(244, 6);
            this.chkboxPScaleValOn.Name = "chkboxPScaleValOn";
            this.chkboxPScaleValOn.Size = new Size(30, 30);
            this.chkboxPScaleValOn.Style = ImageButtonStyle.CheckBox;
            this.chkboxPScaleValOn.TabIndex = 106;
            this.chkboxPScaleValOn.Tag = "";
            this.chkboxPScaleValOn.CheckedChanged += new EventHandler(this.ScaleValuesOnCheckedChanged);
            // 
            // lblCtrAxisP
            // 
            this.lblCtrAxisP.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblCtrAxisP.Location = new Point(3, 6);
            this.lblCtrAxisP.Name = "lblCtrAxisP";
            this.lblCtrAxisP.Size = new Size(99, 32);
            this.lblCtrAxisP.Text = "P";
            this.lblCtrAxisP.TextAlign = ContentAlignment.TopRight;
            // 
            // panelR
            // 
            this.panelR.BackColor = Color.White;
            this.panelR.Controls.Add(this.aboxRCurvesVisible);
            this.panelR.Controls.Add(this.chkboxRScaleValOn);
            this.panelR.Controls.Add(this.lblCtrAxisR);
            this.panelR.Location = new Point(0, 237);
            this.panelR.Name = "panelR";
            this.panelR.Size = new Size(321, 42);
            // 
            // aboxRCurvesVisible
            // 
            this.aboxRCurvesVisible.Activated = false;
            this.aboxRCurvesVisible.ActiveColor = Color.FromArgb(0, 114, 207);
            this.aboxRCurvesVisible.BackColor = Color.White;
            this.aboxRCurvesVisible.DeactiveColor = Color.WhiteSmoke;
            this.aboxRCurvesVisible.FocusedBorderColor = Color.DimGray;
            this.aboxRCurvesVisible.GradDeactiveColor = Color.Gainsboro;
            this.aboxRCurvesVisible.Location = new Point(123, 3);
            this.aboxRCurvesVisible.MouseDownColor = Color.FromArgb(187, 224, 255);
            this.aboxRCurvesVisible.Name = "aboxRCurvesVisible";
            this.aboxRCurvesVisible.NormalBorderColor = Color.DarkGray;
            this.aboxRCurvesVisible.OuterBorderColor = Color.WhiteSmoke;
            this.aboxRCurvesVisible.Size = new Size(58, 36);
            this.aboxRCurvesVisible.TabIndex = 111;
            this.aboxRCurvesVisible.Text = "activationBox1";
            this.aboxRCurvesVisible.ActivatedChanged += new EventHandler(this.aboxRCurvesVisibleActivatedChanged);
            // 
            // chkboxRScaleValOn
            // 
            this.chkboxRScaleValOn.Checked = true;
            this.chkboxRScaleValOn.CheckState = CheckState.Checked;
            this.chkboxRScaleValOn.ImageName = "Check-box-marked_blue_30x30";
            this.chkboxRScaleValOn.Location = new Point(244, 6);
            this.chkboxRScaleValOn.Name = "chkboxRScaleValOn";
            this.chkboxRScaleValOn.Size = new Size(30, 30);
            this.chkboxRScaleValOn.Style = ImageButtonStyle.CheckBox;
            this.chkboxRScaleValOn.TabIndex = 106;
            this.chkboxRScaleValOn.Tag = "";
            this.chkboxRScaleValOn.CheckedChanged += new EventHandler(this.ScaleValuesOnCheckedChanged);
            // 
            // lblCtrAxisR
            // 
            this.lblCtrAxisR.Font = new Font("Arial", 20F, FontStyle.Regular);
            this.lblCtrAxisR.Location = new Point(3, 6);
            this.lblCtrAxisR.Name = "lblCtrAxisR";
            this.lblCtrAxisR.Size = new Size(99, 32);
            this.lblCtrAxisR.Text = "R";
            this.lblCtrAxisR.TextAlign = ContentAlignment.TopRight;
            // 
            // topHeader
            // 
            this.topHeader.BackColor = Color.FromArgb(0, 114, 207);
            this.topHeader.BackColorGrad = Color.FromArgb(0, 114, 207);
            this.topHeader.BorderColor = Color.White;
            this.topHeader.BorderOn = false;
            this.topHeader.Dock = DockStyle.Top;
            this.topHeader.FillStyle = TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.topHeader.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.topHeader.ForeColor = Color.White;
            this.topHeader.GradientEnabled = false;
            this.topHeader.LinearGradientDirectionProp = TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.topHeader.Location = new Point(0, 0);
            this.topHeader.MMouseDownEnabled = false;
            this.topHeader.Name = "topHeader";
            this.topHeader.Size = new Size(321, 32);
            this.topHeader.TabIndex = 112;
            this.topHeader.Text = "Curve Settings";
            this.topHeader.TextAlignHorizontal = StringAlignment.Near;
            this.topHeader.TextAlignVertical = StringAlignment.Center;
            this.topHeader.TextMarginLeft = 15;
            this.topHeader.TextMarginRight = 0;
            // 
            // btnOk
            // 
            this.btnOk.Checked = false;
            this.btnOk.CheckState = CheckState.Unchecked;
            this.btnOk.ForeColor = SystemColors.ControlLightLight;
            this.btnOk.ImageName = "OK_89x44";
            this.btnOk.Location = new Point(220, 291);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new Size(89, 44);
            this.btnOk.Style = ImageButtonStyle.PushButton;
            this.btnOk.TabIndex = 45;
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnExit
            // 
            this.btnExit.Checked = false;
            this.btnExit.CheckState = CheckState.Unchecked;
            this.btnExit.ForeColor = SystemColors.ControlLightLight;
            this.btnExit.ImageName = "Cancel_89x44";
            this.btnExit.Location = new Point(125, 291);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(89, 44);
            this.btnExit.Style = ImageButtonStyle.PushButton;
            this.btnExit.TabIndex = 32;
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            // 
            // CurveSettingsForm
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(197, 211, 215);
            this.ClientSize = new Size(321, 350);
            this.ControlBox = false;
            this.Controls.Add(this.topHeader);
            this.Controls.Add(this.panelR);
            this.Controls.Add(this.panelP);
            this.Controls.Add(this.panelQ);
            this.Controls.Add(this.panelI);
            this.Controls.Add(this.panelU);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnExit);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CurveSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.panel3.ResumeLayout(false);
            this.panelU.ResumeLayout(false);
            this.panelI.ResumeLayout(false);
            this.panelQ.ResumeLayout(false);
            this.panelP.ResumeLayout(false);
            this.panelR.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}

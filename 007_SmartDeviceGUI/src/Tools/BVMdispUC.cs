/*
 * A Windows Forms control that shows battery cell voltages from a BVMViewModel in two cell
 * viewers, with a summary box and count labels beside them. The parameterless constructor only
 * builds the layout. Init creates the view model from a Logic instance and wires the viewers,
 * events and a 300 ms timer; logic, vm and BVM are only set there. On each timer tick the control
 * recomputes the minimum and maximum voltages, rearranges the two viewers and repaints their
 * cells. Keyboard and knob input goes through a hidden text box and moves the selected connection
 * through the view model. The view model's warning and stop voltages are passed on through this
 * control's own PropertyChanged event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Evlevex;
using LogicPart.Model;
using SmartDeviceGUI.Controls;
using LogicPart;
using SmartDeviceGUI.ViewModel;

namespace SmartDeviceGUI.Tools
{
    public class BVMdispUC : UserControl, INotifyPropertyChanged
    {
        #region Events

        /// <summary>
        /// The add and remove accessors are synchronized and store handlers in cg, which
        /// OnPropertyChanged invokes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { cg += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { cg -= value; }
        }

		#endregion Events

	    #region Const

		private const int ms_BETWEEN_GRAPH_UPDATES = 500;

        /// <summary>
        /// These two key codes act like Right/Down and Left/Up in textBox1_KeyDown.
        /// </summary>
        private const Keys KnobNextKey = (Keys)146;
        private const Keys KnobPrevKey = (Keys)147;

		#endregion Const

		#region Fields (p r i v a t e)

        private LogicPart.Logic logic;

        private BVMViewModel vm;
        private BVM BVM;

        private SmartDeviceGUI.Controls.BattCell selectedCell;

        /// <summary>
        /// Each min/max pair is reset to null at the start of every Check. A null means no
        /// non-excluded connection had that kind of voltage.
        /// </summary>
        private double? minV = null;
        private double? maxV = null;

        private double? minFloat = null;
        private double? maxFloat = null;

        private double? minStart = null;
        private double? maxStart = null;

        private double? minEnd = null;
        private double? maxEnd = null;

        public double MaxV { get; private set; }

        private PropertyChangedEventHandler cg;
        private int measuredCells = 0;
        private System.Windows.Forms.Timer DispTimer;
        /// <summary>
        /// The last count written to TotCellsLabel by the timer, so the label is rebuilt only when
        /// vm.MeasuredCells changes.
        /// </summary>
        private int prevMeasCells = 0;
        /// <summary>
        /// A re-entrancy flag for DispTimerTick. The Forms timer ticks on the UI thread, so a plain
        /// bool is enough here.
        /// </summary>
        private bool InDispTimer = false;
        /// <summary>
        /// A change in vm.TestViewCounter between ticks makes the viewers fully rearrange their
        /// cells and resets the summary box.
        /// </summary>
        private int prevTestViewCounter = 0;

        public int StoppedByCell
        {
            get { return logic.StoppedByCell; }
        }

        public double WarningVoltage { get; private set; }

        public double StopVoltage { get; private set; }

		private SmartDeviceGUI.Controls.BVMViewer selectedViewer;

		private bool cellsAdded = false;

		private int lastGraphUpdate = 0;

        /// <summary>
        /// These are default label texts; Localize overwrites them by ref with translated strings.
        /// </summary>
        private string MEASURED_CELLS = "Measured cells";
        private string BVM_IN_USE = "BVM";

        #endregion Fields

        private int MeasuredCells
        {
            get { return measuredCells; }
            set
            {
                measuredCells = value;
                // Changing the count through this property always rewrites the label with the
                // measured-cells wording.
                TotCellsLabel.Text = " " + MEASURED_CELLS + ": " + measuredCells.ToString();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is disabled before disposal so no further tick touches disposed child
            // controls.
            if (disposing && (DispTimer != null))
            {
                DispTimer.Enabled = false;
                DispTimer.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Constructor

        public BVMdispUC()
        {
        	InitializeComponent();
            // The focus target is shrunk to 1×1 and placed past the control's right and bottom
            // edges. It is clipped from view but can still take focus and receive key presses.
            textBox1.Size = new Size(1, 1);
            textBox1.Location = new Point(Width + 5, Height + 5);
        }

        private void DispTimerTick(Object state, EventArgs evArgs)
        {
            // If a tick is still running, the new one is skipped instead of running nested.
            if (InDispTimer) // better than locking in this case
                return;

            InDispTimer = true;
            // Statistics and layout are only recomputed while visible, but the viewer repaint and
            // the label update below run on every tick.
            if (this.Visible)
            {
                Check();
                diagramConfig();
            }
            // Passes true only on the first tick after vm.TestViewCounter has changed.
            bvmViewerUpper.ArrangeAndPaintCells(!(prevTestViewCounter == vm.TestViewCounter));
            bvmViewerLower.ArrangeAndPaintCells(!(prevTestViewCounter == vm.TestViewCounter));
            if (prevTestViewCounter != vm.TestViewCounter)
            {
                bvmSummaryBox1.Reset();
            }
            prevTestViewCounter = vm.TestViewCounter;
            if (prevMeasCells != vm.MeasuredCells)
            {
                // Uses the "Measured cells" text or the "BVM" text, depending on
                // vm.ShowNumberOfCells.
                TotCellsLabel.Text = " " + (vm.ShowNumberOfCells ? MEASURED_CELLS : BVM_IN_USE) + ": " + vm.MeasuredCells.ToString();
                prevMeasCells = vm.MeasuredCells;
                TotCellsLabel.Visible = true;
            }
            InDispTimer = false;
        }

        private void diagramConfig()
        {
            //if nothing is measured on upperViewer
            //the lowerViewer will take all the widht
            //and vice versa.
            if ((bvmViewerUpper.Dock == DockStyle.Fill && bvmViewerLower.hasCell)||
                (bvmViewerLower.Dock == DockStyle.Fill && bvmViewerUpper.hasCell)) //pretty ugly, but a quick solution
            {
                // One viewer was filling the panel and the other now has cells, so both are
                // undocked and split the panel height. For example, a 358 px panel gives 179 px
                // each, with the lower viewer starting at y 180.
                bvmViewerUpper.Dock = bvmViewerLower.Dock = DockStyle.None;
                bvmViewerUpper.Height = bvmViewerLower.Height = BVMViewerPanel.Height / 2;
                bvmViewerUpper.Location = new Point(0, 0);
                bvmViewerLower.Location = new Point(0, bvmViewerLower.Height + 1);
            }
            else
            {
                // The upper viewer fills unless the lower one has cells. The lower viewer fills
                // only when it has cells and the upper one has none.
                bvmViewerUpper.Dock = (bvmViewerLower.hasCell == true) ? DockStyle.None : DockStyle.Fill;
                bvmViewerLower.Dock = (bvmViewerLower.hasCell == true && bvmViewerUpper.hasCell == false) ? DockStyle.Fill : DockStyle.None;
            }

            //if nothing is shown on the upperviewer, then it should be hidden
            if (bvmViewerUpper.hasCell || !bvmViewerLower.hasCell)
            {
                // The upper viewer is hidden only when the lower one has cells and it has none.
                bvmViewerUpper.Show();
            }
            else
                bvmViewerUpper.Hide();
        }

        public void Localize(Localization.Localizer lng)
        {
            // Sets the lookup context before the children and the view model read their texts, so
            // they all resolve within it.
            lng.Context = "FormBatteryView_BVM_CELL_TAB";

            BVMSummaryBox.Localize(lng);
            bvmViewerLower.Localize(lng);
            bvmViewerUpper.Localize(lng);

            if (this.vm != null)
            {
                this.vm.Localize(lng);
            }
            lng.SetText("BVM_CELL_TAB_MEASURED_CELLS", ref MEASURED_CELLS);
            lng.SetText("BVM_IN_USE", ref BVM_IN_USE);
        }

		public void SetControlTexts(string voltage_unit)
        {
        	bvmSummaryBox1.SetControlTexts(voltage_unit);
            bvmViewerLower.SetControlTexts(voltage_unit);
            bvmViewerUpper.SetControlTexts(voltage_unit);
        }

        public BVMdispUC(LogicPart.Logic l)
            : this()
        {
            Init(l);
        }

       

        #endregion Constructor

        #region Const

        /// <summary>
        /// Only read and written through MaxCellsPerView.
        /// </summary>
        private int maxCellsPerView = 5;

        #endregion Const

        #region Properties (p u b l i c)

        private int MaxCellsPerView
        {
            get { return maxCellsPerView; }
            set { maxCellsPerView = value; }
        }

        #endregion Properties

        private void CellClick(object sender, EventArgs e)
        {
            // The sender is the clicked BattCell. Its parent's parent is taken as the BVMViewer
            // that owns it, so the selector is drawn in that viewer.
            SmartDeviceGUI.Controls.BattCell c = (SmartDeviceGUI.Controls.BattCell)sender;

            selectedViewer = ((BVMViewer)c.Parent.Parent);
            SelectedCell(c);
        }

        private void SelectedCell(SmartDeviceGUI.Controls.BattCell b)
        {
            //both upper and lower viewers need to remove their selector
            this.bvmViewerLower.HideSelector();
            // The selector is hidden in both viewers because the new selection may be in either
            // one.
            this.bvmViewerUpper.HideSelector();

            this.selectedCell = b;
            this.selectedViewer.ShowSelector(b);

            var conn = b.Connection;
            // The summary box shows the clicked cell's number and its live, open, float and end
            // voltages right away, without waiting for the next tick.
            this.bvmSummaryBox1.SetSelectedValues(conn.Nr.ToString(), conn.Voltage, conn.OpenVoltage, conn.FloatVoltage, conn.EndVoltage);
            FocusOnKnob();
		}

        public void Init(LogicPart.Logic l)
        {
            this.logic = l;
            // The view model must exist before the viewers connect to it. The upper viewer is
            // connected with 'A' and the lower with 'B'.
            this.vm = new BVMViewModel(l, this);
            this.BVM = vm.BVM;

            this.bvmViewerUpper.ConnectToViewModel(vm, 'A');
            this.bvmViewerLower.ConnectToViewModel(vm, 'B');

            this.bvmSummaryBox1.LiveMode = vm.ShowLiveValues;
            vm.PropertyChanged += new PropertyChangedEventHandler(vm_PropertyChanged);
            // The handler is subscribed first, so any PropertyChanged raised while the view is
            // loading is handled.
            vm.LoadView();

            diagramConfig();

			// The upper viewer is the default target for the selector until a cell is clicked.
			this.selectedViewer = bvmViewerUpper;

            bvmViewerLower.CellClick += new EventHandler(CellClick);
            bvmViewerUpper.CellClick += new EventHandler(CellClick);

            this.DispTimer = new Timer();
            this.DispTimer.Tick += new EventHandler(DispTimerTick);
            // The timer ticks every 300 ms, which drives Check, diagramConfig and the repaints.
            this.DispTimer.Interval = 300;
            this.DispTimer.Enabled = true;
        }

        private void vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (PropExtensions.NameIsEqual(e, "WarningVoltage"))
            {
                // The value is copied from the view model and then re-raised, so listeners on this
                // control see the updated value.
                this.WarningVoltage = this.vm.WarningVoltage;
                OnPropertyChanged("WarningVoltage");
            }
            if (PropExtensions.NameIsEqual(e, "StopVoltage"))
            {
                this.StopVoltage = this.vm.StopVoltage;
                OnPropertyChanged("StopVoltage");
            }
            if (PropExtensions.NameIsEqual(e, "TestStatusChanged"))
            {
                bvmSummaryBox1.LiveMode = this.vm.ShowLiveValues;
                TotCellsLabel.Text = " " + MEASURED_CELLS + ": " + vm.MeasuredCells.ToString();
                // After a test status change, the count label is shown only if the view model asks
                // for the number of cells.
                TotCellsLabel.Visible = vm.ShowNumberOfCells;
            }

            // An empty property name also counts, so a general "everything changed" notification
            // refreshes the cell direction and the viewers too.
            if (string.IsNullOrEmpty(e.PropertyName) || PropExtensions.NameIsEmptyOrEqual(e, vm.CELL_DIRECTION))
            {
                CellDirLabel.Text = vm.CellDirection;
                CellDirLabel.Invalidate();
                ReinitCellView();
            }

            if (PropExtensions.NameIsEqual(e, "BvmReset"))
            {
                
                    this.Reset();
                
            }

			if (PropExtensions.NameIsEqual(e, "SelectedCon"))
			{
				FocusOnKnob();
			}
        }

        private void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write("BVMDispUC", lev, msg);
        }

        private void Reset()
        {
            this.bvmSummaryBox1.Reset();
        }

        private void ReinitCellView()
        {
            // The selection is cleared first, so the summary box shows "-" on the next Check until
            // a cell is chosen again.
            vm.SelectedConnection = null;

            diagramConfig();
            ReinitViewer(bvmViewerLower);
            ReinitViewer(bvmViewerUpper);            
        }

        private void ReinitViewer(BVMViewer viewer)
        {
            viewer.Invalidate();
            viewer.RefreshGridlines();
        }

        private void Check()
        {
            try
            {
                // All min/max values are cleared so each tick starts fresh; values from the
                // previous tick never carry over.
                minStart = maxStart = minEnd = maxEnd = minFloat = maxFloat = minV = maxV = null;

                int? minStartNr = null, maxStartNr = null, minEndNr = null, maxEndNr = null, minFloatNr = null, maxFloatNr = null, minNr = null, maxNr = null;

                if (vm.SelectedConnection == null)
                {
                    this.bvmSummaryBox1.SetSelectedValues("-", null, null, null, null);
                }

				// With no connections the method returns before the summary setters run, so the
				// summary min/max rows keep what they showed before.
				if (this.BVM.Connections.Count == 0)
					return;

				foreach (var con in BVM.Connections)
				{
					// The selected connection is matched by reference and its values go to the
					// summary box even if it is excluded.
					bool sel_node = (con == vm.SelectedConnection);
					if (sel_node)
					{
						this.bvmSummaryBox1.SetSelectedValues(con.Nr.ToString(),
							con.Voltage, con.OpenVoltage, con.FloatVoltage, con.EndVoltage);
					}
					// Excluded connections are left out of every min and max.
					if (!con.IsExcluded)
					{
						var v = con.Voltage;
						if (v.HasValue)
						{
							// The comparisons are strict, so on ties the first connection wins.
							// For example, live voltages 2.10, 2.05 and 2.05 in cells 1 to 3 give
							// minimum 2.05 from cell 2 and maximum 2.10 from cell 1.
							if (minV == null || (v < minV)) { minV = v; minNr = (int)con.Nr; }
							if (maxV == null || (v > maxV)) { maxV = v; maxNr = (int)con.Nr; }
						}
						v = con.FloatVoltage;
						if (v.HasValue)
						{
							if (minFloat == null || (v < minFloat)) { minFloat = v; minFloatNr = (int)con.Nr; }
							if (maxFloat == null || (v > maxFloat)) { maxFloat = v; maxFloatNr = (int)con.Nr; }
						}

						v = con.OpenVoltage;
						if (v.HasValue)
						{
							if (minStart == null || (v < minStart)) { minStart = v; minStartNr = (int)con.Nr; }
							if (maxStart == null || (v > maxStart)) { maxStart = v; maxStartNr = (int)con.Nr; }

						}
						v = con.EndVoltage;

						if (v.HasValue)
						{
							if (minEnd == null || (v < minEnd)) { minEnd = v; minEndNr = (int)con.Nr; }
							if (maxEnd == null || (v > maxEnd)) { maxEnd = v; maxEndNr = (int)con.Nr; }
						}
					}

				}

                // If no connection had a value, the null int? gives an empty string for the cell
                // number and the voltage passed is null.
                bvmSummaryBox1.SetLive(BVMSummaryBox.PARAMETER.MIN, minNr.ToString(), minV);
                bvmSummaryBox1.SetLive(BVMSummaryBox.PARAMETER.MAX, maxNr.ToString(), maxV);

                bvmSummaryBox1.SetFloat(BVMSummaryBox.PARAMETER.MIN, minFloatNr.ToString(), minFloat);
                bvmSummaryBox1.SetFloat(BVMSummaryBox.PARAMETER.MAX, maxFloatNr.ToString(), maxFloat);

                bvmSummaryBox1.SetStart(BVMSummaryBox.PARAMETER.MIN, minStartNr.ToString(), minStart);
                bvmSummaryBox1.SetStart(BVMSummaryBox.PARAMETER.MAX, maxStartNr.ToString(), maxStart);

                bvmSummaryBox1.SetEnd(BVMSummaryBox.PARAMETER.MIN, minEndNr.ToString(), minEnd);
                bvmSummaryBox1.SetEnd(BVMSummaryBox.PARAMETER.MAX, maxEndNr.ToString(), maxEnd);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private void BVMdispUC_MouseDown(object sender, MouseEventArgs e)
        {
            FocusOnKnob();
        }

        private void FocusOnKnob()
        {
            try
            {
                // Focus goes to the hidden text box so arrow, tab and knob keys arrive in
                // textBox1_KeyDown.
                textBox1.Focus();
            }
            catch (ObjectDisposedException e)
            {
                throw e;
            }
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the mapped keys below are marked handled; all other keys pass on normally.
            e.Handled = false;
            switch (e.KeyData)
            {
                case Keys.Right:
                case Keys.Down:
                case Keys.Tab:
                case KnobNextKey:
                    {
                        e.Handled = true;
                        // Asks the view model to move the selection one connection forward; the
                        // prev keys below move it back by one.
                        vm.ChangeSelectedConnection(1);
                        break;
                    }
                 case Keys.Left:
                 case Keys.Up:
                 // KeyData includes modifiers, so Shift+Tab matches only this case and not the
                 // plain Tab case above.
                 case Keys.Shift | Keys.Tab:
                 case KnobPrevKey:
                    {
                        e.Handled = true;
                        vm.ChangeSelectedConnection(-1);
                        break;
                    }
            }
           
        }

        /// <summary>
        /// Debug 
        /// </summary>
        void DebugSampButton_Click(object sender, EventArgs e)
        {
            // These buttons are hidden by default (Visible = false). They ask Logic to add 1,000
            // or 10,000 debug samples.
            logic.AddDebugSamples(1000);
        }

        void Dbg10KSampbutton_Click(object sender, EventArgs e)
        {
            logic.AddDebugSamples(10000);
        }

        private void BVMdispUC_GotFocus(object sender, EventArgs e)
        {
            FocusOnKnob();
        }

        /// <summary>
        /// Execute painting
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        protected virtual void OnPropertyChanged(string name)
        {
            if (this.cg != null)
            {
                // Raises the event with this control as the sender.
                this.cg(this, new PropertyChangedEventArgs(name));
            }
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        private SmartDeviceGUI.Controls.BVMViewer bvmViewerUpper;
        private System.Windows.Forms.Panel BVMViewerPanel;
        private SmartDeviceGUI.Controls.BVMViewer bvmViewerLower;
        private BVMSummaryBox bvmSummaryBox1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button DebugSampButton;
        private System.Windows.Forms.Button Dbg10KSampbutton;
        private System.Windows.Forms.Label TotCellsLabel;
        private System.Windows.Forms.Label CellDirLabel;

        /// <summary>
        /// Lays out a 600 px panel docked left that holds the two 170 px viewers. The summary box
        /// and the two labels stack at x 609, and the focus text box and debug buttons sit below
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.BVMViewerPanel = new System.Windows.Forms.Panel();
            this.bvmViewerUpper = new SmartDeviceGUI.Controls.BVMViewer();
            this.bvmViewerLower = new SmartDeviceGUI.Controls.BVMViewer();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.DebugSampButton = new System.Windows.Forms.Button();
            this.Dbg10KSampbutton = new System.Windows.Forms.Button();
            this.bvmSummaryBox1 = new BVMSummaryBox();
            this.TotCellsLabel = new System.Windows.Forms.Label();
            this.CellDirLabel = new System.Windows.Forms.Label();
            this.BVMViewerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BVMViewerPanel
            // 
            this.BVMViewerPanel.Controls.Add(this.bvmViewerUpper);
            this.BVMViewerPanel.Controls.Add(this.bvmViewerLower);
            this.BVMViewerPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.BVMViewerPanel.Location = new System.Drawing.Point(0, 0);
            this.BVMViewerPanel.Name = "BVMViewerPanel";
            this.BVMViewerPanel.Size = new System.Drawing.Size(600, 358);
            // 
            // bvmViewerUpper
            // 
            this.bvmViewerUpper.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.bvmViewerUpper.CellOffset = 0;
            this.bvmViewerUpper.Dock = System.Windows.Forms.DockStyle.Top;
            this.bvmViewerUpper.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.bvmViewerUpper.Location = new System.Drawing.Point(0, 0);
            this.bvmViewerUpper.Name = "bvmViewerUpper";
            this.bvmViewerUpper.Size = new System.Drawing.Size(600, 170);
            this.bvmViewerUpper.TabIndex = 0;
            // 
            // bvmViewerLower
            // 
            this.bvmViewerLower.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.bvmViewerLower.CellOffset = 0;
            this.bvmViewerLower.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bvmViewerLower.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.bvmViewerLower.Location = new System.Drawing.Point(0, 188);
            this.bvmViewerLower.Name = "bvmViewerLower";
            this.bvmViewerLower.Size = new System.Drawing.Size(600, 170);
            this.bvmViewerLower.TabIndex = 1;
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox1.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.textBox1.ForeColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.textBox1.Location = new System.Drawing.Point(767, 335);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(1, 19);
            this.textBox1.TabIndex = 4;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // DebugSampButton
            // 
            this.DebugSampButton.Location = new System.Drawing.Point(609, 335);
            this.DebugSampButton.Name = "DebugSampButton";
            this.DebugSampButton.Size = new System.Drawing.Size(69, 20);
            this.DebugSampButton.TabIndex = 6;
            this.DebugSampButton.Text = "1K";
            this.DebugSampButton.Visible = false;
            this.DebugSampButton.Click += new System.EventHandler(this.DebugSampButton_Click);
            // 
            // Dbg10KSampbutton
            // 
            this.Dbg10KSampbutton.Location = new System.Drawing.Point(711, 335);
            this.Dbg10KSampbutton.Name = "Dbg10KSampbutton";
            this.Dbg10KSampbutton.Size = new System.Drawing.Size(76, 20);
            this.Dbg10KSampbutton.TabIndex = 8;
            this.Dbg10KSampbutton.Text = "10 K";
            this.Dbg10KSampbutton.Visible = false;
            this.Dbg10KSampbutton.Click += new System.EventHandler(this.Dbg10KSampbutton_Click);
            // 
            // bvmSummaryBox1
            // 
            this.bvmSummaryBox1.BackColor = System.Drawing.Color.DeepSkyBlue;
            this.bvmSummaryBox1.Bkg1 = System.Drawing.Color.FromArgb(0, 114, 207);
            this.bvmSummaryBox1.Bkg2 = System.Drawing.Color.FromArgb(57, 166, 255);
            this.bvmSummaryBox1.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.bvmSummaryBox1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.bvmSummaryBox1.LiveMode = true;
            this.bvmSummaryBox1.Location = new System.Drawing.Point(609, 0);
            this.bvmSummaryBox1.Name = "bvmSummaryBox1";
            this.bvmSummaryBox1.Size = new System.Drawing.Size(178, 294);
            this.bvmSummaryBox1.TabIndex = 0;
            // 
            // TotCellsLabel
            // 
            this.TotCellsLabel.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.TotCellsLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.TotCellsLabel.ForeColor = System.Drawing.Color.White;
            this.TotCellsLabel.Location = new System.Drawing.Point(609, 297);
            this.TotCellsLabel.Name = "TotCellsLabel";
            this.TotCellsLabel.Size = new System.Drawing.Size(178, 20);
            this.TotCellsLabel.Text = " Measured cells:";
            // 
            // CellDirLabel
            // 
            this.CellDirLabel.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.CellDirLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.CellDirLabel.ForeColor = System.Drawing.Color.White;
            this.CellDirLabel.Location = new System.Drawing.Point(609, 317);
            this.CellDirLabel.Name = "CellDirLabel";
            this.CellDirLabel.Size = new System.Drawing.Size(178, 20);
            this.CellDirLabel.Text = " Cell dir:";
            // 
            // BVMdispUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.Controls.Add(this.CellDirLabel);
            this.Controls.Add(this.TotCellsLabel);
            this.Controls.Add(this.Dbg10KSampbutton);
            this.Controls.Add(this.DebugSampButton);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.bvmSummaryBox1);
            this.Controls.Add(this.BVMViewerPanel);
            this.Name = "BVMdispUC";
            this.Size = new System.Drawing.Size(790, 358);
            this.GotFocus += new System.EventHandler(this.BVMdispUC_GotFocus);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BVMdispUC_MouseDown);
            this.BVMViewerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

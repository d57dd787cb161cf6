/*
 * Draws a bar chart of battery cell voltages for one BVM chain: a labelled y scale, dashed grid
 * lines, warning and stop level lines, and one BattCell control per connection placed side by side
 * in CellPanel. ConnectToViewModel must be called before hasCell, updateVisibility,
 * changeVisibilityIfNeeded or ArrangeAndPaintCells are used, because they read the stored view
 * model and chain key. View-model property changes move the level lines, relabel the axis or move
 * the selection marker, and clicking a cell writes the selection back to the view model. Resizing
 * re-runs Init to lay the panels out again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Evlevex;
using static LogicPart.Model.BVM;
using SmartDeviceGUI.Utils;
using SmartDeviceGUI.ViewModel;

namespace SmartDeviceGUI.Controls
{
	public partial class BVMViewer : UserControl
	{
		#region BVM properties
		string VOLTAGE_UNIT = "V";
		#endregion
		#region GDI Properties
		/// <summary>
		/// One dashed line per yAxis division, created in the constructor and repositioned by
		/// DrawGridLines.
		/// </summary>
		List<ScaleAxis> gridLines = new List<ScaleAxis>();
		/// <summary>
		/// Cell count and panel size from the last layout pass; ArrangeAndPaintCells compares
		/// against them to decide between a full re-layout and a plain refresh.
		/// </summary>
		int prevCellCount;
		int CellWidth;
		int prevHeight;
		int prevWidth;
		Hashtable CellPos = new Hashtable();
		List<BattCell> batLst= new List<BattCell>();
		#endregion
		#region Connection Properties
		public EventHandler CellClick;
		#endregion
		#region Color Properties
		public Color NormalColor { get; set; }
		public Color WarningColor { get; set; }
		public Color StopColor { get; set; }
		public Color FloatColor { get; set; }
		public Color EndColor { get; set; }
		public Color JustAddedColor { get; set; }
		#endregion
		#region BVM
		public BVMViewer()
		{
			InitializeComponent();
			#region Color initializer
			NormalColor = Color.Green;
			WarningColor = Color.Orange;
			StopColor = Color.Red;
			FloatColor = Color.Blue;
			EndColor = Color.Cyan;
			JustAddedColor = Color.AntiqueWhite;
			#endregion
			#region Line init
			// The level lines are drawn as controls one pixel high.
			WarningLine.Height = StopLine.Height = 1;
			CellOffset = 0;
			#endregion
			#region GridLines init
			// The designer sets yAxis.Divisions to 10, so ten grid lines are created here, before
			// Init so that DrawGridLines can place them.
			for (int i = 0; i < yAxis.Divisions; i++)
			{
				ScaleAxis line = new ScaleAxis();
				line.Height = 1;
				line.Visible = true;
				line.ForeColor = Color.FromArgb(197, 211, 215);
				line.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
				gridLines.Add(line);
				CellPanel.Controls.Add(line);
			}
			#endregion
			// Vm is still null here, so the level-line adjustments inside Init and setYScale do
			// nothing until a view model is connected.
			Init(true);
		}

		public bool hasCell
		{
			get
			{
				// False when no view model is connected, or when the chain for bvmInput is null or
				// empty.
				return (this.Vm != null && this.Vm.BVM.Chain(bvmInput) != null && this.Vm.BVM.Chain(bvmInput).Count > 0);
			}
		}

		public bool updateVisibility
		{
			get
			{
				// True when the current visibility already matches whether the chain has cells.
				return Visible == (this.Vm.BVM.Chain(bvmInput) != null && this.Vm.BVM.Chain(bvmInput).Count > 0);
			}
		}

		/// <summary>
		/// Sets Visible to whether the chain has cells and returns true only when that value
		/// flipped.
		/// </summary>
		public bool changeVisibilityIfNeeded()
		{
			bool oldVisibile = Visible;
			bool isNew = this.Vm.BVM.Chain(bvmInput) != null && this.Vm.BVM.Chain(bvmInput).Count > 0;
			this.Visible = isNew;

			return (oldVisibile != isNew);
		}

		char bvmInput = ' ';
		BVMViewModel Vm;
		/// <summary>
		/// bvmi is the key passed to Vm.BVM.Chain everywhere in this control; each call adds
		/// another PropertyChanged subscription.
		/// </summary>
		public void ConnectToViewModel(BVMViewModel vm, char bvmi)
		{
			this.bvmInput = bvmi;
			this.Vm = vm;
			this.Vm.PropertyChanged += Vm_PropertyChanged;
		}

		/// <summary>
		/// Last selection seen, so a SelectedCon notification that leaves the connection unchanged
		/// does not move the marker.
		/// </summary>
		LogicPart.Model.BVM.Connection SelectedConnection = null;
		void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.NameIsEqual("WarningVoltage"))
				AdjustWarning();
			if (e.NameIsEqual("StopVoltage"))
				AdjustStop();
			if (e.NameIsEqual("YScale"))
			{
				this.setYScale(this.Vm.YScale);
			}
			if (e.NameIsEmptyOrEqual("SelectedCon") && Vm.SelectedConnection != SelectedConnection)
			{
				// The marker is hidden first and shown again only under a cell whose Connection
				// matches, so a selection with no visible cell leaves it hidden.
				HideSelector();
				SelectedConnection = Vm.SelectedConnection;
				foreach (BattCell cell in batLst)
				{
					if (cell.Connection == SelectedConnection)
					{
						ShowSelector(cell);
						break;
					}
				}
			}
		}

		public void Localize(Localization.Localizer lng)
		{
		}
		#endregion

		public int YDivisions
		{
			get { return yAxis.Divisions; }
		}

		/// <summary>
		/// For example, "mV" makes the y axis read "[mV]".
		/// </summary>
		public void SetControlTexts(string voltage_unit)
		{
			VOLTAGE_UNIT = voltage_unit;
			this.yAxis.Text = "[" + voltage_unit + "]";
			this.Refresh();
		}

		/// <summary>
		/// Places yAxis at (5, 10), with a height equal to the control height minus xDivPanel's
		/// height minus 10 (427 - 14 - 10 = 403 at designer size), then places xAxis under it,
		/// CellPanel beside it with the same height, and xDivPanel under xAxis.
		/// </summary>
		private void Init(bool defaultScale)
		{
			int offsetWidth = 10;
			int offsetHeight = 5;
			yAxis.Location = new Point(offsetHeight, offsetWidth);
			yAxis.Height = this.Height - xDivPanel.Height - offsetWidth;
			yAxis.TextColor = SmartDeviceGUI.LayoutSettings.BatteryVoltageCol;


			xAxis.Location = new Point(yAxis.Location.X + yAxis.Width, yAxis.Height + yAxis.Location.Y);
			xAxis.Width = this.Width - yAxis.Width - yAxis.Location.X;

			// Undocking lets the explicit location set below take effect.
			this.xDivPanel.Dock = DockStyle.None;
			this.CellPanel.Width = this.xDivPanel.Width = xAxis.Width;
			xDivPanel.Location = new Point(yAxis.Width, xAxis.Location.Y + xAxis.Height);
			CellPanel.Location = new Point(yAxis.Width, yAxis.Location.Y);
			CellPanel.Height = yAxis.Height;
			WarningLine.Width = StopLine.Width = xAxis.Width;

			if (defaultScale)
				setYScale(0.1);

			DrawGridLines();

			foreach (BattCell bc in batLst)
				bc.Height = this.CellPanel.Height;

			// The default path already adjusted the lines through setYScale, so only a resize
			// needs this.
			if (!defaultScale)
			{
				AdjustWarning();
				AdjustStop();
			}
		}

		/// <summary>
		/// Grid line i sits at the pixel of division i + 1, as reported by yAxis.GetDivPixel.
		/// </summary>
		private void DrawGridLines()
		{
			for (int i = 0; i < gridLines.Count; i++)
			{
				gridLines[i].Width = CellPanel.Width;
				gridLines[i].Location = new Point(0, yAxis.GetDivPixel(i + 1));
			}
		}

		public int CellOffset { get; set; }

		/// <summary>
		/// Only even-indexed divisions get a label: with scaleVal 0.1 and 10 divisions, the labels
		/// read 0.1, 0.3, 0.5, 0.7 and 0.9, and odd slots are null. Every cell is then marked
		/// dirty.
		/// </summary>
		public void setYScale(double scaleVal)
		{
			List<string> txtLst = new List<string>();
			for (int i = 0; i < yAxis.Divisions; i++)
			{
				txtLst.Add(i % 2 == 0 ? (scaleVal * (i + 1)).ToString() : null);
			}
			yAxis.DivText = txtLst;

			AdjustWarning();
			AdjustStop();
			foreach (BattCell btc in batLst)
				btc.Dirty = true;
		}

		private void AdjustWarning()
		{
			if (Vm != null)
				this.adjustLine(WarningLine, Vm.WarningVoltage);
		}

		private void AdjustStop()
		{
			if (Vm != null)
				this.adjustLine(StopLine, Vm.StopVoltage);
		}

		/// <summary>
		/// Maps a voltage to a y pixel using panel height / Vm.MaxV. For example, height 400, MaxV
		/// 4 and level 3 give r = 100 and y = (int)(0.5 + 100) = 100. A level of 0 or below hides
		/// the line.
		/// </summary>
		private void adjustLine(ScaleAxis line, double level)
		{
			double r = ((double)CellPanel.Height) / ((double)Vm.MaxV);
			if (level > 0)
			{
				line.Visible = true;
				line.Location = new Point(0,(int)(0.5+ r * (Vm.MaxV - level)));
				line.BringToFront();
			}
			else
				line.Visible = false;
		}

		/// <summary>
		/// Click handlers are detached before removal so that dropped cells no longer reach
		/// b_Click.
		/// </summary>
		private void ClearCells()
		{
			for (int i = 0; i < batLst.Count; i++)
			{
				batLst[i].BattClick -= b_Click;
				CellPanel.Controls.Remove(batLst[i]);
			}
			batLst.Clear();
		}

		public int Count{
			get { return batLst.Count; }
		}

		public void RefreshGridlines()
		{
			foreach(ScaleAxis line in gridLines)
				line.BringToFront();
			WarningLine.BringToFront();
			StopLine.BringToFront();
		}

		public void ArrangeAndPaintCells(bool removeExistingCells)
		{
			if (removeExistingCells)
				ClearCells();

			// A null chain ends the pass with no layout.
			List<Connection> conLst = Vm.BVM.Chain(this.bvmInput);
			if(conLst==null)
				return;
			int cellCount = conLst.Count;

			// A full re-layout happens when it is forced or when the cell count or panel size
			// changed; otherwise each cell only refreshes if it needs to.
			bool rearrange = (removeExistingCells == true) ||
				(cellCount != this.prevCellCount) ||
				this.CellPanel.Height != this.prevHeight ||
				this.CellPanel.Width != this.prevWidth;

			if (rearrange)
			{
				this.prevCellCount = cellCount;
				this.prevHeight = this.CellPanel.Height;
				this.prevWidth = this.CellPanel.Width;

				

				// Existing cells are reused through ReInit, and new cells are created only for
				// extra connections.
				for (int i = 0; i < cellCount; i++)
				{
					if (i < batLst.Count){
						batLst[i].ReInit(conLst[i]);
						batLst[i].Show();
						continue;
					}
					else
					{
						BattCell batt = new BattCell(conLst[i],Vm);
						batLst.Add(batt);
						CellPanel.Controls.Add(batt);
						batt.BattClick += b_Click;
						batt.BringToFront();
                    }
				}
				// Surplus cells are removed from the end backwards so that the remaining indices
				// stay valid.
				for (int i = batLst.Count-1; i >= cellCount; i--)
				{
					batLst[i].Hide();
					batLst[i].BattClick -= b_Click;
					CellPanel.Controls.Remove(batLst[i]);
					batLst.Remove(batLst[i]);
				}

				if (batLst.Count == 0)
				{
					this.Invalidate();
					return;
				}
				//DESC::draw the cells sorted according to cell nr (for symmetry)
				batLst.Sort();

				int left = batLst[0].Connection.Nr;

				int minBorder = 6;
				// cellCount equals batLst.Count here, and the early return above keeps it from
				// being zero. For example, panel 321 with 5 cells gives 63, capped to 48, so
				// borderW is 9, spareSpace is 75 and extraBorder is 15.
				int cellWidth = (CellPanel.Width - minBorder) / cellCount;
				if (cellWidth > 48)
				{
					cellWidth = 48;
				}

				int borderW = cellWidth/5;
				double spareSpace = CellPanel.Width - minBorder - cellWidth*cellCount;
				double extraBorder = spareSpace/cellCount;
                

				for (int i = 0; i < batLst.Count; i++)
				{
					BattCell batCell = batLst[i];
					int curIx = batCell.Connection.Ix;
					batCell.Width = cellWidth - borderW;
					// Continuing the example, cell 0 starts at 6 + 0 + (int)7.5 = 13 and cell 1 at
					// 6 + 48 + (int)22.5 = 76, each 39 wide.
					int left2 = minBorder + cellWidth * i + (int)(i*extraBorder+extraBorder/2);
					batCell.Height = CellPanel.Height;
					batCell.X = left2;
					batCell.BringToFront();
					batCell.Refresh();
				}
				CellPanel.Invalidate();
			}
			else
			{
				for (int i = 0; i < batLst.Count; i++)
				{
					batLst[i].RefreshIfNeeded();

				}
			}
		}

		private Rectangle vArea(Point pos, double minV, double maxV, int borderW, int cellWidth)
		{
			double scale = ((double)this.Height) / ((double)Vm.MaxV);
			double ytop = maxV * scale + 0.5;
			int h1 = this.Height - ((int)ytop) + borderW;
			int h2 = this.Height - (int)((double)minV * scale - 0.5);
			return new Rectangle(pos.X + borderW, h1, cellWidth - 1 - borderW, h2 - h1);
		}
        

		/// <summary>
		/// Setting Vm.SelectedConnection raises the view model's change handling, and the marker is
		/// also shown right away under the clicked cell.
		/// </summary>
		private void b_Click(object sender, EventArgs e)
		{
			
			BattCell batCell = (BattCell)sender;

			Vm.SelectedConnection = batCell.Connection;
			ShowSelector(batCell);
		}

		/// <summary>
		/// Centres the marker horizontally under cell b and keeps its row inside xDivPanel.
		/// </summary>
		public void ShowSelector(BattCell b)
		{
			UpSelectPictureBox.Visible = true;
			int xpos = (b.Width - UpSelectPictureBox.Width) / 2;
			UpSelectPictureBox.Location = new Point(b.Location.X + xpos, UpSelectPictureBox.Location.Y);
		}

		public void HideSelector()
		{
			UpSelectPictureBox.Visible = false;
		}

		/// <summary>
		/// Returns null for an index past the end.
		/// </summary>
		public BattCell this[int ix]
		{
			get { return ix<batLst.Count ? batLst[ix] : null;}
		}

		/// <summary>
		/// Lays the control out again without resetting the scale, and repositions the level lines.
		/// </summary>
		private void BVMViewer_Resize(object sender, EventArgs e)
		{
			Init(false);
		}


		protected override void OnPaint(PaintEventArgs e)
		{
			try
			{
				base.OnPaint(e);
			}
			catch (Exception x)
			{
				throw x;
			}

		}

		class cellParams
		{
			double? Voltage;
			double? FloatVoltage;
			double? OpenVoltage;
			double? EndVoltage;

			public cellParams(Connection c)
			{
				this.Voltage = c.Voltage;
				this.FloatVoltage = c.FloatVoltage;
				this.OpenVoltage = c.OpenVoltage;
				this.EndVoltage = c.EndVoltage;
			}

			public bool Dirty(Connection c)
			{
				return this.Voltage != c.Voltage ||
					this.FloatVoltage != c.FloatVoltage ||
					this.OpenVoltage != c.OpenVoltage ||
					this.EndVoltage != c.EndVoltage;
			}
		}

		/// <summary>
		/// Stretches the grid lines to the new panel width.
		/// </summary>
		private void CellPanel_Resize(object sender, EventArgs e)
		{
			DrawGridLines();
		}
	}
}

/*
 * Shows a table of minimum, maximum and selected voltages, each with a cell label, for four value
 * groups (live, float, start, end) in four stacked list views: a header row and three bands, so
 * only three groups are visible at a time. Each Set method stores its value in a per-group cache
 * and, if that group is visible, writes it into the band that LiveMode assigns to the group.
 * Changing LiveMode runs InitMode, which relabels the bands and repaints them from the caches, so
 * values set while a group was hidden show up later. Resizing or a font change redoes the band
 * layout and column widths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Localization;

namespace SmartDeviceGUI.Tools {
  public class BVMSummaryBox : UserControl {
    /// <summary>
    /// Row selector: its integer value 0..2 indexes the caches and, plus one, the row in a band,
    /// since row 0 holds the group label.
    /// </summary>
    public enum PARAMETER {
      MIN, MAX, SEL
    }

    /// <summary>
    /// Overwrites the static texts shared by all instances; Min/Max/Sel rows are copied at
    /// construction, so controls built earlier keep their old row labels.
    /// </summary>
    public static void Localize(Localizer lng) {
      lng.SetText("MF_BVM_SUMMARY_MIN_TEXT", ref GROUP_ITEM_MIN);
      lng.SetText("MF_BVM_SUMMARY_MAX_TEXT", ref GROUP_ITEM_MAX);
      lng.SetText("MF_BVM_SUMMARY_SEL_TEXT", ref GROUP_ITEM_SEL);
      lng.SetText("MF_BVM_SUMMARY_LIVE_TEXT", ref GROUP_LABEL_LIVE);
      lng.SetText("MF_BVM_SUMMARY_FLOAT_TEXT", ref GROUP_LABEL_FLOAT);
      lng.SetText("MF_BVM_SUMMARY_START_TEXT", ref GROUP_LABEL_START);
      lng.SetText("MF_BVM_SUMMARY_END_TEXT", ref GROUP_LABEL_END);
      lng.SetText("MF_BVM_HEADER_U_LBL", ref HEADER_U_LABEL);
      lng.SetText("MF_BVM_HEADER_CELL_LBL", ref HEADER_CELL_LABEL);
    }
    /// <summary>
    /// Rewrites the header row from the current static unit and cell labels, e.g. after Localize.
    /// </summary>
    public void SetControlTexts(string voltage_unit) {
      SetHeaderLabels();
    }

    private static string GROUP_ITEM_MIN = "Min";
    private static string GROUP_ITEM_MAX = "Max";
    private static string GROUP_ITEM_SEL = "Sel";
    private static string GROUP_LABEL_LIVE = "LIVE";
    private static string GROUP_LABEL_FLOAT = "FLOAT";
    private static string GROUP_LABEL_START = "START";
    private static string GROUP_LABEL_END = "END";
    private static string HEADER_U_LABEL = "(V)";
    private static string HEADER_CELL_LABEL = "CELL";
    /// <summary>
    /// Header and band B share one background and bands A and C the other, giving alternating
    /// bands.
    /// </summary>
    public Color Bkg1 {
      get { return HeaderListView.BackColor; }
      set { HeaderListView.BackColor = BListView.BackColor = value; }
    }
    public Color Bkg2 {
      get { return AListView.BackColor; }
      set { AListView.BackColor = CListView.BackColor = value; }
    }

    /// <summary>
    /// Bottom edge of a control, used to stack the next view directly below it.
    /// </summary>
    private int voff(Control c) {
      return c.Location.Y + c.Height;
    }

    /// <summary>
    /// Starting widths used when the columns are created; InitTableSize recomputes them from the
    /// font.
    /// </summary>
    int A_WIDTH = 60;
    int B_WIDTH = 55;
    int C_WIDTH = 55;
    /// <summary>
    /// Splits the height into 13 units: each band gets 4 and the header takes the rest, e.g. Height
    /// 276 gives h 21, bands of 84 and a header of 276 - 252 = 24. The value and cell columns fit
    /// sample strings in the current font, and column A gets the remaining width less 8. The width
    /// loop stops at the first view that lacks three columns, as during InitializeComponent before
    /// the constructor adds them.
    /// </summary>
    private void InitTableSize() {
      HeaderListView.Width = AListView.Width = BListView.Width = CListView.Width = this.Width;
      int h = this.Height / 13;
      AListView.Height = BListView.Height = CListView.Height = 4 * h;
      HeaderListView.Height = this.Height - 12 * h;
      HeaderListView.Location = new Point(0, 0);
      AListView.Location = new Point(0, voff(HeaderListView));
      BListView.Location = new Point(0, voff(AListView));
      CListView.Location = new Point(0, voff(BListView));

      Graphics c = this.CreateGraphics();
      C_WIDTH = (int)(c.MeasureString("CELL??", Font).Width + 0.5) + 2;
      B_WIDTH = (int)(c.MeasureString("77.7777", Font).Width + 0.5) + 2;
      A_WIDTH = Width - B_WIDTH - C_WIDTH - 8;
      List<ListView> views = new List<ListView> { HeaderListView, AListView, BListView, CListView};
      for (int i = 0; i < views.Count && views[i].Columns.Count == 3; ++i) {
        views[i].Columns[0].Width = A_WIDTH;
        views[i].Columns[1].Width = B_WIDTH;
        views[i].Columns[2].Width = C_WIDTH;
      }
      CListView.Invalidate();
    }

    /// <summary>
    /// Per-group caches indexed by PARAMETER, kept so InitMode can redraw a group that becomes
    /// visible after a mode change; a null value is shown as ---.
    /// </summary>
    List<Nullable<double>> liveValues = new List<Nullable<double>>{null,null,null};
    List<Nullable<double>> floatValues = new List<Nullable<double>> {null,null,null};
    List<Nullable<double>> startValues = new List<Nullable<double>> {null,null,null};
    List<Nullable<double>> endValues = new List<Nullable<double>> {null,null,null};
    List<string> liveCells = new List<string> { null, null, null };
    List<string> floatCells = new List<string> { null, null, null };
    List<string> startCells = new List<string> { null, null, null };
    List<string> endCells = new List<string> { null, null, null };
    /// <summary>
    /// True: bands show live, float and start; false: float, start and end.
    /// </summary>
    bool liveMode = true;

    public BVMSummaryBox() {
      InitializeComponent();
      // Every view gets three columns; the header gets one unit/cell row, each band a group-label
      // row followed by Min, Max and Sel rows, which later code addresses by fixed index.
      List<ListView> listViews = new List<ListView> { HeaderListView, AListView, BListView, CListView };
      List<string> labels = new List<string> { "", GROUP_ITEM_MIN, GROUP_ITEM_MAX, GROUP_ITEM_SEL };
      for (int i = 0; i < listViews.Count; ++i) {
        // Child views take the control's text color, replacing the per-view colors set in
        // InitializeComponent.
        listViews[i].ForeColor = this.ForeColor;
        listViews[i].Columns.Add("", A_WIDTH, HorizontalAlignment.Left);
        listViews[i].Columns.Add("", B_WIDTH, HorizontalAlignment.Center); 
        listViews[i].Columns.Add("", C_WIDTH, HorizontalAlignment.Center); 
        if (i == 0) {
          SetHeaderLabels();
        }
        if (i > 0) { //not the header
          for (int j = 0; j < labels.Count; ++j) {
            listViews[i].Items.Add(new ListViewItem(new string[]{labels[j],"","" }));
          }
        }
      }
      this.ForeColor = base.ForeColor;
      // Needed because liveMode already starts true, so the LiveMode setter would never label the
      // bands.
      InitMode();
    }

    /// <summary>
    /// Replaces row 0 if present, so repeated calls keep a single header row.
    /// </summary>
    private void SetHeaderLabels() {
      ListViewItem headerItem = new ListViewItem(new string[] { "", HEADER_U_LABEL, HEADER_CELL_LABEL });
      if (HeaderListView.Items.Count == 0) {
        HeaderListView.Items.Add(headerItem);
      } else {
        HeaderListView.Items[0] = headerItem;
      }
    }

    public override Color ForeColor {
      get { return base.ForeColor; }
      set {
        HeaderListView.ForeColor = AListView.ForeColor = BListView.ForeColor = CListView.ForeColor = base.ForeColor = value;
      }
    }
    /// <summary>
    /// Measured column widths depend on the font, so the layout is redone.
    /// </summary>
    public override Font Font {
      get { return base.Font; }
      set {
        base.Font = value;
        HeaderListView.Font = value;
        AListView.Font = value;
        BListView.Font = value;
        CListView.Font = value;
        InitTableSize();
      }
    }

    protected override void OnResize(EventArgs e) {
      InitTableSize();
      base.OnResize(e);
    }

    private void SetPara(ListView lv, int ix, string cell, Nullable<double> value) {
      // Values above 9.999 get two decimals and others three, e.g. 13.6 gives 13.60 and 3.6 gives
      // 3.600; null gives ---. The row is ix + 1 to skip the group label.
      string voltage = value.HasValue ? value.Value.ToString(value.Value > 9.999 ? "00.00" : "0.000") : "---";
      string cellText = cell == null ? "" : cell;
      /* important to check if value is different to avoid item blinking */
      if (!lv.Items[ix + 1].SubItems[1].Text.Equals(voltage))
        lv.Items[ix + 1].SubItems[1].Text = voltage;
      if (!lv.Items[ix + 1].SubItems[2].Text.Equals(cellText))
        lv.Items[ix + 1].SubItems[2].Text = cellText;
    }

    public void SetSelectedValues(string cell, Nullable<double> liveV, Nullable<double> startV, Nullable<double> floatV, Nullable<double> endV) {
      SetLive(PARAMETER.SEL, cell, liveV);
      SetStart(PARAMETER.SEL, cell, startV);
      SetFloat(PARAMETER.SEL, cell, floatV);
      SetEnd(PARAMETER.SEL, cell, endV);
    }

    /// <summary>
    /// Afterwards both the value and cell columns show ---, since "---" is passed as the cell and
    /// the null value formats as ---.
    /// </summary>
    public void Reset() {
      List<PARAMETER> allparameters = new List<PARAMETER> { PARAMETER.MIN, PARAMETER.MAX, PARAMETER.SEL };
      foreach (PARAMETER p in allparameters) {
        SetLive(p, "---", null);
        SetFloat(p, "---", null);
        SetStart(p, "---", null);
        SetEnd(p, "---", null);
      }
    }
    /// <summary>
    /// Live values are visible only in live mode, in band A; otherwise they are only cached.
    /// </summary>
    public void SetLive(PARAMETER para, string cell, Nullable<double> value) {
      int ix = (int)para;
      liveValues[ix] = value;
      liveCells[ix] = cell;
      if (LiveMode) {
        SetPara(AListView, ix, cell, value);
      }
    }

    /// <summary>
    /// Float is in band B in live mode and band A otherwise; start moves from C to B. Both groups
    /// are always visible.
    /// </summary>
    public void SetFloat(PARAMETER para, string cell, Nullable<double> value) {
      int ix = (int)para; floatValues[ix] = value; floatCells[ix] = cell;
      SetPara(LiveMode ? BListView : AListView, ix, cell, value);
    }
    public void SetStart(PARAMETER para, string cell, Nullable<double> value) {
      int ix = (int)para; startValues[ix] = value; startCells[ix] = cell;
      SetPara(LiveMode ? CListView : BListView, ix, cell, value);
    }
    /// <summary>
    /// End is visible only outside live mode, in band C.
    /// </summary>
    public void SetEnd(PARAMETER para, string cell, Nullable<double> value) {
      int ix = (int)para; endValues[ix] = value; endCells[ix] = cell;
      if (!LiveMode) {
        SetPara(CListView, ix, cell, value);
      }
    }

    /// <summary>
    /// Only an actual change triggers the relabel and redraw.
    /// </summary>
    public bool LiveMode {
      set {
        if (liveMode != value) {
          liveMode = value;
          InitMode();
        }
      }
      get { return liveMode; }
    }

    private void InitMode() {
      List<ListView> listViews = new List<ListView> { AListView, BListView, CListView };
      List<string> groups = new List<string> { GROUP_LABEL_LIVE, GROUP_LABEL_FLOAT, GROUP_LABEL_START, GROUP_LABEL_END };
      List<List<Nullable<double>>> values = new List<List<Nullable<double>>> { liveValues, floatValues, startValues, endValues };
      List<List<string>> cells = new List<List<string>> { liveCells, floatCells, startCells, endCells };
      // Offset into the four groups: live mode shows groups 0..2, otherwise 1..3, matching the
      // bands the Set methods choose.
      int gix = LiveMode ? 0 : 1;
      for (int i = 0; i < listViews.Count; ++i) {
        listViews[i].Items[0].SubItems[0].Text = groups[i + gix]; //group labels
        List<Nullable<double>> vals = values[i + gix];
        List<string> cs = cells[i + gix];
        for (int j = 0; j < 3; ++j) {
          SetPara(listViews[i], j, cs[j] != null?cs[j]:null, vals[j]);
        }
      }
    }

    private IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }


    /// <summary>
    /// Sets up the four views; the positions and sizes here are replaced by InitTableSize on every
    /// resize.
    /// </summary>
    private void InitializeComponent() {
      this.HeaderListView = new System.Windows.Forms.ListView();
      this.BListView = new System.Windows.Forms.ListView();
      this.CListView = new System.Windows.Forms.ListView();
      this.AListView = new System.Windows.Forms.ListView();
      this.SuspendLayout();
      // 
      // HeaderListView
      //
      this.HeaderListView.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
      this.HeaderListView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
      this.HeaderListView.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.HeaderListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.HeaderListView.Location = new System.Drawing.Point(0, 0);
      this.HeaderListView.Name = "HeaderListView";
      this.HeaderListView.Size = new System.Drawing.Size(178, 21);
      this.HeaderListView.TabIndex = 5;
      this.HeaderListView.View = System.Windows.Forms.View.Details;
      // 
      // BListView
      // 
      this.BListView.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
      this.BListView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
      this.BListView.ForeColor = Color.LawnGreen;
      this.BListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.BListView.Location = new System.Drawing.Point(0, 116);
      this.BListView.Name = "BListView";
      this.BListView.Size = new System.Drawing.Size(178, 70);
      this.BListView.TabIndex = 6;
      this.BListView.View = System.Windows.Forms.View.Details;
      // 
      // CListView
      // 
      this.CListView.BackColor = System.Drawing.Color.FromArgb(57, 166, 255);
      this.CListView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
      this.CListView.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.CListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.CListView.Location = new System.Drawing.Point(0, 192);
      this.CListView.Name = "CListView";
      this.CListView.Size = new System.Drawing.Size(178, 70);
      this.CListView.TabIndex = 7;
      this.CListView.View = System.Windows.Forms.View.Details;
      // 
      // AListView
      // 
      this.AListView.BackColor = System.Drawing.Color.FromArgb(57, 166, 255);
      this.AListView.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
      this.AListView.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.AListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.AListView.Location = new System.Drawing.Point(0, 27);
      this.AListView.Name = "AListView";
      this.AListView.Size = new System.Drawing.Size(178, 83);
      this.AListView.TabIndex = 8;
      this.AListView.View = System.Windows.Forms.View.Details;
      // BVMSummaryBox 
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = Color.Gold;
      this.Controls.Add(this.AListView);
      this.Controls.Add(this.CListView);
      this.Controls.Add(this.BListView);
      this.Controls.Add(this.HeaderListView);
      this.Name = "BVMSummaryBox";
      this.Size = new System.Drawing.Size(178, 276);
      this.ResumeLayout(false);
    }

    private ListView HeaderListView;
    private ListView BListView;
    private ListView CListView;
    private ListView AListView;
  }
}

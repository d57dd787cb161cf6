/*
 * Shows text with one character per line by stacking child Labels, each LineHeight pixels tall,
 * down the control's height. InitLabel rebuilds this stack when the control is constructed and on
 * every resize. ShowText puts one character in each Label, so text longer than the number of
 * Labels is cut off. Selected swaps the colours captured in InitLabel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SmartDeviceGUI.Controls {
  public class VerticalLabel : UserControl {
    private string txt;
    public override string Text {
      get { return txt; }
      set { txt = value; ShowText(); }
    }

    public int LineHeight { get; set; }

    public VerticalLabel() {
      // Both are set before InitLabel runs: its loop needs a positive LineHeight to end, and
      // ShowText reads Text.Length.
      LineHeight = 12;
      txt = "";
      InitializeComponent();
      InitLabel();
    }



    private void InitLabel() {
      int top = 0;
      Controls.Clear();
      // The normal pair is the current colours, and the selected pair is the same two colours
      // swapped.
      normForeColor = selBkgColor = ForeColor;
      normBkgColor = selForeColor = BackColor;
      // The Label count is Height / LineHeight rounded up: 120 / 12 gives 10, and 125 / 12 gives
      // 11.
      while (top < Height) {
        Label label = new Label();
        label.Height = LineHeight;
        label.Width = Width;
        label.Location = new Point(0, Controls.Count * LineHeight);
        Controls.Add(label);
        top += LineHeight;
      }
      ShowText();
    }

    private void ShowText() {
      for (int i = 0; i < Controls.Count; ++i) {
        Controls[i].Text = i < Text.Length ? Text[i].ToString() : "";
      }
    }

    private void VerticalLabel_Resize(object sender, EventArgs e) {
      InitLabel();
    }
    private bool selected;
    private Color normForeColor;
    private Color normBkgColor;
    private Color selForeColor;
    private Color selBkgColor;

    public bool Selected {
      get { return selected; }
      set {
        selected = value;
        ForeColor = selected ? selForeColor : normForeColor;
        BackColor = selected ? selBkgColor : normBkgColor; 
      }
    }

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.SuspendLayout();
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
      this.Name = "VerticalLabel";
      this.Size = new System.Drawing.Size(41, 120);
      this.Resize += new System.EventHandler(this.VerticalLabel_Resize);
      this.ResumeLayout(false);
    }
  }
}

namespace SmartDeviceGUI.Controls
{
    partial class BVMViewer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BVMViewer));
            this.CellPanel = new System.Windows.Forms.Panel();
            this.StopLine = new SmartDeviceGUI.Controls.ScaleAxis();
            this.WarningLine = new SmartDeviceGUI.Controls.ScaleAxis();
            this.xDivPanel = new System.Windows.Forms.Panel();
            this.UpSelectPictureBox = new System.Windows.Forms.PictureBox();
            this.yAxis = new SmartDeviceGUI.Controls.ScaleAxis();
            this.xAxis = new SmartDeviceGUI.Controls.ScaleAxis();
            this.CellPanel.SuspendLayout();
            this.xDivPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CellPanel
            // 
            this.CellPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CellPanel.Controls.Add(this.StopLine);
            this.CellPanel.Controls.Add(this.WarningLine);
            this.CellPanel.Location = new System.Drawing.Point(57, 36);
            this.CellPanel.Name = "CellPanel";
            this.CellPanel.Size = new System.Drawing.Size(321, 175);
            this.CellPanel.Resize += new System.EventHandler(this.CellPanel_Resize);
            // 
            // StopLine
            // 
            this.StopLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.StopLine.Divisions = 0;
            this.StopLine.ForeColor = System.Drawing.Color.Red;
            this.StopLine.Location = new System.Drawing.Point(22, 111);
            this.StopLine.Name = "StopLine";
            this.StopLine.Size = new System.Drawing.Size(268, 17);
            this.StopLine.TabIndex = 5;
            this.StopLine.Tag = "";
            // 
            // WarningLine
            // 
            this.WarningLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.WarningLine.Divisions = 0;
            this.WarningLine.ForeColor = System.Drawing.Color.Orange;
            this.WarningLine.Location = new System.Drawing.Point(22, 38);
            this.WarningLine.Name = "WarningLine";
            this.WarningLine.Size = new System.Drawing.Size(268, 16);
            this.WarningLine.TabIndex = 4;
            this.WarningLine.Tag = "";
            // 
            // xDivPanel
            // 
            this.xDivPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.xDivPanel.Controls.Add(this.UpSelectPictureBox);
            this.xDivPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.xDivPanel.Location = new System.Drawing.Point(0, 413);
            this.xDivPanel.Name = "xDivPanel";
            this.xDivPanel.Size = new System.Drawing.Size(438, 14);
            // 
            // UpSelectPictureBox
            // 
            this.UpSelectPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("UpSelectPictureBox.Image")));
            this.UpSelectPictureBox.Location = new System.Drawing.Point(381, 0);
            this.UpSelectPictureBox.Name = "UpSelectPictureBox";
            this.UpSelectPictureBox.Size = new System.Drawing.Size(14, 14);
            this.UpSelectPictureBox.Visible = false;
            // 
            // yAxis
            // 
            this.yAxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.yAxis.Divisions = 10;
            this.yAxis.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.yAxis.Location = new System.Drawing.Point(0, 0);
            this.yAxis.Name = "yAxis";
            this.yAxis.Size = new System.Drawing.Size(40, 405);
            this.yAxis.TabIndex = 1;
            this.yAxis.Tag = "";
            this.yAxis.Text = "[V]";
            // 
            // xAxis
            // 
            this.xAxis.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.xAxis.Divisions = 0;
            this.xAxis.Location = new System.Drawing.Point(40, 403);
            this.xAxis.Name = "xAxis";
            this.xAxis.Size = new System.Drawing.Size(398, 4);
            this.xAxis.TabIndex = 2;
            this.xAxis.Tag = "";
            // 
            // BVMViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.xDivPanel);
            this.Controls.Add(this.yAxis);
            this.Controls.Add(this.xAxis);
            this.Controls.Add(this.CellPanel);
            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.Name = "BVMViewer";
            this.Size = new System.Drawing.Size(438, 427);
            this.Resize += new System.EventHandler(this.BVMViewer_Resize);
            this.CellPanel.ResumeLayout(false);
            this.xDivPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ScaleAxis yAxis;
        private ScaleAxis xAxis;
        private System.Windows.Forms.Panel xDivPanel;
        private System.Windows.Forms.PictureBox UpSelectPictureBox;
        private System.Windows.Forms.Panel CellPanel;
        private ScaleAxis WarningLine;
        private ScaleAxis StopLine;
    }
}

namespace SmartDeviceGUI.Tools
{
    partial class TestManagerUC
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TestManagerUC));
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.pnlTestsInDB = new System.Windows.Forms.Panel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel3 = new System.Windows.Forms.Panel();
            this.listViewTests = new System.Windows.Forms.ListView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTestsInDB = new System.Windows.Forms.Label();
            this.btnEmpty = new System.Windows.Forms.Button();
            this.btnUSBTWinExport = new SmartDeviceGUI.Controls.ImageButton();
            this.TestManagerHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.btnUSBTestExport = new SmartDeviceGUI.Controls.ImageButton();
            this.btnOpenTest = new SmartDeviceGUI.Controls.ImageButton();
            this.btnExit = new SmartDeviceGUI.Controls.ImageButton();
            this.btnUSBDrive = new SmartDeviceGUI.Controls.ImageButton();
            this.btnDelete = new SmartDeviceGUI.Controls.ImageButton();
            this.btnUndelete = new SmartDeviceGUI.Controls.ImageButton();
            this.btnFTP = new SmartDeviceGUI.Controls.ImageButton();
            this.pnlTestsInDB.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(23, 23);
            this.imageList1.Images.Clear();
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
            // 
            // pnlTestsInDB
            // 
            this.pnlTestsInDB.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.pnlTestsInDB.Controls.Add(this.splitter1);
            this.pnlTestsInDB.Controls.Add(this.panel3);
            this.pnlTestsInDB.Controls.Add(this.panel2);
            this.pnlTestsInDB.Location = new System.Drawing.Point(7, 35);
            this.pnlTestsInDB.Name = "pnlTestsInDB";
            this.pnlTestsInDB.Size = new System.Drawing.Size(790, 232);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 29);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(790, 3);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel3.Controls.Add(this.listViewTests);
            this.panel3.Location = new System.Drawing.Point(4, 35);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(783, 192);
            // 
            // listViewTests
            // 
            this.listViewTests.CheckBoxes = true;
            this.listViewTests.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewTests.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.listViewTests.FullRowSelect = true;
            this.listViewTests.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTests.Location = new System.Drawing.Point(0, 0);
            this.listViewTests.Name = "listViewTests";
            this.listViewTests.Size = new System.Drawing.Size(783, 192);
            this.listViewTests.TabIndex = 61;
            this.listViewTests.View = System.Windows.Forms.View.Details;
            this.listViewTests.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListViewTestsItemCheck);
            this.listViewTests.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListViewTestsKeyDown);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel2.Controls.Add(this.lblTestsInDB);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(790, 29);
            // 
            // lblTestsInDB
            // 
            this.lblTestsInDB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
            this.lblTestsInDB.Location = new System.Drawing.Point(4, 6);
            this.lblTestsInDB.Name = "lblTestsInDB";
            this.lblTestsInDB.Size = new System.Drawing.Size(197, 20);
            this.lblTestsInDB.Text = "Tests in unit:";
            // 
            // btnEmpty
            // 
            this.btnEmpty.BackColor = System.Drawing.Color.Red;
            this.btnEmpty.ForeColor = System.Drawing.Color.Yellow;
            this.btnEmpty.Location = new System.Drawing.Point(712, 445);
            this.btnEmpty.Name = "btnEmpty";
            this.btnEmpty.Size = new System.Drawing.Size(82, 20);
            this.btnEmpty.TabIndex = 140;
            this.btnEmpty.Text = "Empty Trash";
            this.btnEmpty.Visible = false;
            this.btnEmpty.Click += new System.EventHandler(this.EmptyButtonClick);
            // 
            // btnUSBTWinExport
            // 
            this.btnUSBTWinExport.Checked = false;
            this.btnUSBTWinExport.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnUSBTWinExport.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnUSBTWinExport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUSBTWinExport.ImageName = "ELTATIXWinExp_94x38";
            this.btnUSBTWinExport.Location = new System.Drawing.Point(410, 427);
            this.btnUSBTWinExport.Name = "btnUSBTWinExport";
            this.btnUSBTWinExport.Size = new System.Drawing.Size(94, 38);
            this.btnUSBTWinExport.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnUSBTWinExport.TabIndex = 146;
            this.btnUSBTWinExport.Click += new System.EventHandler(this.BtnEltatixWinExportClick);
            // 
            // TestManagerHeader
            // 
            this.TestManagerHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.TestManagerHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.TestManagerHeader.BorderColor = System.Drawing.Color.White;
            this.TestManagerHeader.BorderOn = false;
            this.TestManagerHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.TestManagerHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
            this.TestManagerHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.TestManagerHeader.ForeColor = System.Drawing.Color.White;
            this.TestManagerHeader.GradientEnabled = false;
            this.TestManagerHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
            this.TestManagerHeader.Location = new System.Drawing.Point(0, 0);
            this.TestManagerHeader.MMouseDownEnabled = false;
            this.TestManagerHeader.Name = "TestManagerHeader";
            this.TestManagerHeader.Size = new System.Drawing.Size(800, 29);
            this.TestManagerHeader.TabIndex = 143;
            this.TestManagerHeader.Text = "Test Manager";
            this.TestManagerHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.TestManagerHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.TestManagerHeader.TextMarginLeft = 4;
            this.TestManagerHeader.TextMarginRight = 0;
            // 
            // btnUSBTestExport
            // 
            this.btnUSBTestExport.Checked = false;
            this.btnUSBTestExport.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnUSBTestExport.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnUSBTestExport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUSBTestExport.ImageName = "USB-Save_94x38";
            this.btnUSBTestExport.Location = new System.Drawing.Point(312, 427);
            this.btnUSBTestExport.Name = "btnUSBTestExport";
            this.btnUSBTestExport.Size = new System.Drawing.Size(94, 38);
            this.btnUSBTestExport.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnUSBTestExport.TabIndex = 131;
            this.btnUSBTestExport.Click += new System.EventHandler(this.BtnXMLExportClick);
            // 
            // btnOpenTest
            // 
            this.btnOpenTest.Checked = false;
            this.btnOpenTest.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnOpenTest.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnOpenTest.ImageName = "OPEN-TEST_94x38";
            this.btnOpenTest.Location = new System.Drawing.Point(15, 427);
            this.btnOpenTest.Name = "btnOpenTest";
            this.btnOpenTest.Size = new System.Drawing.Size(94, 38);
            this.btnOpenTest.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnOpenTest.TabIndex = 74;
            this.btnOpenTest.Click += new System.EventHandler(this.BtnOpenTestClick);
            // 
            // btnExit
            // 
            this.btnExit.Checked = false;
            this.btnExit.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnExit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnExit.ImageName = "Cancel_89x44";
            this.btnExit.Location = new System.Drawing.Point(705, 421);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(89, 44);
            this.btnExit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnExit.TabIndex = 72;
            this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
            // 
            // btnUSBDrive
            // 
            this.btnUSBDrive.Checked = false;
            this.btnUSBDrive.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnUSBDrive.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUSBDrive.ImageName = "USB_94x38";
            this.btnUSBDrive.Location = new System.Drawing.Point(213, 427);
            this.btnUSBDrive.Name = "btnUSBDrive";
            this.btnUSBDrive.Size = new System.Drawing.Size(94, 38);
            this.btnUSBDrive.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnUSBDrive.TabIndex = 67;
            this.btnUSBDrive.Click += new System.EventHandler(this.BtnUSBDriveClick);
            this.btnUSBDrive.EnabledChanged += new System.EventHandler(this.BtnUSBDriveEnabledChanged);
            // 
            // btnDelete
            // 
            this.btnDelete.Checked = false;
            this.btnDelete.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnDelete.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnDelete.ImageName = "Delete_94x38";
            this.btnDelete.Location = new System.Drawing.Point(114, 427);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(94, 38);
            this.btnDelete.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnDelete.TabIndex = 66;
            this.btnDelete.Click += new System.EventHandler(this.BtnDeleteClick);
            // 
            // btnUndelete
            // 
            this.btnUndelete.Checked = false;
            this.btnUndelete.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnUndelete.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnUndelete.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnUndelete.ImageName = "Undelete-All_74x38";
            this.btnUndelete.Location = new System.Drawing.Point(590, 427);
            this.btnUndelete.Name = "btnUndelete";
            this.btnUndelete.Size = new System.Drawing.Size(74, 38);
            this.btnUndelete.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnUndelete.TabIndex = 148;
            this.btnUndelete.Click += new System.EventHandler(this.btnUndelete_Click);
            // 
            // btnFTP
            // 
            this.btnFTP.Checked = false;
            this.btnFTP.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnFTP.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnFTP.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnFTP.ImageName = "FTP_74x38";
            this.btnFTP.Location = new System.Drawing.Point(510, 427);
            this.btnFTP.Name = "btnFTP";
            this.btnFTP.Size = new System.Drawing.Size(74, 38);
            this.btnFTP.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnFTP.TabIndex = 150;
            this.btnFTP.Click += new System.EventHandler(this.btnFTP_Click);
            // 
            // TestManagerUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.btnFTP);
            this.Controls.Add(this.btnUndelete);
            this.Controls.Add(this.btnUSBTWinExport);
            this.Controls.Add(this.TestManagerHeader);
            this.Controls.Add(this.btnEmpty);
            this.Controls.Add(this.btnUSBTestExport);
            this.Controls.Add(this.btnOpenTest);
            this.Controls.Add(this.pnlTestsInDB);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnUSBDrive);
            this.Controls.Add(this.btnDelete);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestManagerUC";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.TestManagerUC_Load);
            this.Closed += new System.EventHandler(this.TestManagerUC_Closed);
            this.pnlTestsInDB.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

       
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblTestsInDB;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ListView listViewTests;

        private SmartDeviceGUI.Controls.ImageButton  btnDelete;
        private SmartDeviceGUI.Controls.ImageButton  btnUSBDrive;

        private SmartDeviceGUI.Controls.ImageButton  btnExit;
        private System.Windows.Forms.Panel pnlTestsInDB;

        private SmartDeviceGUI.Controls.ImageButton btnOpenTest;
        private SmartDeviceGUI.Controls.ImageButton btnUSBTestExport;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button btnEmpty;
        private Controls.TextGradientDisplay TestManagerHeader;
        private SmartDeviceGUI.Controls.ImageButton btnUSBTWinExport;
        private SmartDeviceGUI.Controls.ImageButton btnUndelete;

        #endregion

        private SmartDeviceGUI.Controls.ImageButton btnFTP;
    }
}

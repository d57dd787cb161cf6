using System.ComponentModel;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
    partial class BatteryUC
    {

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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
            this.panelReport = new System.Windows.Forms.Panel();
            this.lblNominalCapacityUnit = new System.Windows.Forms.Label();
            this.nboxNominalCapacity = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblNominalCapacity = new System.Windows.Forms.Label();
            this.tboxTotalVoltage2 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblTotalVoltageUnit = new System.Windows.Forms.Label();
            this.lblTotalVoltage = new System.Windows.Forms.Label();
            this.lblCellVoltUnit = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.tboxComments = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxCellVoltage = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxNumberOfCells = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxBatteryManufactory = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.lblNumberOfCells = new System.Windows.Forms.Label();
            this.lblBatteryManufactory = new System.Windows.Forms.Label();
            this.lblCellVoltage = new System.Windows.Forms.Label();
            this.tboxBatteryType = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxBatteryID = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxIDStr4 = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxIDStr3 = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxIDStr2 = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.tboxIDStr1 = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
            this.lblIDStr4 = new System.Windows.Forms.Label();
            this.lblIDStr3 = new System.Windows.Forms.Label();
            this.lblIDStr2 = new System.Windows.Forms.Label();
            this.lblIDStr1 = new System.Windows.Forms.Label();
            this.btnEdit = new SmartDeviceGUI.Controls.ImageButton();
            this.lblBatteryType = new System.Windows.Forms.Label();
            this.lblBatteryID = new System.Windows.Forms.Label();
            this.panelReport.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelReport
            // 
            this.panelReport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panelReport.Controls.Add(this.lblNominalCapacityUnit);
            this.panelReport.Controls.Add(this.nboxNominalCapacity);
            this.panelReport.Controls.Add(this.lblNominalCapacity);
            this.panelReport.Controls.Add(this.tboxTotalVoltage2);
            this.panelReport.Controls.Add(this.lblTotalVoltageUnit);
            this.panelReport.Controls.Add(this.lblTotalVoltage);
            this.panelReport.Controls.Add(this.lblCellVoltUnit);
            this.panelReport.Controls.Add(this.lblComment);
            this.panelReport.Controls.Add(this.tboxComments);
            this.panelReport.Controls.Add(this.tboxCellVoltage);
            this.panelReport.Controls.Add(this.tboxNumberOfCells);
            this.panelReport.Controls.Add(this.tboxBatteryManufactory);
            this.panelReport.Controls.Add(this.lblNumberOfCells);
            this.panelReport.Controls.Add(this.lblBatteryManufactory);
            this.panelReport.Controls.Add(this.lblCellVoltage);
            this.panelReport.Controls.Add(this.tboxBatteryType);
            this.panelReport.Controls.Add(this.tboxBatteryID);
            this.panelReport.Controls.Add(this.tboxIDStr4);
            this.panelReport.Controls.Add(this.tboxIDStr3);
            this.panelReport.Controls.Add(this.tboxIDStr2);
            this.panelReport.Controls.Add(this.tboxIDStr1);
            this.panelReport.Controls.Add(this.lblIDStr4);
            this.panelReport.Controls.Add(this.lblIDStr3);
            this.panelReport.Controls.Add(this.lblIDStr2);
            this.panelReport.Controls.Add(this.lblIDStr1);
            this.panelReport.Controls.Add(this.btnEdit);
            this.panelReport.Controls.Add(this.lblBatteryType);
            this.panelReport.Controls.Add(this.lblBatteryID);
            this.panelReport.Location = new System.Drawing.Point(1, 2);
            this.panelReport.Name = "panelReport";
            this.panelReport.Size = new System.Drawing.Size(787, 353);
            // 
            // lblNominalCapacityUnit
            // 
            this.lblNominalCapacityUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalCapacityUnit.Location = new System.Drawing.Point(737, 251);
            this.lblNominalCapacityUnit.Name = "lblNominalCapacityUnit";
            this.lblNominalCapacityUnit.Size = new System.Drawing.Size(44, 27);
            this.lblNominalCapacityUnit.Text = "Ah";
            // 
            // nboxNominalCapacity
            // 
            this.nboxNominalCapacity.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxNominalCapacity.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxNominalCapacity.FieldColor = System.Drawing.Color.White;
            this.nboxNominalCapacity.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxNominalCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxNominalCapacity.InternalHeader = "Nominal capacity";
            this.nboxNominalCapacity.Location = new System.Drawing.Point(621, 250);
            this.nboxNominalCapacity.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxNominalCapacity.Name = "nboxNominalCapacity";
            this.nboxNominalCapacity.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxNominalCapacity.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.nboxNominalCapacity.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxNominalCapacity.Precision = ((byte)(4));
            this.nboxNominalCapacity.Size = new System.Drawing.Size(107, 28);
            this.nboxNominalCapacity.SpinColor = System.Drawing.Color.Yellow;
            this.nboxNominalCapacity.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nboxNominalCapacity.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nboxNominalCapacity.TabIndex = 39;
            this.nboxNominalCapacity.Tag = "";
            this.nboxNominalCapacity.Text = "0.0";
            this.nboxNominalCapacity.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxNominalCapacity.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxNominalCapacity.TextMarginBottom = 0;
            this.nboxNominalCapacity.TextMarginLeft = 6;
            this.nboxNominalCapacity.TextMarginRight = 12;
            this.nboxNominalCapacity.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.nboxNominalCapacity.UnitStr = null;
            this.nboxNominalCapacity.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.nboxNominalCapacity.ValueMax = new decimal(new int[] {
            999999,
            0,
            0,
            65536});
            this.nboxNominalCapacity.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblNominalCapacity
            // 
            this.lblNominalCapacity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalCapacity.Location = new System.Drawing.Point(456, 247);
            this.lblNominalCapacity.Name = "lblNominalCapacity";
            this.lblNominalCapacity.Size = new System.Drawing.Size(160, 28);
            this.lblNominalCapacity.Text = "Nominal Capacity";
            // 
            // tboxTotalVoltage2
            // 
            this.tboxTotalVoltage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxTotalVoltage2.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxTotalVoltage2.Enabled = false;
            this.tboxTotalVoltage2.FieldColor = System.Drawing.Color.White;
            this.tboxTotalVoltage2.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxTotalVoltage2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxTotalVoltage2.InternalHeader = "Cell voltage";
            this.tboxTotalVoltage2.Location = new System.Drawing.Point(621, 216);
            this.tboxTotalVoltage2.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxTotalVoltage2.Name = "tboxTotalVoltage2";
            this.tboxTotalVoltage2.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxTotalVoltage2.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.tboxTotalVoltage2.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxTotalVoltage2.Precision = ((byte)(4));
            this.tboxTotalVoltage2.Size = new System.Drawing.Size(107, 28);
            this.tboxTotalVoltage2.SpinColor = System.Drawing.Color.Yellow;
            this.tboxTotalVoltage2.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxTotalVoltage2.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.tboxTotalVoltage2.TabIndex = 23;
            this.tboxTotalVoltage2.Tag = "";
            this.tboxTotalVoltage2.Text = "0.00";
            this.tboxTotalVoltage2.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxTotalVoltage2.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxTotalVoltage2.TextMarginBottom = 0;
            this.tboxTotalVoltage2.TextMarginLeft = 6;
            this.tboxTotalVoltage2.TextMarginRight = 12;
            this.tboxTotalVoltage2.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxTotalVoltage2.UnitStr = null;
            this.tboxTotalVoltage2.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxTotalVoltage2.ValueMax = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.tboxTotalVoltage2.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // lblTotalVoltageUnit
            // 
            this.lblTotalVoltageUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTotalVoltageUnit.Location = new System.Drawing.Point(737, 216);
            this.lblTotalVoltageUnit.Name = "lblTotalVoltageUnit";
            this.lblTotalVoltageUnit.Size = new System.Drawing.Size(44, 28);
            this.lblTotalVoltageUnit.Text = "V";
            // 
            // lblTotalVoltage
            // 
            this.lblTotalVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTotalVoltage.Location = new System.Drawing.Point(457, 216);
            this.lblTotalVoltage.Name = "lblTotalVoltage";
            this.lblTotalVoltage.Size = new System.Drawing.Size(158, 28);
            this.lblTotalVoltage.Text = "Total Voltage";
            // 
            // lblCellVoltUnit
            // 
            this.lblCellVoltUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCellVoltUnit.Location = new System.Drawing.Point(737, 180);
            this.lblCellVoltUnit.Name = "lblCellVoltUnit";
            this.lblCellVoltUnit.Size = new System.Drawing.Size(44, 28);
            this.lblCellVoltUnit.Text = "V";
            // 
            // lblComment
            // 
            this.lblComment.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblComment.Location = new System.Drawing.Point(457, 7);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(159, 28);
            this.lblComment.Text = "Comments:";
            // 
            // tboxComments
            // 
            this.tboxComments.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxComments.FieldColor = System.Drawing.Color.White;
            this.tboxComments.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxComments.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxComments.InternalVKeyBoard = true;
            this.tboxComments.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Multiline;
            this.tboxComments.Location = new System.Drawing.Point(457, 36);
            this.tboxComments.Name = "tboxComments";
            this.tboxComments.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxComments.Size = new System.Drawing.Size(322, 100);
            this.tboxComments.TabIndex = 7;
            this.tboxComments.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxComments.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxComments.TextMarginBottom = 0;
            this.tboxComments.TextMarginLeft = 8;
            this.tboxComments.TextMarginRight = 4;
            this.tboxComments.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxComments.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxCellVoltage
            // 
            this.tboxCellVoltage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxCellVoltage.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxCellVoltage.FieldColor = System.Drawing.Color.White;
            this.tboxCellVoltage.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxCellVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxCellVoltage.InternalHeader = "Cell voltage";
            this.tboxCellVoltage.Location = new System.Drawing.Point(621, 180);
            this.tboxCellVoltage.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxCellVoltage.Name = "tboxCellVoltage";
            this.tboxCellVoltage.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxCellVoltage.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.tboxCellVoltage.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxCellVoltage.Precision = ((byte)(4));
            this.tboxCellVoltage.Size = new System.Drawing.Size(107, 28);
            this.tboxCellVoltage.SpinColor = System.Drawing.Color.Yellow;
            this.tboxCellVoltage.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxCellVoltage.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.tboxCellVoltage.TabIndex = 9;
            this.tboxCellVoltage.Tag = "";
            this.tboxCellVoltage.Text = "0.00";
            this.tboxCellVoltage.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxCellVoltage.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCellVoltage.TextMarginBottom = 0;
            this.tboxCellVoltage.TextMarginLeft = 6;
            this.tboxCellVoltage.TextMarginRight = 12;
            this.tboxCellVoltage.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxCellVoltage.UnitStr = null;
            this.tboxCellVoltage.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxCellVoltage.ValueMax = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.tboxCellVoltage.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tboxNumberOfCells
            // 
            this.tboxNumberOfCells.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxNumberOfCells.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxNumberOfCells.FieldColor = System.Drawing.Color.White;
            this.tboxNumberOfCells.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxNumberOfCells.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxNumberOfCells.InternalHeader = "Number of cells";
            this.tboxNumberOfCells.Location = new System.Drawing.Point(621, 144);
            this.tboxNumberOfCells.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxNumberOfCells.Name = "tboxNumberOfCells";
            this.tboxNumberOfCells.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxNumberOfCells.NumberOfDecimals = SmartDeviceGUI.Controls.SpinNumericBox.NumberOfDecimalsEnum.dec1;
            this.tboxNumberOfCells.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxNumberOfCells.Precision = ((byte)(4));
            this.tboxNumberOfCells.Size = new System.Drawing.Size(107, 28);
            this.tboxNumberOfCells.SpinColor = System.Drawing.Color.Yellow;
            this.tboxNumberOfCells.StartValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxNumberOfCells.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tboxNumberOfCells.TabIndex = 8;
            this.tboxNumberOfCells.Tag = "";
            this.tboxNumberOfCells.Text = "0";
            this.tboxNumberOfCells.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxNumberOfCells.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxNumberOfCells.TextMarginBottom = 0;
            this.tboxNumberOfCells.TextMarginLeft = 6;
            this.tboxNumberOfCells.TextMarginRight = 12;
            this.tboxNumberOfCells.TimeSpanValue = System.TimeSpan.Parse("00:00:00");
            this.tboxNumberOfCells.UnitStr = null;
            this.tboxNumberOfCells.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.tboxNumberOfCells.ValueMax = new decimal(new int[] {
            240,
            0,
            0,
            0});
            this.tboxNumberOfCells.ValueMin = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // tboxBatteryManufactory
            // 
            this.tboxBatteryManufactory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxBatteryManufactory.FieldColor = System.Drawing.Color.White;
            this.tboxBatteryManufactory.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxBatteryManufactory.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxBatteryManufactory.InternalVKeyBoard = true;
            this.tboxBatteryManufactory.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxBatteryManufactory.Location = new System.Drawing.Point(216, 216);
            this.tboxBatteryManufactory.Name = "tboxBatteryManufactory";
            this.tboxBatteryManufactory.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxBatteryManufactory.Size = new System.Drawing.Size(217, 28);
            this.tboxBatteryManufactory.TabIndex = 5;
            this.tboxBatteryManufactory.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxBatteryManufactory.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxBatteryManufactory.TextMarginBottom = 0;
            this.tboxBatteryManufactory.TextMarginLeft = 8;
            this.tboxBatteryManufactory.TextMarginRight = 4;
            this.tboxBatteryManufactory.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxBatteryManufactory.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // lblNumberOfCells
            // 
            this.lblNumberOfCells.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNumberOfCells.Location = new System.Drawing.Point(456, 144);
            this.lblNumberOfCells.Name = "lblNumberOfCells";
            this.lblNumberOfCells.Size = new System.Drawing.Size(159, 28);
            this.lblNumberOfCells.Text = "Number Of Cells";
            // 
            // lblBatteryManufactory
            // 
            this.lblBatteryManufactory.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblBatteryManufactory.Location = new System.Drawing.Point(25, 216);
            this.lblBatteryManufactory.Name = "lblBatteryManufactory";
            this.lblBatteryManufactory.Size = new System.Drawing.Size(185, 28);
            this.lblBatteryManufactory.Text = "Battery Manufactory";
            // 
            // lblCellVoltage
            // 
            this.lblCellVoltage.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCellVoltage.Location = new System.Drawing.Point(457, 180);
            this.lblCellVoltage.Name = "lblCellVoltage";
            this.lblCellVoltage.Size = new System.Drawing.Size(158, 28);
            this.lblCellVoltage.Text = "Cell Voltage";
            // 
            // tboxBatteryType
            // 
            this.tboxBatteryType.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxBatteryType.FieldColor = System.Drawing.Color.White;
            this.tboxBatteryType.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxBatteryType.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxBatteryType.InternalVKeyBoard = true;
            this.tboxBatteryType.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxBatteryType.Location = new System.Drawing.Point(216, 252);
            this.tboxBatteryType.Name = "tboxBatteryType";
            this.tboxBatteryType.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxBatteryType.Size = new System.Drawing.Size(217, 28);
            this.tboxBatteryType.TabIndex = 6;
            this.tboxBatteryType.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxBatteryType.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxBatteryType.TextMarginBottom = 0;
            this.tboxBatteryType.TextMarginLeft = 8;
            this.tboxBatteryType.TextMarginRight = 4;
            this.tboxBatteryType.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxBatteryType.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxBatteryID
            // 
            this.tboxBatteryID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxBatteryID.FieldColor = System.Drawing.Color.White;
            this.tboxBatteryID.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxBatteryID.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxBatteryID.InternalVKeyBoard = true;
            this.tboxBatteryID.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxBatteryID.Location = new System.Drawing.Point(216, 180);
            this.tboxBatteryID.Name = "tboxBatteryID";
            this.tboxBatteryID.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxBatteryID.Size = new System.Drawing.Size(217, 28);
            this.tboxBatteryID.TabIndex = 4;
            this.tboxBatteryID.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxBatteryID.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxBatteryID.TextMarginBottom = 0;
            this.tboxBatteryID.TextMarginLeft = 8;
            this.tboxBatteryID.TextMarginRight = 4;
            this.tboxBatteryID.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxBatteryID.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr4
            // 
            this.tboxIDStr4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxIDStr4.FieldColor = System.Drawing.Color.White;
            this.tboxIDStr4.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxIDStr4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxIDStr4.InternalVKeyBoard = true;
            this.tboxIDStr4.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxIDStr4.Location = new System.Drawing.Point(216, 144);
            this.tboxIDStr4.Name = "tboxIDStr4";
            this.tboxIDStr4.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxIDStr4.Size = new System.Drawing.Size(217, 28);
            this.tboxIDStr4.TabIndex = 3;
            this.tboxIDStr4.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxIDStr4.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxIDStr4.TextMarginBottom = 0;
            this.tboxIDStr4.TextMarginLeft = 8;
            this.tboxIDStr4.TextMarginRight = 4;
            this.tboxIDStr4.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxIDStr4.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr3
            // 
            this.tboxIDStr3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxIDStr3.FieldColor = System.Drawing.Color.White;
            this.tboxIDStr3.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxIDStr3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxIDStr3.InternalVKeyBoard = true;
            this.tboxIDStr3.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxIDStr3.Location = new System.Drawing.Point(216, 108);
            this.tboxIDStr3.Name = "tboxIDStr3";
            this.tboxIDStr3.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxIDStr3.Size = new System.Drawing.Size(217, 28);
            this.tboxIDStr3.TabIndex = 2;
            this.tboxIDStr3.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxIDStr3.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxIDStr3.TextMarginBottom = 0;
            this.tboxIDStr3.TextMarginLeft = 8;
            this.tboxIDStr3.TextMarginRight = 4;
            this.tboxIDStr3.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxIDStr3.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr2
            // 
            this.tboxIDStr2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxIDStr2.FieldColor = System.Drawing.Color.White;
            this.tboxIDStr2.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxIDStr2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxIDStr2.InternalVKeyBoard = true;
            this.tboxIDStr2.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxIDStr2.Location = new System.Drawing.Point(216, 72);
            this.tboxIDStr2.Name = "tboxIDStr2";
            this.tboxIDStr2.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxIDStr2.Size = new System.Drawing.Size(217, 28);
            this.tboxIDStr2.TabIndex = 1;
            this.tboxIDStr2.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxIDStr2.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxIDStr2.TextMarginBottom = 0;
            this.tboxIDStr2.TextMarginLeft = 8;
            this.tboxIDStr2.TextMarginRight = 4;
            this.tboxIDStr2.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxIDStr2.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // tboxIDStr1
            // 
            this.tboxIDStr1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxIDStr1.FieldColor = System.Drawing.Color.White;
            this.tboxIDStr1.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxIDStr1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxIDStr1.InternalVKeyBoard = true;
            this.tboxIDStr1.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
            this.tboxIDStr1.Location = new System.Drawing.Point(216, 36);
            this.tboxIDStr1.Name = "tboxIDStr1";
            this.tboxIDStr1.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxIDStr1.Size = new System.Drawing.Size(217, 28);
            this.tboxIDStr1.TabIndex = 0;
            this.tboxIDStr1.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxIDStr1.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxIDStr1.TextMarginBottom = 0;
            this.tboxIDStr1.TextMarginLeft = 8;
            this.tboxIDStr1.TextMarginRight = 4;
            this.tboxIDStr1.TextSelectedColor = System.Drawing.Color.LightBlue;
            this.tboxIDStr1.VirtualKeyBoardExtended += new System.Action<object, bool>(this.vKeyBoardTextBoxVirtualKeyBoardExtended);
            // 
            // lblIDStr4
            // 
            this.lblIDStr4.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblIDStr4.Location = new System.Drawing.Point(25, 144);
            this.lblIDStr4.Name = "lblIDStr4";
            this.lblIDStr4.Size = new System.Drawing.Size(185, 28);
            this.lblIDStr4.Text = "IDStr4";
            // 
            // lblIDStr3
            // 
            this.lblIDStr3.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblIDStr3.Location = new System.Drawing.Point(25, 107);
            this.lblIDStr3.Name = "lblIDStr3";
            this.lblIDStr3.Size = new System.Drawing.Size(185, 28);
            this.lblIDStr3.Text = "IDStr3";
            // 
            // lblIDStr2
            // 
            this.lblIDStr2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblIDStr2.Location = new System.Drawing.Point(25, 72);
            this.lblIDStr2.Name = "lblIDStr2";
            this.lblIDStr2.Size = new System.Drawing.Size(185, 28);
            this.lblIDStr2.Text = "IDStr2";
            // 
            // lblIDStr1
            // 
            this.lblIDStr1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblIDStr1.Location = new System.Drawing.Point(25, 37);
            this.lblIDStr1.Name = "lblIDStr1";
            this.lblIDStr1.Size = new System.Drawing.Size(185, 28);
            this.lblIDStr1.Text = "IDStr1";
            // 
            // btnEdit
            // 
            this.btnEdit.Checked = false;
            this.btnEdit.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnEdit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.btnEdit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnEdit.ImageName = "Blank_84x64";
            this.btnEdit.Location = new System.Drawing.Point(621, 286);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(84, 64);
            this.btnEdit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnEdit.TabIndex = 11;
            this.btnEdit.Text = "Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblBatteryType
            // 
            this.lblBatteryType.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblBatteryType.Location = new System.Drawing.Point(25, 252);
            this.lblBatteryType.Name = "lblBatteryType";
            this.lblBatteryType.Size = new System.Drawing.Size(185, 28);
            this.lblBatteryType.Text = "Battery Model";
            // 
            // lblBatteryID
            // 
            this.lblBatteryID.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblBatteryID.Location = new System.Drawing.Point(25, 180);
            this.lblBatteryID.Name = "lblBatteryID";
            this.lblBatteryID.Size = new System.Drawing.Size(185, 28);
            this.lblBatteryID.Text = "Battery ID";
            // 
            // BatteryUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.panelReport);
            this.Name = "BatteryUC";
            this.Size = new System.Drawing.Size(790, 358);
            this.panelReport.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelReport;
        private System.Windows.Forms.Label lblBatteryType;
        private System.Windows.Forms.Label lblBatteryID;
        private System.Windows.Forms.Label lblIDStr4;
        private System.Windows.Forms.Label lblIDStr3;
        private System.Windows.Forms.Label lblIDStr2;
        private System.Windows.Forms.Label lblIDStr1;
        private ImageButton btnEdit;
        private VKeyBoardTextBox tboxIDStr1;
        private VKeyBoardTextBox tboxIDStr2;
        private VKeyBoardTextBox tboxIDStr3;
        private VKeyBoardTextBox tboxIDStr4;
        private VKeyBoardTextBox tboxBatteryID;
        private VKeyBoardTextBox tboxBatteryType;
        private VKeyBoardTextBox tboxBatteryManufactory;
        private System.Windows.Forms.Label lblNumberOfCells;
        private System.Windows.Forms.Label lblBatteryManufactory;
        private System.Windows.Forms.Label lblCellVoltage;
        private SpinNumericBox tboxNumberOfCells;
        private SpinNumericBox tboxCellVoltage;
        private System.Windows.Forms.Label lblComment;
        private VKeyBoardTextBox tboxComments;
        private System.Windows.Forms.Label lblCellVoltUnit;
        private System.Windows.Forms.Label lblTotalVoltage;
        private System.Windows.Forms.Label lblTotalVoltageUnit;
        private SpinNumericBox tboxTotalVoltage2;
        private System.Windows.Forms.Label lblNominalCapacity;
        private SpinNumericBox nboxNominalCapacity;
        private System.Windows.Forms.Label lblNominalCapacityUnit;

    }
}

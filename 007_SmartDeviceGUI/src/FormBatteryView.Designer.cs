namespace SmartDeviceGUI
{
    partial class FormBatteryView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlMain = new System.Windows.Forms.TabControl();
            this.tabTestSettings = new System.Windows.Forms.TabPage();
            this.lblTimeLimHdr = new System.Windows.Forms.Label();
            this.lblCapacityLimHdr = new System.Windows.Forms.Label();
            this.lblVoltageLimHdr = new System.Windows.Forms.Label();
            this.tabResult = new System.Windows.Forms.TabPage();
            this.btnTestManager = new SmartDeviceGUI.Controls.ImageButton();
            this.btnSysSettings = new SmartDeviceGUI.Controls.ImageButton();
            this.btnStart = new SmartDeviceGUI.Controls.ImageButton();
            this.btnPause = new SmartDeviceGUI.Controls.ImageButton();
            this.btnStop = new SmartDeviceGUI.Controls.ImageButton();
            this.tBoxTimeStop = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tBoxCapacityStop = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tBoxCapacityWarning = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tBoxVoltageWarningBVM = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tBoxVoltageStopBVM = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tBoxTimeWarning = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxTestValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblTestMethod = new System.Windows.Forms.Label();
            this.lblCellVoltageLimHdr = new System.Windows.Forms.Label();
            this.tBoxVoltageWarning = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tBoxVoltageStop = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.btnTestMethod = new SmartDeviceGUI.Controls.ImageButton();
            this.lblTestValueUnit = new System.Windows.Forms.Label();
            this.tabGraph = new System.Windows.Forms.TabPage();
            this.graphDiagram21 = new SmartDeviceGUI.Tools.Diagram();
            this.statusDisplayCtrl = new SmartDeviceGUI.Controls.StatusControl();
            this.reportUC1 = new SmartDeviceGUI.Tools.ResultsUC();
            this.btnCreateNew = new SmartDeviceGUI.Controls.ImageButton();
            this.tabCellPage = new System.Windows.Forms.TabPage();
            this.bvMdispUC1 = new SmartDeviceGUI.Tools.BVMdispUC();
            this.tabFactory = new System.Windows.Forms.TabPage();
            this.PanelPrototype2 = new System.Windows.Forms.Panel();
            this.btnP2Exit = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.spnBoxTemp6 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.spnBoxTemp5 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spnBoxTemp4 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label14 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.spnBoxTemp3 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spnBoxTemp2 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spnBoxTemp1 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._lblLicense = new System.Windows.Forms.Label();
            this.trackBarFan = new System.Windows.Forms.TrackBar();
            this.tboxVoltTemp = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.tboxCapTemp = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.tboxCurrTemp = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.chkboxBuzzer = new System.Windows.Forms.CheckBox();
            this.tabBattery = new System.Windows.Forms.TabPage();
            this.batteryUC1 = new SmartDeviceGUI.Tools.BatteryUC();
            this.aboxVoltageWarning = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxVoltageStop = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxCapacityStop = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxCapacityWarning = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxBVMVoltageStop = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxBVMVoltageWarning = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxTimeStop = new SmartDeviceGUI.Controls.ActivationBox();
            this.aboxTimeWarning = new SmartDeviceGUI.Controls.ActivationBox();
            this.chkboxFanControlMode = new System.Windows.Forms.CheckBox();
            this.voltageDisplayCtrl = new SmartDeviceGUI.Controls.StatusControl();
            this.pboxShunt = new System.Windows.Forms.PictureBox();
            this.imgBtnQG = new SmartDeviceGUI.Controls.ImageButton();
            this.btnCopy2Usb = new System.Windows.Forms.Button();
            this.btnRemote = new System.Windows.Forms.Button();
            this.btnExplorer = new System.Windows.Forms.Button();
            this.btnCalib = new System.Windows.Forms.Button();
            this.btnLockGUI = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblWatchdog = new System.Windows.Forms.Label();
            this.tboxBtnApplyHBTimeOut = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxHBTimeoutVal = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxHBTimeOutValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxHBValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox1 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.cboxHBOnlyWhenDischarging = new System.Windows.Forms.CheckBox();
            this.lblHeartbeatInterval = new System.Windows.Forms.Label();
            this.tboxHeartbeatInterval = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.tboxHeartBeatTimeOutValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.btnApplyHeartBeatTimeOut = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.lblHeartBeatTimeOut = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.labelActualValueUnit = new System.Windows.Forms.Label();
            this.tboxActualValue = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.PauseTimerDisp = new SmartDeviceGUI.Controls.StatusControl();
            this.TestTimerDisp = new SmartDeviceGUI.Controls.StatusControl();
            this.label4 = new System.Windows.Forms.Label();
            this.buzzerControl = new SmartDeviceGUI.Controls.BuzzerControl();
            this._tbxActiveCtrl = new System.Windows.Forms.TextBox();
            this._tmrActiveCtrl = new System.Windows.Forms.Timer();
            this.tboxT2Mtemp = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.tboxVCMtemp = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.rbUSourceAuto = new System.Windows.Forms.RadioButton();
            this.rbUSourceExternal = new System.Windows.Forms.RadioButton();
            this.rbUSourceInternal = new System.Windows.Forms.RadioButton();
            this.lblVoltageMeasurement = new System.Windows.Forms.Label();
            this.tboxDuty = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.tboxResistance = new SmartDeviceGUI.Controls.TextGradientDisplay();
            this.btnTempCorrection2 = new SmartDeviceGUI.Controls.ImageButton();
            this.pboxWarning = new System.Windows.Forms.PictureBox();
            this.pboxStop = new System.Windows.Forms.PictureBox();
            this._lblDiscLimits = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this._snbWarn50 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._btnRecalibrateFan = new System.Windows.Forms.Button();
            this._btnApplyFanBlockedParams = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this._snbWarn100 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._snbErr100 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._snbCntErr = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._snbCntWarn = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._snbErr50 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this._btnFullSpeedFan = new System.Windows.Forms.Button();
            this.panel7 = new System.Windows.Forms.Panel();
            this._snbTempFreq = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._snbTempWarn = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._btnApplyTemp = new System.Windows.Forms.Button();
            this._snbTempStop = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this._btnResetT2M = new System.Windows.Forms.Button();
            this._spnDiscDbg = new SmartDeviceGUI.Controls.SpinNumericBox();
            this._lblMaxTacho = new System.Windows.Forms.Label();
            this._lblMaxTachoFiltered = new System.Windows.Forms.Label();
            this.nboxNominalTime = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label21 = new System.Windows.Forms.Label();
            this.lblNominalDuration = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.TimeCorrectiontextBox1 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblCompensatedTime = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.spinNumericBox2 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label24 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.spinNumericBox3 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label26 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label27 = new System.Windows.Forms.Label();
            this.spinNumericBox4 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.imageButton1 = new SmartDeviceGUI.Controls.ImageButton();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.imageButton2 = new SmartDeviceGUI.Controls.ImageButton();
            this.activationBox1 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox2 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox3 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox4 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox5 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox6 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox7 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox8 = new SmartDeviceGUI.Controls.ActivationBox();
            this.label28 = new System.Windows.Forms.Label();
            this.imageButton3 = new SmartDeviceGUI.Controls.ImageButton();
            this.spinNumericBox5 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox6 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label29 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.spinNumericBox7 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox8 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox9 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox10 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox11 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox12 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox13 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label34 = new System.Windows.Forms.Label();
            this.spinNumericBox14 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label35 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.spinNumericBox15 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label37 = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label38 = new System.Windows.Forms.Label();
            this.spinNumericBox16 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.imageButton4 = new SmartDeviceGUI.Controls.ImageButton();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.imageButton5 = new SmartDeviceGUI.Controls.ImageButton();
            this.activationBox9 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox10 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox11 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox12 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox13 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox14 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox15 = new SmartDeviceGUI.Controls.ActivationBox();
            this.activationBox16 = new SmartDeviceGUI.Controls.ActivationBox();
            this.label39 = new System.Windows.Forms.Label();
            this.imageButton6 = new SmartDeviceGUI.Controls.ImageButton();
            this.spinNumericBox17 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox18 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label43 = new System.Windows.Forms.Label();
            this.label44 = new System.Windows.Forms.Label();
            this.spinNumericBox19 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox20 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox21 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox22 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox23 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox24 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.spinNumericBox25 = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.nboxTemperature = new SmartDeviceGUI.Controls.SpinNumericBox();
            this.lblTempUnit = new System.Windows.Forms.Label();
            this.lblRateCompensated = new System.Windows.Forms.Label();
            this.tabControlMain.SuspendLayout();
            this.tabTestSettings.SuspendLayout();
            this.tabGraph.SuspendLayout();
            this.tabResult.SuspendLayout();
            this.tabBattery.SuspendLayout();
            this.tabCellPage.SuspendLayout();
            this.tabFactory.SuspendLayout();
            this.PanelPrototype2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlMain
            // 
            this.tabControlMain.Controls.Add(this.tabTestSettings);
            this.tabControlMain.Controls.Add(this.tabGraph);
            this.tabControlMain.Controls.Add(this.tabResult);
            this.tabControlMain.Controls.Add(this.tabBattery);
            this.tabControlMain.Controls.Add(this.tabCellPage);
            this.tabControlMain.Controls.Add(this.tabFactory);
            this.tabControlMain.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(800, 418);
            this.tabControlMain.TabIndex = 1;
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMainSelectedIndexChanged);
            this.tabControlMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tabControlMain_KeyDown);
            // 
            // tabTestSettings
            // 
            this.tabTestSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tabTestSettings.Controls.Add(this.lblTestMethod);
            this.tabTestSettings.Controls.Add(this.btnTestMethod);
            this.tabTestSettings.Controls.Add(this.tboxTestValue);
            this.tabTestSettings.Controls.Add(this.lblTestValueUnit);
            this.tabTestSettings.Controls.Add(this.btnTempCorrection2);
            this.tabTestSettings.Controls.Add(this.imgBtnQG);
            this.tabTestSettings.Controls.Add(this.pboxWarning);
            this.tabTestSettings.Controls.Add(this.pboxStop);
            this.tabTestSettings.Controls.Add(this.lblVoltageLimHdr);
            this.tabTestSettings.Controls.Add(this.aboxVoltageWarning);
            this.tabTestSettings.Controls.Add(this.tBoxVoltageWarning);
            this.tabTestSettings.Controls.Add(this.aboxVoltageStop);
            this.tabTestSettings.Controls.Add(this.tBoxVoltageStop);
            this.tabTestSettings.Controls.Add(this.lblCapacityLimHdr);
            this.tabTestSettings.Controls.Add(this.aboxCapacityWarning);
            this.tabTestSettings.Controls.Add(this.tBoxCapacityWarning);
            this.tabTestSettings.Controls.Add(this.aboxCapacityStop);
            this.tabTestSettings.Controls.Add(this.tBoxCapacityStop);
            this.tabTestSettings.Controls.Add(this.lblTimeLimHdr);
            this.tabTestSettings.Controls.Add(this.aboxTimeWarning);
            this.tabTestSettings.Controls.Add(this.tBoxTimeWarning);
            this.tabTestSettings.Controls.Add(this.aboxTimeStop);
            this.tabTestSettings.Controls.Add(this.tBoxTimeStop);
            this.tabTestSettings.Controls.Add(this.lblCellVoltageLimHdr);
            this.tabTestSettings.Controls.Add(this.aboxBVMVoltageWarning);
            this.tabTestSettings.Controls.Add(this.tBoxVoltageWarningBVM);
            this.tabTestSettings.Controls.Add(this.aboxBVMVoltageStop);
            this.tabTestSettings.Controls.Add(this.tBoxVoltageStopBVM);
            this.tabTestSettings.Controls.Add(this.lblNominalDuration);
            this.tabTestSettings.Controls.Add(this.nboxNominalTime);
            this.tabTestSettings.Controls.Add(this.lblCompensatedTime);
            this.tabTestSettings.Controls.Add(this.TimeCorrectiontextBox1);
            this.tabTestSettings.Controls.Add(this.label22);
            this.tabTestSettings.Controls.Add(this.label21);
            this.tabTestSettings.Controls.Add(this.nboxTemperature);
            this.tabTestSettings.Controls.Add(this.lblTempUnit);
            this.tabTestSettings.Controls.Add(this.lblRateCompensated);
            this.tabTestSettings.Controls.Add(this.tboxActualValue);
            this.tabTestSettings.Controls.Add(this.labelActualValueUnit);
            this.tabTestSettings.Location = new System.Drawing.Point(4, 30);
            this.tabTestSettings.Name = "tabTestSettings";
            this.tabTestSettings.Size = new System.Drawing.Size(792, 388);
            this.tabTestSettings.Text = "Test";
            // 
            // lblTestMethod
            // 
            this.lblTestMethod.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTestMethod.Location = new System.Drawing.Point(8, 14);
            this.lblTestMethod.Name = "lblTestMethod";
            this.lblTestMethod.Size = new System.Drawing.Size(150, 26);
            this.lblTestMethod.Text = "Test Method";
            // 
            // btnTestMethod
            // 
            this.btnTestMethod.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnTestMethod.Checked = false;
            this.btnTestMethod.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnTestMethod.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnTestMethod.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnTestMethod.ImageName = "Blank_225x38";
            this.btnTestMethod.Location = new System.Drawing.Point(160, 8);
            this.btnTestMethod.Name = "btnTestMethod";
            this.btnTestMethod.Size = new System.Drawing.Size(225, 38);
            this.btnTestMethod.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnTestMethod.TabIndex = 13;
            this.btnTestMethod.Click += new System.EventHandler(this.btnTestMethod_Click);
            // 
            // tboxTestValue
            // 
            this.tboxTestValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxTestValue.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxTestValue.FieldColor = System.Drawing.Color.White;
            this.tboxTestValue.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxTestValue.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxTestValue.InternalHeader = "";
            this.tboxTestValue.Location = new System.Drawing.Point(395, 10);
            this.tboxTestValue.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxTestValue.Name = "tboxTestValue";
            this.tboxTestValue.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxTestValue.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxTestValue.Size = new System.Drawing.Size(120, 34);
            this.tboxTestValue.SpinColor = System.Drawing.Color.Yellow;
            this.tboxTestValue.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.tboxTestValue.TabIndex = 14;
            this.tboxTestValue.Text = "0.0";
            this.tboxTestValue.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxTestValue.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxTestValue.TextMarginLeft = 6;
            this.tboxTestValue.TextMarginRight = 12;
            // 
            // lblTestValueUnit
            // 
            this.lblTestValueUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTestValueUnit.Location = new System.Drawing.Point(520, 14);
            this.lblTestValueUnit.Name = "lblTestValueUnit";
            this.lblTestValueUnit.Size = new System.Drawing.Size(50, 26);
            this.lblTestValueUnit.Text = "A";
            // 
            // btnTempCorrection2
            // 
            this.btnTempCorrection2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnTempCorrection2.Checked = false;
            this.btnTempCorrection2.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnTempCorrection2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnTempCorrection2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnTempCorrection2.ImageName = "Temp-comp_64x64";
            this.btnTempCorrection2.Location = new System.Drawing.Point(650, 4);
            this.btnTempCorrection2.Name = "btnTempCorrection2";
            this.btnTempCorrection2.Size = new System.Drawing.Size(64, 64);
            this.btnTempCorrection2.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnTempCorrection2.TabIndex = 15;
            this.btnTempCorrection2.Click += new System.EventHandler(this.btnTempCorrection_Click);
            // 
            // imgBtnQG
            // 
            this.imgBtnQG.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.imgBtnQG.Checked = false;
            this.imgBtnQG.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.imgBtnQG.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.imgBtnQG.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.imgBtnQG.ImageName = "Button_52x44";
            this.imgBtnQG.Location = new System.Drawing.Point(722, 8);
            this.imgBtnQG.Name = "imgBtnQG";
            this.imgBtnQG.Size = new System.Drawing.Size(52, 44);
            this.imgBtnQG.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.imgBtnQG.TabIndex = 16;
            this.imgBtnQG.Text = "Guide";
            this.imgBtnQG.Click += new System.EventHandler(this.imgBtnQG_Click);
            // 
            // pboxWarning
            // 
            this.pboxWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(243)))), ((int)(((byte)(178)))), ((int)(((byte)(0)))));
            this.pboxWarning.Location = new System.Drawing.Point(341, 76);
            this.pboxWarning.Name = "pboxWarning";
            this.pboxWarning.Size = new System.Drawing.Size(24, 24);
            // 
            // pboxStop
            // 
            this.pboxStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(46)))), ((int)(((byte)(18)))));
            this.pboxStop.Location = new System.Drawing.Point(559, 76);
            this.pboxStop.Name = "pboxStop";
            this.pboxStop.Size = new System.Drawing.Size(24, 24);
            // 
            // lblVoltageLimHdr
            // 
            this.lblVoltageLimHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblVoltageLimHdr.Location = new System.Drawing.Point(8, 109);
            this.lblVoltageLimHdr.Name = "lblVoltageLimHdr";
            this.lblVoltageLimHdr.Size = new System.Drawing.Size(200, 26);
            this.lblVoltageLimHdr.Text = "Voltage (V)";
            // 
            // aboxVoltageWarning
            // 
            this.aboxVoltageWarning.Activated = false;
            this.aboxVoltageWarning.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxVoltageWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxVoltageWarning.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxVoltageWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxVoltageWarning.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxVoltageWarning.Location = new System.Drawing.Point(212, 104);
            this.aboxVoltageWarning.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxVoltageWarning.Name = "aboxVoltageWarning";
            this.aboxVoltageWarning.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxVoltageWarning.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxVoltageWarning.Size = new System.Drawing.Size(70, 34);
            this.aboxVoltageWarning.TabIndex = 17;
            // 
            // tBoxVoltageWarning
            // 
            this.tBoxVoltageWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxVoltageWarning.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tBoxVoltageWarning.FieldColor = System.Drawing.Color.White;
            this.tBoxVoltageWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxVoltageWarning.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxVoltageWarning.InternalHeader = "";
            this.tBoxVoltageWarning.Location = new System.Drawing.Point(288, 104);
            this.tBoxVoltageWarning.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxVoltageWarning.Name = "tBoxVoltageWarning";
            this.tBoxVoltageWarning.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxVoltageWarning.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tBoxVoltageWarning.Size = new System.Drawing.Size(130, 34);
            this.tBoxVoltageWarning.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxVoltageWarning.TabIndex = 18;
            this.tBoxVoltageWarning.Text = "0.0";
            this.tBoxVoltageWarning.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxVoltageWarning.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxVoltageWarning.TextMarginLeft = 6;
            this.tBoxVoltageWarning.TextMarginRight = 12;
            // 
            // aboxVoltageStop
            // 
            this.aboxVoltageStop.Activated = false;
            this.aboxVoltageStop.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxVoltageStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxVoltageStop.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxVoltageStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxVoltageStop.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxVoltageStop.Location = new System.Drawing.Point(430, 104);
            this.aboxVoltageStop.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxVoltageStop.Name = "aboxVoltageStop";
            this.aboxVoltageStop.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxVoltageStop.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxVoltageStop.Size = new System.Drawing.Size(70, 34);
            this.aboxVoltageStop.TabIndex = 19;
            // 
            // tBoxVoltageStop
            // 
            this.tBoxVoltageStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxVoltageStop.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tBoxVoltageStop.FieldColor = System.Drawing.Color.White;
            this.tBoxVoltageStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxVoltageStop.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxVoltageStop.InternalHeader = "";
            this.tBoxVoltageStop.Location = new System.Drawing.Point(506, 104);
            this.tBoxVoltageStop.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxVoltageStop.Name = "tBoxVoltageStop";
            this.tBoxVoltageStop.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxVoltageStop.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tBoxVoltageStop.Size = new System.Drawing.Size(130, 34);
            this.tBoxVoltageStop.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxVoltageStop.TabIndex = 20;
            this.tBoxVoltageStop.Text = "0.0";
            this.tBoxVoltageStop.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxVoltageStop.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxVoltageStop.TextMarginLeft = 6;
            this.tBoxVoltageStop.TextMarginRight = 12;
            // 
            // lblCapacityLimHdr
            // 
            this.lblCapacityLimHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCapacityLimHdr.Location = new System.Drawing.Point(8, 149);
            this.lblCapacityLimHdr.Name = "lblCapacityLimHdr";
            this.lblCapacityLimHdr.Size = new System.Drawing.Size(200, 26);
            this.lblCapacityLimHdr.Text = "Capacity (Ah)";
            // 
            // aboxCapacityWarning
            // 
            this.aboxCapacityWarning.Activated = false;
            this.aboxCapacityWarning.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxCapacityWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxCapacityWarning.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxCapacityWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxCapacityWarning.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxCapacityWarning.Location = new System.Drawing.Point(212, 144);
            this.aboxCapacityWarning.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxCapacityWarning.Name = "aboxCapacityWarning";
            this.aboxCapacityWarning.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxCapacityWarning.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxCapacityWarning.Size = new System.Drawing.Size(70, 34);
            this.aboxCapacityWarning.TabIndex = 21;
            // 
            // tBoxCapacityWarning
            // 
            this.tBoxCapacityWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxCapacityWarning.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tBoxCapacityWarning.FieldColor = System.Drawing.Color.White;
            this.tBoxCapacityWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxCapacityWarning.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxCapacityWarning.InternalHeader = "";
            this.tBoxCapacityWarning.Location = new System.Drawing.Point(288, 144);
            this.tBoxCapacityWarning.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxCapacityWarning.Name = "tBoxCapacityWarning";
            this.tBoxCapacityWarning.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxCapacityWarning.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tBoxCapacityWarning.Size = new System.Drawing.Size(130, 34);
            this.tBoxCapacityWarning.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxCapacityWarning.TabIndex = 22;
            this.tBoxCapacityWarning.Text = "0.0";
            this.tBoxCapacityWarning.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxCapacityWarning.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxCapacityWarning.TextMarginLeft = 6;
            this.tBoxCapacityWarning.TextMarginRight = 12;
            // 
            // aboxCapacityStop
            // 
            this.aboxCapacityStop.Activated = false;
            this.aboxCapacityStop.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxCapacityStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxCapacityStop.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxCapacityStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxCapacityStop.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxCapacityStop.Location = new System.Drawing.Point(430, 144);
            this.aboxCapacityStop.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxCapacityStop.Name = "aboxCapacityStop";
            this.aboxCapacityStop.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxCapacityStop.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxCapacityStop.Size = new System.Drawing.Size(70, 34);
            this.aboxCapacityStop.TabIndex = 23;
            // 
            // tBoxCapacityStop
            // 
            this.tBoxCapacityStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxCapacityStop.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tBoxCapacityStop.FieldColor = System.Drawing.Color.White;
            this.tBoxCapacityStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxCapacityStop.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxCapacityStop.InternalHeader = "";
            this.tBoxCapacityStop.Location = new System.Drawing.Point(506, 144);
            this.tBoxCapacityStop.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxCapacityStop.Name = "tBoxCapacityStop";
            this.tBoxCapacityStop.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxCapacityStop.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tBoxCapacityStop.Size = new System.Drawing.Size(130, 34);
            this.tBoxCapacityStop.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxCapacityStop.TabIndex = 24;
            this.tBoxCapacityStop.Text = "0.0";
            this.tBoxCapacityStop.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxCapacityStop.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxCapacityStop.TextMarginLeft = 6;
            this.tBoxCapacityStop.TextMarginRight = 12;
            // 
            // lblTimeLimHdr
            // 
            this.lblTimeLimHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTimeLimHdr.Location = new System.Drawing.Point(8, 189);
            this.lblTimeLimHdr.Name = "lblTimeLimHdr";
            this.lblTimeLimHdr.Size = new System.Drawing.Size(200, 26);
            this.lblTimeLimHdr.Text = "Time (hh:mm)";
            // 
            // aboxTimeWarning
            // 
            this.aboxTimeWarning.Activated = false;
            this.aboxTimeWarning.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxTimeWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxTimeWarning.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxTimeWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxTimeWarning.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxTimeWarning.Location = new System.Drawing.Point(212, 184);
            this.aboxTimeWarning.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxTimeWarning.Name = "aboxTimeWarning";
            this.aboxTimeWarning.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxTimeWarning.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxTimeWarning.Size = new System.Drawing.Size(70, 34);
            this.aboxTimeWarning.TabIndex = 25;
            // 
            // tBoxTimeWarning
            // 
            this.tBoxTimeWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxTimeWarning.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
            this.tBoxTimeWarning.FieldColor = System.Drawing.Color.White;
            this.tBoxTimeWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxTimeWarning.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxTimeWarning.InternalHeader = "";
            this.tBoxTimeWarning.Location = new System.Drawing.Point(288, 184);
            this.tBoxTimeWarning.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxTimeWarning.Name = "tBoxTimeWarning";
            this.tBoxTimeWarning.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxTimeWarning.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.TimeKeyPad;
            this.tBoxTimeWarning.Size = new System.Drawing.Size(130, 34);
            this.tBoxTimeWarning.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxTimeWarning.TabIndex = 26;
            this.tBoxTimeWarning.Text = "00:00";
            this.tBoxTimeWarning.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxTimeWarning.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxTimeWarning.TextMarginLeft = 6;
            this.tBoxTimeWarning.TextMarginRight = 12;
            // 
            // aboxTimeStop
            // 
            this.aboxTimeStop.Activated = false;
            this.aboxTimeStop.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxTimeStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxTimeStop.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxTimeStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxTimeStop.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxTimeStop.Location = new System.Drawing.Point(430, 184);
            this.aboxTimeStop.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxTimeStop.Name = "aboxTimeStop";
            this.aboxTimeStop.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxTimeStop.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxTimeStop.Size = new System.Drawing.Size(70, 34);
            this.aboxTimeStop.TabIndex = 27;
            // 
            // tBoxTimeStop
            // 
            this.tBoxTimeStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxTimeStop.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
            this.tBoxTimeStop.FieldColor = System.Drawing.Color.White;
            this.tBoxTimeStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxTimeStop.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxTimeStop.InternalHeader = "";
            this.tBoxTimeStop.Location = new System.Drawing.Point(506, 184);
            this.tBoxTimeStop.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxTimeStop.Name = "tBoxTimeStop";
            this.tBoxTimeStop.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxTimeStop.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.TimeKeyPad;
            this.tBoxTimeStop.Size = new System.Drawing.Size(130, 34);
            this.tBoxTimeStop.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxTimeStop.TabIndex = 28;
            this.tBoxTimeStop.Text = "00:00";
            this.tBoxTimeStop.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxTimeStop.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxTimeStop.TextMarginLeft = 6;
            this.tBoxTimeStop.TextMarginRight = 12;
            // 
            // lblCellVoltageLimHdr
            // 
            this.lblCellVoltageLimHdr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCellVoltageLimHdr.Location = new System.Drawing.Point(8, 229);
            this.lblCellVoltageLimHdr.Name = "lblCellVoltageLimHdr";
            this.lblCellVoltageLimHdr.Size = new System.Drawing.Size(200, 26);
            this.lblCellVoltageLimHdr.Text = "BVM (V / Cell)";
            // 
            // aboxBVMVoltageWarning
            // 
            this.aboxBVMVoltageWarning.Activated = false;
            this.aboxBVMVoltageWarning.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxBVMVoltageWarning.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxBVMVoltageWarning.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxBVMVoltageWarning.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxBVMVoltageWarning.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxBVMVoltageWarning.Location = new System.Drawing.Point(212, 224);
            this.aboxBVMVoltageWarning.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxBVMVoltageWarning.Name = "aboxBVMVoltageWarning";
            this.aboxBVMVoltageWarning.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxBVMVoltageWarning.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxBVMVoltageWarning.Size = new System.Drawing.Size(70, 34);
            this.aboxBVMVoltageWarning.TabIndex = 29;
            // 
            // tBoxVoltageWarningBVM
            // 
            this.tBoxVoltageWarningBVM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxVoltageWarningBVM.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tBoxVoltageWarningBVM.FieldColor = System.Drawing.Color.White;
            this.tBoxVoltageWarningBVM.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxVoltageWarningBVM.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxVoltageWarningBVM.InternalHeader = "";
            this.tBoxVoltageWarningBVM.Location = new System.Drawing.Point(288, 224);
            this.tBoxVoltageWarningBVM.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxVoltageWarningBVM.Name = "tBoxVoltageWarningBVM";
            this.tBoxVoltageWarningBVM.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxVoltageWarningBVM.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tBoxVoltageWarningBVM.Size = new System.Drawing.Size(130, 34);
            this.tBoxVoltageWarningBVM.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxVoltageWarningBVM.TabIndex = 30;
            this.tBoxVoltageWarningBVM.Text = "0.000";
            this.tBoxVoltageWarningBVM.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxVoltageWarningBVM.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxVoltageWarningBVM.TextMarginLeft = 6;
            this.tBoxVoltageWarningBVM.TextMarginRight = 12;
            // 
            // aboxBVMVoltageStop
            // 
            this.aboxBVMVoltageStop.Activated = false;
            this.aboxBVMVoltageStop.ActiveColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.aboxBVMVoltageStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.aboxBVMVoltageStop.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxBVMVoltageStop.FocusedBorderColor = System.Drawing.Color.Black;
            this.aboxBVMVoltageStop.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxBVMVoltageStop.Location = new System.Drawing.Point(430, 224);
            this.aboxBVMVoltageStop.MouseDownColor = System.Drawing.Color.FromArgb(((int)(((byte)(187)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            this.aboxBVMVoltageStop.Name = "aboxBVMVoltageStop";
            this.aboxBVMVoltageStop.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxBVMVoltageStop.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxBVMVoltageStop.Size = new System.Drawing.Size(70, 34);
            this.aboxBVMVoltageStop.TabIndex = 31;
            // 
            // tBoxVoltageStopBVM
            // 
            this.tBoxVoltageStopBVM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tBoxVoltageStopBVM.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tBoxVoltageStopBVM.FieldColor = System.Drawing.Color.White;
            this.tBoxVoltageStopBVM.FocusedBorderColor = System.Drawing.Color.Black;
            this.tBoxVoltageStopBVM.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tBoxVoltageStopBVM.InternalHeader = "";
            this.tBoxVoltageStopBVM.Location = new System.Drawing.Point(506, 224);
            this.tBoxVoltageStopBVM.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tBoxVoltageStopBVM.Name = "tBoxVoltageStopBVM";
            this.tBoxVoltageStopBVM.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tBoxVoltageStopBVM.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tBoxVoltageStopBVM.Size = new System.Drawing.Size(130, 34);
            this.tBoxVoltageStopBVM.SpinColor = System.Drawing.Color.Yellow;
            this.tBoxVoltageStopBVM.TabIndex = 32;
            this.tBoxVoltageStopBVM.Text = "0.000";
            this.tBoxVoltageStopBVM.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tBoxVoltageStopBVM.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tBoxVoltageStopBVM.TextMarginLeft = 6;
            this.tBoxVoltageStopBVM.TextMarginRight = 12;
            // 
            // lblNominalDuration
            // 
            this.lblNominalDuration.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblNominalDuration.Location = new System.Drawing.Point(8, 274);
            this.lblNominalDuration.Name = "lblNominalDuration";
            this.lblNominalDuration.Size = new System.Drawing.Size(140, 26);
            this.lblNominalDuration.Text = "Nominal time";
            // 
            // nboxNominalTime
            // 
            this.nboxNominalTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxNominalTime.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
            this.nboxNominalTime.FieldColor = System.Drawing.Color.White;
            this.nboxNominalTime.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxNominalTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxNominalTime.InternalHeader = "Nominal time";
            this.nboxNominalTime.Location = new System.Drawing.Point(150, 268);
            this.nboxNominalTime.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxNominalTime.Name = "nboxNominalTime";
            this.nboxNominalTime.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxNominalTime.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.TimeKeyPad;
            this.nboxNominalTime.Size = new System.Drawing.Size(110, 34);
            this.nboxNominalTime.SpinColor = System.Drawing.Color.Yellow;
            this.nboxNominalTime.TabIndex = 33;
            this.nboxNominalTime.Text = "00:00";
            this.nboxNominalTime.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxNominalTime.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxNominalTime.TextMarginLeft = 6;
            this.nboxNominalTime.TextMarginRight = 12;
            this.nboxNominalTime.Click += new System.EventHandler(this.nboxNominalTime_Click);
            // 
            // lblCompensatedTime
            // 
            this.lblCompensatedTime.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblCompensatedTime.Location = new System.Drawing.Point(298, 274);
            this.lblCompensatedTime.Name = "lblCompensatedTime";
            this.lblCompensatedTime.Size = new System.Drawing.Size(194, 26);
            this.lblCompensatedTime.Text = "Compensated Time";
            // 
            // TimeCorrectiontextBox1
            // 
            this.TimeCorrectiontextBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.TimeCorrectiontextBox1.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.totHoursMin;
            this.TimeCorrectiontextBox1.FieldColor = System.Drawing.Color.White;
            this.TimeCorrectiontextBox1.FocusedBorderColor = System.Drawing.Color.Black;
            this.TimeCorrectiontextBox1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.TimeCorrectiontextBox1.InternalHeader = "";
            this.TimeCorrectiontextBox1.Location = new System.Drawing.Point(494, 268);
            this.TimeCorrectiontextBox1.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.TimeCorrectiontextBox1.Name = "TimeCorrectiontextBox1";
            this.TimeCorrectiontextBox1.NormalBorderColor = System.Drawing.Color.DimGray;
            this.TimeCorrectiontextBox1.Size = new System.Drawing.Size(120, 34);
            this.TimeCorrectiontextBox1.SpinColor = System.Drawing.Color.Yellow;
            this.TimeCorrectiontextBox1.TabIndex = 34;
            this.TimeCorrectiontextBox1.Text = "--";
            this.TimeCorrectiontextBox1.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.TimeCorrectiontextBox1.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.TimeCorrectiontextBox1.TextMarginLeft = 6;
            this.TimeCorrectiontextBox1.TextMarginRight = 12;
            // 
            // label22
            // 
            this.label22.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.label22.Location = new System.Drawing.Point(618, 274);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(70, 26);
            this.label22.Text = "hh:mm";
            // 
            // label21
            // 
            this.label21.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.label21.Location = new System.Drawing.Point(8, 316);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(140, 26);
            this.label21.Text = "Temperature";
            // 
            // nboxTemperature
            // 
            this.nboxTemperature.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.nboxTemperature.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.nboxTemperature.FieldColor = System.Drawing.Color.White;
            this.nboxTemperature.FocusedBorderColor = System.Drawing.Color.Black;
            this.nboxTemperature.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.nboxTemperature.InternalHeader = "Temperature";
            this.nboxTemperature.Location = new System.Drawing.Point(150, 310);
            this.nboxTemperature.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.nboxTemperature.Name = "nboxTemperature";
            this.nboxTemperature.NormalBorderColor = System.Drawing.Color.DimGray;
            this.nboxTemperature.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.nboxTemperature.Size = new System.Drawing.Size(110, 34);
            this.nboxTemperature.SpinColor = System.Drawing.Color.Yellow;
            this.nboxTemperature.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.nboxTemperature.TabIndex = 35;
            this.nboxTemperature.Text = "--";
            this.nboxTemperature.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.nboxTemperature.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.nboxTemperature.TextMarginLeft = 6;
            this.nboxTemperature.TextMarginRight = 12;
            this.nboxTemperature.Click += new System.EventHandler(this.nboxTemperature_Click);
            // 
            // lblTempUnit
            // 
            this.lblTempUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblTempUnit.Location = new System.Drawing.Point(264, 316);
            this.lblTempUnit.Name = "lblTempUnit";
            this.lblTempUnit.Size = new System.Drawing.Size(30, 26);
            this.lblTempUnit.Text = "C";
            // 
            // lblRateCompensated
            // 
            this.lblRateCompensated.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblRateCompensated.Location = new System.Drawing.Point(298, 316);
            this.lblRateCompensated.Name = "lblRateCompensated";
            this.lblRateCompensated.Size = new System.Drawing.Size(194, 26);
            this.lblRateCompensated.Text = "Rate Compensated";
            // 
            // tboxActualValue
            // 
            this.tboxActualValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxActualValue.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxActualValue.FieldColor = System.Drawing.Color.White;
            this.tboxActualValue.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxActualValue.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.tboxActualValue.InternalHeader = "";
            this.tboxActualValue.Location = new System.Drawing.Point(494, 310);
            this.tboxActualValue.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxActualValue.Name = "tboxActualValue";
            this.tboxActualValue.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxActualValue.Size = new System.Drawing.Size(120, 34);
            this.tboxActualValue.SpinColor = System.Drawing.Color.Yellow;
            this.tboxActualValue.TabIndex = 36;
            this.tboxActualValue.Text = "--";
            this.tboxActualValue.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxActualValue.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxActualValue.TextMarginLeft = 6;
            this.tboxActualValue.TextMarginRight = 12;
            // 
            // labelActualValueUnit
            // 
            this.labelActualValueUnit.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.labelActualValueUnit.Location = new System.Drawing.Point(618, 316);
            this.labelActualValueUnit.Name = "labelActualValueUnit";
            this.labelActualValueUnit.Size = new System.Drawing.Size(40, 26);
            this.labelActualValueUnit.Text = "A";
            // 
            // tabGraph
            // 
            this.tabGraph.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tabGraph.Controls.Add(this.graphDiagram21);
            this.tabGraph.Location = new System.Drawing.Point(4, 30);
            this.tabGraph.Name = "tabGraph";
            this.tabGraph.Size = new System.Drawing.Size(792, 388);
            this.tabGraph.Text = "Graph";
            // 
            // graphDiagram21
            // 
            this.graphDiagram21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.graphDiagram21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graphDiagram21.Location = new System.Drawing.Point(0, 0);
            this.graphDiagram21.Name = "graphDiagram21";
            this.graphDiagram21.Size = new System.Drawing.Size(792, 388);
            this.graphDiagram21.TabIndex = 37;
            // 
            // tabResult
            // 
            this.tabResult.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tabResult.Controls.Add(this.reportUC1);
            this.tabResult.Location = new System.Drawing.Point(4, 30);
            this.tabResult.Name = "tabResult";
            this.tabResult.Size = new System.Drawing.Size(792, 388);
            this.tabResult.Text = "Result";
            // 
            // reportUC1
            // 
            this.reportUC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.reportUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.reportUC1.Location = new System.Drawing.Point(0, 0);
            this.reportUC1.Name = "reportUC1";
            this.reportUC1.Size = new System.Drawing.Size(792, 388);
            this.reportUC1.TabIndex = 38;
            // 
            // tabBattery
            // 
            this.tabBattery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tabBattery.Controls.Add(this.batteryUC1);
            this.tabBattery.Location = new System.Drawing.Point(4, 30);
            this.tabBattery.Name = "tabBattery";
            this.tabBattery.Size = new System.Drawing.Size(792, 388);
            this.tabBattery.Text = "Battery";
            // 
            // batteryUC1
            // 
            this.batteryUC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.batteryUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.batteryUC1.Location = new System.Drawing.Point(0, 0);
            this.batteryUC1.Name = "batteryUC1";
            this.batteryUC1.Size = new System.Drawing.Size(792, 388);
            this.batteryUC1.TabIndex = 39;
            // 
            // tabCellPage
            // 
            this.tabCellPage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tabCellPage.Controls.Add(this.bvMdispUC1);
            this.tabCellPage.Location = new System.Drawing.Point(4, 30);
            this.tabCellPage.Name = "tabCellPage";
            this.tabCellPage.Size = new System.Drawing.Size(792, 388);
            this.tabCellPage.Text = "Cells";
            // 
            // bvMdispUC1
            // 
            this.bvMdispUC1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.bvMdispUC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bvMdispUC1.Location = new System.Drawing.Point(0, 0);
            this.bvMdispUC1.Name = "bvMdispUC1";
            this.bvMdispUC1.Size = new System.Drawing.Size(792, 388);
            this.bvMdispUC1.TabIndex = 40;
            // 
            // tabFactory
            // 
            this.tabFactory.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tabFactory.Controls.Add(this.PanelPrototype2);
            this.tabFactory.Location = new System.Drawing.Point(4, 30);
            this.tabFactory.Name = "tabFactory";
            this.tabFactory.Size = new System.Drawing.Size(792, 388);
            this.tabFactory.Text = "Factory";
            // 
            // PanelPrototype2
            // 
            this.PanelPrototype2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.PanelPrototype2.Controls.Add(this.panel3);
            this.PanelPrototype2.Controls.Add(this.panel6);
            this.PanelPrototype2.Controls.Add(this.panel4);
            this.PanelPrototype2.Controls.Add(this.panel8);
            this.PanelPrototype2.Controls.Add(this._lblLicense);
            this.PanelPrototype2.Controls.Add(this._lblDiscLimits);
            this.PanelPrototype2.Controls.Add(this.chkboxBuzzer);
            this.PanelPrototype2.Controls.Add(this.panel5);
            this.PanelPrototype2.Controls.Add(this.panel2);
            this.PanelPrototype2.Controls.Add(this.panel7);
            this.PanelPrototype2.Controls.Add(this.panel1);
            this.PanelPrototype2.Controls.Add(this.btnCopy2Usb);
            this.PanelPrototype2.Controls.Add(this.btnRemote);
            this.PanelPrototype2.Controls.Add(this.btnExplorer);
            this.PanelPrototype2.Controls.Add(this.btnCalib);
            this.PanelPrototype2.Controls.Add(this.btnP2Exit);
            this.PanelPrototype2.Controls.Add(this._tbxActiveCtrl);
            this.PanelPrototype2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelPrototype2.Location = new System.Drawing.Point(0, 0);
            this.PanelPrototype2.Name = "PanelPrototype2";
            this.PanelPrototype2.Size = new System.Drawing.Size(792, 388);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.spnBoxTemp1);
            this.panel3.Controls.Add(this.label10);
            this.panel3.Controls.Add(this.spnBoxTemp2);
            this.panel3.Controls.Add(this.label14);
            this.panel3.Controls.Add(this.spnBoxTemp3);
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.spnBoxTemp4);
            this.panel3.Controls.Add(this.label17);
            this.panel3.Controls.Add(this.spnBoxTemp5);
            this.panel3.Controls.Add(this.label18);
            this.panel3.Controls.Add(this.spnBoxTemp6);
            this.panel3.Location = new System.Drawing.Point(2, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(258, 84);
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label9.Location = new System.Drawing.Point(2, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(28, 18);
            this.label9.Text = "T1";
            // 
            // spnBoxTemp1
            // 
            this.spnBoxTemp1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.spnBoxTemp1.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.spnBoxTemp1.FieldColor = System.Drawing.Color.White;
            this.spnBoxTemp1.FocusedBorderColor = System.Drawing.Color.Black;
            this.spnBoxTemp1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.spnBoxTemp1.InternalHeader = "";
            this.spnBoxTemp1.Location = new System.Drawing.Point(32, 2);
            this.spnBoxTemp1.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.spnBoxTemp1.Name = "spnBoxTemp1";
            this.spnBoxTemp1.NormalBorderColor = System.Drawing.Color.DimGray;
            this.spnBoxTemp1.Size = new System.Drawing.Size(92, 24);
            this.spnBoxTemp1.SpinColor = System.Drawing.Color.Yellow;
            this.spnBoxTemp1.TabIndex = 41;
            this.spnBoxTemp1.Text = "--";
            this.spnBoxTemp1.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.spnBoxTemp1.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.spnBoxTemp1.TextMarginLeft = 6;
            this.spnBoxTemp1.TextMarginRight = 12;
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(2, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(28, 18);
            this.label10.Text = "T2";
            // 
            // spnBoxTemp2
            // 
            this.spnBoxTemp2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.spnBoxTemp2.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.spnBoxTemp2.FieldColor = System.Drawing.Color.White;
            this.spnBoxTemp2.FocusedBorderColor = System.Drawing.Color.Black;
            this.spnBoxTemp2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.spnBoxTemp2.InternalHeader = "";
            this.spnBoxTemp2.Location = new System.Drawing.Point(32, 29);
            this.spnBoxTemp2.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.spnBoxTemp2.Name = "spnBoxTemp2";
            this.spnBoxTemp2.NormalBorderColor = System.Drawing.Color.DimGray;
            this.spnBoxTemp2.Size = new System.Drawing.Size(92, 24);
            this.spnBoxTemp2.SpinColor = System.Drawing.Color.Yellow;
            this.spnBoxTemp2.TabIndex = 42;
            this.spnBoxTemp2.Text = "--";
            this.spnBoxTemp2.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.spnBoxTemp2.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.spnBoxTemp2.TextMarginLeft = 6;
            this.spnBoxTemp2.TextMarginRight = 12;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label14.Location = new System.Drawing.Point(2, 59);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(28, 18);
            this.label14.Text = "T3";
            // 
            // spnBoxTemp3
            // 
            this.spnBoxTemp3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.spnBoxTemp3.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.spnBoxTemp3.FieldColor = System.Drawing.Color.White;
            this.spnBoxTemp3.FocusedBorderColor = System.Drawing.Color.Black;
            this.spnBoxTemp3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.spnBoxTemp3.InternalHeader = "";
            this.spnBoxTemp3.Location = new System.Drawing.Point(32, 56);
            this.spnBoxTemp3.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.spnBoxTemp3.Name = "spnBoxTemp3";
            this.spnBoxTemp3.NormalBorderColor = System.Drawing.Color.DimGray;
            this.spnBoxTemp3.Size = new System.Drawing.Size(92, 24);
            this.spnBoxTemp3.SpinColor = System.Drawing.Color.Yellow;
            this.spnBoxTemp3.TabIndex = 43;
            this.spnBoxTemp3.Text = "--";
            this.spnBoxTemp3.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.spnBoxTemp3.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.spnBoxTemp3.TextMarginLeft = 6;
            this.spnBoxTemp3.TextMarginRight = 12;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label16.Location = new System.Drawing.Point(130, 5);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(28, 18);
            this.label16.Text = "T4";
            // 
            // spnBoxTemp4
            // 
            this.spnBoxTemp4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.spnBoxTemp4.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.spnBoxTemp4.FieldColor = System.Drawing.Color.White;
            this.spnBoxTemp4.FocusedBorderColor = System.Drawing.Color.Black;
            this.spnBoxTemp4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.spnBoxTemp4.InternalHeader = "";
            this.spnBoxTemp4.Location = new System.Drawing.Point(160, 2);
            this.spnBoxTemp4.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.spnBoxTemp4.Name = "spnBoxTemp4";
            this.spnBoxTemp4.NormalBorderColor = System.Drawing.Color.DimGray;
            this.spnBoxTemp4.Size = new System.Drawing.Size(92, 24);
            this.spnBoxTemp4.SpinColor = System.Drawing.Color.Yellow;
            this.spnBoxTemp4.TabIndex = 44;
            this.spnBoxTemp4.Text = "--";
            this.spnBoxTemp4.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.spnBoxTemp4.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.spnBoxTemp4.TextMarginLeft = 6;
            this.spnBoxTemp4.TextMarginRight = 12;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label17.Location = new System.Drawing.Point(130, 32);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(28, 18);
            this.label17.Text = "T5";
            // 
            // spnBoxTemp5
            // 
            this.spnBoxTemp5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.spnBoxTemp5.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.spnBoxTemp5.FieldColor = System.Drawing.Color.White;
            this.spnBoxTemp5.FocusedBorderColor = System.Drawing.Color.Black;
            this.spnBoxTemp5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.spnBoxTemp5.InternalHeader = "";
            this.spnBoxTemp5.Location = new System.Drawing.Point(160, 29);
            this.spnBoxTemp5.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.spnBoxTemp5.Name = "spnBoxTemp5";
            this.spnBoxTemp5.NormalBorderColor = System.Drawing.Color.DimGray;
            this.spnBoxTemp5.Size = new System.Drawing.Size(92, 24);
            this.spnBoxTemp5.SpinColor = System.Drawing.Color.Yellow;
            this.spnBoxTemp5.TabIndex = 45;
            this.spnBoxTemp5.Text = "--";
            this.spnBoxTemp5.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.spnBoxTemp5.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.spnBoxTemp5.TextMarginLeft = 6;
            this.spnBoxTemp5.TextMarginRight = 12;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label18.Location = new System.Drawing.Point(130, 59);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(28, 18);
            this.label18.Text = "T6";
            // 
            // spnBoxTemp6
            // 
            this.spnBoxTemp6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.spnBoxTemp6.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.spnBoxTemp6.FieldColor = System.Drawing.Color.White;
            this.spnBoxTemp6.FocusedBorderColor = System.Drawing.Color.Black;
            this.spnBoxTemp6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.spnBoxTemp6.InternalHeader = "";
            this.spnBoxTemp6.Location = new System.Drawing.Point(160, 56);
            this.spnBoxTemp6.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.spnBoxTemp6.Name = "spnBoxTemp6";
            this.spnBoxTemp6.NormalBorderColor = System.Drawing.Color.DimGray;
            this.spnBoxTemp6.Size = new System.Drawing.Size(92, 24);
            this.spnBoxTemp6.SpinColor = System.Drawing.Color.Yellow;
            this.spnBoxTemp6.TabIndex = 46;
            this.spnBoxTemp6.Text = "--";
            this.spnBoxTemp6.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.spnBoxTemp6.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.spnBoxTemp6.TextMarginLeft = 6;
            this.spnBoxTemp6.TextMarginRight = 12;
            // 
            // panel6
            // 
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel6.Controls.Add(this.tboxVoltTemp);
            this.panel6.Controls.Add(this.tboxCurrTemp);
            this.panel6.Controls.Add(this.tboxCapTemp);
            this.panel6.Controls.Add(this.tboxT2Mtemp);
            this.panel6.Controls.Add(this.tboxVCMtemp);
            this.panel6.Controls.Add(this.tboxResistance);
            this.panel6.Controls.Add(this.tboxDuty);
            this.panel6.Location = new System.Drawing.Point(2, 90);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(258, 110);
            // 
            // tboxVoltTemp
            // 
            this.tboxVoltTemp.BackColor = System.Drawing.Color.White;
            this.tboxVoltTemp.BorderColor = System.Drawing.Color.DimGray;
            this.tboxVoltTemp.BorderOn = true;
            this.tboxVoltTemp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxVoltTemp.ForeColor = System.Drawing.Color.Black;
            this.tboxVoltTemp.GradientEnabled = false;
            this.tboxVoltTemp.Location = new System.Drawing.Point(2, 2);
            this.tboxVoltTemp.Name = "tboxVoltTemp";
            this.tboxVoltTemp.Size = new System.Drawing.Size(124, 24);
            this.tboxVoltTemp.TabIndex = 47;
            this.tboxVoltTemp.Text = "U:";
            this.tboxVoltTemp.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxVoltTemp.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxVoltTemp.TextMarginLeft = 4;
            this.tboxVoltTemp.TextMarginRight = 0;
            // 
            // tboxCurrTemp
            // 
            this.tboxCurrTemp.BackColor = System.Drawing.Color.White;
            this.tboxCurrTemp.BorderColor = System.Drawing.Color.DimGray;
            this.tboxCurrTemp.BorderOn = true;
            this.tboxCurrTemp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxCurrTemp.ForeColor = System.Drawing.Color.Black;
            this.tboxCurrTemp.GradientEnabled = false;
            this.tboxCurrTemp.Location = new System.Drawing.Point(130, 2);
            this.tboxCurrTemp.Name = "tboxCurrTemp";
            this.tboxCurrTemp.Size = new System.Drawing.Size(124, 24);
            this.tboxCurrTemp.TabIndex = 48;
            this.tboxCurrTemp.Text = "I:";
            this.tboxCurrTemp.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxCurrTemp.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCurrTemp.TextMarginLeft = 4;
            this.tboxCurrTemp.TextMarginRight = 0;
            // 
            // tboxCapTemp
            // 
            this.tboxCapTemp.BackColor = System.Drawing.Color.White;
            this.tboxCapTemp.BorderColor = System.Drawing.Color.DimGray;
            this.tboxCapTemp.BorderOn = true;
            this.tboxCapTemp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxCapTemp.ForeColor = System.Drawing.Color.Black;
            this.tboxCapTemp.GradientEnabled = false;
            this.tboxCapTemp.Location = new System.Drawing.Point(2, 29);
            this.tboxCapTemp.Name = "tboxCapTemp";
            this.tboxCapTemp.Size = new System.Drawing.Size(124, 24);
            this.tboxCapTemp.TabIndex = 49;
            this.tboxCapTemp.Text = "P:";
            this.tboxCapTemp.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxCapTemp.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxCapTemp.TextMarginLeft = 4;
            this.tboxCapTemp.TextMarginRight = 0;
            // 
            // tboxT2Mtemp
            // 
            this.tboxT2Mtemp.BackColor = System.Drawing.Color.White;
            this.tboxT2Mtemp.BorderColor = System.Drawing.Color.DimGray;
            this.tboxT2Mtemp.BorderOn = true;
            this.tboxT2Mtemp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxT2Mtemp.ForeColor = System.Drawing.Color.Black;
            this.tboxT2Mtemp.GradientEnabled = false;
            this.tboxT2Mtemp.Location = new System.Drawing.Point(130, 29);
            this.tboxT2Mtemp.Name = "tboxT2Mtemp";
            this.tboxT2Mtemp.Size = new System.Drawing.Size(124, 24);
            this.tboxT2Mtemp.TabIndex = 50;
            this.tboxT2Mtemp.Text = "T2M:";
            this.tboxT2Mtemp.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxT2Mtemp.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxT2Mtemp.TextMarginLeft = 4;
            this.tboxT2Mtemp.TextMarginRight = 0;
            // 
            // tboxVCMtemp
            // 
            this.tboxVCMtemp.BackColor = System.Drawing.Color.White;
            this.tboxVCMtemp.BorderColor = System.Drawing.Color.DimGray;
            this.tboxVCMtemp.BorderOn = true;
            this.tboxVCMtemp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxVCMtemp.ForeColor = System.Drawing.Color.Black;
            this.tboxVCMtemp.GradientEnabled = false;
            this.tboxVCMtemp.Location = new System.Drawing.Point(2, 56);
            this.tboxVCMtemp.Name = "tboxVCMtemp";
            this.tboxVCMtemp.Size = new System.Drawing.Size(124, 24);
            this.tboxVCMtemp.TabIndex = 51;
            this.tboxVCMtemp.Text = "VCM:";
            this.tboxVCMtemp.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxVCMtemp.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxVCMtemp.TextMarginLeft = 4;
            this.tboxVCMtemp.TextMarginRight = 0;
            // 
            // tboxResistance
            // 
            this.tboxResistance.BackColor = System.Drawing.Color.White;
            this.tboxResistance.BorderColor = System.Drawing.Color.DimGray;
            this.tboxResistance.BorderOn = true;
            this.tboxResistance.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxResistance.ForeColor = System.Drawing.Color.Black;
            this.tboxResistance.GradientEnabled = false;
            this.tboxResistance.Location = new System.Drawing.Point(130, 56);
            this.tboxResistance.Name = "tboxResistance";
            this.tboxResistance.Size = new System.Drawing.Size(124, 24);
            this.tboxResistance.TabIndex = 52;
            this.tboxResistance.Text = "R:";
            this.tboxResistance.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxResistance.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxResistance.TextMarginLeft = 4;
            this.tboxResistance.TextMarginRight = 0;
            // 
            // tboxDuty
            // 
            this.tboxDuty.BackColor = System.Drawing.Color.White;
            this.tboxDuty.BorderColor = System.Drawing.Color.DimGray;
            this.tboxDuty.BorderOn = true;
            this.tboxDuty.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxDuty.ForeColor = System.Drawing.Color.Black;
            this.tboxDuty.GradientEnabled = false;
            this.tboxDuty.Location = new System.Drawing.Point(2, 83);
            this.tboxDuty.Name = "tboxDuty";
            this.tboxDuty.Size = new System.Drawing.Size(124, 24);
            this.tboxDuty.TabIndex = 53;
            this.tboxDuty.Text = "d:";
            this.tboxDuty.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
            this.tboxDuty.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxDuty.TextMarginLeft = 4;
            this.tboxDuty.TextMarginRight = 0;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel4.Controls.Add(this.lblVoltageMeasurement);
            this.panel4.Controls.Add(this.rbUSourceAuto);
            this.panel4.Controls.Add(this.rbUSourceInternal);
            this.panel4.Controls.Add(this.rbUSourceExternal);
            this.panel4.Location = new System.Drawing.Point(2, 204);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(258, 52);
            // 
            // lblVoltageMeasurement
            // 
            this.lblVoltageMeasurement.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.lblVoltageMeasurement.Location = new System.Drawing.Point(2, 2);
            this.lblVoltageMeasurement.Name = "lblVoltageMeasurement";
            this.lblVoltageMeasurement.Size = new System.Drawing.Size(250, 20);
            this.lblVoltageMeasurement.Text = "Voltage measurement";
            // 
            // rbUSourceAuto
            // 
            this.rbUSourceAuto.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.rbUSourceAuto.Location = new System.Drawing.Point(2, 26);
            this.rbUSourceAuto.Name = "rbUSourceAuto";
            this.rbUSourceAuto.Size = new System.Drawing.Size(80, 22);
            this.rbUSourceAuto.TabIndex = 54;
            this.rbUSourceAuto.Text = "Auto";
            // 
            // rbUSourceInternal
            // 
            this.rbUSourceInternal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.rbUSourceInternal.Location = new System.Drawing.Point(84, 26);
            this.rbUSourceInternal.Name = "rbUSourceInternal";
            this.rbUSourceInternal.Size = new System.Drawing.Size(84, 22);
            this.rbUSourceInternal.TabIndex = 55;
            this.rbUSourceInternal.Text = "Internal";
            // 
            // rbUSourceExternal
            // 
            this.rbUSourceExternal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.rbUSourceExternal.Location = new System.Drawing.Point(170, 26);
            this.rbUSourceExternal.Name = "rbUSourceExternal";
            this.rbUSourceExternal.Size = new System.Drawing.Size(86, 22);
            this.rbUSourceExternal.TabIndex = 56;
            this.rbUSourceExternal.Text = "External";
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel8.Controls.Add(this._spnDiscDbg);
            this.panel8.Controls.Add(this._btnResetT2M);
            this.panel8.Location = new System.Drawing.Point(2, 260);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(258, 30);
            // 
            // _spnDiscDbg
            // 
            this._spnDiscDbg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._spnDiscDbg.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._spnDiscDbg.FieldColor = System.Drawing.Color.White;
            this._spnDiscDbg.FocusedBorderColor = System.Drawing.Color.Black;
            this._spnDiscDbg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._spnDiscDbg.InternalHeader = "Debug flag";
            this._spnDiscDbg.Location = new System.Drawing.Point(2, 2);
            this._spnDiscDbg.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._spnDiscDbg.Name = "_spnDiscDbg";
            this._spnDiscDbg.NormalBorderColor = System.Drawing.Color.DimGray;
            this._spnDiscDbg.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._spnDiscDbg.Size = new System.Drawing.Size(92, 26);
            this._spnDiscDbg.SpinColor = System.Drawing.Color.Yellow;
            this._spnDiscDbg.TabIndex = 57;
            this._spnDiscDbg.Text = "0";
            this._spnDiscDbg.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._spnDiscDbg.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._spnDiscDbg.TextMarginLeft = 6;
            this._spnDiscDbg.TextMarginRight = 12;
            this._spnDiscDbg.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // _btnResetT2M
            // 
            this._btnResetT2M.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._btnResetT2M.Location = new System.Drawing.Point(100, 2);
            this._btnResetT2M.Name = "_btnResetT2M";
            this._btnResetT2M.Size = new System.Drawing.Size(154, 26);
            this._btnResetT2M.TabIndex = 58;
            this._btnResetT2M.Text = "Send dbg flag";
            this._btnResetT2M.Click += new System.EventHandler(this._btnResetT2M_Click);
            // 
            // _lblLicense
            // 
            this._lblLicense.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._lblLicense.Location = new System.Drawing.Point(4, 294);
            this._lblLicense.Name = "_lblLicense";
            this._lblLicense.Size = new System.Drawing.Size(254, 20);
            this._lblLicense.Text = "License";
            // 
            // _lblDiscLimits
            // 
            this._lblDiscLimits.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._lblDiscLimits.Location = new System.Drawing.Point(4, 316);
            this._lblDiscLimits.Name = "_lblDiscLimits";
            this._lblDiscLimits.Size = new System.Drawing.Size(254, 20);
            this._lblDiscLimits.Text = "Disc:";
            // 
            // chkboxBuzzer
            // 
            this.chkboxBuzzer.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.chkboxBuzzer.Location = new System.Drawing.Point(4, 338);
            this.chkboxBuzzer.Name = "chkboxBuzzer";
            this.chkboxBuzzer.Size = new System.Drawing.Size(254, 22);
            this.chkboxBuzzer.TabIndex = 59;
            this.chkboxBuzzer.Text = "Buzzer silent";
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel5.Controls.Add(this.trackBarFan);
            this.panel5.Controls.Add(this.chkboxFanControlMode);
            this.panel5.Controls.Add(this._btnFullSpeedFan);
            this.panel5.Controls.Add(this.label12);
            this.panel5.Controls.Add(this._lblMaxTacho);
            this.panel5.Controls.Add(this.label13);
            this.panel5.Controls.Add(this._lblMaxTachoFiltered);
            this.panel5.Location = new System.Drawing.Point(266, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(258, 104);
            // 
            // trackBarFan
            // 
            this.trackBarFan.Location = new System.Drawing.Point(2, 2);
            this.trackBarFan.Maximum = 100;
            this.trackBarFan.Name = "trackBarFan";
            this.trackBarFan.Size = new System.Drawing.Size(252, 45);
            this.trackBarFan.TabIndex = 60;
            this.trackBarFan.TickFrequency = 10;
            // 
            // chkboxFanControlMode
            // 
            this.chkboxFanControlMode.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.chkboxFanControlMode.Location = new System.Drawing.Point(2, 50);
            this.chkboxFanControlMode.Name = "chkboxFanControlMode";
            this.chkboxFanControlMode.Size = new System.Drawing.Size(124, 24);
            this.chkboxFanControlMode.TabIndex = 61;
            this.chkboxFanControlMode.Text = "Manual fan";
            // 
            // _btnFullSpeedFan
            // 
            this._btnFullSpeedFan.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._btnFullSpeedFan.Location = new System.Drawing.Point(130, 50);
            this._btnFullSpeedFan.Name = "_btnFullSpeedFan";
            this._btnFullSpeedFan.Size = new System.Drawing.Size(124, 24);
            this._btnFullSpeedFan.TabIndex = 62;
            this._btnFullSpeedFan.Text = "Fan 100%";
            this._btnFullSpeedFan.Click += new System.EventHandler(this._btnFullSpeedFan_Click);
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(2, 80);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(80, 18);
            this.label12.Text = "Tacho max";
            // 
            // _lblMaxTacho
            // 
            this._lblMaxTacho.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._lblMaxTacho.Location = new System.Drawing.Point(84, 80);
            this._lblMaxTacho.Name = "_lblMaxTacho";
            this._lblMaxTacho.Size = new System.Drawing.Size(44, 18);
            this._lblMaxTacho.Text = "0";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label13.Location = new System.Drawing.Point(130, 80);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(80, 18);
            this.label13.Text = "Tacho min";
            // 
            // _lblMaxTachoFiltered
            // 
            this._lblMaxTachoFiltered.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._lblMaxTachoFiltered.Location = new System.Drawing.Point(212, 80);
            this._lblMaxTachoFiltered.Name = "_lblMaxTachoFiltered";
            this._lblMaxTachoFiltered.Size = new System.Drawing.Size(42, 18);
            this._lblMaxTachoFiltered.Text = "0";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this._snbCntErr);
            this.panel2.Controls.Add(this._snbCntWarn);
            this.panel2.Controls.Add(this.label8);
            this.panel2.Controls.Add(this._snbErr100);
            this.panel2.Controls.Add(this._snbWarn100);
            this.panel2.Controls.Add(this.label11);
            this.panel2.Controls.Add(this._snbErr50);
            this.panel2.Controls.Add(this._snbWarn50);
            this.panel2.Controls.Add(this._btnApplyFanBlockedParams);
            this.panel2.Controls.Add(this._btnRecalibrateFan);
            this.panel2.Location = new System.Drawing.Point(266, 110);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(258, 142);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label3.Location = new System.Drawing.Point(2, 2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 18);
            this.label3.Text = "Fan blocked";
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(90, 22);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 18);
            this.label5.Text = "Error";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(172, 22);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 18);
            this.label6.Text = "Warning";
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(2, 43);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(84, 18);
            this.label7.Text = "Count";
            // 
            // _snbCntErr
            // 
            this._snbCntErr.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbCntErr.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbCntErr.FieldColor = System.Drawing.Color.White;
            this._snbCntErr.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbCntErr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbCntErr.InternalHeader = "Fan Count error";
            this._snbCntErr.Location = new System.Drawing.Point(90, 40);
            this._snbCntErr.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbCntErr.Name = "_snbCntErr";
            this._snbCntErr.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbCntErr.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbCntErr.Size = new System.Drawing.Size(80, 24);
            this._snbCntErr.SpinColor = System.Drawing.Color.Yellow;
            this._snbCntErr.TabIndex = 63;
            this._snbCntErr.Text = "0";
            this._snbCntErr.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbCntErr.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbCntErr.TextMarginLeft = 6;
            this._snbCntErr.TextMarginRight = 12;
            this._snbCntErr.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._snbCntErr.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // _snbCntWarn
            // 
            this._snbCntWarn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbCntWarn.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbCntWarn.FieldColor = System.Drawing.Color.White;
            this._snbCntWarn.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbCntWarn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbCntWarn.InternalHeader = "Fan Count warning";
            this._snbCntWarn.Location = new System.Drawing.Point(172, 40);
            this._snbCntWarn.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbCntWarn.Name = "_snbCntWarn";
            this._snbCntWarn.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbCntWarn.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbCntWarn.Size = new System.Drawing.Size(80, 24);
            this._snbCntWarn.SpinColor = System.Drawing.Color.Yellow;
            this._snbCntWarn.TabIndex = 64;
            this._snbCntWarn.Text = "0";
            this._snbCntWarn.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbCntWarn.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbCntWarn.TextMarginLeft = 6;
            this._snbCntWarn.TextMarginRight = 12;
            this._snbCntWarn.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._snbCntWarn.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label8.Location = new System.Drawing.Point(2, 69);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 18);
            this.label8.Text = "100%";
            // 
            // _snbErr100
            // 
            this._snbErr100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbErr100.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbErr100.FieldColor = System.Drawing.Color.White;
            this._snbErr100.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbErr100.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbErr100.InternalHeader = "Fan 100% error";
            this._snbErr100.Location = new System.Drawing.Point(90, 66);
            this._snbErr100.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbErr100.Name = "_snbErr100";
            this._snbErr100.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbErr100.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbErr100.Size = new System.Drawing.Size(80, 24);
            this._snbErr100.SpinColor = System.Drawing.Color.Yellow;
            this._snbErr100.TabIndex = 65;
            this._snbErr100.Text = "0";
            this._snbErr100.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbErr100.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbErr100.TextMarginLeft = 6;
            this._snbErr100.TextMarginRight = 12;
            this._snbErr100.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._snbErr100.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // _snbWarn100
            // 
            this._snbWarn100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbWarn100.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbWarn100.FieldColor = System.Drawing.Color.White;
            this._snbWarn100.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbWarn100.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbWarn100.InternalHeader = "Fan 100% warning";
            this._snbWarn100.Location = new System.Drawing.Point(172, 66);
            this._snbWarn100.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbWarn100.Name = "_snbWarn100";
            this._snbWarn100.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbWarn100.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbWarn100.Size = new System.Drawing.Size(80, 24);
            this._snbWarn100.SpinColor = System.Drawing.Color.Yellow;
            this._snbWarn100.TabIndex = 66;
            this._snbWarn100.Text = "0";
            this._snbWarn100.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbWarn100.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbWarn100.TextMarginLeft = 6;
            this._snbWarn100.TextMarginRight = 12;
            this._snbWarn100.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._snbWarn100.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label11.Location = new System.Drawing.Point(2, 95);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 18);
            this.label11.Text = "50%";
            // 
            // _snbErr50
            // 
            this._snbErr50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbErr50.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbErr50.FieldColor = System.Drawing.Color.White;
            this._snbErr50.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbErr50.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbErr50.InternalHeader = "Fan 50% error";
            this._snbErr50.Location = new System.Drawing.Point(90, 92);
            this._snbErr50.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbErr50.Name = "_snbErr50";
            this._snbErr50.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbErr50.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbErr50.Size = new System.Drawing.Size(80, 24);
            this._snbErr50.SpinColor = System.Drawing.Color.Yellow;
            this._snbErr50.TabIndex = 67;
            this._snbErr50.Text = "0";
            this._snbErr50.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbErr50.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbErr50.TextMarginLeft = 6;
            this._snbErr50.TextMarginRight = 12;
            this._snbErr50.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._snbErr50.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // _snbWarn50
            // 
            this._snbWarn50.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbWarn50.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbWarn50.FieldColor = System.Drawing.Color.White;
            this._snbWarn50.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbWarn50.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbWarn50.InternalHeader = "Fan 50% warning";
            this._snbWarn50.Location = new System.Drawing.Point(172, 92);
            this._snbWarn50.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbWarn50.Name = "_snbWarn50";
            this._snbWarn50.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbWarn50.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbWarn50.Size = new System.Drawing.Size(80, 24);
            this._snbWarn50.SpinColor = System.Drawing.Color.Yellow;
            this._snbWarn50.TabIndex = 68;
            this._snbWarn50.Text = "0";
            this._snbWarn50.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbWarn50.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbWarn50.TextMarginLeft = 6;
            this._snbWarn50.TextMarginRight = 12;
            this._snbWarn50.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this._snbWarn50.ValueMin = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // _btnApplyFanBlockedParams
            // 
            this._btnApplyFanBlockedParams.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._btnApplyFanBlockedParams.Location = new System.Drawing.Point(2, 116);
            this._btnApplyFanBlockedParams.Name = "_btnApplyFanBlockedParams";
            this._btnApplyFanBlockedParams.Size = new System.Drawing.Size(122, 24);
            this._btnApplyFanBlockedParams.TabIndex = 69;
            this._btnApplyFanBlockedParams.Text = "Apply";
            this._btnApplyFanBlockedParams.Click += new System.EventHandler(this._btnApplyFanBlockedParams_Click);
            // 
            // _btnRecalibrateFan
            // 
            this._btnRecalibrateFan.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._btnRecalibrateFan.Location = new System.Drawing.Point(128, 116);
            this._btnRecalibrateFan.Name = "_btnRecalibrateFan";
            this._btnRecalibrateFan.Size = new System.Drawing.Size(126, 24);
            this._btnRecalibrateFan.TabIndex = 70;
            this._btnRecalibrateFan.Text = "Recalibrate fan";
            this._btnRecalibrateFan.Click += new System.EventHandler(this._btnRecalibrateFan_Click);
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel7.Controls.Add(this.label15);
            this.panel7.Controls.Add(this._snbTempWarn);
            this.panel7.Controls.Add(this.label19);
            this.panel7.Controls.Add(this._snbTempStop);
            this.panel7.Controls.Add(this.label20);
            this.panel7.Controls.Add(this._snbTempFreq);
            this.panel7.Controls.Add(this._btnApplyTemp);
            this.panel7.Location = new System.Drawing.Point(266, 256);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(258, 84);
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label15.Location = new System.Drawing.Point(2, 5);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(86, 18);
            this.label15.Text = "Temp warning";
            // 
            // _snbTempWarn
            // 
            this._snbTempWarn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbTempWarn.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbTempWarn.FieldColor = System.Drawing.Color.White;
            this._snbTempWarn.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbTempWarn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbTempWarn.InternalHeader = "Temp warning";
            this._snbTempWarn.Location = new System.Drawing.Point(90, 2);
            this._snbTempWarn.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbTempWarn.Name = "_snbTempWarn";
            this._snbTempWarn.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbTempWarn.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbTempWarn.Size = new System.Drawing.Size(80, 24);
            this._snbTempWarn.SpinColor = System.Drawing.Color.Yellow;
            this._snbTempWarn.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._snbTempWarn.TabIndex = 71;
            this._snbTempWarn.Text = "0.0";
            this._snbTempWarn.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbTempWarn.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbTempWarn.TextMarginLeft = 6;
            this._snbTempWarn.TextMarginRight = 12;
            this._snbTempWarn.ValueMax = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label19.Location = new System.Drawing.Point(2, 32);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(86, 18);
            this.label19.Text = "Temp stop";
            // 
            // _snbTempStop
            // 
            this._snbTempStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbTempStop.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbTempStop.FieldColor = System.Drawing.Color.White;
            this._snbTempStop.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbTempStop.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbTempStop.InternalHeader = "Temp stop";
            this._snbTempStop.Location = new System.Drawing.Point(90, 29);
            this._snbTempStop.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbTempStop.Name = "_snbTempStop";
            this._snbTempStop.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbTempStop.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbTempStop.Size = new System.Drawing.Size(80, 24);
            this._snbTempStop.SpinColor = System.Drawing.Color.Yellow;
            this._snbTempStop.StepValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this._snbTempStop.TabIndex = 72;
            this._snbTempStop.Text = "0.0";
            this._snbTempStop.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbTempStop.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbTempStop.TextMarginLeft = 6;
            this._snbTempStop.TextMarginRight = 12;
            this._snbTempStop.ValueMax = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label20.Location = new System.Drawing.Point(2, 59);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(86, 18);
            this.label20.Text = "Temp freq";
            // 
            // _snbTempFreq
            // 
            this._snbTempFreq.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this._snbTempFreq.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this._snbTempFreq.FieldColor = System.Drawing.Color.White;
            this._snbTempFreq.FocusedBorderColor = System.Drawing.Color.Black;
            this._snbTempFreq.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._snbTempFreq.InternalHeader = "Temp freq";
            this._snbTempFreq.Location = new System.Drawing.Point(90, 56);
            this._snbTempFreq.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this._snbTempFreq.Name = "_snbTempFreq";
            this._snbTempFreq.NormalBorderColor = System.Drawing.Color.DimGray;
            this._snbTempFreq.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this._snbTempFreq.Size = new System.Drawing.Size(80, 24);
            this._snbTempFreq.SpinColor = System.Drawing.Color.Yellow;
            this._snbTempFreq.TabIndex = 73;
            this._snbTempFreq.Text = "0";
            this._snbTempFreq.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this._snbTempFreq.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this._snbTempFreq.TextMarginLeft = 6;
            this._snbTempFreq.TextMarginRight = 12;
            this._snbTempFreq.ValueMax = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            // 
            // _btnApplyTemp
            // 
            this._btnApplyTemp.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this._btnApplyTemp.Location = new System.Drawing.Point(176, 56);
            this._btnApplyTemp.Name = "_btnApplyTemp";
            this._btnApplyTemp.Size = new System.Drawing.Size(78, 24);
            this._btnApplyTemp.TabIndex = 74;
            this._btnApplyTemp.Text = "Apply";
            this._btnApplyTemp.Click += new System.EventHandler(this._btnApplyTemp_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.panel1.Controls.Add(this.lblWatchdog);
            this.panel1.Controls.Add(this.lblHeartbeatInterval);
            this.panel1.Controls.Add(this.tboxHeartbeatInterval);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lblHeartBeatTimeOut);
            this.panel1.Controls.Add(this.tboxHeartBeatTimeOutValue);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.cboxHBOnlyWhenDischarging);
            this.panel1.Controls.Add(this.btnApplyHeartBeatTimeOut);
            this.panel1.Controls.Add(this.btnLockGUI);
            this.panel1.Location = new System.Drawing.Point(530, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(258, 134);
            // 
            // lblWatchdog
            // 
            this.lblWatchdog.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.lblWatchdog.Location = new System.Drawing.Point(2, 2);
            this.lblWatchdog.Name = "lblWatchdog";
            this.lblWatchdog.Size = new System.Drawing.Size(250, 18);
            this.lblWatchdog.Text = "Watchdog";
            // 
            // lblHeartbeatInterval
            // 
            this.lblHeartbeatInterval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.lblHeartbeatInterval.Location = new System.Drawing.Point(2, 25);
            this.lblHeartbeatInterval.Name = "lblHeartbeatInterval";
            this.lblHeartbeatInterval.Size = new System.Drawing.Size(118, 18);
            this.lblHeartbeatInterval.Text = "HB interval";
            // 
            // tboxHeartbeatInterval
            // 
            this.tboxHeartbeatInterval.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxHeartbeatInterval.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxHeartbeatInterval.FieldColor = System.Drawing.Color.White;
            this.tboxHeartbeatInterval.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxHeartbeatInterval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxHeartbeatInterval.InternalHeader = "Heartbeat interval (ms)";
            this.tboxHeartbeatInterval.Location = new System.Drawing.Point(122, 22);
            this.tboxHeartbeatInterval.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxHeartbeatInterval.Name = "tboxHeartbeatInterval";
            this.tboxHeartbeatInterval.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxHeartbeatInterval.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxHeartbeatInterval.Size = new System.Drawing.Size(90, 24);
            this.tboxHeartbeatInterval.SpinColor = System.Drawing.Color.Yellow;
            this.tboxHeartbeatInterval.TabIndex = 75;
            this.tboxHeartbeatInterval.Text = "0";
            this.tboxHeartbeatInterval.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxHeartbeatInterval.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxHeartbeatInterval.TextMarginLeft = 6;
            this.tboxHeartbeatInterval.TextMarginRight = 12;
            this.tboxHeartbeatInterval.ValueMax = new decimal(new int[] {
            60000,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(216, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 18);
            this.label1.Text = "ms";
            // 
            // lblHeartBeatTimeOut
            // 
            this.lblHeartBeatTimeOut.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.lblHeartBeatTimeOut.Location = new System.Drawing.Point(2, 51);
            this.lblHeartBeatTimeOut.Name = "lblHeartBeatTimeOut";
            this.lblHeartBeatTimeOut.Size = new System.Drawing.Size(118, 18);
            this.lblHeartBeatTimeOut.Text = "HB timeout";
            // 
            // tboxHeartBeatTimeOutValue
            // 
            this.tboxHeartBeatTimeOutValue.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.tboxHeartBeatTimeOutValue.CurrentValueFormat = SmartDeviceGUI.Controls.SpinNumericBox.ValueFormat.numeric;
            this.tboxHeartBeatTimeOutValue.FieldColor = System.Drawing.Color.White;
            this.tboxHeartBeatTimeOutValue.FocusedBorderColor = System.Drawing.Color.Black;
            this.tboxHeartBeatTimeOutValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.tboxHeartBeatTimeOutValue.InternalHeader = "Heartbeat timeout (s)";
            this.tboxHeartBeatTimeOutValue.Location = new System.Drawing.Point(122, 48);
            this.tboxHeartBeatTimeOutValue.MouseDownColor = System.Drawing.Color.WhiteSmoke;
            this.tboxHeartBeatTimeOutValue.Name = "tboxHeartBeatTimeOutValue";
            this.tboxHeartBeatTimeOutValue.NormalBorderColor = System.Drawing.Color.DimGray;
            this.tboxHeartBeatTimeOutValue.OnClickMode = SmartDeviceGUI.Controls.SpinNumericBox.ClickMode.NumKeyPad;
            this.tboxHeartBeatTimeOutValue.Size = new System.Drawing.Size(90, 24);
            this.tboxHeartBeatTimeOutValue.SpinColor = System.Drawing.Color.Yellow;
            this.tboxHeartBeatTimeOutValue.TabIndex = 76;
            this.tboxHeartBeatTimeOutValue.Text = "10";
            this.tboxHeartBeatTimeOutValue.TextAlignHorizontal = System.Drawing.StringAlignment.Far;
            this.tboxHeartBeatTimeOutValue.TextAlignVertical = System.Drawing.StringAlignment.Center;
            this.tboxHeartBeatTimeOutValue.TextMarginLeft = 6;
            this.tboxHeartBeatTimeOutValue.TextMarginRight = 12;
            this.tboxHeartBeatTimeOutValue.ValueMax = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(216, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 18);
            this.label2.Text = "s";
            // 
            // cboxHBOnlyWhenDischarging
            // 
            this.cboxHBOnlyWhenDischarging.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.cboxHBOnlyWhenDischarging.Location = new System.Drawing.Point(2, 76);
            this.cboxHBOnlyWhenDischarging.Name = "cboxHBOnlyWhenDischarging";
            this.cboxHBOnlyWhenDischarging.Size = new System.Drawing.Size(250, 24);
            this.cboxHBOnlyWhenDischarging.TabIndex = 77;
            this.cboxHBOnlyWhenDischarging.Text = "Only when discharging";
            this.cboxHBOnlyWhenDischarging.CheckStateChanged += new System.EventHandler(this.cboxHBOnlyWhenDischarging_CheckStateChanged);
            // 
            // btnApplyHeartBeatTimeOut
            // 
            this.btnApplyHeartBeatTimeOut.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnApplyHeartBeatTimeOut.Location = new System.Drawing.Point(2, 104);
            this.btnApplyHeartBeatTimeOut.Name = "btnApplyHeartBeatTimeOut";
            this.btnApplyHeartBeatTimeOut.Size = new System.Drawing.Size(122, 26);
            this.btnApplyHeartBeatTimeOut.TabIndex = 78;
            this.btnApplyHeartBeatTimeOut.Text = "Apply";
            this.btnApplyHeartBeatTimeOut.Click += new System.EventHandler(this.BtnHBApplySettingsClick);
            // 
            // btnLockGUI
            // 
            this.btnLockGUI.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnLockGUI.Location = new System.Drawing.Point(128, 104);
            this.btnLockGUI.Name = "btnLockGUI";
            this.btnLockGUI.Size = new System.Drawing.Size(126, 26);
            this.btnLockGUI.TabIndex = 79;
            this.btnLockGUI.Text = "Start HB Timer";
            this.btnLockGUI.Click += new System.EventHandler(this.BtnStartStopHBTimerClick);
            // 
            // btnCopy2Usb
            // 
            this.btnCopy2Usb.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnCopy2Usb.Location = new System.Drawing.Point(530, 140);
            this.btnCopy2Usb.Name = "btnCopy2Usb";
            this.btnCopy2Usb.Size = new System.Drawing.Size(127, 26);
            this.btnCopy2Usb.TabIndex = 80;
            this.btnCopy2Usb.Text = "Copy logs to USB";
            this.btnCopy2Usb.Click += new System.EventHandler(this.btnCopy2Usb_Click);
            // 
            // btnRemote
            // 
            this.btnRemote.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnRemote.Location = new System.Drawing.Point(661, 140);
            this.btnRemote.Name = "btnRemote";
            this.btnRemote.Size = new System.Drawing.Size(127, 26);
            this.btnRemote.TabIndex = 81;
            this.btnRemote.Text = "Remote";
            this.btnRemote.Click += new System.EventHandler(this.btnRemote_Click);
            // 
            // btnExplorer
            // 
            this.btnExplorer.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnExplorer.Location = new System.Drawing.Point(530, 170);
            this.btnExplorer.Name = "btnExplorer";
            this.btnExplorer.Size = new System.Drawing.Size(127, 26);
            this.btnExplorer.TabIndex = 82;
            this.btnExplorer.Text = "Explorer";
            this.btnExplorer.Click += new System.EventHandler(this.btnExplorer_Click);
            // 
            // btnCalib
            // 
            this.btnCalib.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnCalib.Location = new System.Drawing.Point(661, 170);
            this.btnCalib.Name = "btnCalib";
            this.btnCalib.Size = new System.Drawing.Size(127, 26);
            this.btnCalib.TabIndex = 83;
            this.btnCalib.Text = "Calibration";
            this.btnCalib.Click += new System.EventHandler(this.btnCalib_Click);
            // 
            // btnP2Exit
            // 
            this.btnP2Exit.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular);
            this.btnP2Exit.Location = new System.Drawing.Point(661, 200);
            this.btnP2Exit.Name = "btnP2Exit";
            this.btnP2Exit.Size = new System.Drawing.Size(127, 26);
            this.btnP2Exit.TabIndex = 84;
            this.btnP2Exit.Text = "Exit";
            this.btnP2Exit.Click += new System.EventHandler(this.P2ExitClick);
            // 
            // _tbxActiveCtrl
            // 
            this._tbxActiveCtrl.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this._tbxActiveCtrl.Location = new System.Drawing.Point(530, 230);
            this._tbxActiveCtrl.Multiline = true;
            this._tbxActiveCtrl.Name = "_tbxActiveCtrl";
            this._tbxActiveCtrl.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this._tbxActiveCtrl.Size = new System.Drawing.Size(258, 130);
            this._tbxActiveCtrl.TabIndex = 85;
            this._tbxActiveCtrl.GotFocus += new System.EventHandler(this._tbxActiveCtrl_GotFocus);
            this._tbxActiveCtrl.LostFocus += new System.EventHandler(this._tbxActiveCtrl_LostFocus);
            // 
            // TestTimerDisp
            // 
            this.TestTimerDisp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.TestTimerDisp.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.TestTimerDisp.Clickable = false;
            this.TestTimerDisp.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.TestTimerDisp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.TestTimerDisp.GradientEnabled = true;
            this.TestTimerDisp.Location = new System.Drawing.Point(626, 416);
            this.TestTimerDisp.Name = "TestTimerDisp";
            this.TestTimerDisp.Size = new System.Drawing.Size(84, 64);
            this.TestTimerDisp.TabIndex = 2;
            this.TestTimerDisp.Text = "";
            this.TestTimerDisp.Visible = false;
            // 
            // PauseTimerDisp
            // 
            this.PauseTimerDisp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.PauseTimerDisp.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.PauseTimerDisp.Clickable = false;
            this.PauseTimerDisp.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.PauseTimerDisp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.PauseTimerDisp.GradientEnabled = true;
            this.PauseTimerDisp.Location = new System.Drawing.Point(713, 416);
            this.PauseTimerDisp.Name = "PauseTimerDisp";
            this.PauseTimerDisp.Size = new System.Drawing.Size(84, 64);
            this.PauseTimerDisp.TabIndex = 3;
            this.PauseTimerDisp.Text = "";
            this.PauseTimerDisp.Visible = false;
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnCreateNew.Checked = false;
            this.btnCreateNew.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnCreateNew.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnCreateNew.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnCreateNew.ImageName = "Blank_84x64";
            this.btnCreateNew.Location = new System.Drawing.Point(2, 416);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(84, 64);
            this.btnCreateNew.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnCreateNew.TabIndex = 4;
            this.btnCreateNew.Text = "New test";
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // btnStart
            // 
            this.btnStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnStart.Checked = false;
            this.btnStart.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnStart.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnStart.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnStart.ImageName = "Blank_84x64";
            this.btnStart.Location = new System.Drawing.Point(89, 416);
            this.btnStart.Name = "btnStart";
            this.btnStart.Size = new System.Drawing.Size(84, 64);
            this.btnStart.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnStart.TabIndex = 5;
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.bntStart_Click);
            // 
            // btnPause
            // 
            this.btnPause.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnPause.Checked = false;
            this.btnPause.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnPause.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnPause.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnPause.ImageName = "Blank_84x64";
            this.btnPause.Location = new System.Drawing.Point(176, 416);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(84, 64);
            this.btnPause.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnPause.TabIndex = 6;
            this.btnPause.Text = "Pause";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnStop
            // 
            this.btnStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnStop.Checked = false;
            this.btnStop.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnStop.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.btnStop.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnStop.ImageName = "Blank_84x64";
            this.btnStop.Location = new System.Drawing.Point(263, 416);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(84, 64);
            this.btnStop.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnStop.TabIndex = 7;
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // statusDisplayCtrl
            // 
            this.statusDisplayCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.statusDisplayCtrl.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
            this.statusDisplayCtrl.Clickable = true;
            this.statusDisplayCtrl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.statusDisplayCtrl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.statusDisplayCtrl.GradientEnabled = true;
            this.statusDisplayCtrl.Location = new System.Drawing.Point(351, 416);
            this.statusDisplayCtrl.Name = "statusDisplayCtrl";
            this.statusDisplayCtrl.Size = new System.Drawing.Size(140, 64);
            this.statusDisplayCtrl.TabIndex = 8;
            this.statusDisplayCtrl.Text = "";
            this.statusDisplayCtrl.Click += new System.EventHandler(this.statusDisplayCtrlClick);
            this.statusDisplayCtrl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.statusDisplayCtrl_KeyDown);
            this.statusDisplayCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.statusDisplayCtrl_MouseDown);
            this.statusDisplayCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.statusDisplayCtrl_MouseUp);
            // 
            // buzzerControl
            // 
            this.buzzerControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.buzzerControl.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.buzzerControl.Location = new System.Drawing.Point(494, 416);
            this.buzzerControl.Name = "buzzerControl";
            this.buzzerControl.Size = new System.Drawing.Size(30, 30);
            this.buzzerControl.TabIndex = 9;
            this.buzzerControl.Click += new System.EventHandler(this.buzzerControl_Click);
            // 
            // pboxShunt
            // 
            this.pboxShunt.Location = new System.Drawing.Point(494, 450);
            this.pboxShunt.Name = "pboxShunt";
            this.pboxShunt.Size = new System.Drawing.Size(30, 30);
            // 
            // voltageDisplayCtrl
            // 
            this.voltageDisplayCtrl.BackColor = System.Drawing.Color.White;
            this.voltageDisplayCtrl.BackColorGrad = System.Drawing.Color.WhiteSmoke;
            this.voltageDisplayCtrl.Clickable = false;
            this.voltageDisplayCtrl.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.voltageDisplayCtrl.ForeColor = System.Drawing.Color.Black;
            this.voltageDisplayCtrl.GradientEnabled = true;
            this.voltageDisplayCtrl.Location = new System.Drawing.Point(527, 416);
            this.voltageDisplayCtrl.Name = "voltageDisplayCtrl";
            this.voltageDisplayCtrl.Size = new System.Drawing.Size(96, 64);
            this.voltageDisplayCtrl.TabIndex = 10;
            this.voltageDisplayCtrl.Text = "";
            // 
            // btnTestManager
            // 
            this.btnTestManager.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnTestManager.Checked = false;
            this.btnTestManager.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnTestManager.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnTestManager.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnTestManager.ImageName = "Blank_84x64";
            this.btnTestManager.Location = new System.Drawing.Point(626, 416);
            this.btnTestManager.Name = "btnTestManager";
            this.btnTestManager.Size = new System.Drawing.Size(84, 64);
            this.btnTestManager.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnTestManager.TabIndex = 11;
            this.btnTestManager.Text = "Test manager";
            this.btnTestManager.Click += new System.EventHandler(this.BtnOpenTestManagerClick);
            // 
            // btnSysSettings
            // 
            this.btnSysSettings.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
            this.btnSysSettings.Checked = false;
            this.btnSysSettings.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnSysSettings.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
            this.btnSysSettings.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSysSettings.ImageName = "Blank_84x64";
            this.btnSysSettings.Location = new System.Drawing.Point(713, 416);
            this.btnSysSettings.Name = "btnSysSettings";
            this.btnSysSettings.Size = new System.Drawing.Size(84, 64);
            this.btnSysSettings.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
            this.btnSysSettings.TabIndex = 12;
            this.btnSysSettings.Text = "System settings";
            this.btnSysSettings.Click += new System.EventHandler(this.btnSysSettings_Click);
            // 
            // tboxBtnApplyHBTimeOut
            // 
            this.tboxBtnApplyHBTimeOut.Name = "tboxBtnApplyHBTimeOut";
            // 
            // tboxHBTimeoutVal
            // 
            this.tboxHBTimeoutVal.Name = "tboxHBTimeoutVal";
            // 
            // tboxHBTimeOutValue
            // 
            this.tboxHBTimeOutValue.Name = "tboxHBTimeOutValue";
            // 
            // tboxHBValue
            // 
            this.tboxHBValue.Name = "tboxHBValue";
            // 
            // spinNumericBox1
            // 
            this.spinNumericBox1.Name = "spinNumericBox1";
            // 
            // label4
            // 
            this.label4.Name = "label4";
            // 
            // label23
            // 
            this.label23.Name = "label23";
            // 
            // spinNumericBox2
            // 
            this.spinNumericBox2.Name = "spinNumericBox2";
            // 
            // label24
            // 
            this.label24.Name = "label24";
            // 
            // label25
            // 
            this.label25.Name = "label25";
            // 
            // spinNumericBox3
            // 
            this.spinNumericBox3.Name = "spinNumericBox3";
            // 
            // label26
            // 
            this.label26.Name = "label26";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Name = "pictureBox1";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Name = "pictureBox2";
            // 
            // label27
            // 
            this.label27.Name = "label27";
            // 
            // spinNumericBox4
            // 
            this.spinNumericBox4.Name = "spinNumericBox4";
            // 
            // imageButton1
            // 
            this.imageButton1.Name = "imageButton1";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Name = "pictureBox3";
            // 
            // imageButton2
            // 
            this.imageButton2.Name = "imageButton2";
            // 
            // activationBox1
            // 
            this.activationBox1.Name = "activationBox1";
            // 
            // activationBox2
            // 
            this.activationBox2.Name = "activationBox2";
            // 
            // activationBox3
            // 
            this.activationBox3.Name = "activationBox3";
            // 
            // activationBox4
            // 
            this.activationBox4.Name = "activationBox4";
            // 
            // activationBox5
            // 
            this.activationBox5.Name = "activationBox5";
            // 
            // activationBox6
            // 
            this.activationBox6.Name = "activationBox6";
            // 
            // activationBox7
            // 
            this.activationBox7.Name = "activationBox7";
            // 
            // activationBox8
            // 
            this.activationBox8.Name = "activationBox8";
            // 
            // label28
            // 
            this.label28.Name = "label28";
            // 
            // imageButton3
            // 
            this.imageButton3.Name = "imageButton3";
            // 
            // spinNumericBox5
            // 
            this.spinNumericBox5.Name = "spinNumericBox5";
            // 
            // spinNumericBox6
            // 
            this.spinNumericBox6.Name = "spinNumericBox6";
            // 
            // label29
            // 
            this.label29.Name = "label29";
            // 
            // label30
            // 
            this.label30.Name = "label30";
            // 
            // label31
            // 
            this.label31.Name = "label31";
            // 
            // label32
            // 
            this.label32.Name = "label32";
            // 
            // label33
            // 
            this.label33.Name = "label33";
            // 
            // spinNumericBox7
            // 
            this.spinNumericBox7.Name = "spinNumericBox7";
            // 
            // spinNumericBox8
            // 
            this.spinNumericBox8.Name = "spinNumericBox8";
            // 
            // spinNumericBox9
            // 
            this.spinNumericBox9.Name = "spinNumericBox9";
            // 
            // spinNumericBox10
            // 
            this.spinNumericBox10.Name = "spinNumericBox10";
            // 
            // spinNumericBox11
            // 
            this.spinNumericBox11.Name = "spinNumericBox11";
            // 
            // spinNumericBox12
            // 
            this.spinNumericBox12.Name = "spinNumericBox12";
            // 
            // spinNumericBox13
            // 
            this.spinNumericBox13.Name = "spinNumericBox13";
            // 
            // label34
            // 
            this.label34.Name = "label34";
            // 
            // spinNumericBox14
            // 
            this.spinNumericBox14.Name = "spinNumericBox14";
            // 
            // label35
            // 
            this.label35.Name = "label35";
            // 
            // label36
            // 
            this.label36.Name = "label36";
            // 
            // spinNumericBox15
            // 
            this.spinNumericBox15.Name = "spinNumericBox15";
            // 
            // label37
            // 
            this.label37.Name = "label37";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Name = "pictureBox4";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Name = "pictureBox5";
            // 
            // label38
            // 
            this.label38.Name = "label38";
            // 
            // spinNumericBox16
            // 
            this.spinNumericBox16.Name = "spinNumericBox16";
            // 
            // imageButton4
            // 
            this.imageButton4.Name = "imageButton4";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Name = "pictureBox6";
            // 
            // imageButton5
            // 
            this.imageButton5.Name = "imageButton5";
            // 
            // activationBox9
            // 
            this.activationBox9.Name = "activationBox9";
            // 
            // activationBox10
            // 
            this.activationBox10.Name = "activationBox10";
            // 
            // activationBox11
            // 
            this.activationBox11.Name = "activationBox11";
            // 
            // activationBox12
            // 
            this.activationBox12.Name = "activationBox12";
            // 
            // activationBox13
            // 
            this.activationBox13.Name = "activationBox13";
            // 
            // activationBox14
            // 
            this.activationBox14.Name = "activationBox14";
            // 
            // activationBox15
            // 
            this.activationBox15.Name = "activationBox15";
            // 
            // activationBox16
            // 
            this.activationBox16.Name = "activationBox16";
            // 
            // label39
            // 
            this.label39.Name = "label39";
            // 
            // imageButton6
            // 
            this.imageButton6.Name = "imageButton6";
            // 
            // spinNumericBox17
            // 
            this.spinNumericBox17.Name = "spinNumericBox17";
            // 
            // spinNumericBox18
            // 
            this.spinNumericBox18.Name = "spinNumericBox18";
            // 
            // label40
            // 
            this.label40.Name = "label40";
            // 
            // label41
            // 
            this.label41.Name = "label41";
            // 
            // label42
            // 
            this.label42.Name = "label42";
            // 
            // label43
            // 
            this.label43.Name = "label43";
            // 
            // label44
            // 
            this.label44.Name = "label44";
            // 
            // spinNumericBox19
            // 
            this.spinNumericBox19.Name = "spinNumericBox19";
            // 
            // spinNumericBox20
            // 
            this.spinNumericBox20.Name = "spinNumericBox20";
            // 
            // spinNumericBox21
            // 
            this.spinNumericBox21.Name = "spinNumericBox21";
            // 
            // spinNumericBox22
            // 
            this.spinNumericBox22.Name = "spinNumericBox22";
            // 
            // spinNumericBox23
            // 
            this.spinNumericBox23.Name = "spinNumericBox23";
            // 
            // spinNumericBox24
            // 
            this.spinNumericBox24.Name = "spinNumericBox24";
            // 
            // spinNumericBox25
            // 
            this.spinNumericBox25.Name = "spinNumericBox25";
            // 
            // _tmrActiveCtrl
            // 
            this._tmrActiveCtrl.Enabled = true;
            this._tmrActiveCtrl.Interval = 1000;
            this._tmrActiveCtrl.Tick += new System.EventHandler(this._tmrActiveCtrl_Tick);
            // 
            // FormBatteryView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.TestTimerDisp);
            this.Controls.Add(this.PauseTimerDisp);
            this.Controls.Add(this.btnCreateNew);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.statusDisplayCtrl);
            this.Controls.Add(this.buzzerControl);
            this.Controls.Add(this.pboxShunt);
            this.Controls.Add(this.voltageDisplayCtrl);
            this.Controls.Add(this.btnTestManager);
            this.Controls.Add(this.btnSysSettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBatteryView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormBatteryView";
            this.Load += new System.EventHandler(this.FormBatteryTestLoad);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormBatteryTest_Closing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBatteryView_KeyDown);
            this.Resize += new System.EventHandler(this.FormBatteryView_Resize);
            this.panel1.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.PanelPrototype2.ResumeLayout(false);
            this.tabFactory.ResumeLayout(false);
            this.tabCellPage.ResumeLayout(false);
            this.tabBattery.ResumeLayout(false);
            this.tabResult.ResumeLayout(false);
            this.tabGraph.ResumeLayout(false);
            this.tabTestSettings.ResumeLayout(false);
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}

/*
 * A modal Windows Forms dialog that lets the user pick four integer settings with track bars: an
 * interval in ms, a time in minutes, a knob-event percentage and seconds between simulator events.
 * Each slider's ValueChanged handler rewrites its label to show the current value. Callers use the
 * static Get, which copies the values into its ref arguments only when the user confirms with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SmartDevice
{
    public class GetIntervalAndTime : Form
    {
        /// <summary>
        /// These four fields are filled only by the OK handler, and Get reads them after the dialog
        /// closes.
        /// </summary>
        public int Interval;
        public int Time;
        public int Knob;
        public int ProvokeSim;
        private System.ComponentModel.IContainer components;
        private MainMenu mainMenu1;
        private TrackBar _tbInterval;
        private Label _lblInterval;
        private Label _lblTime;
        private TrackBar _tbTime;
        private Button _btnOk;
        private Button _btnCancel;
        private TrackBar _tbKnobPercentage;
        private Label _lblKnob;
        private Label _lblSimEvents;
        private TrackBar _tbSimulatorEvents;

        public GetIntervalAndTime()
        {
            InitializeComponent();
            // InitializeComponent sets each default Value before attaching its ValueChanged
            // handler, so the captions are written here once, giving for example "Interval (200
            // ms)".
            _lblInterval.Text = "Interval (" + _tbInterval.Value.ToString() + " ms)";
            _lblTime.Text = "Time (" + _tbTime.Value.ToString() + " minutes)";
            _lblKnob.Text = "Percentage knob events " + _tbKnobPercentage.Value + "%";
            _lblSimEvents.Text = "Time between simulator events is " + _tbSimulatorEvents.Value + "s";
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            Interval = _tbInterval.Value;
            Time = _tbTime.Value;
            Knob = _tbKnobPercentage.Value;
            ProvokeSim = _tbSimulatorEvents.Value;
            // DialogResult is set before Close so that Get sees OK once ShowDialog returns.
            DialogResult = DialogResult.OK;
            Close();
        }

        public static DialogResult Get(ref int i, ref int t, ref int k, ref int p)
        {
            GetIntervalAndTime getIntervalAndTime = new GetIntervalAndTime();
            // ShowDialog blocks until the form closes; on Cancel or any other result the ref
            // arguments keep their incoming values.
            getIntervalAndTime.ShowDialog();
            if (getIntervalAndTime.DialogResult == DialogResult.OK)
            {
                i = getIntervalAndTime.Interval;
                t = getIntervalAndTime.Time;
                k = getIntervalAndTime.Knob;
                p = getIntervalAndTime.ProvokeSim;
            }
            return getIntervalAndTime.DialogResult;
        }

        private void _btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _tbInterval_ValueChanged(object sender, EventArgs e)
        {
            _lblInterval.Text = "Interval (" + _tbInterval.Value.ToString() + " ms)";
        }

        private void _tbTime_ValueChanged(object sender, EventArgs e)
        {
            _lblTime.Text = "Time (" + _tbTime.Value.ToString() + " minutes)";
        }

        private void _tbKnobPercentage_ValueChanged(object sender, EventArgs e)
        {
            _lblKnob.Text = "Percentage knob events " + _tbKnobPercentage.Value + "%";
        }

        private void _tbSimulatorEvents_ValueChanged(object sender, EventArgs e)
        {
            _lblSimEvents.Text = "Time between simulator events is " + _tbSimulatorEvents.Value + "s";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Slider ranges are 0–1000 ms, 0–1440 minutes, 0–100 percent and -1–100 seconds, with
        /// defaults 200, 15, 30 and -1.
        /// </summary>
        private void InitializeComponent()
        {
            mainMenu1 = new MainMenu();
            _tbInterval = new TrackBar();
            _lblInterval = new Label();
            _lblTime = new Label();
            _tbTime = new TrackBar();
            _btnOk = new Button();
            _btnCancel = new Button();
            _tbKnobPercentage = new TrackBar();
            _lblKnob = new Label();
            _lblSimEvents = new Label();
            _tbSimulatorEvents = new TrackBar();
            SuspendLayout();
            _tbInterval.Location = new Point(7, 27);
            _tbInterval.Maximum = 1000;
            _tbInterval.Name = "_tbInterval";
            _tbInterval.Size = new Size(576, 45);
            _tbInterval.SmallChange = 10;
            _tbInterval.TabIndex = 0;
            _tbInterval.TickFrequency = 50;
            _tbInterval.Value = 200;
            _tbInterval.ValueChanged += _tbInterval_ValueChanged;
            _lblInterval.Location = new Point(4, 4);
            _lblInterval.Name = "_lblInterval";
            _lblInterval.Size = new Size(363, 20);
            _lblInterval.Text = "Interval (ms)";
            _lblTime.Location = new Point(4, 87);
            _lblTime.Name = "_lblTime";
            _lblTime.Size = new Size(411, 20);
            _lblTime.Text = "Time (minutes)";
            _tbTime.Location = new Point(5, 122);
            _tbTime.Maximum = 1440;
            _tbTime.Name = "_tbTime";
            _tbTime.Size = new Size(576, 45);
            _tbTime.TabIndex = 4;
            _tbTime.TickFrequency = 30;
            _tbTime.Value = 15;
            _tbTime.ValueChanged += _tbTime_ValueChanged;
            _btnOk.Location = new Point(424, 329);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new Size(159, 51);
            _btnOk.TabIndex = 5;
            _btnOk.Text = "OK";
            _btnOk.Click += _btnOk_Click;
            _btnCancel.Location = new Point(256, 329);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(159, 51);
            _btnCancel.TabIndex = 6;
            _btnCancel.Text = "Cancel";
            _btnCancel.Click += _btnCancel_Click;
            _tbKnobPercentage.Location = new Point(7, 199);
            _tbKnobPercentage.Maximum = 100;
            _tbKnobPercentage.Name = "_tbKnobPercentage";
            _tbKnobPercentage.Size = new Size(576, 45);
            _tbKnobPercentage.TabIndex = 9;
            _tbKnobPercentage.TickFrequency = 5;
            _tbKnobPercentage.Value = 30;
            _tbKnobPercentage.ValueChanged += _tbKnobPercentage_ValueChanged;
            _lblKnob.Location = new Point(7, 176);
            _lblKnob.Name = "_lblKnob";
            _lblKnob.Size = new Size(411, 20);
            _lblKnob.Text = "Percentage knob events";
            _lblSimEvents.Location = new Point(7, 247);
            _lblSimEvents.Name = "_lblSimEvents";
            _lblSimEvents.Size = new Size(411, 20);
            _lblSimEvents.Text = "Seconds between simulator events (s)";
            _tbSimulatorEvents.Location = new Point(7, 270);
            _tbSimulatorEvents.Maximum = 100;
            _tbSimulatorEvents.Minimum = -1;
            _tbSimulatorEvents.Name = "_tbSimulatorEvents";
            _tbSimulatorEvents.Size = new Size(576, 45);
            _tbSimulatorEvents.TabIndex = 17;
            _tbSimulatorEvents.TickFrequency = 5;
            _tbSimulatorEvents.Value = -1;
            _tbSimulatorEvents.ValueChanged += _tbSimulatorEvents_ValueChanged;
            AutoScaleDimensions = new SizeF(96, 96);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(586, 383);
            Controls.Add(_lblSimEvents);
            Controls.Add(_tbSimulatorEvents);
            Controls.Add(_lblKnob);
            Controls.Add(_tbKnobPercentage);
            Controls.Add(_btnCancel);
            Controls.Add(_btnOk);
            Controls.Add(_tbTime);
            Controls.Add(_lblTime);
            Controls.Add(_lblInterval);
            Controls.Add(_tbInterval);
            Name = "GetIntervalAndTime";
            StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            Text = "GetIntervalAndTime";
            ResumeLayout(false);
        }
    }
}

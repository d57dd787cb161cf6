/*
 * A time-entry pad made of a header, a SpinNumericBox holding a TimeSpan, up and down buttons, and
 * OK and Cancel buttons. Pressing up or down steps the value once right away and then every 100 ms
 * while the button is held, by one minute or one second depending on the format passed to the
 * constructor. OK, or Enter in the input box, raises SendTimeSpanValue with the current value and
 * then closes the parent form; Cancel only closes it. Both buttons cast Parent to Form.
 */
using System;
using System.Windows.Forms;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
    /// <summary>
    /// Kontroll som visuellt efterliknar en numerisk keypad för inmatning av värden i GUI.
    /// Ska användas som subkomponent i andra Forms/UserControls.
    /// </summary>
    public partial class TimeKeyPad : UserControl
    {

        /// <summary>
        /// Raised with the keypad as sender when OK or Enter confirms, never on Cancel.
        /// </summary>
        public event Action<object, TimeSpan> SendTimeSpanValue;        

        /// <summary>
        /// This instance gets no Tick handler; the full constructor replaces it with one that has
        /// one, so with the parameterless constructor a held button steps only once.
        /// </summary>
        private Timer spinnValTimer = new Timer();
        
        /// <summary>
        /// Copy of the format given to the constructor; the tick handler reads this, not the box's
        /// current format.
        /// </summary>
        private SpinNumericBox.ValueFormat setTimeValueFormat;

        /// <summary>
        /// Set on MouseDown and cleared on MouseUp; if both flags are set, the tick handler applies
        /// only the up step.
        /// </summary>
        private bool btnUpDown;
        private bool btnDownDown;
        

     

        
        public TimeKeyPad()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Konstruerar en instans av TimeKeyPad och ger denna initieringsvärden.
        /// </summary>
        /// <param name="inputVal">Inmatat värde.</param>
        /// <param name="stepValue">Steget till vilket värdet ska ökas eller minskas.</param>
        /// <param name="upperThreshold">Övre tröskelvärde för det nummeriska värdet.</param>
        /// <param name="lowerThreshold">Undre tröskelvärde för det nummeriska värdet.</param>
        /// <param name="valueType">Vilken typ av mätvärde det är som ska editeras.</param>
        /// <param name="timeFormatType">Tidsformatet för värdet.</param>
        public TimeKeyPad(TimeSpan inputVal, decimal stepValue, decimal upperThreshold, decimal lowerThreshold, string valueType, SpinNumericBox.ValueFormat timeFormatType)
            : this()
        {
            // A null valueType yields an empty header.
            topHeader.Text = (valueType != null) ? valueType : String.Empty;            

            this.setTimeValueFormat = this.tboxUserInput.CurrentValueFormat = timeFormatType;
            tboxUserInput.StepValue = stepValue;
            tboxUserInput.ValueMax = upperThreshold;
            tboxUserInput.ValueMin = lowerThreshold;
            tboxUserInput.TimeSpanValue = inputVal;

            //timer to increment with, until buttons released
            spinnValTimer = new Timer();
            spinnValTimer.Tick += new EventHandler(spinnValTimer_Tick);
            // Ten ticks per second: holding up for one second in a minutes format adds about
            // eleven minutes, counting the step made on press.
            spinnValTimer.Interval = 100;
            
        }

        void spinnValTimer_Tick(object sender, EventArgs e)
        {
            if (btnUpDown)
            {
                TimeSpan ts = this.tboxUserInput.TimeSpanValue;
                // Formats other than the four listed leave ts unchanged, so the buttons have no
                // effect for them.
                if ((this.setTimeValueFormat == SpinNumericBox.ValueFormat.totHoursMin)
                    || (this.setTimeValueFormat == SpinNumericBox.ValueFormat.timeMinutes))
                {
                    ts += new TimeSpan(0, 1, 0);
                }
                else if ((this.setTimeValueFormat == SpinNumericBox.ValueFormat.totHoursMinSecs)
                    || (this.setTimeValueFormat == SpinNumericBox.ValueFormat.timeSeconds))
                {
                    ts += new TimeSpan(0, 0, 1);
                }
                this.tboxUserInput.TimeSpanValue = ts;
                return;
            }

            if (btnDownDown)
            {
                TimeSpan ts = this.tboxUserInput.TimeSpanValue;
                if ((this.setTimeValueFormat == SpinNumericBox.ValueFormat.totHoursMin) || (this.setTimeValueFormat == SpinNumericBox.ValueFormat.timeMinutes))
				{
					// ValueMin is read as a number of seconds, and stepping stops once the value
					// is no longer above it: with ValueMin 60, 00:05:00 steps to 00:04:00, while
					// 00:01:00 stays put.
					if (ts > TimeSpan.FromSeconds((double)this.tboxUserInput.ValueMin))
						ts -= new TimeSpan(0,1,0);
				}
                else if ((this.setTimeValueFormat == SpinNumericBox.ValueFormat.totHoursMinSecs) || (this.setTimeValueFormat == SpinNumericBox.ValueFormat.timeSeconds))
				{
                    if (ts > TimeSpan.FromSeconds((double)this.tboxUserInput.ValueMin))
						ts -= new TimeSpan(0, 0, 1);
				}
             
                this.tboxUserInput.TimeSpanValue = ts;
            }
        }

        /// <summary>
        /// Eventhandler för nålsekundknappen försy.
        /// </summary>
        private void btnUp_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            btnUpDown = true;
            // Calling the handler directly gives one step on a short tap, before the first timer
            // tick 100 ms later.
            spinnValTimer_Tick(sender, EventArgs.Empty);
            spinnValTimer.Enabled = true;
                                 
        }

        private void btnUp_MouseUp(object sender, MouseEventArgs e)
        {
            btnUpDown = false;
            spinnValTimer.Enabled = false;           
            // Returning focus to the input box lets a following Enter reach tboxUserInput_KeyDown.
            tboxUserInput.Focus();
        }

        /// <summary>
        /// Eventhandler för nålsekundknappen bakåt.
        /// </summary>
        private void btnDown_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            btnDownDown = true;
            spinnValTimer_Tick(sender, EventArgs.Empty);
            spinnValTimer.Enabled = true;
            
        }

        private void btnDown_MouseUp(object sender, MouseEventArgs e)
        {
            btnDownDown = false;
            spinnValTimer.Enabled = false;
            tboxUserInput.Focus();
        }

        /// <summary>
        /// Triggar upp eventhandler för knapptryckning av OK-knappen.
        /// </summary>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                TimeSpan ts = this.tboxUserInput.TimeSpanValue;
                // Subscribers receive the value before the parent form closes.
                this.OnSendTimeSpanValue(this, ts);

                // Close throws NullReferenceException when the keypad's direct parent is not a
                // Form.
                Form frm = this.Parent as Form;
                frm.Close();
            }
            catch
            {
                throw;
            }
                       
        }

        /// <summary>
        /// Triggar upp eventhandler för knapptryckning av Cancel-knappen.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            try
            {

                // Closes without raising SendTimeSpanValue, so subscribers are not told of a
                // cancel.
                Form frm = this.Parent as Form;
                frm.Close();
            }
            catch
            {
                throw;
            }            
        }

        /// <summary>
        /// Checks for subscribers first, so confirming with none attached only closes the form.
        /// </summary>
        protected void OnSendTimeSpanValue(object sender, TimeSpan timespan)
        { if (SendTimeSpanValue != null) SendTimeSpanValue(sender, timespan); }



        void tboxUserInput_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // KeyData includes modifiers, so only a plain Enter confirms; Shift+Enter does
                // not.
                if (e.KeyData == Keys.Enter)
                {
                    btnOk_Click(this, EventArgs.Empty);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}

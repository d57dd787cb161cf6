using System;
using System.Windows.Forms;

namespace SmartDeviceGUI.Controls
{
    /// <summary>
    /// Row with an activation box, a label and a time span field that is enabled while the row is active.
    /// </summary>
    public partial class TextBoxActivatorItem : UserControl
    {
        private bool active = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="TextBoxActivatorItem"/> class.
        /// </summary>
        public TextBoxActivatorItem()
        {
            InitializeComponent();

            // The designer sets Activated to true while the field starts false, so this assignment
            // runs ActivateControls and brings the label and field into line with the box.
            Active = aboxActivator.Activated;
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="TextBoxActivatorItem"/> is active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        public bool Active
        {
            get
            {
                return active;
            }

            set
            {
                // Returning on an unchanged value ends the cycle if setting Activated in
                // ActivateControls raises ActivatedChanged, whose handler assigns the same value
                // back.
                if (value == active)
                {
                    return;
                }
                else
                {
                    active = value;
                    ActivateControls(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the label text.
        /// </summary>
        /// <value>The label text.</value>
        public string LabelText
        {
            get
            {
                return lblText.Text;
            }

            set
            {
                lblText.Text = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [time span visible].
        /// </summary>
        /// <value><c>true</c> if [time span visible]; otherwise, <c>false</c>.</value>
        public bool TimeSpanVisible
        {
            get { return tboxTimeSpan.Visible; }
            // Visibility is independent of Active; a hidden field is still enabled or disabled
            // with the row.
            set { tboxTimeSpan.Visible = value; }
        }

        /// <summary>
        /// Activates the controls.
        /// </summary>
        /// <param name="active">if set to <c>true</c> [active].</param>
        private void ActivateControls(bool active)
        {
            aboxActivator.Activated = active;
            
            lblText.ForeColor = active ? System.Drawing.Color.Black : System.Drawing.Color.Gray;

            tboxTimeSpan.Enabled = active;
        }

        /// <summary>
        /// Handles the ActivatedChanged event of the aboxTextActivator control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void aboxTextActivator_ActivatedChanged(object sender, EventArgs e)
        {
            Active = aboxActivator.Activated;            
        }
    }
}

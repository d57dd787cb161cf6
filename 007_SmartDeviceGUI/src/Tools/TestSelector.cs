/*
 * Shows a borderless list with one button per option string, built from the hidden btnModel
 * template, and closes on the first click, leaving that button's text in Selected.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
    public partial class TestSelector : Form
    {
        const int btnMargin = 5;

        public TestSelector(List<string> options)
        {
            InitializeComponent();

            // With 38-pixel buttons and 5-pixel margins, three options give 3 * 43 + 5 + 2 = 136
            // pixels; the width is 190 + 10 + 2 = 202, and the panel is inset by 2.
            var height = options.Count * (btnModel.Height + btnMargin) + btnMargin + 2;
            this.Size = new Size((btnModel.Width + 2*btnMargin + 2), height);
            panel1.Size = new Size(this.Width - 2, this.Height - 2);
            
            for (int numButtons = 0; numButtons < options.Count; numButtons++)
            {
                var button = new ImageButton(numButtons.ToString(), options[numButtons], btnModel, true);
                button.Click += btn_Click;
                panel1.Controls.Add(button);
                button.Location = new Point(btnMargin, (btnMargin + btnModel.Height) * numButtons + btnMargin);
            }            
        }
        /// <summary>
        /// Stays null if the form closes without a button being clicked.
        /// </summary>
        public string Selected { get; private set; }

        void btn_Click(object sender, EventArgs e)
        {
            Selected = (sender as ImageButton).Text;
            this.Close();
        }
    }
}

/*
 * Shows a borderless progress dialog that runs a caller-supplied job on a background worker as
 * soon as it loads. The worker's progress reports update the bar, the percent label and the status
 * text. Cancel only asks the worker to stop, and the form closes itself when the worker reports
 * completion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Localization;
using SmartDeviceGUI.Controls;

namespace SmartDeviceGUI.Tools
{
	public class ProgressBoxAsync : Form
	{
		private const int valMax = 100;
		private int val;
		
		public ProgressBoxAsync(){
			InitializeComponent();
		}

		/// <summary>
		/// The work handler is required. A null completion handler is skipped, and any handler
		/// given is added after the form's own close handler.
		/// </summary>
		public ProgressBoxAsync(string initialText, EventHandler<DoWorkEventArgs> work, EventHandler<RunWorkerCompletedEventArgs> workComplete)
			: this()
		{
			lblProgText.Text = initialText;
			backgroundWorkerProg.DoWork += work;
			if(workComplete!=null){
				backgroundWorkerProg.RunWorkerCompleted += workComplete;
			}

		}
		
		/// <summary>
		/// This replaces the shared cancel text for every instance, so call it before a cancel is
		/// clicked.
		/// </summary>
		public static void Localize(LngLocalizer lng){
			lng.Context = "PROGRESSBOX";
			CANCEL_PENDING_TEXT = lng.GetText("CANCEL_PENDING_TEXT","Cancel Pending...");
		}
		
		/// <summary>
		/// Löst Ereignis beim Laden des Forms aus.
		/// </summary>
		void ProgressbarBoxLoad(object sender, EventArgs e)
		{
			// The job starts only once the form loads, so showing the form starts the work.
			this.backgroundWorkerProg.RunWorkerAsync();
		}

		/// <summary>
		/// Hier kann der dargestellte fortschritt eine Wertes zugewiesen werden.
		/// </summary>
		public int Value{
			set{
				// Example: with Value at 90, Increment(20) asks for 110, which is over 100 and so
				// is ignored, leaving 90.
				if(value==val ||value>valMax){
					return;
				}
				this.val = value;
				this.Progressbar.Value = value;
				this.lblProgressVal.Text = value.ToString()+"%";
			}
			get{
				return val;
			}
		}
		
		/// <summary>
		/// Zusatztext
		/// </summary>
		public override string Text{
			set{
				// The label may not exist yet, so writes are dropped and reads return an empty
				// string.
				if(lblProgText==null){
					return;
				}
				lblProgText.Text = value;
			}
			get{
				if(lblProgText==null){
					return "";
				}
				return lblProgText.Text;
			}
		}
		
		/// <summary>
		/// Prozent Fortschritt auf dem Statusbalken inkrementieren
		/// </summary>
		/// <param name="val">+,- anzahl der ProzentFortschritte </param>
		public void Increment(int val){
			this.Value +=val;
		}
		
		void BntCancelClick(object sender, EventArgs e)
		{
			// The form stays open until the worker completes.
			bntCancel.Enabled = false;
			lblProgText.Text = CANCEL_PENDING_TEXT;
			backgroundWorkerProg.CancelAsync();
		}

		/// <summary>
		/// Tritt ein, wenn der Fortschritt sich ändert
		/// </summary>
		void backgroundWorkerProg_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Reports bypass Value, so its getter does not follow them, and UserState must be a
			// string or null.
			Progressbar.Value = e.ProgressPercentage;
			lblProgressVal.Text = e.ProgressPercentage+"%";
			lblProgText.Text = (string)e.UserState;
		}

		void backgroundWorkerProg_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			this.Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Vom Designer erstellt

		void InitializeComponent()
		{
			this.lblProgressVal = new System.Windows.Forms.Label();
			this.lblProgText = new System.Windows.Forms.Label();
			this.lblProgAdditionalText = new System.Windows.Forms.Label();
			this.Progressbar = new SmartDeviceGUI.Controls.ProgressBarLines();
			this.bntCancel = new System.Windows.Forms.Button();
			this.backgroundWorkerProg = new SmartDeviceGUI.Controls.BackgroundWorker();
			this.SuspendLayout();
			// 
			// lblProgressVal
			// 
			this.lblProgressVal.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
			this.lblProgressVal.Location = new System.Drawing.Point(278, 32);
			this.lblProgressVal.Name = "lblProgressVal";
			this.lblProgressVal.Size = new System.Drawing.Size(49, 20);
			this.lblProgressVal.Text = "100 %";
			// 
			// lblProgText
			// 
			this.lblProgText.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.lblProgText.Location = new System.Drawing.Point(12, 9);
			this.lblProgText.Name = "lblProgText";
			this.lblProgText.Size = new System.Drawing.Size(236, 20);
			this.lblProgText.Text = "ProgText";
			// 
			// lblProgAdditionalText
			// 
			this.lblProgAdditionalText.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold);
			this.lblProgAdditionalText.Location = new System.Drawing.Point(254, 9);
			this.lblProgAdditionalText.Name = "lblProgAdditionalText";
			this.lblProgAdditionalText.Size = new System.Drawing.Size(73, 20);
			// 
			// Progressbar
			// 
			this.Progressbar.CornerRadius = 4;
			this.Progressbar.DisabledColor = System.Drawing.Color.LightGray;
			this.Progressbar.FieldColor = System.Drawing.Color.White;
			this.Progressbar.FocusedBorderColor = System.Drawing.Color.Black;
			this.Progressbar.LinesColor = System.Drawing.Color.Lime;
			this.Progressbar.LinesTrackColor = System.Drawing.Color.DarkGray;
			this.Progressbar.Location = new System.Drawing.Point(12, 32);
			this.Progressbar.Name = "Progressbar";
			this.Progressbar.NormalBorderColor = System.Drawing.Color.DarkGray;
			this.Progressbar.Size = new System.Drawing.Size(260, 19);
			this.Progressbar.TabIndex = 1;
			this.Progressbar.Text = "progressBarLines1";
			this.Progressbar.Value = 0;
			// 
			// bntCancel
			// 
			this.bntCancel.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
			this.bntCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.bntCancel.ForeColor = System.Drawing.Color.White;
			this.bntCancel.Location = new System.Drawing.Point(215, 61);
			this.bntCancel.Name = "bntCancel";
			this.bntCancel.Size = new System.Drawing.Size(100, 44);
			this.bntCancel.TabIndex = 19;
			this.bntCancel.Text = "Cancel";
			this.bntCancel.Click += new System.EventHandler(this.BntCancelClick);
			// 
			// backgroundWorkerProg
			// 
			this.backgroundWorkerProg.WorkerReportsProgress = true;
			this.backgroundWorkerProg.WorkerSupportsCancellation = true;
			this.backgroundWorkerProg.RunWorkerCompleted += new System.EventHandler<SmartDeviceGUI.Controls.RunWorkerCompletedEventArgs>(this.backgroundWorkerProg_RunWorkerCompleted);
			this.backgroundWorkerProg.ProgressChanged += new System.EventHandler<SmartDeviceGUI.Controls.ProgressChangedEventArgs>(this.backgroundWorkerProg_ProgressChanged);
			// 
			// ProgressBoxAsync
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.ClientSize = new System.Drawing.Size(336, 116);
			this.ControlBox = false;
			this.Controls.Add(this.bntCancel);
			this.Controls.Add(this.lblProgAdditionalText);
			this.Controls.Add(this.lblProgText);
			this.Controls.Add(this.lblProgressVal);
			this.Controls.Add(this.Progressbar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ProgressBoxAsync";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.ProgressbarBoxLoad);
			this.ResumeLayout(false);

		}

		#endregion
	    private static string CANCEL_PENDING_TEXT = "Cancel Pending";
	    private System.ComponentModel.IContainer components;
		private ProgressBarLines Progressbar;
		private Label lblProgressVal;
		private Label lblProgText;
		private Label lblProgAdditionalText;
		private Button bntCancel;
		private BackgroundWorker backgroundWorkerProg;
	}
}

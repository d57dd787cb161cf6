/*
 * A touch-screen panel that polls once a second for a USB drive, lists the drive's files in a
 * checkbox list view and imports the checked test files into the test manager. The constructor
 * builds the layout, and Init must run next, because it creates the timer, the file list and the
 * checked-index list that the event handlers use. Each timer tick refreshes the view when the
 * drive's file count changes. Checking rows records their indices, which the import button turns
 * back into file paths for ImportXml before it closes the hosting form. The static Localize
 * replaces the texts and must run before an instance is built for them to appear.
 */
namespace SmartDeviceGUI.Tools
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Globalization;
	using System.IO;

	using TestManager;

	using Localization;

	using Evlevex;

	using SmartDeviceGUI.Utils;
	using SmartDeviceGUI.Controls;

	public class USBBrowserUC : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Fires when a test on the USB drive has been imported successfully.
		/// </summary>
		public event Action TestImported;


		/// <summary>
		/// Set to true by the import button when the list had items, whatever each import returned,
		/// so the caller can tell that storage may have changed.
		/// </summary>
		public bool StorageChanged = false;

		// Localized
		private static string USB_DRIVER_LOADING = "Loading from USB...";
		/// <summary>
		/// These texts are static and are replaced by Localize, so every later instance shares
		/// them.
		/// </summary>
		private static string USB_DRIVER_HEADER_LBL = "USB Browser";

		private static string LIST_VIEW_USB_FILETYPE_HDR = "FileType";
		private static string LIST_VIEW_USB_FILENAME_HDR = "Name";
		private static string LIST_VIEW_USB_DATE_MODIFIED_HDR = "Date Modified";
		private static string LIST_VIEW_USB_SIZE_HDR = "Size";

		private static string MSG_HDR_INFORMATION = "Information";
		private static string MSG_HDR_IMPORT_FAILED = "Import failed";
		private static string MSG_HDR_IMPORT_ABORTED = "Import aborted";
		private static string MSG_TEXT_IMPORT_INVALID_XML_FILE = "The XML file is not valid";
		private static string MSG_TEXT_IMPORT_FAILED = "Could not import the selected file.";
		private static string MSG_TEXT_IMPORT_TEST_EXISTS = "The selected test already exists in Eltatix";
		private static string MSG_TEXT_IMPORT_TEST_RECOVERED = "The selected test has been recovered in Eltatix";
		private static string MSG_TEXT_IMPORT_MAX_TEST_EXCEEDED = "The maximum amount of allowed tests has been exceeded.\nIt is not possible to import any more tests.";
		private static string MSG_TEXT_IMPORT_MAX_TEST_TOBE_EXCEEDED = "The maximum amount of allowed tests was to be exceeded.\nThe possible amount of tests to import is ";
		private static string HEADER_TEXT_TESTS_FILES_ON_USB = "Tests/Files on USB"; 
		private static string ERR_MSG_FAILED_TO_DETECT_USB_DRIVE = "Failed to detect USB HardDrive";

		// Hardware navigation keys of the device keypad
		private const Keys KEY_HW_PRIOR = (Keys)147;
		private const Keys KEY_HW_NEXT = (Keys)146;

		/// <summary>
		/// Created in Init, and stopped and dropped in Close.
		/// </summary>
		private Timer USBCheckTimer;
		/// <summary>
		/// Replaced wholesale by the drive's own list on each refresh, not appended to.
		/// </summary>
		private BindingList<EltatixFileInfo> usbFileList;
		private EltatixUSBHDrive usbHardDrive;
		private System.Globalization.CultureInfo setCultInfo;
		/// <summary>
		/// Row indices of checked items in the order they were checked, which is also the import
		/// order, and cleared whenever the rows are rebuilt.
		/// </summary>
		private List<int> CheckedListItemIndices;

		/// <summary>
		/// Written by each tick's assignment inside the if condition.
		/// </summary>
		private bool hwLocated = false;
		/// <summary>
		/// Stays null until a drive has been located, and the import stops without a message while
		/// it is empty.
		/// </summary>
		private string usbPath = null;
		/// <summary>
		/// File count at the last refresh, starting at 0, so the first tick that sees a drive with
		/// files fills the view.
		/// </summary>
		private int nrOfFiles;
		private ThreadMonitor ThreadMon;

		/// <summary>
		/// Create new instance of the USB browser
		/// </summary>
		public USBBrowserUC(ThreadMonitor threadmon)
		{
			InitializeComponent();
			ThreadMon = threadmon;
			this.USBBrowserHeader.Text = USB_DRIVER_HEADER_LBL;
			// Import stays disabled until USBListView_ItemCheck sees at least one checked row.
			btnUSBTestImport.Enabled = false;
		}


		/// <summary>
		/// Assigned by Init and used by ImportButtonClick for the quota check and the import.
		/// </summary>
		public EltatixStorage.TestManager TestManager { get; set; }

		internal bool Init(EltatixStorage.TestManager tm)
		{
			bool Succeeded = false;
			this.TestManager = tm;

			// The culture that UpdateUSBListView uses to format the modified date.
			setCultInfo = FormBatteryView.ActualCultureInfo;
			try
			{
				lblUSBListViewHeader.Text = USB_DRIVER_LOADING;

				USBListViewAddColumns();
				this.CheckedListItemIndices = new List<int>();
				usbFileList = new BindingList<EltatixFileInfo>();
				usbHardDrive = new EltatixUSBHDrive();

				// Set up Hardware USB timer
				this.USBCheckTimer = new Timer();
				// Polls the drive every second on the UI thread, since this is a Windows Forms
				// timer.
				this.USBCheckTimer.Interval = 1000;   //(ms)
				this.USBCheckTimer.Tick += new EventHandler(USBCheckTimerTick);
				this.USBCheckTimer.Enabled = true;
			}
			catch (System.Exception)
			{
				throw;
			}
			return Succeeded;
		}

		public static void Localize(Localizer lng)
		{
			// Sets the lookup context before any GetText call, so every key below is resolved
			// under it.
			lng.Context = "USBBrowserUC";

			USB_DRIVER_LOADING = lng.GetText("TMF_USB_DRIVER_LOADING_LBL",
				"Loading from USB...");

			USB_DRIVER_HEADER_LBL = lng.GetText("TMF_USB_DRIVER_HEADER_LBL",
				"USB Browser");

			LIST_VIEW_USB_FILETYPE_HDR = lng.GetText("TMF_LIST_VIEW_USB_FILETYPE_HDR",
				"FileType");
			LIST_VIEW_USB_FILENAME_HDR = lng.GetText("TMF_LIST_VIEW_USB_FILENAME_HDR",
				"Name");
			LIST_VIEW_USB_DATE_MODIFIED_HDR = lng.GetText("TMF_LIST_VIEW_USB_DATE_MODIFIED_HDR",
				"Date Modified");
			LIST_VIEW_USB_SIZE_HDR = lng.GetText("TMF_LIST_VIEW_USB_SIZE_HDR",
				"Size");

			MSG_HDR_INFORMATION = lng.GetText("TMF_USB_MSG_HDR_INFORMATION",
				"Information");
			MSG_HDR_IMPORT_FAILED = lng.GetText("TMF_USB_MSG_HDR_IMPORT_FAILED",
				"Import failed");
			MSG_HDR_IMPORT_ABORTED = lng.GetText("TMF_USB_MSG_HDR_IMPORT_ABORTED",
				"Import aborted");
			MSG_TEXT_IMPORT_INVALID_XML_FILE = lng.GetText("TMF_USB_MSG_TEXT_IMPORT_INVALID_XML_FILE",
				"The XML file is not valid");
			MSG_TEXT_IMPORT_FAILED = lng.GetText("TMF_USB_MSG_TEXT_IMPORT_FAILED",
				"Could not import the selected file.");
			MSG_TEXT_IMPORT_TEST_EXISTS = lng.GetText("TMF_USB_MSG_TEXT_IMPORT_TEST_EXISTS",
				"The selected test already exists in Eltatix");
			MSG_TEXT_IMPORT_TEST_RECOVERED = lng.GetText("TMF_USB_MSG_TEXT_IMPORT_TEST_RECOVERED",
				"The selected test has been recovered in Eltatix");
			MSG_TEXT_IMPORT_MAX_TEST_EXCEEDED = lng.GetText("TMF_USB_MSG_TEXT_IMPORT_MAX_TEST_EXCEEDED",
				"The maximum amount of allowed tests has been exceeded.\nIt is not possible to import any more tests.");
			MSG_TEXT_IMPORT_MAX_TEST_TOBE_EXCEEDED = lng.GetText("TMF_USB_MSG_TEXT_IMPORT_MAX_TEST_TOBE_EXCEEDED",
				"The maximum amount of allowed tests was to be exceeded.\nThe possible amount of tests to import is ");

			// These two use the current field value as the fallback instead of a literal, so a
			// missing translation leaves the English default.
			HEADER_TEXT_TESTS_FILES_ON_USB = lng.GetText("HEADER_TEXT_TESTS_FILES_ON_USB", HEADER_TEXT_TESTS_FILES_ON_USB);
			ERR_MSG_FAILED_TO_DETECT_USB_DRIVE = lng.GetText("ERR_MSG_FAILED_TO_DETECT_USB_DRIVE", ERR_MSG_FAILED_TO_DETECT_USB_DRIVE);
		}

		private void USBCheckTimerTick(object sender, EventArgs e)
		{
			try
			{
				// The list is rebuilt only when the file count differs from the last refresh. A
				// file that is replaced while the count stays the same does not refresh the view.
				if (hwLocated = usbHardDrive.HardDriveWasLocated())
				{
					usbPath = usbHardDrive.Path;
					lblUSBListViewHeader.Text = HEADER_TEXT_TESTS_FILES_ON_USB + " " + usbHardDrive.Path;
					if (nrOfFiles != usbHardDrive.EltatixFileList.Count) // if new file has been put on USB since last timertick
					{
						UpdateUSBListView(usbHardDrive);
					}
				}
				else
				{
					lblUSBListViewHeader.Text = ERR_MSG_FAILED_TO_DETECT_USB_DRIVE;
				}

			}
			catch (Exception exc)
			{
				// After any exception the timer stays off, so polling stops for the rest of this
				// control's life.
				USBCheckTimer.Enabled = false;
				Logg(Logger.LogLevel.ERROR, "USBCheckTimerTick", exc);
			}
		}

		/// <summary>
		/// Sends every message under the component id "USBBrowser", and uses the exception overload
		/// only when an exception is given.
		/// </summary>
		private void Logg(Logger.LogLevel lev, string msg, Exception e)
		{
			string cid = "USBBrowser";

			if (e != null)
			{
				Logger.Write(cid, lev, msg, e);
			}
			else
			{
				Logger.Write(cid, lev, msg);
			}
		}

		private void UpdateUSBListView(EltatixUSBHDrive usbChecker)
		{
			// The checked indices and the enabled import button are reset below because they refer
			// to rows that are about to be removed.
			this.usbFileList = usbChecker.EltatixFileList;
			this.nrOfFiles = usbFileList.Count;

			USBListView.Items.Clear();
			CheckedListItemIndices.Clear();
			btnUSBTestImport.Enabled = false;
			foreach (EltatixFileInfo f in usbFileList)
			{
				// Strips the extension from the name, so "test1.xml" (9 characters minus ".xml", 4
				// characters) gives "test1". The import later rebuilds the path from this text.
				string fName = f.FileInfo.Name.Substring(0, f.FileInfo.Name.Length - f.FileInfo.Extension.Length);

				// The first, empty column holds the checkbox and the type icon. For lengths over
				// 1000 the size column shows bytes/1000 rounded with Math.Round's default to-even
				// rule, so 1500 shows "2 KB" and 2500 also shows "2 KB".
				ListViewItem item = new ListViewItem(new string[] { "", 
					fName,
				string.Format(setCultInfo, " {0:yyyy-MM-dd HH:mm}",
					f.FileInfo.LastWriteTime),
				(f.FileInfo.Length > 1000
					? Math.Round(f.FileInfo.Length / 1000d).ToString() + " KB"
					: f.FileInfo.Length.ToString() + " KB") });

				// Files of any other type keep the list view's default image index.
				if (f.EltatixFileType == EltatixFileType.TestCaseFile)
				{
					item.ImageIndex = 0;
				}
				else if (f.EltatixFileType == EltatixFileType.ScreenConfigFile)
				{
					item.ImageIndex = 1;
				}

				USBListView.Items.Add(item);
			}
			// If files exist make sure one is selected
			if (USBListView.Items.Count > 0)
			{
				// Selecting and focusing the first row lets the keypad keys and Enter act on it at
				// once.
				USBListView.Items[0].Selected = true;
				USBListView.Focus();
			}
		}

		private void USBListViewAddColumns()
		{
			// The unnamed first column is 35 px wide, and each header is cut by LimitedText to the
			// pixel width of its column so it fits.
			USBListView.Columns.Add("", 35, HorizontalAlignment.Center);
			USBListView.Columns.Add(LIST_VIEW_USB_FILENAME_HDR.LimitedText(360, USBListView.Font),
				360, HorizontalAlignment.Left);
			USBListView.Columns.Add(LIST_VIEW_USB_DATE_MODIFIED_HDR.LimitedText(177, USBListView.Font),
				177, HorizontalAlignment.Left);
			USBListView.Columns.Add(LIST_VIEW_USB_SIZE_HDR.LimitedText(100, USBListView.Font),
				100, HorizontalAlignment.Right);
		}

		/* - - - - EVENT HANDLERS - - - - */
		private void BtnExitClick(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Imports a file or a list of files
		/// </summary>
		private void ImportButtonClick(object sender, EventArgs e)
		{
			EltatixStorage.IMPORT_RES IRes = EltatixStorage.IMPORT_RES.FAILED;
			// Records the monitor's previous state and suspends it for the import, and the finally
			// block restores it even on the early returns.
			var suspendedState = ThreadMon.SetState(false);
			try
			{

				if (this.USBListView.Items.Count > 0)
				{
					int AmountOfTestsStored = this.TestManager.TestsStored;
					int AmountOfTestsPossible = this.TestManager.MaxDBTests;
					int AmountOfTestsToImport = this.CheckedListItemIndices.Count;
					// With 95 tests stored, a maximum of 100 and 7 checked, this gives 95 − 100 +
					// 7 = 2 over the limit, and the difference below is 5, so the message offers
					// 5. With 100 stored the difference is 0 and the plain "exceeded" message is
					// shown.
					int AmountOfTestsToBeStored = (AmountOfTestsStored - AmountOfTestsPossible + AmountOfTestsToImport);
					int DiffAmountOfTestsToBeStoredAndPossible = (AmountOfTestsPossible - AmountOfTestsStored);

					if (AmountOfTestsToBeStored > 0)
					{
						if (DiffAmountOfTestsToBeStoredAndPossible > 0)
							MsgBox.Show(MSG_TEXT_IMPORT_MAX_TEST_TOBE_EXCEEDED + DiffAmountOfTestsToBeStoredAndPossible.ToString(), MSG_HDR_IMPORT_ABORTED,
								MessageBoxIcon.Error, MsgBox.Buttons.OK);
						else
							MsgBox.Show(MSG_TEXT_IMPORT_MAX_TEST_EXCEEDED, MSG_HDR_IMPORT_ABORTED,
								MessageBoxIcon.Error, MsgBox.Buttons.OK);
						// Returning here leaves the control open, and no file is imported.
						return;
					}
					for (int i = 0; i < AmountOfTestsToImport; i++)
					{
						int itemIndex = this.CheckedListItemIndices[i];
						// The file is found again by the visible name column plus ".xml", since
						// the list view keeps no reference to the EltatixFileInfo. Files with
						// another extension resolve to a name that may not exist.
						string fileName = this.USBListView.Items[itemIndex].SubItems[1].Text + ".xml";
						if (!String.IsNullOrEmpty(usbPath))
							IRes = this.TestManager.ImportXml(Path.Combine(usbPath, fileName));
						else
							return;

						string cap = MSG_HDR_INFORMATION;
						// OK shows no message. Only the last file's result decides whether
						// TestImported fires further down.
						switch (IRes)
						{
							case EltatixStorage.IMPORT_RES.INVALID:
								cap = MSG_HDR_IMPORT_FAILED;
								MsgBox.Show(MSG_TEXT_IMPORT_INVALID_XML_FILE, cap, MessageBoxIcon.Error, MsgBox.Buttons.OK);
								break;
							case EltatixStorage.IMPORT_RES.FAILED:
								cap = MSG_HDR_IMPORT_FAILED;
								MsgBox.Show(MSG_TEXT_IMPORT_FAILED, cap, MessageBoxIcon.Error, MsgBox.Buttons.OK);
								break;
							case EltatixStorage.IMPORT_RES.ALLREADY_EXISTING:
								MsgBox.Show(MSG_TEXT_IMPORT_TEST_EXISTS, cap, MessageBoxIcon.Information, MsgBox.Buttons.OK);
								break;
							case EltatixStorage.IMPORT_RES.UNDELETED:
								MsgBox.Show(MSG_TEXT_IMPORT_TEST_RECOVERED, cap, MessageBoxIcon.Information, MsgBox.Buttons.OK);
								break;
						}
					}
				}
				this.StorageChanged = true;

				if (IRes == EltatixStorage.IMPORT_RES.OK)
				{
					OnTestImported();
				}
				this.Close();
			}
			finally
			{
				ThreadMon.SetState(suspendedState);
			}
		}

		protected void OnTestImported()
		{
			// Fires only when a handler is subscribed, with no arguments.
			if (this.TestImported != null)
			{
				this.TestImported();
			}
		}

		/// <summary>
		/// If key is downed  
		/// </summary>
		private void USBListView_KeyDown(object sender, KeyEventArgs e)
		{
			// Setting Handled keeps the list view from also applying its own arrow handling after
			// the custom move.
			switch (e.KeyData)
			{
				case Keys.Tab:
					// Tab leaves the list and moves the focus to the next control on the top-level
					// form.
					this.TopLevelControl.SelectNextControl(this, true, true, true, true);
					break;
				case Keys.Enter:
					// Enter toggles the check on the first selected row. This raises
					// USBListView_ItemCheck, which updates the checked indices and the import
					// button.
					if (USBListView.SelectedIndices.Count > 0)
						CheckListItem(USBListView.SelectedIndices[0]);
					e.Handled = true;
					break;
				case Keys.Left:
				case Keys.Up:
				case KEY_HW_PRIOR:
					SelectPriorUSBListItem();
					e.Handled = true;
					break;
				case Keys.Right:
				case Keys.Down:
				case KEY_HW_NEXT:
					SelectNextUSBListItem();
					e.Handled = true;
					break;
			}

		}

		/// <summary>
		/// Select prior USB EltatixFileInfo.
		/// </summary>
		private void SelectPriorUSBListItem()
		{
			// With no selection the index is treated as 0, so moving back does nothing.
			int index = 0;
			if (USBListView.SelectedIndices.Count > 0)
			{
				index = USBListView.SelectedIndices[0];
			}
			if (index > 0)
			{
				USBListView.Items[index].Selected = false;
				USBListView.Items[index - 1].Selected = true;
				USBListView.EnsureVisible(index - 1);
			}
		}

		/// <summary>
		/// Select next USBBrowser EltatixFileInfo.
		/// </summary>
		private void SelectNextUSBListItem()
		{
			// With no selection the index is treated as 0, so in a list of three rows this selects
			// row 1 and not row 0.
			int index = 0;
			if (USBListView.SelectedIndices.Count > 0)
			{
				index = USBListView.SelectedIndices[0];
			}
			if (index < USBListView.Items.Count - 1)
			{
				USBListView.Items[index].Selected = false;
				USBListView.Items[index + 1].Selected = true;
				USBListView.EnsureVisible(index + 1);
			}
		}

		private void CheckListItem(int Index)
		{
			// Changing Checked raises ItemCheck before the new value takes effect.
			USBListView.Items[Index].Checked = !USBListView.Items[Index].Checked;
		}

		private void USBListView_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			// ItemCheck is raised before the change, so the direction comes from comparing
			// CurrentValue with NewValue. Checking a row also selects it and scrolls it into view.
			if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
			{
				this.USBListView.Items[e.Index].Selected = true;
				CheckedListItemIndices.Add(e.Index);
				this.USBListView.EnsureVisible(e.Index);
			}
			else if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
			{
				CheckedListItemIndices.Remove(e.Index);
			}
			// The import button is enabled exactly while at least one row is checked.
			btnUSBTestImport.Enabled = (CheckedListItemIndices.Count > 0);
		}

		/* - - - - END of EVENT HANDLERS - - - - */
		/* - - - - - help methods - - - - - */

		private void Close()
		{
			// Stops the timer first so that no tick runs against a closing form.
			if (this.USBCheckTimer != null)
			{
				this.USBCheckTimer.Enabled = false;
				this.USBCheckTimer = null;
			}
			if (this.Parent != null)
			{
				// Expects the control's direct parent to be a Form, and closes that form.
				Form form = (Form)this.Parent;
				if (form != null)
					form.Close();
			}
			this.Logg(Logger.LogLevel.INFO, "Closed", null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container when one exists.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer layout for an 800×480 screen: a list view with checkboxes and non-clickable
		/// headers, wired to ItemCheck and KeyDown, with the import and exit image buttons below
		/// it.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlUSBList = new System.Windows.Forms.Panel();
			this.pnlUSBListTop = new System.Windows.Forms.Panel();
			this.lblUSBListViewHeader = new System.Windows.Forms.Label();
			this.USBListView = new System.Windows.Forms.ListView();
			this.btnExit = new SmartDeviceGUI.Controls.ImageButton();
			this.USBBrowserHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
			this.btnUSBTestImport = new SmartDeviceGUI.Controls.ImageButton();
			this.pnlUSBList.SuspendLayout();
			this.pnlUSBListTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlUSBList
			// 
			this.pnlUSBList.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.pnlUSBList.Controls.Add(this.pnlUSBListTop);
			this.pnlUSBList.Controls.Add(this.USBListView);
			this.pnlUSBList.Location = new System.Drawing.Point(7, 35);
			this.pnlUSBList.Name = "pnlUSBList";
			this.pnlUSBList.Size = new System.Drawing.Size(790, 384);
			// 
			// pnlUSBListTop
			// 
			this.pnlUSBListTop.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.pnlUSBListTop.Controls.Add(this.lblUSBListViewHeader);
			this.pnlUSBListTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlUSBListTop.Location = new System.Drawing.Point(0, 0);
			this.pnlUSBListTop.Name = "pnlUSBListTop";
			this.pnlUSBListTop.Size = new System.Drawing.Size(790, 29);
			// 
			// lblUSBListViewHeader
			// 
			this.lblUSBListViewHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular);
			this.lblUSBListViewHeader.Location = new System.Drawing.Point(4, 6);
			this.lblUSBListViewHeader.Name = "lblUSBListViewHeader";
			this.lblUSBListViewHeader.Size = new System.Drawing.Size(677, 20);
			this.lblUSBListViewHeader.Text = "USB browserlist";
			// 
			// USBListView
			// 
			this.USBListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.USBListView.CheckBoxes = true;
			this.USBListView.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.USBListView.FullRowSelect = true;
			this.USBListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.USBListView.Location = new System.Drawing.Point(4, 32);
			this.USBListView.Name = "USBListView";
			this.USBListView.Size = new System.Drawing.Size(783, 348);
			this.USBListView.TabIndex = 61;
			this.USBListView.View = System.Windows.Forms.View.Details;
			this.USBListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.USBListView_ItemCheck);
			this.USBListView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.USBListView_KeyDown);
			// 
			// btnExit
			// 
			this.btnExit.Checked = false;
			this.btnExit.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnExit.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnExit.ImageName = "Cancel_89x44";
			this.btnExit.Location = new System.Drawing.Point(693, 426);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(89, 44);
			this.btnExit.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnExit.TabIndex = 147;
			this.btnExit.Click += new System.EventHandler(this.BtnExitClick);
			// 
			// USBBrowserHeader
			// 
			this.USBBrowserHeader.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
			this.USBBrowserHeader.BackColorGrad = System.Drawing.Color.FromArgb(87, 180, 255);
			this.USBBrowserHeader.BorderColor = System.Drawing.Color.White;
			this.USBBrowserHeader.BorderOn = false;
			this.USBBrowserHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.USBBrowserHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
			this.USBBrowserHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.USBBrowserHeader.ForeColor = System.Drawing.Color.White;
			this.USBBrowserHeader.GradientEnabled = false;
			this.USBBrowserHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
			this.USBBrowserHeader.Location = new System.Drawing.Point(0, 0);
			this.USBBrowserHeader.MMouseDownEnabled = false;
			this.USBBrowserHeader.Name = "USBBrowserHeader";
			this.USBBrowserHeader.Size = new System.Drawing.Size(800, 29);
			this.USBBrowserHeader.TabIndex = 144;
			this.USBBrowserHeader.Text = "USB Browser";
			this.USBBrowserHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
			this.USBBrowserHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
			this.USBBrowserHeader.TextMarginLeft = 4;
			this.USBBrowserHeader.TextMarginRight = 0;
			// 
			// btnUSBTestImport
			// 
			this.btnUSBTestImport.Checked = false;
			this.btnUSBTestImport.CheckState = System.Windows.Forms.CheckState.Unchecked;
			this.btnUSBTestImport.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
			this.btnUSBTestImport.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.btnUSBTestImport.ImageName = "Open-USB_94x38";
			this.btnUSBTestImport.Location = new System.Drawing.Point(16, 426);
			this.btnUSBTestImport.Name = "btnUSBTestImport";
			this.btnUSBTestImport.Size = new System.Drawing.Size(94, 38);
			this.btnUSBTestImport.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
			this.btnUSBTestImport.TabIndex = 151;
			this.btnUSBTestImport.Click += new System.EventHandler(this.ImportButtonClick);
			// 
			// USBBrowserUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
			this.Controls.Add(this.btnUSBTestImport);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.pnlUSBList);
			this.Controls.Add(this.USBBrowserHeader);
			this.Name = "USBBrowserUC";
			this.Size = new System.Drawing.Size(800, 480);
			this.pnlUSBList.ResumeLayout(false);
			this.pnlUSBListTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Child controls created by InitializeComponent, and the designer container that Dispose
		/// releases.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private SmartDeviceGUI.Controls.TextGradientDisplay USBBrowserHeader;
		private System.Windows.Forms.Panel pnlUSBList;
		private System.Windows.Forms.Panel pnlUSBListTop;
		private System.Windows.Forms.Label lblUSBListViewHeader;
		private System.Windows.Forms.ListView USBListView;
		private SmartDeviceGUI.Controls.ImageButton btnExit;
		private SmartDeviceGUI.Controls.ImageButton btnUSBTestImport;

	} // End USBBrowserUC class

} // End SmartDeviceGUI.Tools namespace

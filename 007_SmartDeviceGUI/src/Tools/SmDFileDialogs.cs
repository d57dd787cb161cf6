/*
 * Shows a modal dialog listing the files of one directory that match an extension filter, with a
 * checkbox on each row. Callers set InitialDirectory, Filter and optionally FileName, then call
 * ShowDialog. ShowDialog runs InitDrive to read the files through HardDrive, LoadControls to fill
 * the list, and only then shows the form. The ItemCheck handler records checked rows in
 * CheckedListItemIndices, and the ExcecuteOk overrides read that list or the name box to build
 * FileName. All label texts are static fields shared by every instance, and the Localize methods
 * and subclass constructors overwrite them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Globalization;
using SmartDeviceGUI.Controls;
using SmartDeviceGUI.Utils;
using Localization;
using TestManager;

namespace SmartDeviceGUI.Tools
{
  public class CommonSmDFileDialog : Form
  {
    /// <summary>
    /// These static texts are read when the constructor or LoadControls runs, so Localize must be
    /// called before a dialog is built or shown for its texts to appear.
    /// </summary>
    protected static string DIALOG_HEADER_TEXT_HDR = "File";
    protected static string LIST_VIEW_HEADER_TEXT_HDR = "FileList";
    protected static string LIST_VIEW_COLUMN_FILETYPE_HDR = "Type";
    protected static string LIST_VIEW_COLUMN_FILENAME_HDR = "Name";
    protected static string LIST_VIEW_COLUMN_DATE_MODIFIED_HDR = "Date Modified";
    protected static string LIST_VIEW_COLUMN_SIZE_HDR = "Size";
    protected static string LBL_FILENAME_TEXT_HDR = "File Name";
    protected static string LBL_FILTER_TEXT_HDR = "Filter";
		
    // Errormessages
    protected static string ERROR_DRIVE_INIT = "Error trying to initiate Drive.";
    protected static string ERROR_DRIVE_NOTFOUND_LINE1 = "The Drive was not found.";
    protected static string ERROR_DRIVE_NOTFOUND_LINE2 = "Check that the drive is correctly inserted.";
    protected static string MSGBOX_CAPTION_INFORMATION = "Information";

    // Device specific navigation keys
    private const Keys KeyDevicePrior = (Keys)147;
    private const Keys KeyDeviceNext = (Keys)146;

    /// <summary>
    /// Captured at construction and used only to format the Date Modified column.
    /// </summary>
    private CultureInfo setCultInfo = FormBatteryView.ActualCultureInfo;
    /// <summary>
    /// Row indices in the order they were checked, kept by ListViewRightItemCheck and cleared on
    /// every LoadControls.
    /// </summary>
    protected List<int> CheckedListItemIndices;
    /// <summary>
    /// Set by InitDrive; it stays null until a drive init succeeds, and LoadControls then lists
    /// nothing.
    /// </summary>
    private List<FileInfo> fileList;
    private HardDrive hardDrive;
    private string selectedFileName;
    private string extensionFilter;
    /// <summary>
    /// While this is empty, InitDrive returns false silently and ShowDialog returns Abort without a
    /// message.
    /// </summary>
    private string rootDirectory = "";

    public string Title
    {
      set { DialogHeader.Text = value; }
    }

    public CommonSmDFileDialog()
    {
      InitializeComponent();
      CheckedListItemIndices = new List<int>();

      lblListViewHeader.Text = LIST_VIEW_HEADER_TEXT_HDR;
      lblFileName.Text = LBL_FILENAME_TEXT_HDR;
      lblFilter.Text = LBL_FILTER_TEXT_HDR;

      tboxFileName.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
    }

    protected string SelectedFileName
    {
      get { return selectedFileName; }
      set { selectedFileName = value; }
    }

    protected string ExtensionFilter
    {
      get { return extensionFilter; }
      set { extensionFilter = value; }
    }

    protected string RootDirectory
    {
      get { return rootDirectory; }
      // A trailing backslash is kept or added so that a plain file name can be appended, e.g.
      // "\\SD" becomes "\\SD\\".
      set { rootDirectory = value.EndsWith("\\") ? value : value + "\\"; }
    }

    /// <summary>
    /// Hides Form.ShowDialog, so it only runs when called through this type; without a readable
    /// directory the form is never shown and Abort is returned.
    /// </summary>
    public new DialogResult ShowDialog()
    {
      if (InitDrive())
      {
        LoadControls();
        return base.ShowDialog();
      }

      return DialogResult.Abort;
    }

    public new DialogResult ShowDialog(string title, string header)
    {
      if (InitDrive())
      {
        LoadControls();
        // Set after LoadControls because LoadControls resets the header to DIALOG_HEADER_TEXT_HDR.
        DialogHeader.Text = title;
        lblListViewHeader.Text = header;
        return base.ShowDialog();
      }

      return DialogResult.Abort;
    }

    private void LoadControls()
    {
      DialogHeader.Text = DIALOG_HEADER_TEXT_HDR;

      if (!String.IsNullOrEmpty(SelectedFileName))
      {
        tboxFileName.Text = SelectedFileName;
      }
      ListViewAddColumns();

      cmbFilter.Items.Clear();
      if (!String.IsNullOrEmpty(ExtensionFilter))
      {
        cmbFilter.Items.Add(ExtensionFilter);
        cmbFilter.SelectedIndex = 0;
      }

      ListViewRight.Items.Clear();
      CheckedListItemIndices.Clear();
      if (fileList != null)
      {
        for (int count = 0; count < fileList.Count; count++)
        {
          // Subitem order matches the columns: name, date, extension, then size. The size is
          // rounded to whole kilobytes of 1000 bytes, e.g. 1536 bytes gives "2 KB". Subclasses
          // read SubItems[0] as the file name.
          ListViewRight.Items.Add(new ListViewItem(new string[] {fileList[count].Name,
                                  String.Format(setCultInfo, "{0:yyyy-MM-dd HH:mm}", fileList[count].LastWriteTime),
                                  fileList[count].Extension, Math.Round(fileList[count].Length / 1000.0).ToString()+" KB"}));
        }

        // The first row is selected and focused so keyboard navigation starts from a defined row.
        if (ListViewRight.Items.Count > 0)
        {
          (ListViewRight.Items[0]).Selected = true;
          ListViewRight.Focus();
        }
      }
    }

    private void ListViewAddColumns()
    {
      // Widths are 250 for name, 280 for date, and 118 each for type and size, 766 in total, which
      // fits the 783-pixel list.
      int columnWidth = 250;
      ListViewRight.Columns.Add((CommonExtensions.LimitedText(LIST_VIEW_COLUMN_FILENAME_HDR, columnWidth, ListViewRight.Font)), columnWidth,HorizontalAlignment.Center);
      columnWidth += 30;
      ListViewRight.Columns.Add((CommonExtensions.LimitedText(LIST_VIEW_COLUMN_DATE_MODIFIED_HDR, columnWidth, ListViewRight.Font)), columnWidth, HorizontalAlignment.Center);
      columnWidth = 118;
      ListViewRight.Columns.Add((CommonExtensions.LimitedText(LIST_VIEW_COLUMN_FILETYPE_HDR, columnWidth, ListViewRight.Font)), columnWidth, HorizontalAlignment.Center);      
      ListViewRight.Columns.Add((CommonExtensions.LimitedText(LIST_VIEW_COLUMN_SIZE_HDR, columnWidth, ListViewRight.Font)), columnWidth, HorizontalAlignment.Center);
    }

    /// <summary>
    /// Returns true only when the directory exists and its files were read. An IOException shows an
    /// error box. Other exceptions pass through to the caller.
    /// </summary>
    private bool InitDrive()
    {
      bool DriveOK = false;
      try
      {
        if (String.IsNullOrEmpty(RootDirectory))
        {
          return DriveOK;
        }

        if (!System.IO.Directory.Exists(RootDirectory))
        {
          MsgBox.Show(ERROR_DRIVE_NOTFOUND_LINE1 + "\n" +
            ERROR_DRIVE_NOTFOUND_LINE2, MSGBOX_CAPTION_INFORMATION, MessageBoxIcon.Information, MsgBox.Buttons.OK);
          // This closes a form that is not yet shown, and false makes ShowDialog return Abort.
          Close();
          return DriveOK;
        }

        // Path and filter must be set before GetFiles, which fills fileList.
        hardDrive = new HardDrive();
        hardDrive.Path = RootDirectory;
        hardDrive.Filter = ExtensionFilter;
        fileList = hardDrive.GetFiles();

        DriveOK = true;
      }
      catch (System.IO.IOException)
      {
        MsgBox.Show(ERROR_DRIVE_INIT, MessageBoxIcon.Error, MsgBox.Buttons.OK);
      }
      return DriveOK;
    }

    /// <summary>
    /// Both subclasses override this; the base version accepts without checking anything.
    /// </summary>
    virtual public void ExcecuteOk()
    {
      DialogResult = DialogResult.OK;
				Close();
    }

    #region Events
    private void BtnOkClick(object sender, EventArgs e)
    {
      ExcecuteOk();
    }

    private void BtnCancelClick(object sender, EventArgs e)
    {
      // DialogResult is not set here, and closing a modal form that way yields Cancel.
      Close();
    }

    /// <summary>
    /// ItemCheck fires before the state changes, so CurrentValue is the old state and NewValue the
    /// new one. Checking also selects and scrolls to the row, and unchecking drops it from the
    /// list.
    /// </summary>
    private void ListViewRightItemCheck(object sender, ItemCheckEventArgs e)
    {
      // 0 = Unchecked
      // 1 = Checked
      // 2 = Indeterminate

      if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
      {
        ListViewRight.Items[e.Index].Selected = true;
        CheckedListItemIndices.Add(e.Index);
        ListViewRight.EnsureVisible(e.Index);
      }
      else if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
      {
        CheckedListItemIndices.Remove(e.Index);
      }
    }
    #endregion Events

    private void ListViewRightKeyDown(object sender, KeyEventArgs e)
    {
      // KeyData includes modifiers, so combinations such as Shift+Tab match no case and keep
      // default handling.
      switch(e.KeyData)
      {
        case Keys.Tab:
          // Moves focus forward among tab-stop controls, including nested ones, and wraps around
          // at the end.
          TopLevelControl.SelectNextControl(this, true, true, true, true);
          break;
        case Keys.Enter:
          if (ListViewRight.SelectedIndices.Count > 0)
          {
            // Toggling Checked raises ItemCheck, which updates CheckedListItemIndices.
            CheckListItem(ListViewRight.SelectedIndices[0]);
          }
          e.Handled = true;
          break;
        case Keys.Left:
        case Keys.Up:
        case KeyDevicePrior:
          SelectPriorListItem();
          e.Handled = true;
          break;
        case Keys.Right:
        case Keys.Down:
        case KeyDeviceNext:
          SelectNextListItem();
          e.Handled = true;
          break;
      }
    }

    /// <summary>
    /// With no selection the index stays 0, so nothing moves. The first row is also the upper
    /// limit.
    /// </summary>
    private void SelectPriorListItem()
    {
      int SelectedIndex = 0;						

      if (ListViewRight.SelectedIndices.Count > 0)
      {
				SelectedIndex = ListViewRight.SelectedIndices[0];
      }
      if (SelectedIndex > 0)
      {
        ListViewRight.Items[SelectedIndex].Selected = false;
        ListViewRight.Items[SelectedIndex - 1].Selected = true;
        ListViewRight.EnsureVisible(SelectedIndex-1);
      }
    }

    /// <summary>
    /// With no selection the index is 0, so row 1 gets selected; e.g. 3 rows and none selected
    /// selects row 1. On an empty list Count - 1 is -1 and nothing happens.
    /// </summary>
    private void SelectNextListItem()
    {
      int SelectedIndex = 0;

      if (ListViewRight.SelectedIndices.Count > 0)
      {
        SelectedIndex = ListViewRight.SelectedIndices[0];
      }
      if (SelectedIndex < ListViewRight.Items.Count - 1)
      {
        ListViewRight.Items[SelectedIndex].Selected = false;
        ListViewRight.Items[SelectedIndex + 1].Selected = true;
        ListViewRight.EnsureVisible(SelectedIndex + 1);
      }
    }

    private void CheckListItem(int Index)
    {
      ListViewRight.Items[Index].Checked = !ListViewRight.Items[Index].Checked;
    }

    #region Windows Form Designer generated code

    private System.ComponentModel.IContainer components = null;

    private Panel pnlRight;
    private Panel pnlRightTop;
    private Label lblListViewHeader;
    private ImageButton btnOk;
    private ImageButton btnCancel;
    private ComboBox cmbFilter;
    private TextGradientDisplay DialogHeader;
    protected Label lblFileName;
    protected ListView ListViewRight;
    protected Label lblFilter;    
    public VKeyBoardTextBox tboxFileName;    

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
         
    /// <summary>
    /// Lays out a fixed 798x480 form: header on top, name and filter fields, the checkbox list in a
    /// panel, and OK and Cancel at the bottom right.
    /// </summary>
    private void InitializeComponent()
    {
      this.pnlRight = new System.Windows.Forms.Panel();
      this.pnlRightTop = new System.Windows.Forms.Panel();
      this.lblListViewHeader = new System.Windows.Forms.Label();
      this.ListViewRight = new System.Windows.Forms.ListView();
      this.btnOk = new SmartDeviceGUI.Controls.ImageButton();
      this.btnCancel = new SmartDeviceGUI.Controls.ImageButton();
      this.DialogHeader = new SmartDeviceGUI.Controls.TextGradientDisplay();
      this.cmbFilter = new System.Windows.Forms.ComboBox();
      this.tboxFileName = new SmartDeviceGUI.Controls.VKeyBoardTextBox();
      this.lblFileName = new System.Windows.Forms.Label();
      this.lblFilter = new System.Windows.Forms.Label();
      this.pnlRight.SuspendLayout();
      this.pnlRightTop.SuspendLayout();
      this.SuspendLayout();
      // 
      // pnlRight
      // 
      this.pnlRight.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
      this.pnlRight.Controls.Add(this.pnlRightTop);
      this.pnlRight.Controls.Add(this.ListViewRight);
      this.pnlRight.Location = new System.Drawing.Point(6, 81);
      this.pnlRight.Name = "pnlRight";
      this.pnlRight.Size = new System.Drawing.Size(790, 337);
      // 
      // pnlRightTop
      // 
      this.pnlRightTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
      this.pnlRightTop.Controls.Add(this.lblListViewHeader);
      this.pnlRightTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.pnlRightTop.Location = new System.Drawing.Point(0, 0);
      this.pnlRightTop.Name = "pnlRightTop";
      this.pnlRightTop.Size = new System.Drawing.Size(790, 29);
      // 
      // lblListViewHeader
      // 
      this.lblListViewHeader.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
      this.lblListViewHeader.Location = new System.Drawing.Point(6, 3);
      this.lblListViewHeader.Name = "lblListViewHeader";
      this.lblListViewHeader.Size = new System.Drawing.Size(765, 23);
      this.lblListViewHeader.Text = "ListHeaderText";
      // 
      // ListViewRight
      // 
      this.ListViewRight.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
      this.ListViewRight.CheckBoxes = true;
      this.ListViewRight.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
      this.ListViewRight.FullRowSelect = true;
      this.ListViewRight.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.ListViewRight.Location = new System.Drawing.Point(4, 32);
      this.ListViewRight.Name = "ListViewRight";
      this.ListViewRight.Size = new System.Drawing.Size(783, 301);
      this.ListViewRight.TabIndex = 61;
      this.ListViewRight.View = System.Windows.Forms.View.Details;
      this.ListViewRight.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ListViewRightItemCheck);
      this.ListViewRight.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ListViewRightKeyDown);
      // 
      // btnOk
      // 
      this.btnOk.Checked = false;
      this.btnOk.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.btnOk.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.btnOk.ImageName = "OK_89x44";
      this.btnOk.Location = new System.Drawing.Point(688, 424);
      this.btnOk.Name = "btnOk";
      this.btnOk.Size = new System.Drawing.Size(89, 44);
      this.btnOk.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
      this.btnOk.TabIndex = 146;
      this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
      // 
      // btnCancel
      // 
      this.btnCancel.Checked = false;
      this.btnCancel.CheckState = System.Windows.Forms.CheckState.Unchecked;
      this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
      this.btnCancel.ImageName = "Cancel_89x44";
      this.btnCancel.Location = new System.Drawing.Point(592, 424);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(89, 44);
      this.btnCancel.Style = SmartDeviceGUI.Controls.ImageButtonStyle.PushButton;
      this.btnCancel.TabIndex = 147;
      this.btnCancel.Click += new System.EventHandler(this.BtnCancelClick);
      // 
      // DialogHeader
      // 
      this.DialogHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(114)))), ((int)(((byte)(207)))));
      this.DialogHeader.BackColorGrad = System.Drawing.Color.FromArgb(((int)(((byte)(87)))), ((int)(((byte)(180)))), ((int)(((byte)(255)))));
      this.DialogHeader.BorderColor = System.Drawing.Color.White;
      this.DialogHeader.BorderOn = false;
      this.DialogHeader.Dock = System.Windows.Forms.DockStyle.Top;
      this.DialogHeader.FillStyle = SmartDeviceGUI.Controls.TextGradientDisplay.RegionFillStyleEnum.SolidColor;
      this.DialogHeader.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
      this.DialogHeader.ForeColor = System.Drawing.Color.White;
      this.DialogHeader.GradientEnabled = false;
      this.DialogHeader.LinearGradientDirectionProp = SmartDeviceGUI.Controls.TextGradientDisplay.LinearGradientDirectionEnum.Vertical;
      this.DialogHeader.Location = new System.Drawing.Point(0, 0);
      this.DialogHeader.MMouseDownEnabled = false;
      this.DialogHeader.Name = "DialogHeader";
      this.DialogHeader.Size = new System.Drawing.Size(798, 29);
      this.DialogHeader.TabIndex = 145;
      this.DialogHeader.Text = "DialogHeaderText";
      this.DialogHeader.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
      this.DialogHeader.TextAlignVertical = System.Drawing.StringAlignment.Center;
      this.DialogHeader.TextMarginLeft = 4;
      this.DialogHeader.TextMarginRight = 0;
      // 
      // cmbFilter
      // 
      this.cmbFilter.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
      this.cmbFilter.Location = new System.Drawing.Point(492, 41);
      this.cmbFilter.Name = "cmbFilter";
      this.cmbFilter.Size = new System.Drawing.Size(285, 28);
      this.cmbFilter.TabIndex = 149;
      // 
      // tboxFileName
      // 
      this.tboxFileName.FieldColor = System.Drawing.Color.White;
      this.tboxFileName.FocusedBorderColor = System.Drawing.Color.Black;
      this.tboxFileName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
      this.tboxFileName.InternalVKeyBoard = true;
      this.tboxFileName.Linetype = SmartDeviceGUI.Controls.VKeyBoardTextBox.LineType.Singleline;
      this.tboxFileName.Location = new System.Drawing.Point(126, 41);
      this.tboxFileName.Name = "tboxFileName";
      this.tboxFileName.NormalBorderColor = System.Drawing.Color.DimGray;
      this.tboxFileName.Size = new System.Drawing.Size(269, 28);
      this.tboxFileName.TabIndex = 151;
      this.tboxFileName.TextAlignHorizontal = System.Drawing.StringAlignment.Near;
      this.tboxFileName.TextAlignVertical = System.Drawing.StringAlignment.Center;
      this.tboxFileName.TextMarginBottom = 1;
      this.tboxFileName.TextMarginLeft = 5;
      this.tboxFileName.TextMarginRight = 0;
      this.tboxFileName.TextSelectedColor = System.Drawing.Color.LightBlue;
      // 
      // lblFileName
      // 
      this.lblFileName.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
      this.lblFileName.Location = new System.Drawing.Point(12, 42);
      this.lblFileName.Name = "lblFileName";
      this.lblFileName.Size = new System.Drawing.Size(108, 27);
      this.lblFileName.Text = "FileName: ";
      // 
      // lblFilter
      // 
      this.lblFilter.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
      this.lblFilter.Location = new System.Drawing.Point(411, 42);
      this.lblFilter.Name = "lblFilter";
      this.lblFilter.Size = new System.Drawing.Size(75, 27);
      this.lblFilter.Text = "Filter: ";
      // 
      // CommonSmDFileDialog
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(211)))), ((int)(((byte)(215)))));
      this.ClientSize = new System.Drawing.Size(798, 480);
      this.ControlBox = false;
      this.Controls.Add(this.lblFilter);
      this.Controls.Add(this.lblFileName);
      this.Controls.Add(this.tboxFileName);
      this.Controls.Add(this.cmbFilter);
      this.Controls.Add(this.btnOk);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.pnlRight);
      this.Controls.Add(this.DialogHeader);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "CommonSmDFileDialog";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.pnlRight.ResumeLayout(false);
      this.pnlRightTop.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion Windows Form Designer generated code
  }

  /// <summary>
  /// Exposes the protected file name, filter and directory as public properties for callers.
  /// </summary>
  public abstract class SmDFileDialog : CommonSmDFileDialog
  {
    protected SmDFileDialog()
      : base()
    {
    }

    public string FileName
    {
      get { return SelectedFileName; }
      set { SelectedFileName = value; }
    }

    public string Filter
    {
      get { return ExtensionFilter; }
      set { ExtensionFilter = value; }
    }

    /// <summary>
    /// Hides any inherited InitialDirectory; the setter adds a trailing backslash through
    /// RootDirectory.
    /// </summary>
    new public string InitialDirectory
    {
      get { return RootDirectory; }
				set { RootDirectory = value; }
    }

		/// <summary>
		/// Sets the translation context first, since each GetText call reads texts under that
		/// context; the second argument is the default text.
		/// </summary>
		public new static void Localize( Localizer lng )
    {
			lng.Context   = "SmDFileDialog";
      LIST_VIEW_COLUMN_FILETYPE_HDR = lng.GetText( "LIST_VIEW_COLUMN_FILETYPE_HDR" , "Type" );
      LIST_VIEW_COLUMN_FILENAME_HDR = lng.GetText( "LIST_VIEW_COLUMN_FILENAME_HDR" , "Name" );
      LIST_VIEW_COLUMN_DATE_MODIFIED_HDR = lng.GetText("LIST_VIEW_COLUMN_DATE_MODIFIED_HDR", "Date Modified");
			LIST_VIEW_COLUMN_SIZE_HDR   = lng.GetText( "LIST_VIEW_COLUMN_SIZE_HDR" , "Size" );
			LBL_FILENAME_TEXT_HDR = lng.GetText( "LBL_FILENAME_TEXT_HDR" , "File Name:" );
      LIST_VIEW_HEADER_TEXT_HDR = lng.GetText("LIST_VIEW_HEADER_TEXT_HDR", "Language files");
      LBL_FILTER_TEXT_HDR = lng.GetText("LBL_FILTER_TEXT_HDR", "Filter: ");

			ERROR_DRIVE_INIT = lng.GetText("ERROR_INIT_DRIVE" , "Error trying to initiate Drive.");
			ERROR_DRIVE_NOTFOUND_LINE1 = lng.GetText("ERROR_DRIVE_NOTFOUND_LINE1" , "The Drive was not found.");
			ERROR_DRIVE_NOTFOUND_LINE2 = lng.GetText("ERROR_DRIVE_NOTFOUND_LINE2" , "Check that the drive is correctly inserted.");
			MSGBOX_CAPTION_INFORMATION = lng.GetText("MSGBOX_CAPTION_INFORMATION" , "Information");
    }
  }

  /// <summary>
  /// Open variant: the name box is hidden, and the result comes from the single checked row.
  /// </summary>
  public sealed class OpenSmDFileDialog : SmDFileDialog
  {
    /// <summary>
    /// Empty until Localize runs; the constructor copies it into the shared base header.
    /// </summary>
    private static string OPENDIALOG_HEADER_TEXT_HDR = "";

    public OpenSmDFileDialog()
      : base()
    {
      lblFileName.Visible = false;
      tboxFileName.Visible = false;

      SetOpenFileTexts();
    }

    private void SetOpenFileTexts()
    {
      // This writes the static base field, so every dialog shown later, Save ones included, uses
      // this header until another constructor overwrites it.
      DIALOG_HEADER_TEXT_HDR = OPENDIALOG_HEADER_TEXT_HDR;
    }

		public new static void Localize( Localizer lng )
    {
			lng.Context   = "OpenSmDFileDialog";
      OPENDIALOG_HEADER_TEXT_HDR = lng.GetText( "OPENDIALOG_HEADER_TEXT_HDR" , "Import Language" );    
    }

    public override void ExcecuteOk()
    {
      // OK works only when exactly one row is checked; with none or several checked the dialog
      // stays open.
      if (CheckedListItemIndices.Count == 1)
      {
        int Index = CheckedListItemIndices[0];
        // Builds the full path from the normalized directory and the name column, e.g. "\\SD\\" +
        // "de.xml".
        SelectedFileName = RootDirectory + ListViewRight.Items[Index].SubItems[0].Text;
        DialogResult = DialogResult.OK;
        Close();
      }
    }
  }

  public sealed class SaveSmDFileDialog : SmDFileDialog
  {

    private static string SAVEDIALOG_HEADER_TEXT_HDR = "";

    public SaveSmDFileDialog()
      : base()
    {
      lblFileName.Visible = true;
      tboxFileName.Visible = true;

      SetSaveFileTexts();
    }

    private void SetSaveFileTexts()
    {
      DIALOG_HEADER_TEXT_HDR = SAVEDIALOG_HEADER_TEXT_HDR;
    }

		public new static void Localize( Localizer lng )
    {
			lng.Context   = "SaveSmDFileDialog";
      SAVEDIALOG_HEADER_TEXT_HDR = lng.GetText( "SAVEDIALOG_HEADER_TEXT_HDR" , "Export Language" );    
    }

    /// <summary>
    /// Save variant: the typed name is appended to the directory as is, e.g. "\\SD\\" + "lang"
    /// gives "\\SD\\lang"; an empty box yields the directory path itself.
    /// </summary>
    public override void ExcecuteOk()
    {
      FileName = RootDirectory + tboxFileName.Text;
      DialogResult = DialogResult.OK;
      Close();
    }

    
  }

}

/*
 * Lists the tests held by the storage TestManager in a checkbox list view and lets the user open,
 * delete, undelete, purge, export to a USB drive or browse tests through modal dialogs. The owner
 * must call Initiate before the form loads: Load builds the column headers from the four ID texts
 * and fills the rows from TestManager.TestList. Row indices match testList indices, and
 * CheckedListItemIndices, kept current by the ItemCheck handler, is the shared selection that
 * open, delete and both exports read. A one-second timer polls for a USB drive and drives the
 * enabled state of the export buttons, and the export workers read the same detection flag. Each
 * export writes files to the local directory first, copies them to the drive, then deletes the
 * local copies.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using LowLevel;
using TestManager;
using EltatixStorage;
using SmartDeviceGUI.Controls;
using Evlevex;
using Licensing;
using SmartDeviceGUI.Utils;



using LogicPart.Model;
using Localization;


namespace SmartDeviceGUI.Tools
{
    public partial class TestManagerUC : Form
    {
        #region Fields

        /// <summary>
        /// Backing delegate for SendTestOpenedNotifycation; raised only through
        /// OnSendTestOpenedNotifycation.
        /// </summary>
        event Action<object> testOpenedNotifycation;
         

        /// <summary>
        /// Public wrapper that adds and removes handlers on the private delegate, so outside code
        /// can subscribe but cannot raise the event.
        /// </summary>
        public event Action<object> SendTestOpenedNotifycation
        {
            add { testOpenedNotifycation += value; }
            remove { testOpenedNotifycation -= value; }
        }

        /// <summary>
        /// These three flags are only written by this form (after a USB import or delete, on a
        /// successful open, after trash emptying), so an owner can inspect them once the form has
        /// closed.
        /// </summary>
        public bool                             StorageChanged;
        public bool                             TestOpened;
        public bool                             NewResetTestCreated;

        /// <summary>
        /// Builds a new array on every access; its order matches the keys in CtrlKey (header,
        /// label, undelete, empty).
        /// </summary>
        private Control[] CtrlRef 
        { 
            get 
            {
                return new Control[]{TestManagerHeader,lblTestsInDB, btnUndelete, btnEmpty};
            }
        }

        /// <summary>
        /// Replaces the designer height of 232 in the constructor; with the panel's top at 35 it
        /// ends at 420, just above the button row at 421 to 427.
        /// </summary>
        int totalPanelHeight = 385;

        /// <summary>
        /// Extra key codes that ListViewTestsKeyDown treats like Down/Right and Up/Left
        /// respectively.
        /// </summary>
        const Keys KeyNextHardware = (Keys)146;
        const Keys KeyPriorHardware = (Keys)147;

        EltatixUSBHDrive                  usbLogic;
        System.Windows.Forms.Timer       timerUSBCheck;
        /// <summary>
        /// Drive path taken from usbLogic on each successful poll; exports copy into it, or into
        /// the bare file name when it is null.
        /// </summary>
        string                           usbPath;
        System.ComponentModel.BindingList<EltatixFileInfo>      usbFileList;
        /// <summary>
        /// Written by the UI timer and read by the background export workers, so each read during
        /// an export sees the latest poll result.
        /// </summary>
        SafeT<bool> _USBHWDetected =     new SafeT<bool> { Value = false };
        public bool USBHWDetected
        {
            get { return _USBHWDetected.Value; }
            set
            {
                // Skips the write when the value is unchanged.
                if (value == _USBHWDetected.Value) return;
                _USBHWDetected.Value = value;
            }

        }

        /// <summary>
        /// Same list object as TestManager.TestList at the last reload; row i of the list view
        /// shows testList[i].
        /// </summary>
        List<Test>                       testList;
        /// <summary>
        /// Only the directory part of this path is used by TestFilename, and its text is stripped
        /// from file names shown to the user.
        /// </summary>
        static public String             CurrentDirectory;
        static public String             PersistentDirectory;
        CultureInfo                      setCultInfo;
        /// <summary>
        /// Row indices of checked items in the order they were checked; open uses entry 0, delete
        /// sorts it, and the exports walk it in order.
        /// </summary>
        List<int>                        CheckedListItemIndices;
        /// <summary>
        /// Local paths produced by the current export; created by the click handler, filled by the
        /// worker or operation, then emptied and nulled by the completion handler.
        /// </summary>
        List<string>                     succExpFileList;
        ThreadMonitor                    ThreadMon;

        #endregion



        #region Localized display texts 
        /// <summary>
        /// Localization keys for the controls returned by CtrlRef, in the same order.
        /// </summary>
        static string[] CtrlKey = new string[]
        {   
            "TMF_TEST_MANAGER_HDR",
            "TMF_TESTS_IN_DATABASE_LBL",
            "TMF_TEST_UNDELETE_BTN",
            "TMF_TEST_EMPTY_BTN"
        };
        static string[][] CtrlKeys = new string[][]{CtrlKey };


        //Confirmation messages

        static string MSG_TEST_UNDELETE_HDR           = "Undelete All";
        static string MSG_TEST_UNDELETE_QUESTION      = "Are you sure that you want to undelete all deleted tests?";
     
        
        //ListView con text
        static string LIST_VIEW_TESTS_TEST_HDR        = "TESTS";
        /// <summary>
        /// These static texts are shared by every instance and are overwritten in place by
        /// Localize, so it has to run before a form builds its headers or shows messages for the
        /// translations to appear.
        /// </summary>
        static string LIST_VIEW_TESTS_DURATION_HDR    = "Duration";

        static string MSG_HDR_ERROR                   = "Error";
        static string MSG_HDR_INFORMATION             = "Information";
        static string MSG_HDR_WARNING                 = "Warning";
        static string MSG_TEXT_EXPORT_SOMEORALL       = "Some or all";
        static string MSG_TEXT_EXPORT_ALL             = "All";

        static string MSG_TEXT_ERROR_HARDDISK_NOTFOUND1 = "USB Harddisk was not found.";
        static string MSG_TEXT_ERROR_HARDDISK_NOTFOUND2 = "Please make sure that the USB drive is correctly inserted.";

        static string MSG_TEXT_TEST                   = "File";
        static string MSG_TEXT_STARTING_XML_EXPORT    = "Starting XML Export";
        static string MSG_TEXT_STARTING_TORKELWIN_EXPORT = "Starting EltatixWin Export";
        static string MSG_TEXT_EXPORT_FILE_SUCCESS    = "File(s) was successfully exported.";
        static string MSG_TEXT_EXPORT_TEST_FAIL_LINE  = "Test export failed.";
        static string MSG_TEXT_EXPORT_TWINFILE_FAIL_LINE = "EltatixWin file export failed.";
        static string MSG_TEXT_EXPORT_FILE_FAIL_LINE_1 = "File(s) was NOT successfully exported.";
        static string MSG_TEXT_EXPORT_FILE_FAIL_LINE_2 = "Aborted.";
        static string MSG_TEXT_OPEN_FILE_FAIL_LINE_1  = "The test could not be opened for review.";
        static string MSG_TEXT_OPEN_FILE_FAIL_LINE_2  = "Make sure that only one test is selected and try again.";

        //Confirmation messages
        static string MSG_HDR_CONFIRMATION            = "Confirmation";
        static string MSG_TEXT_CONFIRM_DELETE         = "Do you really want to delete the selected test(s)?";
      
        //Import related texts
        static string MSG_HDR_IMPORT_FAILED           = "Import failed";
        static string MSG_TEXT_IMPORT_INVALID_XML_FILE= "The XML file is not valid";
        static string MSG_TEXT_IMPORT_FAILED          = "Could not import the selected file.";
        static string MSG_TEXT_IMPORT_TEST_EXISTS     = "The selected test allready exists in Eltatix";
        static string MSG_TEXT_IMPORT_TEST_RECOVERED  = "The selected test has been recovered in Eltatix";

        static string MSG_TEXT_DELETING_TEST          = "Deleting Test"; 

        static string MSG_TEXT_MAX_AMOUNT_OF_TESTS_REACHED = "The max amount of allowed tests has been reached";
        static string MSG_TEXT_DELETE_AT_LEAST        = "Please delete at least";
        static string MSG_TEXT_STORAGE_CLEANUP        = "Storage cleanup ...";

        /// <summary>
        /// Header texts for the four ID columns, copied from SystemSettings in Initiate; they stay
        /// empty if Initiate is never called or fails.
        /// </summary>
        string Col2HeaderText   = "";
        string Col3HeaderText   = "";
        string Col4HeaderText   = "";
        string Col5HeaderText   = "";

        #endregion

        #region Construction and destruction

        /// <summary>
        /// Constructs this object
        /// </summary>
        /// 
        public TestManagerUC()
        {
            InitializeComponent();
            // The undelete button starts disabled and is enabled only after a confirmed delete in
            // this session.
            btnUndelete.Enabled = false;
        }

        /// <summary>
        /// Constructs this object
        /// </summary>
        /// 

        public TestManagerUC(ThreadMonitor threadmon):this(threadmon,null)
        {
        }
        public TestManagerUC(ThreadMonitor threadmon, Localizer lng)
            : this()
        {
            // Instance texts are translated only when a Localizer is supplied; the single-argument
            // constructor passes null and keeps the designer texts.
            if (lng != null) InstanceLocalization(lng);

            ThreadMon                       = threadmon;
            
            // Culture used to format the start time and duration columns.
            setCultInfo                     = FormBatteryView.ActualCultureInfo;
            this.pnlTestsInDB.Height        = totalPanelHeight;
            // Action buttons stay disabled until the ItemCheck handler or the USB poll enables
            // them.
            btnUSBTestExport.Enabled        = false;
            btnUSBTWinExport.Enabled        = false;
            btnUSBDrive.Enabled             = false;
            btnOpenTest.Enabled             = false;
            btnDelete.Enabled               = false;


            // Starts empty, so the first load selects row 0 instead of checking rows.
            CheckedListItemIndices          = new List<int>();

            usbFileList                     = new System.ComponentModel.BindingList<EltatixFileInfo>();
            usbLogic                        = new EltatixUSBHDrive();
            // Created disabled; Load enables it, so polling begins only after the list is filled.
            timerUSBCheck                   = new System.Windows.Forms.Timer();
            timerUSBCheck.Interval          = 1000;
            timerUSBCheck.Tick              += TimerUSBCheckTick;

          
            
            //Set licenses
            if(!EltatixLicense.HaveReporting)
            {
                // Without the reporting licence all USB and FTP buttons are hidden; their Enabled
                // state is still updated but they cannot be clicked.
                btnUSBTestExport.Visible = false;
                btnUSBTWinExport.Visible = false;
                btnUSBDrive.Visible = false;
                btnFTP.Visible = false;
            }
            // FTP needs both licences: the reporting check above also hides it.
            if (!EltatixLicense.HaveFTP)
            {
                btnFTP.Visible = false;
            }
            
        }

        #endregion

        #region Properties

        /// <summary>
        /// Storage object that provides the test list and performs open, delete, undelete, export
        /// and trash emptying; set by Initiate.
        /// </summary>
        public EltatixStorage.TestManager TestManager
        {
            get;
            set;
        }

        #endregion

        #region Localization
        /// <summary>
        /// Sets the Localizer context before resolving keys, so these keys are looked up under
        /// "TestManagerUC".
        /// </summary>
        public void InstanceLocalization(Localizer lng)
        {
            lng.Context = "TestManagerUC";            
            lng.SetControlText("TMF_TEST_MANAGER_HDR", TestManagerHeader);            
            lng.SetControlText("TMF_TESTS_IN_DATABASE_LBL", lblTestsInDB);            
            lng.SetControlText("TMF_TEST_EMPTY_BTN", btnEmpty);           
        }
        
        /// <summary>
        /// Passes the control's current text along with the key and writes the result back to the
        /// control.
        /// </summary>
        private void Translate(Control ctrl, string key, Localizer lng)

        {
            ctrl.Text = lng.GetText(key, ctrl.Text);
        }
        
        /// <summary>
        /// Translates the shared static message and header texts by reference, after running
        /// instance localization on a temporary form.
        /// </summary>
        public static void Localize(Localizer lng)
        {
            // A throwaway instance built with the parameterless constructor, so no timer or
            // storage is set up for it.
            TestManagerUC t = new TestManagerUC();
            t.InstanceLocalization(lng);
            // Each call passes the static field by ref, so the Localizer can replace the text that
            // all later instances use.
            lng.SetText("TMF_LIST_VIEW_TESTS_TEST_HDR", ref LIST_VIEW_TESTS_TEST_HDR);            
            lng.SetText("TMF_LIST_VIEW_TESTS_DURATION_HDR", ref LIST_VIEW_TESTS_DURATION_HDR);            
            lng.SetText("TMF_DIALOG_MSG_HDR_INFORMATION", ref MSG_HDR_INFORMATION);            
            lng.SetText("TMF_DIALOG_MSG_HDR_ERROR", ref MSG_HDR_ERROR);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_EXPORT_FILE_SUCCESS", ref MSG_TEXT_EXPORT_FILE_SUCCESS);            
            lng.SetText("MSG_TEXT_STARTING_XML_EXPORT", ref MSG_TEXT_STARTING_XML_EXPORT);            
            lng.SetText("MSG_TEXT_STARTING_TORKELWIN_EXPORT", ref MSG_TEXT_STARTING_TORKELWIN_EXPORT);            
            lng.SetText("MSG_TEXT_ERROR_HARDDISK_NOTFOUND1", ref MSG_TEXT_ERROR_HARDDISK_NOTFOUND1);            
            lng.SetText("MSG_TEXT_ERROR_HARDDISK_NOTFOUND2", ref MSG_TEXT_ERROR_HARDDISK_NOTFOUND2);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_TEST", ref MSG_TEXT_TEST);            
            lng.SetText("MSG_TEXT_EXPORT_TEST_FAIL_LINE", ref MSG_TEXT_EXPORT_TEST_FAIL_LINE);            
            lng.SetText("MSG_TEXT_EXPORT_TWINFILE_FAIL_LINE", ref MSG_TEXT_EXPORT_TWINFILE_FAIL_LINE);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_EXPORT_FILE_FAIL_LINE_1", ref MSG_TEXT_EXPORT_FILE_FAIL_LINE_1);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_EXPORT_FILE_FAIL_LINE_2", ref MSG_TEXT_EXPORT_FILE_FAIL_LINE_2);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_EXPORT_FILE_ADDITIONAL_1", ref MSG_TEXT_EXPORT_SOMEORALL);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_EXPORT_FILE_ADDITIONAL_2", ref MSG_TEXT_EXPORT_ALL);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_OPEN_FILE_FAIL_LINE_1", ref MSG_TEXT_OPEN_FILE_FAIL_LINE_1);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_OPEN_FILE_FAIL_LINE_2", ref MSG_TEXT_OPEN_FILE_FAIL_LINE_2);            
            lng.SetText("TMF_DIALOG_MSG_HDR_CONFIRMATION", ref MSG_HDR_CONFIRMATION);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_CONFIRM_DELETE", ref MSG_TEXT_CONFIRM_DELETE);            
            lng.SetText("TMF_DIALOG_MSG_HDR_IMPORT_FAILED", ref MSG_HDR_IMPORT_FAILED);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_IMPORT_INVALID_XML_FILE", ref MSG_TEXT_IMPORT_INVALID_XML_FILE);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_IMPORT_FAILED", ref MSG_TEXT_IMPORT_FAILED);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_IMPORT_TEST_EXISTS", ref MSG_TEXT_IMPORT_TEST_EXISTS);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_IMPORT_TEST_RECOVERED", ref MSG_TEXT_IMPORT_TEST_RECOVERED);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_DELETING_TEST", ref MSG_TEXT_DELETING_TEST);            
            lng.SetText("TMF_DIALOG_MSG_TEST_UNDELETE_HDR", ref MSG_TEST_UNDELETE_HDR);            
            lng.SetText("TMF_DIALOG_MSG_TEST_UNDELETE_QUESTION", ref MSG_TEST_UNDELETE_QUESTION);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_MAX_AMOUNT_OF_TESTS_REACHED", ref MSG_TEXT_MAX_AMOUNT_OF_TESTS_REACHED);            
            lng.SetText("TMF_DIALOG_MSG_TEXT_DELETE_AT_LEAST", ref MSG_TEXT_DELETE_AT_LEAST);            
            lng.SetText("TMF_DIALOG_MSG_HDR_WARNING", ref MSG_HDR_WARNING);            
            lng.SetText("MSG_TEXT_STORAGE_CLEANUP", ref MSG_TEXT_STORAGE_CLEANUP);

        }
        #endregion

        #region Methods
        /// <summary>
        /// Initiate object
        /// </summary>
        /// 

        public void Initiate(SystemSettings sysSett, EltatixStorage.TestManager testManager)
        {
            // Must run before the form loads, because SetColumnHeaders and LoadTestsIntoListView
            // read these texts and TestManager; a null sysSett is caught and logged and leaves
            // TestManager unset.
            try
            {
                Col2HeaderText = sysSett.ID1;
                Col3HeaderText = sysSett.ID2;
                Col4HeaderText = sysSett.ID3;
                Col5HeaderText = sysSett.ID4;

                TestManager = testManager;
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Critical, "Initiate", ex);
            }
        }

        /// <summary>
        /// Sets the column headers of the test list
        /// </summary>
        private void SetColumnHeaders()
        {
            // Column widths total 179 + 4 × 118 + 109 = 760 px, inside the 783 px list panel; each
            // header text goes through LimitedText with the same width as its column.
            try
            {
                string test =         LIST_VIEW_TESTS_TEST_HDR.LimitedText(179, listViewTests.Font);
                string col2 = Col2HeaderText.LimitedText(118, this.listViewTests.Font);
                string col3 = Col3HeaderText.LimitedText(118, this.listViewTests.Font);
                string col4 = Col4HeaderText.LimitedText(118, this.listViewTests.Font);
                string col5 = Col5HeaderText.LimitedText(118, this.listViewTests.Font);
                string duration =     LIST_VIEW_TESTS_DURATION_HDR.LimitedText(109, listViewTests.Font);

                // Columns are appended, so this must run only once per form; Load is its only
                // caller.
                listViewTests.Columns.Add(test,       179, HorizontalAlignment.Center);
                listViewTests.Columns.Add(col2, 118, HorizontalAlignment.Center);
                listViewTests.Columns.Add(col3, 118, HorizontalAlignment.Center);
                listViewTests.Columns.Add(col4, 118, HorizontalAlignment.Center);
                listViewTests.Columns.Add(col5, 118, HorizontalAlignment.Center);
                listViewTests.Columns.Add(duration,   109, HorizontalAlignment.Center);
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Error, "SetColumnHeaders()", ex);
            }
        }

        #endregion //Methods

        #region Event handlers
        void TestManagerUC_Load(object sender, EventArgs e)
        {
            // Order matters: headers first so rows have columns, then rows, then USB polling,
            // which updates buttons that depend on checked rows.
            try
            {
                SetColumnHeaders();
                LoadTestsIntoListView();
                timerUSBCheck.Enabled = true;
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Critical, "TestManagerUC_Load()", ex);
            }
        }

        /// <summary>
        /// Populates the database list(viewTestInDB) with tests from the database
        /// </summary>
        private void LoadTestsIntoListView()
        {
            // Rebuilds every row from TestManager.TestList and then restores checks or selection
            // from CheckedListItemIndices; any exception, including one thrown for a single row,
            // is logged and ends the rebuild at that point.
            try
            {
                Logg(Logger.LogLevel.Debug, "LoadTestIntoListView()", null);
                // Refreshes the cached reference so row indices line up with the list that delete,
                // open and export index into.
                testList = this.TestManager.TestList;
                listViewTests.Items.Clear();

                Logg(Logger.LogLevel.Debug, "testList.Count: " + testList.Count, null);

                for (int i = 0; i < testList.Count; i++)
                {
                    Logg(Logger.LogLevel.Debug, "testList[" + i + "]", null);
                    var t = testList[i];
                    // Slot 0 of the test's IDField entry is nulled before the row is built; slots
                    // 1 to 4 fill the four ID columns.
                    if(t.Battery.IX["IDField"][0] != null)
                        t.Battery.IX["IDField"][0] = null;
                Logg(Logger.LogLevel.Verbose, t.ToString(), null);
                    try
                    {
                        // Hours come from TotalHours truncated to int, so a test of 26 h 5 min 3 s
                        // shows "26:05:03" and one of 125 h shows "125:…" since {0:00} only sets a
                        // minimum of two digits.
                        string duration = string.Format(setCultInfo, "{0:00}:{1:D2}:{2:D2}", (int)t.Duration.TotalHours, t.Duration.Minutes, t.Duration.Seconds);
                        DateTime time = t.Start;
                        // First column is the test start time as "yyyy-MM-dd HH:mm"; the rest are
                        // ID fields 1 to 4 and the duration.
                        listViewTests.Items.Add(new ListViewItem(
                            new string[] { 
                                                                   
                        string.Format(setCultInfo,"{0:yyyy-MM-dd HH:mm}", time), 
                        (string)t.Battery.IX["IDField"][1],
                        (string)t.Battery.IX["IDField"][2],
                        (string)t.Battery.IX["IDField"][3],
                        (string)t.Battery.IX["IDField"][4],
                        duration }));
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
               }
                // After a reload, previously checked rows are checked again; with none checked,
                // the first row is selected instead.
                if (listViewTests.Items.Count > 0)
                {
                    int selIndex = -1;
                    if (CheckedListItemIndices.Count > 0)
                    {
                        for (int i = 0; i < CheckedListItemIndices.Count; i++)
                        {
                            int index = CheckedListItemIndices[i];

                            if (selIndex == -1)
                                selIndex = index;
                            // Setting Checked raises ItemCheck, but the index is already tracked,
                            // so the handler returns early without adding a duplicate; an index
                            // past the last row throws and is logged by the outer catch.
                            listViewTests.Items[index].Checked = true;
                        }
                    }
                    else
                    {
                        // selIndex is still -1 in this branch, so this always selects row 0.
                        listViewTests.Items[selIndex == -1 ? 0 : selIndex].Selected = true;
                    }

                    listViewTests.Focus();
                }

            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Critical, "LoadTestsIntoListView", ex);
            }
        }

        /// <summary>
        /// Checks if a usb device is connected
        /// </summary>
        void TimerUSBCheckTick(object sender, EventArgs e)
        {
            // Runs every 1000 ms on the UI thread, storing the detection result in USBHWDetected
            // and mirroring it on the USB browse button.
            try
            {
                // The assignment inside the condition updates the shared flag on every tick, so
                // export workers see a removed drive within one second.
                if ((USBHWDetected = usbLogic.HardDriveWasLocated()))
                {
                    usbPath = usbLogic.Path;
                    // Enabled is changed only when it differs, so EnabledChanged, which recomputes
                    // the export buttons, fires only on real transitions.
                    if (!btnUSBDrive.Enabled)
                        btnUSBDrive.Enabled = true;
                }
                else
                {
                    if (btnUSBDrive.Enabled)
                        btnUSBDrive.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception stops polling for the rest of the form's life, leaving the flag
                // and buttons at their last values.
                timerUSBCheck.Enabled = false;
                Logg(Logger.LogLevel.Critical, "TimerUSBCheckTick", ex);
            }
        }

        /// <summary>
        /// BrowseUSB button clicked
        /// </summary>
        void BtnUSBDriveClick(object sender, EventArgs e)
        {
            // Polling is paused and the button disabled while the USB browser is open; the timer
            // is restarted afterwards and re-enables the button on the next tick if the drive is
            // still present.
            timerUSBCheck.Enabled = false;
            btnUSBDrive.Enabled = false;
            
            // Pending deletions are purged before the browser opens.
            EmptyTrash();
            using (USBBrowserUC ubf = new USBBrowserUC(ThreadMon))
            using (var f = new TForm_Generic<USBBrowserUC>(ubf, ScreenPositions.CenterOfScreen))
            {
                f.Child.Init(this.TestManager);
                // Each import inside the browser triggers a full reload of the list here.
                f.Child.TestImported += () =>
                {
                    LoadTestsIntoListView();
                };
                f.ShowDialog();
                // OR-ed so that an earlier change recorded by this form is not cleared by a
                // browser session that changed nothing.
                StorageChanged |= ubf.StorageChanged;
            }
            timerUSBCheck.Enabled = true;
        }


        /// <summary>
        /// Exit button clicked
        /// </summary>
        void BtnExitClick(object sender, EventArgs e)
        {
            // The timer is stopped and dropped; other handlers check for null before touching it.
            if (timerUSBCheck != null)
            {
                timerUSBCheck.Enabled = false;
                timerUSBCheck = null;
            }
            // SetState returns the previous state, which the finally block restores even if
            // emptying the trash throws.
            var oldState = ThreadMon.SetState(false);
            try
            {
                Logger.Write("TestManager::BtnExitClick()", "Before EmptyTrash()");
                EmptyTrash();
                Logger.Write("TestManager::BtnExitClick()", "After EmptyTrash()");
            }
            finally
            {
                ThreadMon.SetState(oldState);
            }
            // Trash is emptied before the form closes, so deletions made here are purged on exit.
            this.Close();
        }

        /// <summary>
        /// OpenTest button clicked
        /// </summary>        
        void BtnOpenTestClick(object sender, EventArgs e)
        {
            // Opens only when exactly one row is checked; with zero or several checked nothing
            // happens, though the button is already disabled in those cases.
            var oldState = ThreadMon.SetState(false);
            try
            {
                if (CheckedListItemIndices.Count == 1)
                {
                    btnOpenTest.Enabled = false;
                    int index = CheckedListItemIndices[0];
                    // On success TestOpened is set and the form closes; on failure the button
                    // stays disabled until the next check change.
                    bool ok = TestManager.Open(testList[index]);
                    TestOpened = ok;
                    if (ok)
                    {
                        if (timerUSBCheck != null)
                        {
                            timerUSBCheck.Enabled = false;
                            timerUSBCheck = null;
                        }
                        Close();
                    }
                }
            }
            finally
            {
                ThreadMon.SetState(oldState);
            }
        }


        /// <summary>
        /// ExportUSB button clicked
        /// </summary>
        void BtnXMLExportClick(object sender, EventArgs e)
        {
            // Does nothing on an empty list. Buttons are disabled during the export and recomputed
            // from the checked rows afterwards.
            if (listViewTests.Items.Count > 0)
            {
                btnUSBTestExport.Enabled = false;
                btnOpenTest.Enabled = false;
                btnDelete.Enabled = false;

                succExpFileList = new List<string>();

                bool oldState = true;

                // With no ThreadMon the saved state is false and is never applied.
                if (ThreadMon != null) oldState = ThreadMon.SetState(false);
                else oldState = false;
                try
                {
                    // The progress box runs XMLExportOperation as the background work and
                    // XMLExportCompleteOperation when it finishes; ShowDialog blocks until then.
                    using (var af = new ProgressBoxAsync(MSG_TEXT_STARTING_XML_EXPORT,XMLExportOperation,XMLExportCompleteOperation))
                        af.ShowDialog();
                }
                finally
                {
                    if (ThreadMon != null) ThreadMon.SetState(oldState);
                }

                // Uses the current drive state, so if the drive was pulled during the export the
                // export button stays disabled.
                btnUSBTestExport.Enabled =      USBHWDetected && CheckedListItemIndices?.Count>0;
                btnOpenTest.Enabled =           CheckedListItemIndices.Count == 1;
                btnDelete.Enabled =             CheckedListItemIndices.Count > 0;
            }
        }

        private void ErrorMsg(string msg)
        {
            MsgBox.Show(msg, MSG_HDR_ERROR, MessageBoxIcon.Error, MsgBox.Buttons.OK);
        }

        /// <summary>
        /// Background work for XML export: each checked test is exported to a uniquely named local
        /// file and copied to the USB drive, and each copied local path is recorded for later
        /// deletion.
        /// </summary>
        protected void XMLExportOperation(object sender, DoWorkEventArgs e)
        {
            var xmlexpWorker = sender as BackgroundWorker;
            // Hooked to TestManager progress; when the user cancels, it tells the storage to
            // cancel the export instead of reporting progress.
            Action<int, string> onExportProgress = (j, st) =>
            {
                if (xmlexpWorker.CancellationPending)
                {
                    TestManager.CancelXMLExport(true);
                    return;
                }
                xmlexpWorker.ReportProgress(j, st);
            };
            try
            {
                this.TestManager.ExportNotifyProgress += onExportProgress;
                for (int i = 0; i < CheckedListItemIndices.Count; i++)
                {
                    // The drive flag is checked before and after the export and before the copy,
                    // so a drive removed mid-loop stops at the next check.
                    if (!USBHWDetected) break;

                    if (xmlexpWorker.CancellationPending)
                        break;
                    int index = CheckedListItemIndices[i];
                    Test test = testList[index];

                    // TestManager.TFileExtension is the extension; TestFilename can return null
                    // when 100 candidate names all exist.
                    string srcPath = TestFilename(test, TestManager.TFileExtension, CurrentDirectory);

                    var res = TestManager.ExportXml(test, srcPath);

                    if (!USBHWDetected)
                        break;

                    bool doBreak = false;
                    // FAILED and INVALID show an error naming the file and stop; CANCELED stops
                    // silently; OK and any other value go on to the copy.
                    switch (res)
                    {
                        case EltatixStorage.EXPORT_RES.FAILED:
                        case EltatixStorage.EXPORT_RES.INVALID:
                            // The file label strips the local directory and the text "XML" from
                            // the path.
                            ErrorMsg(
                                MSG_TEXT_EXPORT_TEST_FAIL_LINE + " " +
                                MSG_TEXT_EXPORT_FILE_FAIL_LINE_2 + "\n" +
                                MSG_TEXT_TEST + srcPath.Replace(CurrentDirectory, string.Empty).Replace("XML", string.Empty));
                            doBreak = true;
                            break;
                        case EltatixStorage.EXPORT_RES.CANCELED:
                            doBreak = true;
                            break;
                        case EltatixStorage.EXPORT_RES.OK:
                        default:
                            //OK - continue
                            break;
                    }
                    if (doBreak)
                        break;

                    try
                    {
                        if (!USBHWDetected)
                            return;
                        if (USBHWDetected && File.Exists(srcPath))
                        {
                            // Copies to the drive with overwrite, keeping only the file name of
                            // the local path.
                            File.Copy(srcPath, (usbPath == null ? string.Empty : usbPath + "\\") + Path.GetFileName(srcPath), true);
                        }
                    }
                    catch (IOException iex)
                    {
                        // An IOException during the copy is reported as a missing drive and ends
                        // the export; tests already copied stay in succExpFileList.
                        Logg(Logger.LogLevel.Critical, "XMLExportOperation", iex);
                        NoUsbMessage();
                        return;
                    }
                    catch (Exception ex)
                    {
                        Logg(Logger.LogLevel.Critical, "XMLExportOperation", ex);
                        ErrorMsg(
                            MSG_TEXT_EXPORT_TEST_FAIL_LINE + " " + MSG_TEXT_EXPORT_FILE_FAIL_LINE_2);
                        return;
                    }
                    // Only paths that were actually copied are recorded, so the completion handler
                    // deletes only those.
                    succExpFileList.Add(srcPath);
                }//for
            }
            finally
            {
                // Unsubscribed in finally so a later export does not receive a stale callback.
                this.TestManager.ExportNotifyProgress -= onExportProgress;
            }
        }//XMLExport

        private void NoUsbMessage()
        {
            ErrorMsg(MSG_TEXT_ERROR_HARDDISK_NOTFOUND1 + "\n" + MSG_TEXT_ERROR_HARDDISK_NOTFOUND2);
        }
        /// <summary>
        /// Shows the missing-drive message or the list of exported files, then deletes every local
        /// copy; a failed delete is rethrown wrapped, which skips clearing the list.
        /// </summary>
        protected void XMLExportCompleteOperation(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!USBHWDetected)
                NoUsbMessage();
            else if (succExpFileList.Count > 0)
                ShowExports(succExpFileList);

            // The local files are temporary: once copied to the drive they are removed from the
            // internal disk.
            for (int i = 0; i < succExpFileList.Count; i++)
            {
                try
                {
                    File.Delete(succExpFileList[i]);
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to delete file on internal disk", ex);
                }
            }
            succExpFileList.Clear();
            succExpFileList = null;
        }

        /// <summary>
        /// One line per file with the local directory removed, followed by the success text.
        /// </summary>
        private void ShowExports(List<string> succExpFileList)
        {
            string expFiles = "";
            for (int k = 0; k < succExpFileList.Count; k++)
            {
                expFiles += succExpFileList[k].Replace(CurrentDirectory, string.Empty) + "\n";
            }
            MsgBox.Show(expFiles + " " + MSG_TEXT_EXPORT_FILE_SUCCESS,
                    MSG_HDR_INFORMATION, MessageBoxIcon.Asterisk, MsgBox.Buttons.OK);
        }

        /// <summary>
        /// BtnEltatixWin Export button clicked
        /// </summary>
        void BtnEltatixWinExportClick(object sender, EventArgs e)
        {
            // Same flow as the XML export, but the copy to the drive happens in
            // EltatixWinExportCompleteOperation rather than in the worker.
            if (listViewTests.Items.Count > 0)
            {
                btnUSBTWinExport.Enabled = false;
                btnOpenTest.Enabled = false;
                btnDelete.Enabled = false;

                succExpFileList = new List<string>();

                var oldState = ThreadMon.SetState(false);
                try
                {
                    using (var t = new ProgressBoxAsync(MSG_TEXT_STARTING_TORKELWIN_EXPORT,EltatixWinExportOperation, EltatixWinExportCompleteOperation))
                        t.ShowDialog();

                }
                finally
                {
                    ThreadMon.SetState(oldState);
                }
                
                btnUSBTWinExport.Enabled =      USBHWDetected && CheckedListItemIndices?.Count > 0;
                btnOpenTest.Enabled =           CheckedListItemIndices.Count == 1;
                btnDelete.Enabled =             CheckedListItemIndices.Count > 0;
            }
        }

        /// <summary>
        /// Background work for the EltatixWin export: writes a local .txt file per checked test
        /// with a 2-second sample resolution and records the files to copy.
        /// </summary>
        protected void EltatixWinExportOperation(object sender, DoWorkEventArgs e)
        {
            var twinexpWorker = sender as BackgroundWorker;
            
            Action<int, string> onExportProgress = (j, st) =>
            {
                if (twinexpWorker.CancellationPending)
                {
                    TestManager.CancelTWinExport(true);
                    return;
                }
                twinexpWorker.ReportProgress(j, st);
            };
            try
            {
                this.TestManager.ExportNotifyProgress += onExportProgress;

                for (int i = 0; i < CheckedListItemIndices.Count; i++)
                {
                    if (!USBHWDetected) break;

                    if (twinexpWorker.CancellationPending) break;

                    int index = CheckedListItemIndices[i];
                    Test test = testList[index];

                    // The file name comes from TestFilename with ".txt", so a test named "Run1"
                    // yields "Run1" + start timestamp + ".txt" in the local directory.
                    var finfo = new EltatixFileInfo(EltatixFileType.EltatixDataFile)
                    {
                        SampleTimeResolution = new TimeSpan(0, 0, 2),
                        FileInfo = new FileInfo(TestFilename(test, ".txt", CurrentDirectory))
                    };
                    var res = TestManager.ExportToEltatixWin(test, finfo.FileInfo.FullName, finfo.SampleTimeResolution);


                    if (!USBHWDetected) break;

                    bool doBreak = false;
                    switch (res)
                    {
                        case EltatixStorage.TWINEXPORT_RES.ELTATIX_ERROR:
                            ErrorMsg(
                                MSG_TEXT_EXPORT_TWINFILE_FAIL_LINE + "\n" +
                                MSG_TEXT_TEST + finfo.FileInfo.Name.Replace(".txt", string.Empty));
                            doBreak = true;
                            break;
                        case EltatixStorage.TWINEXPORT_RES.USB_ERROR:
                            doBreak = true;
                            break;
                        case EltatixStorage.TWINEXPORT_RES.SUCCESS:
                        case EltatixStorage.TWINEXPORT_RES.SUCCESS_TEST_HAS_NO_CHANNELS:
                            //OK - continue
                            break;
                    }
                    if (doBreak)
                        break;

                    // Records the .txt file and, unless the test has no channels, a companion with
                    // ".BVM" appended to the full name, e.g. "x.txt" and "x.txt.BVM".
                    succExpFileList.Add(finfo.FileInfo.Directory + "\\" + finfo.FileInfo.Name);

                    if (res != EltatixStorage.TWINEXPORT_RES.SUCCESS_TEST_HAS_NO_CHANNELS)
                        succExpFileList.Add(finfo.FileInfo.Directory + "\\" + finfo.FileInfo.Name + ".BVM");
                }
                // Passes false after the loop, the opposite of what the progress callback passes
                // on cancellation.
                this.TestManager.CancelTWinExport(false);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                this.TestManager.ExportNotifyProgress -= onExportProgress;
            }
        }
        /// <summary>
        /// Copies every recorded file to the drive, reports the result and then deletes the local
        /// copies.
        /// </summary>
        protected void EltatixWinExportCompleteOperation(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                for (int i = 0; i < succExpFileList.Count; i++)
                {
                    if (!USBHWDetected) break;
                    // Files missing locally are skipped without an error.
                    if (USBHWDetected && File.Exists(succExpFileList[i]))
                    {
                        File.Copy(succExpFileList[i], (usbPath == null ? string.Empty : usbPath + "\\") + Path.GetFileName(succExpFileList[i]), true);
                    }
                }
            }
            catch (IOException ioex)
            {
                // After a copy failure the method returns before the delete loop, so the local
                // files remain and succExpFileList is not cleared.
                Logg(Logger.LogLevel.Critical, "EltatixWinExportCompleteOperation", ioex);
                NoUsbMessage();
                return;
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Critical, "EltatixWinExportCompleteOperation", ex);
                ErrorMsg(MSG_TEXT_EXPORT_TWINFILE_FAIL_LINE);
                return;
            }
            if (!USBHWDetected)
                NoUsbMessage();
            else if (succExpFileList.Count > 0)
                ShowExports(succExpFileList);

            // Local copies are deleted only after a full copy pass; a failed delete is rethrown
            // wrapped.
            for (int i = 0; i < succExpFileList.Count; i++)
            {
                try
                {
                    File.Delete(succExpFileList[i]);
                }
                catch (Exception ex)
                {
                    throw new Exception("Failed to delete file on internal disk", ex);
                }
            }
            succExpFileList.Clear();
            succExpFileList = null;
        }

        /// <summary>
        /// Picks the Logger overload with or without the exception.
        /// </summary>
        void Logg(Logger.LogLevel lev, string msg, Exception e)
        {
            string app = "TestManagerUC";
            if (e != null)
                Logger.Write(app, lev, msg, e);
            else
                Logger.Write(app, lev, msg);
        }

        /// <summary>
        /// Builds a free local path: test name plus start time, with invalid file-name characters
        /// replaced, in the directory part of path with extension ext.
        /// </summary>
        string TestFilename(Test test, string ext, string path)
        {


            string rawName = test.Name;

            // The timestamp uses dashes and an underscore, so only the test name can contain
            // characters that need replacing.
            string newName = rawName + test.Start.ToString("yyyy-MM-dd_HH-mm-ss");
            // Each of these characters becomes '_', so "A:B" becomes "A_B".
            char[] invalids = new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };
            foreach (char invalidChar in invalids)
            {
                newName = newName.Replace(invalidChar, '_');
            }


            {
                // Tries the plain name first, then "(2)" through "(100)": i = 0 adds nothing and i
                // = 1 adds "(2)".
                for (int i = 0; i < 100; i++)
                {
                    string srcPath = Path.GetDirectoryName(path) + "\\" + newName + (i == 0 ? "" : "(" + (i + 1) + ")") + ext;
                    if (!File.Exists(srcPath))
                        return srcPath;
                }
            }

            // Reached only when all 100 candidates already exist.
            return null;
        }


        /// <summary>
        /// Delete button clicked                            
        /// </summary>
        void BtnDeleteClick(object sender, EventArgs e)
        {
            // Asks for confirmation, then deletes every checked test behind a blocking progress
            // screen and reloads the list.
            var oldState = ThreadMon.SetState(false);
            try
            {

                if (listViewTests.Items.Count > 0)
                {

                    var res = MsgBox.Show(MSG_TEXT_CONFIRM_DELETE,
                                MSG_HDR_CONFIRMATION, MessageBoxIcon.Question,
                                MsgBox.Buttons.YesNo);

                    if (res == DialogResult.Yes)
                    {
                        // Enabled before the deletion runs, so undelete is offered even if
                        // deleting fails partway.
                        btnUndelete.Enabled = true;
                        GuiBlocker.ShowBlocker(() =>
                        {
                            CheckedListItemIndices.Sort();
                            // Walks from the highest index down, so removing an entry from a list
                            // never shifts indices still to be processed.
                            for (int j = CheckedListItemIndices.Count; j > 0; j--)
                            {
                                int i = CheckedListItemIndices[j - 1];
                                this.TestManager.Delete(testList[i]);
                                // Removes by value; once all are deleted the list is empty, so the
                                // reload selects row 0 instead of rechecking.
                                CheckedListItemIndices.Remove(i);
                            }
                            LoadTestsIntoListView();
                            // Index -1 with both states Unchecked matches neither branch of the
                            // handler, so this only recomputes the button states.
                            ListViewTestsItemCheck(this, new ItemCheckEventArgs(-1, CheckState.Unchecked, CheckState.Unchecked));
                            this.StorageChanged = true;
                            GuiBlocker.CloseBlocker();
                        }, MSG_TEXT_DELETING_TEST);
                    }
                }
            }
            catch (Exception ex)
            {
                Logg(Logger.LogLevel.Critical, "BtnDeleteClick", ex);
            }
            finally
            {
                ThreadMon.SetState(oldState);
            }
        }

        void EmptyButtonClick(object sender, EventArgs e)
        {
            EmptyTrash();
        }

        /// <summary>
        /// Runs TestManager.EmptyTrash behind a blocking screen, records whether it created a reset
        /// test, and waits in 500 ms steps until it finishes or 120 minutes pass.
        /// </summary>
        void EmptyTrash()
        {
            bool done = false;
            Logger.Write("TestManager::EmptyTrash()", "started at: " + DateTime.Now.ToString("HH:mm:ss"));
            // Upper bound for the wait loop; the start time is recovered later as endTime minus
            // 120 minutes.
            var endTime = DateTime.Now.AddMinutes(120);
            GuiBlocker.ShowBlocker(() =>
            {
                var res = TestManager.EmptyTrash();
                // NewResetTestCreated becomes true only for the galvanostatic or potentiostatic
                // reset-test results.
                NewResetTestCreated = res == EltatixStorage.DELETE_RES.GALVANOSTATIC_RESET_TEST_CREATED
                    || res == EltatixStorage.DELETE_RES.POTENTIOSTATIC_RESET_TEST_CREATED;
                GuiBlocker.CloseBlocker();
                done = true;
            }, MSG_TEXT_STORAGE_CLEANUP);
            // If ShowBlocker runs the action before returning, done is already true here and the
            // loop is skipped.
            while (!done && DateTime.Now < endTime)
            {
                Thread.Sleep(500);
            }
            if(!done) Logger.Write("TestManager::EmptyTrash()", "Did not finish in time");
            // Elapsed time is now minus (endTime − 120 min), i.e. since the call started.
            Logger.Write("TestManager::EmptyTrash()", "took "+(DateTime.Now - endTime.AddMinutes(-120)).TotalSeconds + "s");
        }
        /// <summary>
        /// Status of the listViewTests has been changed, i.e one item has been checked or unchecked.
        /// Decides when the Export buttons should be enabled or disabled.
        /// </summary>
        void ListViewTestsItemCheck(object sender, ItemCheckEventArgs e)
        {
            //YES must do multidiselection in list even if focus is lost on the list.
            if (e.CurrentValue == CheckState.Unchecked && e.NewValue == CheckState.Checked)
            {
                // ItemCheck fires before the state changes, so CurrentValue and NewValue tell
                // check from uncheck; a newly checked row is also selected and scrolled into view.
                listViewTests.Items[e.Index].Selected = true;
                listViewTests.EnsureVisible(e.Index);
                // Returns early when the index is already tracked, as when LoadTestsIntoListView
                // rechecks rows, leaving the button states unchanged.
                if (!IndexAddedToCheckedListItemIndices(e.Index))
                    return;
            }
            else if (e.CurrentValue == CheckState.Checked && e.NewValue == CheckState.Unchecked)
                CheckedListItemIndices.Remove(e.Index);
            // Export needs a detected drive and at least one checked row, open needs exactly one,
            // delete needs at least one.
            btnUSBTestExport.Enabled = USBHWDetected && CheckedListItemIndices.Count > 0;
            btnUSBTWinExport.Enabled = USBHWDetected && CheckedListItemIndices.Count > 0;
            btnOpenTest.Enabled = CheckedListItemIndices.Count == 1;
            btnDelete.Enabled = CheckedListItemIndices.Count > 0;
        }

        /// <summary>
        /// Adds the index only if missing and reports whether it was added, keeping
        /// CheckedListItemIndices free of duplicates.
        /// </summary>
        bool IndexAddedToCheckedListItemIndices(int index)
        {
            if (!CheckedListItemIndices.Contains(index))
            {
                CheckedListItemIndices.Add(index);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Activated when the USB drive button changes enabled state.
        /// Decides when the Export buttons should be enabled or disabled.
        /// </summary>
        void BtnUSBDriveEnabledChanged(object sender, EventArgs e)
        {
            // Called when the USB button changes state after a poll, so export availability
            // follows drive insertion and removal.
            btnUSBTestExport.Enabled = USBHWDetected && CheckedListItemIndices.Count > 0;
            btnUSBTWinExport.Enabled = USBHWDetected && CheckedListItemIndices.Count > 0;

        }

        /// <summary>
        /// Key handling in the test list
        /// </summary>
        void ListViewTestsKeyDown(object sender, KeyEventArgs e)
        {
            // Arrow and extra hardware keys move the single selection, Enter toggles the check of
            // the selected row, and Tab moves focus on.
            switch (e.KeyData)
            {
                case Keys.Right:
                case Keys.Down:
                // Handled is set so the list view's own arrow handling does not also move the
                // selection.
                case KeyNextHardware:
                    SelectNextTestListItem();
                    e.Handled = true;
                    break;
                case Keys.Left:
                case Keys.Up:
                case KeyPriorHardware:
                    SelectPriorTestListItem();
                    e.Handled = true;
                    break;
                // Toggling Checked raises ItemCheck, which updates CheckedListItemIndices and the
                // buttons.
                case Keys.Enter:
                    if (listViewTests.SelectedIndices.Count > 0)
                        CheckTestListItem(listViewTests.SelectedIndices[0]);
                    e.Handled = true;
                    break;
                case Keys.Tab:
                    // Handled is not set, so the list view still sees the Tab key.
                    this.TopLevelControl.SelectNextControl(this, true, true, true, true);
                    break;
            }
        }

        /// <summary>
        /// Select prior test list item
        /// </summary>
        void SelectPriorTestListItem()
        {
            // With no selection the index is 0, so the prior step does nothing.
            int index = 0;
            if (listViewTests.SelectedIndices.Count > 0)
            {
                index = listViewTests.SelectedIndices[0];
            }
            // The selection is moved, not extended: the current row is deselected first.
            if (index > 0)
            {
                listViewTests.Items[index].Selected = false;
                listViewTests.Items[index - 1].Selected = true;
                listViewTests.EnsureVisible(index - 1);
            }
        }

        /// <summary>
        /// Select next test list item
        /// </summary>
        void SelectNextTestListItem()
        {
            // With no selection the index is 0, so with two or more rows the first press selects
            // row 1.
            int index = 0;
            if (listViewTests.SelectedIndices.Count > 0)
            {
                index = listViewTests.SelectedIndices[0];
            }
            // Stops at the last row; nothing wraps around.
            if (index < listViewTests.Items.Count - 1)
            {
                listViewTests.Items[index].Selected = false;
                listViewTests.Items[index + 1].Selected = true;
                listViewTests.EnsureVisible(index + 1);
            }
        }

        /// <summary>
        /// Toggle the check state of a test list item
        /// </summary>
        void CheckTestListItem(int Index)
        {
            // Toggles the check box, which raises ItemCheck.
            listViewTests.Items[Index].Checked = !listViewTests.Items[Index].Checked;
        }
        /// <summary>
        /// Raises testOpenedNotifycation with the given sender when any handler is attached.
        /// </summary>
        void OnSendTestOpenedNotifycation(object sender)
        {
            if (testOpenedNotifycation != null)
                testOpenedNotifycation(sender);
        }
        #endregion

        private void TestManagerUC_Closed(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// After confirmation restores all deleted tests, clears all checks, reloads the list and
        /// recomputes the buttons.
        /// </summary>
        private void btnUndelete_Click(object sender, EventArgs e)
        {
            var res = MsgBox.Show(MSG_TEST_UNDELETE_QUESTION,
                                MSG_TEST_UNDELETE_HDR, MessageBoxIcon.Question,
                                MsgBox.Buttons.YesNo);

            if (res == DialogResult.Yes)
            {
                this.TestManager.Undelete();
                btnUndelete.Enabled = false;
                // Checks are cleared before the reload because restored tests can shift row
                // indices.
                CheckedListItemIndices.Clear();
                LoadTestsIntoListView();
                ListViewTestsItemCheck(this, new ItemCheckEventArgs(-1, CheckState.Unchecked, CheckState.Unchecked));
            }

        }

        /// <summary>
        /// Opens the FTP dialog with the storage and the four ID header texts, then reloads the
        /// list, since the dialog may have changed the stored tests.
        /// </summary>
        private void btnFTP_Click(object sender, EventArgs e)
        {
            using (var form = new FtpServerForm(this.TestManager, Col2HeaderText, Col3HeaderText, Col4HeaderText, Col5HeaderText))
            {
                form.ShowDialog();
            }
            LoadTestsIntoListView();
        }
    }
}

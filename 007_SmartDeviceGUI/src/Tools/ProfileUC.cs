/*
 * Shows an editable, paged list of profile steps, one ProfileStepUC row per item of the bound
 * Profile's PStepList, and shows a running profile's progress on those rows. BindToViewModel picks
 * the current or power profile from FormBatteryViewModel. That makes tryDataBinding fetch a
 * CurrencyManager and rebuild every row, and list change events then add, delete, refresh or
 * rebuild rows. Rows sit 34 px apart, and paging moves every row by the panel height instead of
 * scrolling, with currentPage and lastStepPositionY kept in step. A ProfileProcess reports
 * progress and resets, which colour, fill and re-enable rows and move pages. The plus and minus
 * buttons change Profile.Steps.
 */
namespace SmartDeviceGUI.Tools
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using Localization;
    using LogicPart.Model;
    using Evlevex;
    using SmartDeviceGUI.Controls;
    using SmartDeviceGUI.Utils;
    using SmartDeviceGUI.ViewModel;
    using System.Collections.Generic;

    /// <summary>
    /// Row headers read the localized strings at the moment each row is built. Calling Localize
    /// before BindToViewModel therefore gives the rows localized headers, while rows that already
    /// exist keep the texts they were built with.
    /// </summary>
    public class ProfileUC : UserControl
    {
        #region FIELDS

        /// <summary>
        /// Kept in a field so that the same delegate instance is both attached to and detached from
        /// each CurrencyManager that tryDataBinding swaps in.
        /// </summary>
        private ListChangedEventHandler listChangedHandler;

        private Profile _profile;

        /// <summary>
        /// One-based index of the page that is visible. It must match how far the rows have been
        /// shifted: page n means every row is moved up by (n - 1) panel heights.
        /// </summary>
        private int currentPage = 1;

        /// <summary>
        /// Seven rows of 34 px make 238 px, which is exactly the step panel's designer height, so
        /// one page shift of Height shows the next seven rows.
        /// </summary>
        private int stepsPerPage = 7;

        /// <summary>
        /// Y where the next added row is placed, relative to the current shift. Paging moves it
        /// together with the rows. For example, with 10 rows on page 2 it is 340 - 238 = 102.
        /// </summary>
        private int lastStepPositionY;

        /// <summary>
        /// Row count used for row numbers, page text and locating the last row. MoveDownOnePage and
        /// BtnEndArrowDownClick index Controls[amountOfSteps - 1], so it must not exceed the number
        /// of rows.
        /// </summary>
        private int amountOfSteps;

        private CurrencyManager dataManager;
        private ProfileProcess processManager;
        private PropertyChangedEventHandler processManagerPropChangeHandler;
        private Action<object, int, bool> stepCheckedHandler;
        private Action<int, int> processChangedHandler;
        private Action resetChangeHandler;

        /// <summary>
        /// Index of the last step of the previous pass when AutoLoop is on. When step 0 starts
        /// again, it lets that step be greyed out.
        /// </summary>
        private int? lastLoopStepIndex = null;
        private int? profSteps = null; // Profile steps, used for resetting.
        private FormBatteryViewModel VM;

        private string VOLTAGE_UNIT = "V";
        private string HDR_STEP_TEXT = "STEP";
        private string HDR_DURATION_TEXT = "Duration";
        private string HDR_CURRENT_TEXT = "Current";
        private string HDR_POWER_TEXT = "Power";
        private string HDR_PROGRESS_TEXT = "Progress";
        private string INFO_PAGE_TEXT = "Page";
        private string INFO_TOTAL_STEP_TEXT = "Total nr of Steps";
        private string AUTO_LOOP_LBL = "AutoLoop";
        public static bool ListChecking = false;  // Needed for list checking.

        /// <summary>
        /// Model-to-view handlers for the rows, registered under keys such as "StepDuration3" or
        /// "StepValue3". These are cleared whenever all rows are rebuilt.
        /// </summary>
        private HashedPropertyChanged stepHBindings = new HashedPropertyChanged();

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel pnlProfileSteps;
        private System.Windows.Forms.Panel panel2;
        private StatusControl sctrlSideSteps;
        private StatusControl sctrQuantity;
        private StatusControl sctrDuration;
        private StatusControl sctrStepNr;
        private StatusControl sctrStatus;
        private StatusControl statusControl1;
        private ImageButton btnSingleArrowUp;
        private ImageButton btnSingleArrowDown;
        private ImageButton btnEndArrowDown;
        private ImageButton btnEndArrowUp;
        private StatusControl statusControl2;
        private ImageButton btnMinus;
        private ImageButton btnPlus;
        private System.Windows.Forms.Label lblAutoLoop;
        private ActivationBox aboxAutoLoop;
        #endregion FIELDS

        #region CONSTRUCTORS

        public ProfileUC()
        {
            this.InitializeComponent();

            // The designer turns AutoScroll on. It is switched off here because rows are
            // positioned by explicit Y values and paged by shifting them, and scrollbars would
            // fight those positions.
            this.pnlProfileSteps.AutoScroll = false;

            // The delegates are created once so that the ProcessManager setter and tryDataBinding
            // can remove the exact instance they added.
            this.listChangedHandler = this.dataManagerListChanged;
            this.processManagerPropChangeHandler = processManagerPropertyChanged;
            this.processChangedHandler = processChanged;
            this.stepCheckedHandler = profStepCheckedHandler;
            this.resetChangeHandler = ResetAction;
        }

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Only stores the texts. The header controls change when SetControlTexts runs, so that
        /// must come after this call. The context is set first because every lookup below is
        /// resolved within it.
        /// </summary>
        public void Localize(Localizer lng)
        {
            lng.Context = "FormBatteryView_PROFILE_TAB";

            HDR_STEP_TEXT = lng.GetText("MF_PROFILE_STEP_HDR", "Step");
            HDR_DURATION_TEXT = lng.GetText("MF_PROFILE_DURATION_HDR", "Duration");
            HDR_CURRENT_TEXT = lng.GetText("MF_PROFILE_CURRENT_HDR", "Current");
            HDR_POWER_TEXT = lng.GetText("MF_PROFILE_POWER_HDR", "Power");
            HDR_PROGRESS_TEXT = lng.GetText("MF_PROFILE_PROGRESS_HDR", "Progress");
            INFO_PAGE_TEXT = lng.GetText("MF_PROFILE_INFO_PAGE_TEXT", "Page");
            INFO_TOTAL_STEP_TEXT = lng.GetText("MF_PROFILE_INFO_TOTAL_STEP_TEXT", "Total nr of Steps");
            AUTO_LOOP_LBL = lng.GetText("MF_PROFILE_AUTO_LOOP_LBL", "AutoLoop");
        }

        /// <summary>
        /// Applies the stored texts to the headers. UpdateHeader adds the unit to the quantity
        /// column, and UpdateCurrentPageText redraws the page line with the localized words.
        /// </summary>
        public void SetControlTexts(string voltage_unit)
        {
            VOLTAGE_UNIT = voltage_unit;
            sctrStepNr.Text = HDR_STEP_TEXT;
            sctrDuration.Text = HDR_DURATION_TEXT;
            sctrStatus.Text = HDR_PROGRESS_TEXT;
            this.lblAutoLoop.Text = AUTO_LOOP_LBL;
            this.UpdateHeader();                     // Include some localizing.
            this.UpdateCurrentPageText();
        }

        public ProfileProcess ProcessManager 
        { 
            get
            {
                return processManager;
            } 
            set
            {
                // Assigning the same process again returns early, so the handlers are never
                // attached twice.
                if (value == processManager)
                    return;

                // The old process is detached first; otherwise it would keep updating these rows
                // after being replaced.
                if (processManager != null)
                {
                    processManager.PropertyChanged -= this.processManagerPropChangeHandler;
                    processManager.ProcessChanged -= this.processChangedHandler;
                    processManager.ResetAction -= this.resetChangeHandler;
                }

                processManager = value;

                processManager.PropertyChanged += this.processManagerPropChangeHandler;
                processManager.ProcessChanged += this.processChangedHandler;
                processManager.ResetAction += this.resetChangeHandler;

                // The AutoLoop box becomes usable only once there is a process to forward its
                // state to.
                this.aboxAutoLoop.Enabled = true;
            }
        }

        protected CurrencyManager DataManager
        {
            get { return this.dataManager; }
        }

        /// <summary>
        /// Assigning a profile immediately tries to bind its step list and rebuild all rows.
        /// </summary>
        public Profile Profile
        {
            get { return _profile; }
            private set
            {
                this._profile = value;
                this.tryDataBinding();
            }
        }


        /// <summary>
        /// Reads Profile.PStepList, so Profile must already be set. Callers of tryDataBinding reach
        /// it only after a profile is assigned.
        /// </summary>
        public object DataSource
        {
            get
            {
                return this.Profile.PStepList;
            }
        }

        /// <summary>
        /// Profile types other than current and power leave Profile as it was. For each control,
        /// the first existing binding is removed before the new one is added, so rebinding to
        /// another view model does not stack bindings. The panel's Enabled follows
        /// ProfStepsEnabled, the plus and minus buttons follow NotStarted, and the AutoLoop box
        /// follows ProfileAutoLoop.
        /// </summary>
        public void BindToViewModel(FormBatteryViewModel vm, ProfileType ptype)
        {
            this.VM = vm;
            if (ptype == ProfileType.CONSTANT_CURRENT)
                this.Profile = this.VM.ProfileI;
            else if (ptype == ProfileType.CONSTANT_POWER)
                this.Profile = this.VM.ProfileP;

            if (this.pnlProfileSteps.DataBindings.Count > 0)
                this.pnlProfileSteps.DataBindings.RemoveAt(0);
            this.pnlProfileSteps.DataBindings.Add("Enabled", VM, "ProfStepsEnabled", false, DataSourceUpdateMode.OnPropertyChanged);

            if (this.btnPlus.DataBindings.Count > 0)
                this.btnPlus.DataBindings.RemoveAt(0);
            this.btnPlus.DataBindings.Add("Enabled", VM, "NotStarted", false, DataSourceUpdateMode.OnPropertyChanged);

            if (this.btnMinus.DataBindings.Count > 0)
                this.btnMinus.DataBindings.RemoveAt(0);
            this.btnMinus.DataBindings.Add("Enabled", VM, "NotStarted", false, DataSourceUpdateMode.OnPropertyChanged);

            if (this.aboxAutoLoop.DataBindings.Count > 0)
                this.aboxAutoLoop.DataBindings.RemoveAt(0);
            this.aboxAutoLoop.DataBindings.Add("Activated", VM, "ProfileAutoLoop", false, DataSourceUpdateMode.OnPropertyChanged);

            if (this.aboxAutoLoop.DataBindings.Count > 0)
                this.aboxAutoLoop.DataBindings.RemoveAt(0);
            this.aboxAutoLoop.DataBindings.Add("Activated", VM, "ProfileAutoLoop", false, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// Binding waits until both a step list and a BindingContext exist. It can therefore be
        /// triggered both by the Profile setter and by OnBindingContextChanged, whichever comes
        /// last.
        /// </summary>
        private void tryDataBinding()
        {
            if (this.DataSource == null || this.BindingContext == null)
                return;

            CurrencyManager newDataManager;
            try
            {
                // The BindingContext returns the list's CurrencyManager. If it throws an
                // ArgumentException, the method returns and leaves the previous manager and rows
                // unchanged.
                newDataManager = (CurrencyManager)this.BindingContext[this.DataSource];
            }
            catch (ArgumentException)
            {
                return;
            }

            // The old manager is detached so that its list no longer adds or removes rows in this
            // control.
            if (this.dataManager != null)
                this.dataManager.ListChanged -= this.listChangedHandler;

            this.dataManager = newDataManager;

            if (this.dataManager != null)
                this.dataManager.ListChanged += this.listChangedHandler;

            // Once a manager is attached, the quantity header and every row are rebuilt from the
            // new list.
            this.UpdateHeader();
            this.UpdateAllStepItems();
        }

        /// <summary>
        /// Adds the unit to the quantity header: (A) for constant current and (kW) for constant
        /// power. Any other profile type, or no profile, leaves the text as it is.
        /// </summary>
        private void UpdateHeader()
        {
            if (Profile != null)
            {
                if (this.Profile.ProfileType == ProfileType.CONSTANT_CURRENT)
                {
                    this.sctrQuantity.Text = this.HDR_CURRENT_TEXT + " (A)";
                }
                else if (this.Profile.ProfileType == ProfileType.CONSTANT_POWER)
                {
                    this.sctrQuantity.Text = this.HDR_POWER_TEXT + " (kW)";
                }
            }
        }

        /// <summary>
        /// Full rebuild: all rows and keyed bindings are dropped and the view returns to page 1
        /// before one row is added per list item.
        /// </summary>
        private void UpdateAllStepItems()
        {
            this.lastStepPositionY = 0;
            this.amountOfSteps = 0;

            this.currentPage = 1;

            this.pnlProfileSteps.Controls.Clear();

            this.stepHBindings.Clear();

            for (int i = 0; i < this.DataManager.Count; i++)
            {
                // Counted before addStepItem so that the row number is one-based: index 0 is
                // labelled 1.
                this.amountOfSteps++;
                this.addStepItem(i);
                // addStepItem has already advanced the position by 34. This sets the same value
                // again, (i + 1) * 34, because the rebuild starts from 0.
                this.lastStepPositionY = (i + 1) * 34; 
            }

            this.UpdateCurrentPageText();
        }

        /// <summary>
        /// The row is placed at lastStepPositionY and numbered with the current amountOfSteps. A
        /// row added through ItemAdded therefore needs the count to have been raised beforehand,
        /// which BtnPlusClick does before changing Profile.Steps.
        /// </summary>
        private void addStepItem(int index)
        {
            ProfileStepUC ps = new ProfileStepUC(index);
            
            ps.Location = new System.Drawing.Point(
                this.Location.X,
                this.lastStepPositionY);
            ps.nrBox.Text = this.amountOfSteps.ToString();

            ps.snboxDur.InternalHeader = this.HDR_STEP_TEXT + " " + this.amountOfSteps.ToString() +
                " " + this.HDR_DURATION_TEXT + " (hh:mm:ss)";
            if (this.Profile.ProfileType == ProfileType.CONSTANT_CURRENT)
            {
                ps.snboxQuant.InternalHeader = this.HDR_STEP_TEXT + " " + this.amountOfSteps.ToString() + " " + this.HDR_CURRENT_TEXT + " (A)";
            }
            else if (this.Profile.ProfileType == ProfileType.CONSTANT_POWER)
            {
                ps.snboxQuant.InternalHeader = this.HDR_STEP_TEXT + " " + this.amountOfSteps.ToString() + " " + this.HDR_POWER_TEXT + " (kW)";
            }


            // Checking or unchecking a row cascades through profStepCheckedHandler to the rows
            // after or before it.
            ps.StepCheckedNotify += this.stepCheckedHandler;

            this.pnlProfileSteps.Controls.Add(ps);

            this.lastStepPositionY += 34;

            // These two calls index the row through pnlProfileSteps.Controls. They rely on the new
            // row having just been appended at position index, which holds when rows are added in
            // list order.
            this.AdaptSpinControls(index);
            this.AddStepBindings(index);
        }

        /// <summary>
        /// Row 0 is never removed. Indexes beyond the existing rows are ignored.
        /// </summary>
        private void deleteStepItem(int index)
        {
            // Delete for steps that are not 1 or less (init or final cutoff)
            if (index > 0 && index < this.pnlProfileSteps.Controls.Count)
            {
                this.RemoveStepBindings(index);
                ((ProfileStepUC)this.pnlProfileSteps.Controls[index]).StepCheckedNotify -= this.stepCheckedHandler;
                this.pnlProfileSteps.Controls.RemoveAt(index);
                // The next added row moves up one slot, into the place left free.
                this.lastStepPositionY -= 34;
            }
        }

        /// <summary>
        /// The quantity spin box gets the resolution and upper limit of the profile type, with 0 as
        /// the minimum. Other profile types keep the spin box defaults.
        /// </summary>
        private void AdaptSpinControls(int index)
        {
            if (this.Profile.ProfileType == ProfileType.CONSTANT_CURRENT)
            {
                ((ProfileStepUC)pnlProfileSteps.Controls[index]).snboxQuant.StepValue = MethodSettings.RESOLUTION_SETCURRENT;
                ((ProfileStepUC)pnlProfileSteps.Controls[index]).snboxQuant.ValueMin = 0;
                ((ProfileStepUC)pnlProfileSteps.Controls[index]).snboxQuant.ValueMax = (decimal)MethodSettings.UPPER_THRESHOLD_I;
            }
            else if (this.Profile.ProfileType == ProfileType.CONSTANT_POWER)
            {
                ((ProfileStepUC)pnlProfileSteps.Controls[index]).snboxQuant.StepValue = MethodSettings.RESOLUTION_POWER;
                ((ProfileStepUC)pnlProfileSteps.Controls[index]).snboxQuant.ValueMin = 0;
                ((ProfileStepUC)pnlProfileSteps.Controls[index]).snboxQuant.ValueMax = (decimal)MethodSettings.UPPER_THRESHOLD_P;
            }
        }

        /// <summary>
        /// Two-way link between a row and Profile[index]. Keyed handlers copy the model's duration
        /// and value into the spin boxes, and spin box change events write back to the model. The
        /// index is captured by the lambdas, so it is fixed per row. Any failure is logged at ERROR
        /// level and swallowed, which leaves that row partly bound.
        /// </summary>
        private void AddStepBindings(int index)
        {
            try
            {
                ProfileStepUC ps = (ProfileStepUC)pnlProfileSteps.Controls[index];
                this.stepHBindings["StepDuration" + index.ToString()] += (s, e) =>
                    { ps.snboxDur.TimeSpanValue = this.Profile[index].Duration; };
                ps.snboxDur.TimeSpanValueChanged += (s, e) => 
                    { this.Profile[index].Duration = ps.snboxDur.TimeSpanValue; };

                this.stepHBindings["StepValue" + index.ToString()] += (s, e) =>
                        { ps.snboxQuant.Value = (decimal)this.Profile[index].Value; };
                ps.snboxQuant.ValueChanged += (s, e) =>
                    { this.Profile[index].Value = (double)ps.snboxQuant.Value; };

                // The step's PropertyChanged is fed into stepHBindings.Push, which is where the
                // keyed handlers above are attached.
                this.Profile[index].PropertyChanged += this.stepHBindings.Push;

                // The model values are pushed into the spin boxes once so that the row shows them
                // without waiting for a change event.
                ps.snboxDur.TimeSpanValue = this.Profile[index].Duration;
                ps.snboxQuant.Value = (decimal)this.Profile[index].Value;
            }
            catch (Exception exc)
            { 
                Logg(Logger.LogLevel.ERROR, "AddStepBindings()", exc);
            }
        }

        /// <summary>
        /// Drops only the keyed model-to-view handlers for this index. Failures are logged and not
        /// rethrown.
        /// </summary>
        private void RemoveStepBindings(int index)
        {
            try
            {
                this.stepHBindings.Remove("StepDuration" + index.ToString());
                this.stepHBindings.Remove("StepValue" + index.ToString());
            }
            catch (Exception exc)
            { 
                Logg(Logger.LogLevel.ERROR, "RemoveStepBindings()", exc);
            }
        }

        /// <summary>
        /// Keeps the checked rows as one tail. Checking index 5 of 10 rows checks rows 5 to 9;
        /// unchecking index 3 then unchecks rows 3 down to 0. The static ListChecking flag is true
        /// while the loop sets the boxes, and it is shared by every ProfileUC instance.
        /// </summary>
        private void profStepCheckedHandler(object sender, int stpIndex, bool stepChecked)
        {
            try
            {
                if (stepChecked)
                {
                    ProfileUC.ListChecking = true;
                    for (int i = stpIndex; i < this.pnlProfileSteps.Controls.Count; i++)
                    {
                        ((ProfileStepUC)this.pnlProfileSteps.Controls[i]).chkBox.Checked = true;
                    }
                    ProfileUC.ListChecking = false;
                }
                else
                {
                    ProfileUC.ListChecking = true;
                    for (int i = stpIndex; i >= 0; i--)
                    {
                        ((ProfileStepUC)this.pnlProfileSteps.Controls[i]).chkBox.Checked = false;
                    }
                    ProfileUC.ListChecking = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Called when the process resets. The cached step count and the loop marker are cleared so
        /// that the next run reads Profile.Steps afresh, then the rows are made editable again with
        /// white numbers and zero progress, and the view returns to page 1.
        /// </summary>
        private void ResetAction()
        {
            this.profSteps = null;
            this.lastLoopStepIndex = null;

            this.ResetAllStepControls();
            this.MoveUpStepsToInitialLocation();
        }

        
        /// <summary>
        /// An index of -1 is ignored. Steps before the last one fill their progress bar and turn
        /// their number lime, and the previous step, or the last step of the previous AutoLoop
        /// pass, turns white again. A finished step at the bottom of the page moves the view down a
        /// page. The last step returns the view to page 1 when it reaches 100 and records itself
        /// for the next loop pass.
        /// </summary>
        private void processChanged(int runningStepIndex, int processValue)
        {
            Logg(Logger.LogLevel.TRACE, "ProfileUC ProcessChanged(" + 
                runningStepIndex.ToString() + ", " + processValue.ToString(), null);

            if (runningStepIndex == -1)
                return;

            // The step count is read once per run and cached until ResetAction clears it, so step
            // changes during a run do not shift the last-step test.
            if (!this.profSteps.HasValue) // assign here instead of somewhere else.
                this.profSteps = Profile.Steps;

            // progressRun is running based on steps 0..(steps - 1) 
            if (runningStepIndex < (this.profSteps - 1))
            {
                // Progress goes to the row at ProcessManager.StepIndex, while the lime colour goes
                // to runningStepIndex.
                this.pnlProfileSteps.InvokeIfRequired(c =>
                    ((Controls.ProfileStepUC)c.Controls[this.ProcessManager.StepIndex]).progLines.Value = processValue);

                this.pnlProfileSteps.InvokeIfRequired(c =>
                    ((Controls.ProfileStepUC)c.Controls[runningStepIndex]).nrBox.FieldColor = Color.Lime);

                if (runningStepIndex != 0)
                {
                    this.GreyOutLastRunStep(runningStepIndex - 1);
                }
                else if (this.lastLoopStepIndex.HasValue)
                {
                    // We are re-running, grey out the last one
                    this.GreyOutLastRunStep(this.lastLoopStepIndex.Value);
                }

                // Move Down stepping.
                if (runningStepIndex >= ((this.currentPage * this.stepsPerPage) - 1) &&
                    processValue == 100) // Prev. Next step which is also in a new page
                {
                    this.MoveDownOnePage(); // only move when Step is run
                }
            }
            else if (runningStepIndex == (this.profSteps - 1)) // Last step.
            {
                this.pnlProfileSteps.InvokeIfRequired(c =>
                    ((Controls.ProfileStepUC)c.Controls[runningStepIndex]).nrBox.FieldColor = Color.Lime);

                this.pnlProfileSteps.InvokeIfRequired(c =>
                    ((Controls.ProfileStepUC)c.Controls[runningStepIndex]).progLines.Value = processValue);

                // A one-step profile has no earlier row to grey and does not return to page 1
                // here.
                if (runningStepIndex != 0)
                {
                    this.GreyOutLastRunStep(runningStepIndex - 1);
                    if (processValue == 100)
                    {
                        this.MoveUpStepsToInitialLocation();
                    }
                }

                // With AutoLoop on, the last index is kept so that the restart at step 0 can grey
                // out this row. Without AutoLoop it is cleared.
                if (this.ProcessManager.AutoLoop)
                    this.lastLoopStepIndex = runningStepIndex; // re-loop
                else
                    this.lastLoopStepIndex = null;
            }
        }

        /// <summary>
        /// Returns a step's number field to white once a later step has started.
        /// </summary>
        private void GreyOutLastRunStep(int stepIndex)
        {
            Logg(Logger.LogLevel.TRACE, "GreyOutLastRunStep(" + stepIndex.ToString() + ")", null);

            this.pnlProfileSteps.InvokeIfRequired(c =>
                ((Controls.ProfileStepUC)c.Controls[stepIndex]).nrBox.FieldColor = Color.White);
        }

        /// <summary>
        /// Locks editing on every row but keeps the number and progress parts enabled so that they
        /// still show run state.
        /// </summary>
        public void DisableAllSteps()
        {
            Logg(Logger.LogLevel.TRACE, "ProfileUC DisableAllSteps", null);
            
            this.pnlProfileSteps.InvokeIfRequired(c =>
            {
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    ((Controls.ProfileStepUC)c.Controls[i]).chkBox.Enabled = false;
                    ((Controls.ProfileStepUC)c.Controls[i]).nrBox.Enabled = true;
                    ((Controls.ProfileStepUC)c.Controls[i]).snboxDur.Enabled = false;
                    ((Controls.ProfileStepUC)c.Controls[i]).snboxQuant.Enabled = false;
                    ((Controls.ProfileStepUC)c.Controls[i]).progLines.Enabled = true;
                }
            });
        }

        private void processManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to Running = true acts here. Editing is unlocked again by
            // ResetAllStepControls, not by Running turning false.
            if (e.PropertyName == "Running" && this.ProcessManager.Running)
            {
                Logg(Logger.LogLevel.TRACE, "ProfileUC prop change Running", null);

                // Profile Step should not be edited when profile is running.
                this.pnlProfileSteps.InvokeIfRequired(c =>
                {
                    for (int i = 0; i < c.Controls.Count; i++)
                    {
                        ((Controls.ProfileStepUC)c.Controls[i]).snboxDur.Enabled = false;
                        ((Controls.ProfileStepUC)c.Controls[i]).snboxQuant.Enabled = false;
                        ((Controls.ProfileStepUC)c.Controls[i]).chkBox.Enabled = false;
                        ((Controls.ProfileStepUC)c.Controls[i]).progLines.Enabled = true;
                    }
                });
            }
        }

        /// <summary>
        /// Undoes both the run lock and the run display on every row: editors and checkboxes
        /// enabled, numbers white, progress at 0.
        /// </summary>
        public void ResetAllStepControls()
        {
            this.pnlProfileSteps.InvokeIfRequired(c =>
            {
                for (int i = 0; i < c.Controls.Count; i++)
                {
                    ((Controls.ProfileStepUC)c.Controls[i]).snboxDur.Enabled = true;
                    ((Controls.ProfileStepUC)c.Controls[i]).snboxQuant.Enabled = true;
                    ((Controls.ProfileStepUC)c.Controls[i]).chkBox.Enabled = true;
                    ((Controls.ProfileStepUC)c.Controls[i]).nrBox.FieldColor = Color.White;
                    ((Controls.ProfileStepUC)c.Controls[i]).progLines.Enabled = true;
                    ((Controls.ProfileStepUC)c.Controls[i]).progLines.Value = 0;
                }
            });
        }

        /// <summary>
        /// Maps list changes onto rows. Added and deleted items add or remove a single row, a reset
        /// rebuilds everything, and a changed item refreshes only the quantity spin box, not the
        /// duration. Moves are ignored, and property descriptor changes or unknown kinds only
        /// refresh the header.
        /// </summary>
        private void dataManagerListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                case ListChangedType.ItemAdded:
                    this.addStepItem(e.NewIndex);
                    break;
                case ListChangedType.ItemChanged:
                    this.UpdateStepQuantityVal(this.Profile[e.NewIndex].Value, e.NewIndex);
                    break;
                case ListChangedType.ItemDeleted:
                    this.deleteStepItem(e.NewIndex);
                    break;
                case ListChangedType.Reset:
                    this.UpdateAllStepItems();
                    break;
                case ListChangedType.ItemMoved:
                    break;
                case ListChangedType.PropertyDescriptorAdded:
                case ListChangedType.PropertyDescriptorChanged:
                case ListChangedType.PropertyDescriptorDeleted:
                default:
                    this.UpdateHeader();
                    break;
            }
        }

        private void UpdateStepQuantityVal(double val, int index)
        {
            ((ProfileStepUC)this.pnlProfileSteps.Controls[index]).snboxQuant.Value = (decimal)val;
        }

        /// <summary>
        /// Removes checked steps from the end, one per Profile.Steps decrement, and stops at the
        /// first unchecked row. Because checking cascades, the checked rows are a tail. If the
        /// current page is left empty, the view moves up until it shows steps again. For example,
        /// 15 steps minus 1 leaves 14, and page 3 has nothing on it.
        /// </summary>
        private void BtnMinusClick(object sender, EventArgs e)
        {
            try
            {
                // Rows are scanned from the bottom, and each checked one lowers Profile.Steps by 1
                // and resyncs amountOfSteps from it. The first unchecked row ends the removal.
                for (int i = this.pnlProfileSteps.Controls.Count - 1; i >= 0; i--)
                {
                    if (((ProfileStepUC)this.pnlProfileSteps.Controls[i]).chkBox.Checked == true)
                    {
                        this.Profile.Steps -= 1;
                        this.amountOfSteps = this.Profile.Steps;
                    }
                    else
                    {
                        // Pages back while the current page starts at or past the new step count
                        // and the rows are still shifted. With 14 steps on page 3, (3 - 1) * 7 =
                        // 14 >= 14, so the view moves up to page 2.
                        while (this.currentPage > 1 &&
                               (this.currentPage - 1) * this.stepsPerPage >= this.amountOfSteps &&
                               this.pnlProfileSteps.Controls[0].Location.Y < 0)
                        {
                            this.MoveUpOnePage();
                        }
                        this.UpdateCurrentPageText();
                        break;
                    }   
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Every checkbox is cleared first, so that a pending minus selection does not remain after
        /// a step is added.
        /// </summary>
        private void BtnPlusClick(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < this.pnlProfileSteps.Controls.Count; i++)
                {
                    ((ProfileStepUC)this.pnlProfileSteps.Controls[i]).chkBox.Checked = false;
                }

                // Raised before Profile.Steps changes so that a row created during that change is
                // numbered with the new count. It is then resynced from Profile.Steps.
                this.amountOfSteps++;

                this.Profile.Steps += 1;
                this.amountOfSteps = this.Profile.Steps;

                this.UpdateCurrentPageText();

                // A count leaving remainder 1 after division by 7 (8, 15, 22 and so on) means the
                // new row is the first on a new page, so the view moves down one page.
                if (this.amountOfSteps % this.stepsPerPage == 1)
                {
                    this.MoveDownOnePage();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shows the page number, the nominal row range and the total. The range is not limited to
        /// the total: page 2 with 10 steps reads "Page 2 (8-14), Total nr of Steps: 10".
        /// </summary>
        private void UpdateCurrentPageText()
        {
            this.sctrlSideSteps.InvokeIfRequired(c => c.Text = this.INFO_PAGE_TEXT + " " + this.currentPage + " (" +
                 ((this.currentPage - 1) * this.stepsPerPage + 1) + "-" +
                 (this.currentPage * this.stepsPerPage) + "), " +
                 this.INFO_TOTAL_STEP_TEXT + ": " + this.amountOfSteps);
        }

        private void BtnSingleArrowUpClick(object sender, EventArgs e)
        {
            this.MoveUpOnePage();
        }

        private void MoveUpOneStep()
        {
            // Not Yet Used
        }

        /// <summary>
        /// Acts only when the first row is above the top, that is, when a page is hidden above. All
        /// rows, and lastStepPositionY, move down by one panel height (238 px) and the page number
        /// drops by one.
        /// </summary>
        private void MoveUpOnePage()
        {
            if (this.pnlProfileSteps.Controls.Count > 0)
            {
                if (((Control)this.pnlProfileSteps.Controls[0]).Location.Y < 0)
                {
                    this.lastStepPositionY += this.pnlProfileSteps.Height;
                    foreach (Control ctrl in this.pnlProfileSteps.Controls)
                    {
                        ctrl.Location = new System.Drawing.Point(
                            ctrl.Location.X,
                            ctrl.Location.Y + this.pnlProfileSteps.Height);
                    }

                    this.currentPage--;
                    this.UpdateCurrentPageText();
                }
            }
        }

        private void BtnEndArrowUpClick(object sender, EventArgs e)
        {
            this.MoveUpStepsToInitialLocation();
        }

        /// <summary>
        /// Shifts every row down by (currentPage - 1) panel heights. For example, from page 3 that
        /// is 2 * 238 = 476 px, which brings the first row back to 0. It does nothing when the view
        /// is already at the top.
        /// </summary>
        private void MoveUpStepsToInitialLocation()
        {
            this.pnlProfileSteps.InvokeIfRequired(c =>
            {
                if (c.Controls.Count > 0)
                {
                    if (c.Controls[0].Location.Y < 0)
                    {
                        this.lastStepPositionY += (this.currentPage - 1) * c.Height;
                        foreach (Control ctrl in c.Controls)
                        {
                            ctrl.Location = new System.Drawing.Point(
                                ctrl.Location.X,
                                ctrl.Location.Y + (this.currentPage - 1) * c.Height);
                        }

                        this.currentPage = 1;
                        this.UpdateCurrentPageText();
                    }
                }
            });
        }

        private void BtnSingleArrowDownClick(object sender, EventArgs e)
        {
            MoveDownOnePage();
        }

        /// <summary>
        /// Moves all rows up one panel height when the bottom edge of the last row lies below the
        /// panel. Otherwise the current page stays as it is.
        /// </summary>
        private void MoveDownOnePage()
        {
            this.pnlProfileSteps.InvokeIfRequired(c =>
            {
                if (c.Controls.Count > 0)
                {
                    // The last row is found through amountOfSteps, so that count must match the
                    // number of rows.
                    Control last = c.Controls[this.amountOfSteps - 1];
                    if ((last.Location.Y + last.Height) > c.Height)
                    {
                        this.lastStepPositionY -= c.Height;
                        foreach (Control ctrl in c.Controls)
                        {
                            ctrl.Location = new System.Drawing.Point(
                            ctrl.Location.X,
                            ctrl.Location.Y - c.Height);
                        }

                        this.currentPage++;
                        this.UpdateCurrentPageText();
                    }
                }
            });
        }

        /// <summary>
        /// Jumps to the last page in one shift. With 15 steps, 15 % 7 = 1, so there are 15 / 7 + 1
        /// = 3 pages, and from page 1 the rows move up 2 * 238 = 476 px.
        /// </summary>
        private void BtnEndArrowDownClick(object sender, EventArgs e)
        {
            if (this.pnlProfileSteps.Controls.Count > 0)
            {
                Control last = this.pnlProfileSteps.Controls[this.amountOfSteps - 1];
                if ((last.Location.Y + last.Height) > this.pnlProfileSteps.Height)
                {
                    var tot_pages = this.amountOfSteps % this.stepsPerPage > 0 ?
                                    this.amountOfSteps / this.stepsPerPage + 1 : 
                                    this.amountOfSteps / this.stepsPerPage;

                    this.lastStepPositionY -= (tot_pages - this.currentPage) * this.pnlProfileSteps.Height;
                    foreach (Control ctrl in this.pnlProfileSteps.Controls)
                    {
                        ctrl.Location = new System.Drawing.Point(
                            ctrl.Location.X,
                            ctrl.Location.Y - (tot_pages - this.currentPage) * this.pnlProfileSteps.Height);
                    }

                    this.currentPage = tot_pages;
                    this.UpdateCurrentPageText();
                }
            }
        }

        /// <summary>
        /// A new BindingContext gives a new CurrencyManager for the same list, so the binding is
        /// redone. The Profile check matters because DataSource reads from the profile.
        /// </summary>
        protected override void OnBindingContextChanged(EventArgs e)
        {
            if (this.Profile != null)
            {
                this.tryDataBinding();
            }

            base.OnBindingContextChanged(e);
        }

        /// <summary>
        /// Forwards the box state to ProcessManager.AutoLoop. Changes made before a process is
        /// assigned are not forwarded.
        /// </summary>
        private void aboxAutoLoop_ActivatedChanged(object sender, EventArgs e)
        {
            if (this.aboxAutoLoop.Activated)
            {
                if (this.ProcessManager != null)
                {
                    this.ProcessManager.AutoLoop = true;
                }
            }
            else
            {
                if (this.ProcessManager != null)
                {
                    this.ProcessManager.AutoLoop = false;
                }
            }
        }


        /// <summary>
        /// Tags every entry with this control's module name and includes the exception only when
        /// there is one.
        /// </summary>
        private void Logg(Logger.LogLevel lev, string msg, Exception e)
        {
            const string module = "ProfileUC";
            if (e != null)
                Logger.Write(module, lev, msg, e);
            else
                Logger.Write(module, lev, msg);
        }
        #endregion METHODS

        #region DESIGNER

        /// <summary>
        /// Releases the designer component container when disposing. The base class then disposes
        /// the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The step panel is 238 px high, which fits seven 34 px rows. Its
        /// AutoScroll setting is turned off again in the constructor. Plus, minus and the four
        /// arrow buttons are wired to the click handlers above, and the AutoLoop box to
        /// aboxAutoLoop_ActivatedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlProfileSteps = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.statusControl2 = new StatusControl();
            this.sctrStatus = new StatusControl();
            this.sctrStepNr = new StatusControl();
            this.sctrQuantity = new StatusControl();
            this.sctrDuration = new StatusControl();
            this.lblAutoLoop = new System.Windows.Forms.Label();
            this.aboxAutoLoop = new ActivationBox();
            this.btnPlus = new ImageButton();
            this.btnMinus = new ImageButton();
            this.btnSingleArrowUp = new ImageButton();
            this.btnSingleArrowDown = new ImageButton();
            this.btnEndArrowDown = new ImageButton();
            this.btnEndArrowUp = new ImageButton();
            this.statusControl1 = new StatusControl();
            this.sctrlSideSteps = new StatusControl();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProfileSteps
            // 
            this.pnlProfileSteps.AutoScroll = true;
            this.pnlProfileSteps.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.pnlProfileSteps.Location = new System.Drawing.Point(58, 55);
            this.pnlProfileSteps.Name = "pnlProfileSteps";
            this.pnlProfileSteps.Size = new System.Drawing.Size(498, 238);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(153, 209, 255);
            this.panel2.Controls.Add(this.statusControl2);
            this.panel2.Controls.Add(this.sctrStatus);
            this.panel2.Controls.Add(this.sctrStepNr);
            this.panel2.Controls.Add(this.sctrQuantity);
            this.panel2.Controls.Add(this.sctrDuration);
            this.panel2.Location = new System.Drawing.Point(58, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(498, 40);
            // 
            // statusControl2
            // 
            this.statusControl2.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.statusControl2.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.statusControl2.Clickable = false;
            this.statusControl2.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.statusControl2.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.statusControl2.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.statusControl2.GradientEnabled = false;
            this.statusControl2.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Vertical;
            this.statusControl2.Location = new System.Drawing.Point(1, 1);
            this.statusControl2.Name = "statusControl2";
            this.statusControl2.Size = new System.Drawing.Size(55, 38);
            this.statusControl2.TabIndex = 186;
            this.statusControl2.Text = "+/-";
            // 
            // sctrStatus
            // 
            this.sctrStatus.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.sctrStatus.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.sctrStatus.Clickable = false;
            this.sctrStatus.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.sctrStatus.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.sctrStatus.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.sctrStatus.GradientEnabled = false;
            this.sctrStatus.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Vertical;
            this.sctrStatus.Location = new System.Drawing.Point(373, 1);
            this.sctrStatus.Name = "sctrStatus";
            this.sctrStatus.Size = new System.Drawing.Size(124, 38);
            this.sctrStatus.TabIndex = 185;
            this.sctrStatus.Text = "Progress";
            // 
            // sctrStepNr
            // 
            this.sctrStepNr.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.sctrStepNr.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.sctrStepNr.Clickable = false;
            this.sctrStepNr.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.sctrStepNr.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.sctrStepNr.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.sctrStepNr.GradientEnabled = false;
            this.sctrStepNr.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Vertical;
            this.sctrStepNr.Location = new System.Drawing.Point(57, 1);
            this.sctrStepNr.Name = "sctrStepNr";
            this.sctrStepNr.Size = new System.Drawing.Size(71, 38);
            this.sctrStepNr.TabIndex = 184;
            this.sctrStepNr.Text = "Step";
            // 
            // sctrQuantity
            // 
            this.sctrQuantity.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.sctrQuantity.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.sctrQuantity.Clickable = false;
            this.sctrQuantity.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.sctrQuantity.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.sctrQuantity.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.sctrQuantity.GradientEnabled = false;
            this.sctrQuantity.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Vertical;
            this.sctrQuantity.Location = new System.Drawing.Point(251, 1);
            this.sctrQuantity.Name = "sctrQuantity";
            this.sctrQuantity.Size = new System.Drawing.Size(121, 38);
            this.sctrQuantity.TabIndex = 182;
            this.sctrQuantity.Text = "Quantity";
            // 
            // sctrDuration
            // 
            this.sctrDuration.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.sctrDuration.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.sctrDuration.Clickable = false;
            this.sctrDuration.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.sctrDuration.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.sctrDuration.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.sctrDuration.GradientEnabled = false;
            this.sctrDuration.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Vertical;
            this.sctrDuration.Location = new System.Drawing.Point(129, 1);
            this.sctrDuration.Name = "sctrDuration";
            this.sctrDuration.Size = new System.Drawing.Size(121, 38);
            this.sctrDuration.TabIndex = 183;
            this.sctrDuration.Text = "Duration";
            // 
            // lblAutoLoop
            // 
            this.lblAutoLoop.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.lblAutoLoop.Location = new System.Drawing.Point(586, 61);
            this.lblAutoLoop.Name = "lblAutoLoop";
            this.lblAutoLoop.Size = new System.Drawing.Size(113, 27);
            this.lblAutoLoop.Text = "AutoLoop";
            // 
            // aboxAutoLoop
            // 
            this.aboxAutoLoop.Activated = false;
            this.aboxAutoLoop.ActiveColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.aboxAutoLoop.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.aboxAutoLoop.DeactiveColor = System.Drawing.Color.WhiteSmoke;
            this.aboxAutoLoop.FocusedBorderColor = System.Drawing.Color.DimGray;
            this.aboxAutoLoop.GradDeactiveColor = System.Drawing.Color.Gainsboro;
            this.aboxAutoLoop.Location = new System.Drawing.Point(704, 55);
            this.aboxAutoLoop.MouseDownColor = System.Drawing.Color.FromArgb(187, 224, 255);
            this.aboxAutoLoop.Name = "aboxAutoLoop";
            this.aboxAutoLoop.NormalBorderColor = System.Drawing.Color.DarkGray;
            this.aboxAutoLoop.OuterBorderColor = System.Drawing.Color.WhiteSmoke;
            this.aboxAutoLoop.Size = new System.Drawing.Size(58, 38);
            this.aboxAutoLoop.TabIndex = 203;
            this.aboxAutoLoop.Text = "activationBox1";
            this.aboxAutoLoop.ActivatedChanged += new System.EventHandler(this.aboxAutoLoop_ActivatedChanged);
            // 
            // btnPlus
            // 
            this.btnPlus.Checked = false;
            this.btnPlus.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnPlus.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnPlus.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnPlus.ImageName = "Plus_50x50";
            this.btnPlus.Location = new System.Drawing.Point(6, 114);
            this.btnPlus.Name = "btnPlus";
            this.btnPlus.Size = new System.Drawing.Size(50, 50);
            this.btnPlus.Style = ImageButtonStyle.PushButton;
            this.btnPlus.TabIndex = 194;
            this.btnPlus.Click += new System.EventHandler(this.BtnPlusClick);
            // 
            // btnMinus
            // 
            this.btnMinus.Checked = false;
            this.btnMinus.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnMinus.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnMinus.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnMinus.ImageName = "Minus_50x50";
            this.btnMinus.Location = new System.Drawing.Point(6, 194);
            this.btnMinus.Name = "btnMinus";
            this.btnMinus.Size = new System.Drawing.Size(50, 50);
            this.btnMinus.Style = ImageButtonStyle.PushButton;
            this.btnMinus.TabIndex = 193;
            this.btnMinus.Click += new System.EventHandler(this.BtnMinusClick);
            // 
            // btnSingleArrowUp
            // 
            this.btnSingleArrowUp.Checked = false;
            this.btnSingleArrowUp.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnSingleArrowUp.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnSingleArrowUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSingleArrowUp.ImageName = "Arrow-up_50x50";
            this.btnSingleArrowUp.Location = new System.Drawing.Point(6, 64);
            this.btnSingleArrowUp.Name = "btnSingleArrowUp";
            this.btnSingleArrowUp.Size = new System.Drawing.Size(50, 50);
            this.btnSingleArrowUp.Style = ImageButtonStyle.PushButton;
            this.btnSingleArrowUp.TabIndex = 184;
            this.btnSingleArrowUp.Click += new System.EventHandler(this.BtnSingleArrowUpClick);
            // 
            // btnSingleArrowDown
            // 
            this.btnSingleArrowDown.Checked = false;
            this.btnSingleArrowDown.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnSingleArrowDown.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnSingleArrowDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnSingleArrowDown.ImageName = "Arrow-down_50x50";
            this.btnSingleArrowDown.Location = new System.Drawing.Point(6, 244);
            this.btnSingleArrowDown.Name = "btnSingleArrowDown";
            this.btnSingleArrowDown.Size = new System.Drawing.Size(50, 50);
            this.btnSingleArrowDown.Style = ImageButtonStyle.PushButton;
            this.btnSingleArrowDown.TabIndex = 185;
            this.btnSingleArrowDown.Click += new System.EventHandler(this.BtnSingleArrowDownClick);
            // 
            // btnEndArrowDown
            // 
            this.btnEndArrowDown.Checked = false;
            this.btnEndArrowDown.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnEndArrowDown.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnEndArrowDown.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnEndArrowDown.ImageName = "Arrow-down-bottom_50x50";
            this.btnEndArrowDown.Location = new System.Drawing.Point(6, 294);
            this.btnEndArrowDown.Name = "btnEndArrowDown";
            this.btnEndArrowDown.Size = new System.Drawing.Size(50, 50);
            this.btnEndArrowDown.Style = ImageButtonStyle.PushButton;
            this.btnEndArrowDown.TabIndex = 186;
            this.btnEndArrowDown.Click += new System.EventHandler(this.BtnEndArrowDownClick);
            // 
            // btnEndArrowUp
            // 
            this.btnEndArrowUp.Checked = false;
            this.btnEndArrowUp.CheckState = System.Windows.Forms.CheckState.Unchecked;
            this.btnEndArrowUp.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular);
            this.btnEndArrowUp.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.btnEndArrowUp.ImageName = "Arrow-up-top_50x50";
            this.btnEndArrowUp.Location = new System.Drawing.Point(6, 15);
            this.btnEndArrowUp.Name = "btnEndArrowUp";
            this.btnEndArrowUp.Size = new System.Drawing.Size(50, 50);
            this.btnEndArrowUp.Style = ImageButtonStyle.PushButton;
            this.btnEndArrowUp.TabIndex = 187;
            this.btnEndArrowUp.Click += new System.EventHandler(this.BtnEndArrowUpClick);
            // 
            // statusControl1
            // 
            this.statusControl1.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.statusControl1.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.statusControl1.Clickable = false;
            this.statusControl1.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.statusControl1.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.statusControl1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.statusControl1.GradientEnabled = false;
            this.statusControl1.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Horizontal;
            this.statusControl1.Location = new System.Drawing.Point(4, 13);
            this.statusControl1.Name = "statusControl1";
            this.statusControl1.Size = new System.Drawing.Size(54, 331);
            this.statusControl1.TabIndex = 183;
            // 
            // sctrlSideSteps
            // 
            this.sctrlSideSteps.BackColor = System.Drawing.Color.FromArgb(0, 114, 207);
            this.sctrlSideSteps.BackColorGrad = System.Drawing.Color.FromArgb(15, 147, 255);
            this.sctrlSideSteps.Clickable = false;
            this.sctrlSideSteps.FillStyle = StatusControl.RegionFillStyle.SolidColor;
            this.sctrlSideSteps.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Regular);
            this.sctrlSideSteps.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.sctrlSideSteps.GradientEnabled = false;
            this.sctrlSideSteps.LinearGradientDirectionProp = StatusControl.LinearGradientDirection.Horizontal;
            this.sctrlSideSteps.Location = new System.Drawing.Point(58, 294);
            this.sctrlSideSteps.Name = "sctrlSideSteps";
            this.sctrlSideSteps.Size = new System.Drawing.Size(498, 50);
            this.sctrlSideSteps.TabIndex = 181;
            this.sctrlSideSteps.Text = "1-7 (19)";
            // 
            // ProfileUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(197, 211, 215);
            this.Controls.Add(this.aboxAutoLoop);
            this.Controls.Add(this.lblAutoLoop);
            this.Controls.Add(this.btnPlus);
            this.Controls.Add(this.btnMinus);
            this.Controls.Add(this.btnSingleArrowUp);
            this.Controls.Add(this.btnSingleArrowDown);
            this.Controls.Add(this.btnEndArrowDown);
            this.Controls.Add(this.btnEndArrowUp);
            this.Controls.Add(this.statusControl1);
            this.Controls.Add(this.pnlProfileSteps);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.sctrlSideSteps);
            this.Name = "ProfileUC";
            this.Size = new System.Drawing.Size(790, 358);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion DESIGNER
    }
}

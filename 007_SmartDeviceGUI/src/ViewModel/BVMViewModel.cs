/*
 * Presents the battery cell voltage measurement (BVM) state to a WinForms view, raising its own
 * property change notifications under the name constants below. The constructor subscribes to
 * Logic, to the BVM and to the current session's limit settings, and turns their change events
 * into notifications of its own. BVM events are moved onto the UI thread through the given Control
 * before they are handled. Warning and stop voltages follow the limit settings and are 0 while a
 * limit is disabled. The class also tracks the selected connection and picks a Y-axis step from a
 * fixed list whenever the maximum recorded voltage changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using LogicPart;
using LogicPart.Model;
using Localization;
using Evlevex;

namespace SmartDeviceGUI.ViewModel
{
    public class BVMViewModel : NotifyPropertyChanged, WarningStopCellLevels
    {
        // Event names
        public const string TestStatusChanged = "TestStatusChanged";
        /// <summary>
        /// Compared against BVM property names: each reset raises TestViewCounter by one, so the
        /// view can tell that a new test view is due.
        /// </summary>
        public const string BVM_RESET = "BvmReset";

        // Property names
        public const string WarningVoltage_ = "WarningVoltage";
        public const string StopVoltage_ = "StopVoltage";
        public const string SelectedCell_ = "SelectedCell";
        public const string SELECTED_CON = "SelectedCon";
        public const string YScale_ = "YScale";
        public const string YDivisions_ = "YDivisions";

        /// <summary>
        /// Default texts, which Localize can replace; CellDirection chooses between them.
        /// </summary>
        string POS_CELL_DIRECTION = "Cell dir: + to -";
        string NEG_CELL_DIRECTION = "Cell dir: - to +";


        /// <summary>
        /// Holds "PosCellOrder" once the constructor has run. It is both the Logic property name
        /// that is watched and the name raised here when the direction text must be re-read.
        /// </summary>
        public string CELL_DIRECTION {get; private set;}        // Property name

        Logic logic;
        Control control;
        public BVM BVM { get; private set; }

        public int MeasuredCells { get { return BVM.Connections.Count; } }

        public bool PosCellOrder { get { return logic.SystemSettings.PositiveCellOrder; } }


        /// <summary>
        /// The warning and stop values read from the session here replace the 4.1 and 2.25 field
        /// defaults; each is 0 if its limit is disabled. Only the LimitSettings of the session
        /// current at construction are subscribed.
        /// </summary>
        public BVMViewModel(Logic l, Control c)
        {
            logic = l;
            CELL_DIRECTION = "PosCellOrder";
            TestViewCounter = 1;
            logic.PropertyChanged += new PropertyChangedEventHandler(logic_PropertyChanged);
            BVM = l.BVM;
            BVM.PropertyChanged += new PropertyChangedEventHandler(BVM_PropertyChanged);
            control = c;
            warningV = l.CurrentSession.LimitSettings.CellVoltage.Warning.Enabled ? l.CurrentSession.LimitSettings.CellVoltage.Warning.Value : 0;
            stopV = l.CurrentSession.LimitSettings.CellVoltage.Stop.Enabled ? l.CurrentSession.LimitSettings.CellVoltage.Stop.Value : 0;
            l.CurrentSession.LimitSettings.PropertyChanged += LimitSettings_PropertyChanged;
        }

        public void Localize(Localizer lng)
        {
            lng.Context = "FormBatteryView_BVM_CELL_TAB";
            lng.SetText("BVM_POS_CELL_DIRECTION", ref POS_CELL_DIRECTION);
            lng.SetText("BVM_NEG_CELL_DIRECTION", ref NEG_CELL_DIRECTION);
        }

        public string CellDirection
        {
            get
            {
                // With PositiveCellOrder null this gives " ", with true " Cell dir: + to -", and
                // with false the negative text.
                return " " + (!logic.PositiveCellOrder.HasValue ? "" : logic.PositiveCellOrder.Value ? POS_CELL_DIRECTION : NEG_CELL_DIRECTION);
            }
        }


        void logic_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An empty or null name means that every Logic property changed, so the direction text
            // is refreshed as well.
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == CELL_DIRECTION)
                base.OnPropertyChanged(CELL_DIRECTION);
        }

        public int TestViewCounter { get; private set; }

        public int StoppedByCell {get { return logic.StoppedByCell; }}
   

        void Logg(Logger.LogLevel lev, string msg)
        {
            Logger.Write("BVMvm", lev, msg);
        }

        void Logg(Evlevex.Logger.LogLevel lev, string msg, Exception e)
        {
            Logger.Write("BVMvm", lev, msg, e);
        }

        delegate void bvmPropHandler(object sender, PropertyChangedEventArgs e);
        delegate void listHandler(object sender, ListChangedEventArgs e);

        void BVM_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Logg(Logger.LogLevel.DEBUG, "BVMViewModel prop change: " + e.PropertyName);
            // On a non-UI thread the handler queues itself with the same arguments via BeginInvoke
            // and returns, so the checks below run later on the UI thread.
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new bvmPropHandler(BVM_PropertyChanged), sender, e);
                return;
            }

            // Test status changed, update buttons
            if (e.PropertyName.Equals("Status"))
                base.OnPropertyChanged(TestStatusChanged);

            // Renumbering can flip the cell direction, so views re-read it.
            if (e.PropertyName.Equals("ChangedNumbering"))
                base.OnPropertyChanged(CELL_DIRECTION);
            
            // BvmReset
            if (e.PropertyName.Equals(BVM_RESET))
                TestViewCounter++;

            // Event for livePanel to calculate new Y-scale if max recorded value was changed
            if (e.PropertyName.Equals("MaxRecVoltage"))
                setYScale(BVM.MaxRecordedCellVoltage);
        }

        public bool ShowLiveValues
        {
            get
            {
                return BVM.Status != BVM.TestStatus.Stopped;
            }
        }

        public bool ShowEndValues
        {
            get
            {
                return BVM.Status == BVM.TestStatus.Stopped;
            }
        }

        public bool ShowNumberOfCells
        {
            get
            {
                // True for Running, Started and Stopped; every other status hides the cell count.
                return (BVM.Status == BVM.TestStatus.Running)||(BVM.Status == BVM.TestStatus.Started) || (BVM.Status == BVM.TestStatus.Stopped);
            }
        }



        void LimitSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both the value and the enabled-flag keys recompute the level, since a disabled limit
            // is shown as 0.
            if (e.PropertyName.Equals("LIM_UC_WV") || e.PropertyName.Equals("LIM_UC_WE"))
                WarningVoltage = logic.CurrentSession.LimitSettings.CellVoltage.Warning.Enabled ? logic.CurrentSession.LimitSettings.CellVoltage.Warning.Value : 0;
            if (e.PropertyName.Equals("LIM_UC_SV") || e.PropertyName.Equals("LIM_UC_SE"))
                StopVoltage = logic.CurrentSession.LimitSettings.CellVoltage.Stop.Enabled ? logic.CurrentSession.LimitSettings.CellVoltage.Stop.Value : 0;
        }

        /// <summary>
        /// Both levels are always non-null here; they repeat the voltages as nullable values.
        /// </summary>
        public double? WarningLevel { get { return WarningVoltage; } }
        
        public double? StopLevel { get { return StopVoltage; } }

        private double warningV = 4.1;

        public double WarningVoltage
        {
            get 
            { 
                return warningV;
            }

            set
            {
                // Setting an equal value raises no event; the same holds for StopVoltage below.
                if (warningV != value)
                {
                    warningV = value;
                    base.OnPropertyChanged(WarningVoltage_);
                }
            }
        }

        private double stopV = 2.25;
        public double StopVoltage
        {
            get 
            { 
                return stopV;
            }

            set
            {
                if (stopV != value)
                {
                    stopV = value;
                    base.OnPropertyChanged(StopVoltage_);
                }
            }
        }




        // Cell to show detected info on in graph
        private object syncRoot = new object();
        private int selectedCell;


        /// <summary>
        /// Moves in display order: with positive cell order a positive step lowers Nr. For example,
        /// Nr 5 with steps 1 and PosCellOrder true looks for Nr 4. If no connection has that Nr, or
        /// nothing is selected, the selection is left as it is.
        /// </summary>
        public void ChangeSelectedConnection(short steps)
        {
            if (SelectedConnection != null)
            {
                short nr = (short)(SelectedConnection.Nr + steps * (PosCellOrder ? -1 : 1));
                foreach (BVM.Connection bc in BVM.Connections)
                {
                    if (bc.Nr == nr)
                    {
                        SelectedConnection = bc;
                        return;
                    }
                }
            }
        }


        BVM.Connection selectedCon;
        public BVM.Connection SelectedConnection
        {
            get
            {
                return selectedCon;
            }

            set
            {
                if (value != selectedCon)
                {
                    selectedCon = value;
                    OnPropertyChanged(SELECTED_CON);
                }
            }
        }


        /// <summary>
        /// An empty property name tells listeners to re-read every property.
        /// </summary>
        public void LoadView()
        {
            OnPropertyChanged("");
        }

        int prevScaleIx = -1;
        /// <summary>
        /// Candidate volts per division, in ascending order, so the first one that fits is the
        /// smallest.
        /// </summary>
        List<double> scaleOps = new List<double>{0.1, 0.15, 0.2, 0.25, 0.5, 1, 1.5, 2, 2.5, 5, 10, 20, 50};
 
        /// <summary>
        /// Example: maxVal 4.2 becomes 4.41. With 10 divisions, 0.1 to 0.25 give 1 to 2.5, which
        /// are too small, and 0.5 gives 5 &gt; 4.41, so index 4 sets MaxV 5 and YScale 0.5. MaxV
        /// has no event of its own, so listeners read it on the YScale notification. If maxVal
        /// times 1.05 reaches 50 times YDivisions, no step fits and nothing changes.
        /// </summary>
        void setYScale(double maxVal)
        {
            // Leave empty field
            maxVal *= 1.05;

            for (int i = 0; i < scaleOps.Count; i++)
            {
                double ops = scaleOps[i];
                if (ops * YDivisions > maxVal)
                {
                    if (prevScaleIx != i)
                    {
                        prevScaleIx = i;
                        MaxV = ops * YDivisions;
                        YScale = ops;
                        OnPropertyChanged(YScale_);
                    }
                    return;
                }
            }
        }

        public double YScale { get; private set; }
        public double MaxV { get; private set; }

        int yDivisions = 10;

        /// <summary>
        /// Changing the division count does not recompute YScale or MaxV; they change only on the
        /// next maximum-voltage event, and only if the step index differs.
        /// </summary>
        public int YDivisions
        {
            get
            {
                return yDivisions;
            }
            set
            {
                if (value != yDivisions)
                {
                    yDivisions = value;
                    OnPropertyChanged(YDivisions_);
                }
            }
        }
    }
}

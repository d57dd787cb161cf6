/*
 * Shows a battery record's identification fields, cell count, cell voltage, derived total voltage,
 * nominal capacity and comment, and keeps them in two-way sync with a FormBatteryViewModel.
 * BindToViewModel registers per-property handlers on a HashedPropertyChanged dispatcher that write
 * view-model values into controls, and hooks each control's TextChanged to write user edits back.
 * Label captions live in string fields: Localize fills them with translations and SetControlTexts
 * copies them onto the controls, so Localize must run first for translations to show. The Edit
 * button toggles the input fields' Enabled state locally, while the view model's NotStopped
 * property writes the same flags, so whichever runs last decides. The virtual-keyboard handler
 * slides the inner panel up so the focused field stays visible above the on-screen keyboard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SmartDeviceGUI.Controls;
using SmartDeviceGUI.ViewModel;
using Evlevex;
using Microsoft.WindowsCE.Forms;

namespace SmartDeviceGUI.Tools
{
    public partial class BatteryUC : UserControl
    {
        #region Fields, Event Handler declarations

        FormBatteryViewModel VM;
        /// <summary>
        /// Dispatcher keyed by property name; handlers added under the same key accumulate, and its
        /// Push method is later subscribed to the view model's PropertyChanged.
        /// </summary>
        private HashedPropertyChanged mvp = new HashedPropertyChanged();
        /// <summary>
        /// Local edit-mode flag flipped by btnEdit_Click; it starts false, so the first click
        /// unlocks the fields.
        /// </summary>
        bool editable;

        /// <summary>
        /// English defaults used until Localize replaces them; they reach the screen only through
        /// SetControlTexts.
        /// </summary>
        string BATTERY_ID_LBL = "Battery ID";
        string BATTERY_MANUFACTORY_LBL = "Battery Manufactory";
        string BATTERY_TYPE_LBL = "Battery Model";
        string COMMENT_LBL = "Comments:";
        string NUMBER_OF_CELLS_LBL = "Number Of Cells";
        string CELL_VOLTAGE_LBL = "Cell Voltage";
        string TOTAL_VOLTAGE_LBL = "Total Voltage";
        string EDIT_EDIT_BTN = "Edit";
        string EDIT_LOCK_BTN = "Lock";
        /// <summary>
        /// Holds whichever of the Edit or Lock captions is current, so relocalizing or reapplying
        /// texts keeps the button's state.
        /// </summary>
        string EDIT_BTN_TEXT = "Edit";
        string VoltageUnit = "V";
        string MF_RESULT_NOMINAL_CAPACITY_LBL = "Nominal Capacity";

        #endregion

        public BatteryUC()
        {
            // Must run first, because the following helpers set properties on controls it creates.
            InitializeComponent();
            SetHighLightColorToTextFields();
            SetMaxValueToNumericFields();
            EDIT_BTN_TEXT = EDIT_EDIT_BTN;

            // Spinning the cell-voltage box moves it in hundredths of a volt.
            tboxCellVoltage.StepValue = 0.01m;
        }

        #region Private functions

        private void SetHighLightColorToTextFields()
        {
            // One chained assignment gives eleven inputs the shared highlight border;
            // nboxNominalCapacity is not in the chain and keeps the designer's black focus border.
            tboxIDStr1.FocusedBorderColor =
            tboxIDStr2.FocusedBorderColor =
            tboxIDStr3.FocusedBorderColor =
            tboxIDStr4.FocusedBorderColor =
            tboxBatteryManufactory.FocusedBorderColor =
            tboxBatteryID.FocusedBorderColor =
            tboxBatteryType.FocusedBorderColor =
            tboxCellVoltage.FocusedBorderColor =
            tboxNumberOfCells.FocusedBorderColor =
            tboxComments.FocusedBorderColor =
            tboxTotalVoltage2.FocusedBorderColor = LayoutSettings.HIGHLIGHT_COLOR;
        }

        private void SetMaxValueToNumericFields()
        {
            // Runs after InitializeComponent, so these limits replace the designer's (cells 240 to
            // 500, cell voltage 300 to 50).
            tboxNumberOfCells.ValueMax = 500.0m;
            tboxCellVoltage.ValueMax = 50.0m;
        }

        #endregion

        #region Public callback functions from LowLevel layer

        internal void BindToViewModel(FormBatteryViewModel vm)
        {
            VM = vm;

            // Each pair is two-way: a view-model change sets the control's Text, which raises
            // TextChanged and calls the view-model setter again with the value it just published.
            this.mvp["ID1Label"] += (object s, PropertyChangedEventArgs e) =>
            {
                this.lblIDStr1.Text = vm.ID1Label;
            };
            lblIDStr1.TextChanged += (object s, EventArgs e) =>
            {
                vm.ID1Label = lblIDStr1.Text;
            };


            this.mvp["ID2Label"] += (object s, PropertyChangedEventArgs e) =>
            {
                this.lblIDStr2.Text = vm.ID2Label;
            };
            lblIDStr2.TextChanged += (object s, EventArgs e) =>
            {
                vm.ID2Label = lblIDStr2.Text;
            };


            this.mvp["ID3Label"] += (object s, PropertyChangedEventArgs e) =>
            {
                this.lblIDStr3.Text = vm.ID3Label;
            };
            lblIDStr3.TextChanged += (object s, EventArgs e) =>
            {
                vm.ID3Label = lblIDStr3.Text;
            };


            this.mvp["ID4Label"] += (object s, PropertyChangedEventArgs e) =>
            {
                this.lblIDStr4.Text = vm.ID4Label;
            };
            lblIDStr4.TextChanged += (object s, EventArgs e) =>
            {
                vm.ID4Label = lblIDStr4.Text;
            };

            // init
            this.mvp["IDField1"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr1.Text = vm.IDField1;
            };
            tboxIDStr1.TextChanged += (object s, EventArgs e) =>
            {
                vm.IDField1 = tboxIDStr1.Text;
            };

            // Several handlers share the NotStopped key, so one change of that property sets
            // Enabled on all eleven editable inputs at once.
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr1.Enabled = vm.NotStopped;
            };

            // init
            this.mvp["IDField2"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr2.Text = vm.IDField2;
            };
            tboxIDStr2.TextChanged += (object s, EventArgs e) =>
            {
                vm.IDField2 = tboxIDStr2.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr2.Enabled = vm.NotStopped;
            };
            // init
            this.mvp["IDField3"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr3.Text = vm.IDField3;
            };
            tboxIDStr3.TextChanged += (object s, EventArgs e) =>
            {
                vm.IDField3 = tboxIDStr3.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr3.Enabled = vm.NotStopped;
            };
            // init
            this.mvp["IDField4"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr4.Text = vm.IDField4;
            };
            tboxIDStr4.TextChanged += (object s, EventArgs e) =>
            {
                vm.IDField4 = tboxIDStr4.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxIDStr4.Enabled = vm.NotStopped;
            };

            // init
            this.mvp["BatteryManufacturer"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxBatteryManufactory.Text = vm.BatteryManufacturer;
            };
            tboxBatteryManufactory.TextChanged += (object s, EventArgs e) =>
            {
                vm.BatteryManufacturer = tboxBatteryManufactory.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxBatteryManufactory.Enabled = vm.NotStopped;
            };
            // init
            this.mvp["BatteryID"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxBatteryID.Text = vm.BatteryID;
            };
            tboxBatteryID.TextChanged += (object s, EventArgs e) =>
            {
                vm.BatteryID = tboxBatteryID.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxBatteryID.Enabled = vm.NotStopped;
            };
            // init
            this.mvp["BatteryType"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxBatteryType.Text = vm.BatteryType;
            };
            tboxBatteryType.TextChanged += (object s, EventArgs e) =>
            {
                vm.BatteryType = tboxBatteryType.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxBatteryType.Enabled = vm.NotStopped;
            };

            // init
            this.mvp["CellVoltage"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxCellVoltage.Text = vm.CellVoltage;
            };
            tboxCellVoltage.TextChanged += (object s, EventArgs e) =>
            {
                vm.CellVoltage = tboxCellVoltage.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxCellVoltage.Enabled = vm.NotStopped;
            };
            // init
            this.mvp["NrOfCells"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxNumberOfCells.Text = vm.NrOfCells;
            };
            tboxNumberOfCells.TextChanged += (object s, EventArgs e) =>
            {
                vm.NrOfCells = tboxNumberOfCells.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxNumberOfCells.Enabled = vm.NotStopped;
            };
            // init
            this.mvp["CellVoltage"] += (object s, PropertyChangedEventArgs e) =>
            {
                // TotalVoltage has no key of its own; the read-only box is refreshed whenever
                // CellVoltage or NrOfCells changes, and it has no TextChanged handler, so nothing
                // flows back.
                tboxTotalVoltage2.Text = vm.TotalVoltage;
            };
            this.mvp["NrOfCells"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxTotalVoltage2.Text = vm.TotalVoltage;
            };

            // init
            this.mvp["Comment"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxComments.Text = vm.Comment;
            };
            tboxComments.TextChanged += (object s, EventArgs e) =>
            {
                vm.Comment = tboxComments.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                tboxComments.Enabled = vm.NotStopped;
            };

            // The Edit button follows Stopped while the fields follow NotStopped, so the button is
            // usable exactly when the bound fields are disabled.
            this.mvp["Stopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                btnEdit.Enabled = vm.Stopped;
            };

            this.mvp["EditButtonText"] += (object s, PropertyChangedEventArgs e) =>
            {
                // The view model can also set the button caption, which overwrites what
                // btnEdit_Click wrote without updating EDIT_BTN_TEXT or editable.
                btnEdit.Text = vm.EditButtonText;
            };

            // init
            this.mvp["NominalCapacity"] += (object s, PropertyChangedEventArgs e) =>
            {
                nboxNominalCapacity.Text = vm.NominalCapacity;
            };
            nboxNominalCapacity.TextChanged += (object s, EventArgs e) =>
            {
                vm.NominalCapacity = nboxNominalCapacity.Text;
            };
            this.mvp["NotStopped"] += (object s, PropertyChangedEventArgs e) =>
            {
                nboxNominalCapacity.Enabled = vm.NotStopped;
            };

            // Subscribing before the push means later changes are not missed; a null property name
            // means "all properties" in the PropertyChanged convention, and this push lets the
            // handlers fill the controls from the view model's current state.
            vm.PropertyChanged += new PropertyChangedEventHandler(mvp.Push);
            mvp.Push(vm, new PropertyChangedEventArgs(null));
        }

        public void Localize(Localization.Localizer lng)
        {
            // Context scopes the keys below; each GetText call supplies the English text as its
            // fallback.
            lng.Context = "FormBatteryView_BATTERY_TAB";

            BATTERY_ID_LBL = lng.GetText("MF_BATTERY_ID_LBL", "Battery ID");
            BATTERY_MANUFACTORY_LBL = lng.GetText("MF_BATTERY_MANUFACTORY_LBL", "Battery Manufactory");
            BATTERY_TYPE_LBL = lng.GetText("MF_BATTERY_TYPE_LBL", "Battery Model");
            COMMENT_LBL = lng.GetText("MF_BATTERY_COMMENT_LBL", "Comments:");
            NUMBER_OF_CELLS_LBL = lng.GetText("MF_BATTERY_NUMBER_OF_CELLS_LBL", "Number Of Cells");
            CELL_VOLTAGE_LBL = lng.GetText("MF_BATTERY_CELL_VOLTAGE_LBL", "Cell Voltage");
            TOTAL_VOLTAGE_LBL = lng.GetText("MF_BATTERY_TOTAL_VOLTAGE_LBL", "Total Voltage");
            MF_RESULT_NOMINAL_CAPACITY_LBL = lng.GetText("MF_RESULT_NOMINAL_CAPACITY_LBL", "Nominal Capacity");

            // Keeps the old Edit caption so the button state can be recognised after both captions
            // are replaced.
            string editBtnText = EDIT_EDIT_BTN;

            EDIT_EDIT_BTN = lng.GetText("MF_BATTERY_EDIT_EDIT_BTN", "Edit");
            EDIT_LOCK_BTN = lng.GetText("MF_BATTERY_EDIT_LOCK_BTN", "Lock");

            // If the current caption equalled the old Edit caption, the new Edit caption is
            // chosen; any other value, including the old Lock caption, maps to the new Lock
            // caption. For example, a caption of "Lock" with translations "A" and "B" for Edit and
            // Lock becomes "B".
            EDIT_BTN_TEXT = EDIT_BTN_TEXT.Equals(editBtnText) == true ? EDIT_EDIT_BTN : EDIT_LOCK_BTN;
        }

        /// <summary>
        /// Only copies stored strings onto controls: the IDStr labels come from the view model, and
        /// the "Ah" capacity unit keeps its designer text.
        /// </summary>
        public void SetControlTexts(string voltage_unit)
        {
            VoltageUnit = voltage_unit;
            lblBatteryID.Text = BATTERY_ID_LBL;
            lblBatteryManufactory.Text = BATTERY_MANUFACTORY_LBL;
            lblBatteryType.Text = BATTERY_TYPE_LBL;
            lblComment.Text = COMMENT_LBL;
            lblNumberOfCells.Text = NUMBER_OF_CELLS_LBL;
            lblCellVoltage.Text = CELL_VOLTAGE_LBL;
            lblTotalVoltage.Text = TOTAL_VOLTAGE_LBL;
            btnEdit.Text = EDIT_BTN_TEXT;
            lblCellVoltUnit.Text = VoltageUnit;
            lblTotalVoltageUnit.Text = VoltageUnit;
            // The spin boxes also show their header internally, so it is kept in step with the
            // label text.
            tboxCellVoltage.InternalHeader = CELL_VOLTAGE_LBL;
            tboxNumberOfCells.InternalHeader = NUMBER_OF_CELLS_LBL;
            lblNominalCapacity.Text = MF_RESULT_NOMINAL_CAPACITY_LBL;
        }

        #endregion

        #region Control Event Handlers

        /// <summary>
        /// Flips every editable input and the caption together; tboxTotalVoltage2 is left out and
        /// stays disabled from the designer.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (editable == true)
            {
                tboxIDStr1.Enabled = false;
                tboxIDStr2.Enabled = false;
                tboxIDStr3.Enabled = false;
                tboxIDStr4.Enabled = false;
                tboxBatteryManufactory.Enabled = false;
                tboxBatteryID.Enabled = false;
                tboxBatteryType.Enabled = false;
                tboxCellVoltage.Enabled = false;
                tboxNumberOfCells.Enabled = false;
                tboxComments.Enabled = false;
                btnEdit.Text = EDIT_EDIT_BTN;
                // Stored so Localize and SetControlTexts reproduce the locked caption rather than
                // resetting it.
                EDIT_BTN_TEXT = btnEdit.Text;
                nboxNominalCapacity.Enabled = false;
                editable = false;
            }
            else
            {
                tboxIDStr1.Enabled = true;
                tboxIDStr2.Enabled = true;
                tboxIDStr3.Enabled = true;
                tboxIDStr4.Enabled = true;
                tboxBatteryManufactory.Enabled = true;
                tboxBatteryID.Enabled = true;
                tboxBatteryType.Enabled = true;
                tboxCellVoltage.Enabled = true;
                tboxNumberOfCells.Enabled = true;
                tboxComments.Enabled = true;
                btnEdit.Text = EDIT_LOCK_BTN;
                // Stored so a later Localize call maps this caption to the translated Lock text.
                EDIT_BTN_TEXT = btnEdit.Text;
                nboxNominalCapacity.Enabled = true;
                editable = true;
            }
        }

        /// <summary>
        /// Remembers which box last opened the keyboard, so a close event from a different box does
        /// not reset the panel.
        /// </summary>
        private VKeyBoardTextBox vkbdtbSowingKb;
        private void vKeyBoardTextBoxVirtualKeyBoardExtended(object sender, bool VKExtended)
        {
            if (VKExtended == true)
            {
                vkbdtbSowingKb = sender as VKeyBoardTextBox;
                // A positive displacement lifts the panel by that many pixels, e.g. 120 moves it
                // to Y = -120; zero or negative leaves it at Y = 0.
                int temp = (sender as VKeyBoardTextBox).AdjustYDisplacement;
                if (temp > 0)
                {
                    panelReport.Location = new Point(panelReport.Location.X, -temp);
                }
                else
                {
                    panelReport.Location = new Point(panelReport.Location.X, 0);
                }
            }
            else
            {

                // Only the box that opened the keyboard can restore the panel; it goes back to Y =
                // 0, not the designer's Y = 2.
                if (vkbdtbSowingKb == (sender as VKeyBoardTextBox))
                {
                    panelReport.Location = new Point(panelReport.Location.X, 0);
                }
            }
        }

        #endregion

        internal void setNominalCapacity(string capacity)
        {
            // Setting Text raises TextChanged, so once bound the value is also forwarded to
            // vm.NominalCapacity.
            nboxNominalCapacity.Text = capacity;
        }
    }
}

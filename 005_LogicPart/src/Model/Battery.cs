/*
 * Exposes a workspace's battery entries as typed properties that raise change notifications, each
 * keyed by a string into WS.Battery. The fields only keep a copy of the last read. Each setter
 * first reads the current stored value, returns if it equals the new one, and otherwise writes the
 * store and raises a change notification. Strings read back as empty when the store holds null;
 * the other properties stay nullable.
 */
using Evlevex;

namespace LogicPart.Model
{
    /// <summary>
    /// Every getter reads through to the workspace's Battery store and caches the result in its
    /// backing field; setters compare against a fresh read of the store.
    /// </summary>
    public class Battery  : NotifyPropertyChanged
    {
        /// <summary>
        /// These are store keys shared with any other code that reads the same workspace entries;
        /// NumberOfCells and CellVoltage use inline literal keys instead.
        /// </summary>
        public const string BATT_MANUFACT_T = "Battery_Manufacturer";
        public const decimal NROFCELLS_MAX = 500.0M;
        public const decimal CELLVOLTAGE_MAX = 50.0M;
        public const string BATT_DIR_T = "CellNumberingFromPlus";
        public const string BATT_ID_T = "Battery_Id";
        public const string BATT_TYPE_T = "Battery_Type";

        private string batteryManufacturer;
        private bool? positiveCellOrder;
        private int? nrOfCells;
        private double? cellVoltage;
        private string batteryID;
        private string batteryType;
        /// <summary>
        /// A null workspace is accepted here but makes every property access throw
        /// NullReferenceException, since every getter and setter dereferences it.
        /// </summary>
        private Workspace WS;

        public Battery(Workspace ws)
        {
            this.WS = ws;
        }

        public string BatteryManufacturer
        {
            get
            {
                // The cache only updates when the getter runs; setters read through the getter
                // before comparing.
                return this.batteryManufacturer = (string)WS.Battery[BATT_MANUFACT_T] ?? string.Empty;
            }
            set
            {
                if (value == this.BatteryManufacturer)
                {
                    return;
                }

                WS.Battery[BATT_MANUFACT_T] = value;
                OnPropertyChanged(this, "BatteryManufacturer");
            }
        }

        public bool? PositiveCellOrder
        {
            get
            {
                // The cast requires the stored entry to be null or a boxed bool; any other type
                // makes the read throw.
                return this.positiveCellOrder = (bool?)WS.Battery[BATT_DIR_T];
            }
            set
            {
                bool? v = value;
                if (v == this.PositiveCellOrder)
                {
                    return;
                }

                WS.Battery[BATT_DIR_T] = value;
                // The notification carries the store key "CellNumberingFromPlus" rather than the
                // property name, so listeners must watch for that name.
                OnPropertyChanged(this, BATT_DIR_T);
            }
        }

        public int? NrOfCells
        {
            get
            {
                // The same cast rule applies: the entry must be null or a boxed int, so a stored
                // long or decimal would throw on unboxing.
                return this.nrOfCells = (int?)WS.Battery["NumberOfCells"];
            }
            set
            {
                
                int? v = value;
                // The comparison uses a fresh store read, so setting null while the entry is
                // absent or null changes nothing and raises no event.
                if (v == this.NrOfCells)
                {
                    return;
                }

                WS.Battery["NumberOfCells"] = value;
                OnPropertyChanged(this, "NrOfCells");
            }
        }

        public double? CellVoltage
        {
            get
            {
                // The entry must be null or a boxed double; a boxed float or decimal would fail
                // the cast.
                return this.cellVoltage = (double?)WS.Battery["CellVoltage"];
            }
            set
            {
                double? v = value;
                if (v == this.CellVoltage)
                {
                    return;
                }

                WS.Battery["CellVoltage"] = value;
                OnPropertyChanged(this, "CellVoltage");
            }
        }

        public string BatteryID
        {
            get
            {
                return this.batteryID = (string)WS.Battery[BATT_ID_T] ?? string.Empty;
            }
            set
            {
                if (value == this.BatteryID)
                {
                    return;
                }

                WS.Battery[BATT_ID_T] = value;
                OnPropertyChanged(this, "BatteryID");
            }
        }

        public string BatteryType
        {
            get
            {
                return this.batteryType = (string)WS.Battery[BATT_TYPE_T] ?? string.Empty;
            }
            set
            {
                if (value == this.BatteryType)
                {
                    return;
                }

                WS.Battery[BATT_TYPE_T] = value;
                OnPropertyChanged(this, "BatteryType");
            }
        }
    }
}

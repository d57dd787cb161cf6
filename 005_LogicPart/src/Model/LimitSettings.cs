/*
 * Owns the Voltage, Capacity, CellVoltage and Time limit pairs and loads their values and switches
 * from the workspace's TestSetup. The pair event handlers write each later value or switch change
 * back to TestSetup. Each Check method feeds one measurement into a pair, stores the result in a
 * LimitStatus for its key (created on first use and also listed in Limits), and returns whether
 * the stop limit is reached. Cell checks also track the lowest cell and raise their own warning,
 * stop and suspicious names.
 */
using System;
using System.ComponentModel;
using Evlevex;
namespace LogicPart.Model {
	public class LimitSettings : NotifyPropertyChanged {
		/// <summary>
		/// Bindable list of every LimitStatus that GetLimitStatus has created, in creation order;
		/// the code here only adds to it.
		/// </summary>
		public BindingList<LimitStatus> Limits = new BindingList<LimitStatus>();

		
		#region Grupp labels
		/// <summary>
		/// Each name is a group prefix, then W or S, then a property letter; for example LIM_U_ + W
		/// + V gives LIM_U_WV. LimitPair builds the same strings when it forwards events, and they
		/// also serve as the TestSetup keys.
		/// </summary>
		public const string VoltageWarningAvailable = L_Voltage+L_Warning+L_Available;
		public const string VoltageWarningEnabled = L_Voltage+L_Warning+L_Enabled;
		public const string VoltageWarningValue = L_Voltage+L_Warning+L_Value;
		public const string VoltageWarningReached = L_Voltage+L_Warning+L_Reached;
		
		public const string VoltageStopAvailable = L_Voltage+L_Stop+L_Available;
		public const string VoltageStopEnabled = L_Voltage+L_Stop+L_Enabled;
		public const string VoltageStopValue = L_Voltage+L_Stop+L_Value;
		public const string VoltageStopReached = L_Voltage+L_Stop+L_Reached;
		
		public LimitPair<double> Voltage;
		
		public const decimal VOLTAGE_MAXLIMIT = 600.0m;
		#endregion
		
		#region Cell group labels
		public const string CellVoltageWarningAvailable = L_CellVoltage+L_Warning+L_Available;
		public const string CellVoltageWarningEnabled = L_CellVoltage+L_Warning+L_Enabled;
		public const string CellVoltageWarningValue = L_CellVoltage+L_Warning+L_Value;
		public const string CellVoltageWarningReached = L_CellVoltage+L_Warning+L_Reached;
		public const string CellVoltageSuspiciousLow = L_CellVoltage+"SUS";
		
		public const string CellVoltageStopAvailable = L_CellVoltage+L_Stop+L_Available;
		public const string CellVoltageStopEnabled = L_CellVoltage+L_Stop+L_Enabled;
		public const string CellVoltageStopValue = L_CellVoltage+L_Stop+L_Value;
		public const string CellVoltageStopReached = L_CellVoltage+L_Stop+L_Reached;
		public const string CellVoltageStopPassed = L_CellVoltage+L_Stop+L_Passed;
		
		public LimitPair<double> CellVoltage;
		
		public const decimal CELLVOLTAGE_MAXLIMIT = 50.0m;
		#endregion
		
		#region Capacity group labels
		public const string CapacityWarningAvailable = L_Capacity+L_Warning+L_Available;
		public const string CapacityWarningEnabled = L_Capacity+L_Warning+L_Enabled;
		public const string CapacityWarningValue = L_Capacity+L_Warning+L_Value;
		public const string CapacityWarningReached = L_Capacity+L_Warning+L_Reached;
		
		public const string CapacityStopAvailable = L_Capacity+L_Stop+L_Available;
		public const string CapacityStopEnabled = L_Capacity+L_Stop+L_Enabled;
		public const string CapacityStopValue = L_Capacity+L_Stop+L_Value;
		public const string CapacityStopReached = L_Capacity+L_Stop+L_Reached;
		
		public LimitPair<double> Capacity;
		
		public const decimal CAPACITY_MAXLIMIT = 99999.0m;
		#endregion
		
		#region Time group labels
		public const string TimeWarningAvailable = L_Time+L_Warning+L_Available;
		public const string TimeWarningEnabled = L_Time+L_Warning+L_Enabled;
		public const string TimeWarningValue = L_Time+L_Warning+L_Value;
		public const string TimeWarningReached = L_Time+L_Warning+L_Reached;
		
		public const string TimeStopAvailable = L_Time+L_Stop+L_Available;
		public const string TimeStopEnabled = L_Time+L_Stop+L_Enabled;
		public const string TimeStopValue = L_Time+L_Stop+L_Value;
		public const string TimeStopReached = L_Time+L_Stop+L_Reached;
		
		public LimitPair<TimeSpan> Time;
		
		public const decimal TIME_MAXLIMIT = 864000.0m;
		#endregion
		
		#region "Konstanter som beskriver vilken status som efterfrågas"
		internal const string L_Warning = "W";
		internal const string L_Stop = "S";
		internal const string L_Enabled = "E";
		internal const string L_Value = "V";
		internal const string L_Reached = "R";
		internal const string L_Passed = "P";
		/// <summary>
		/// This suffix holds none of the upper-case letters W, S, E, V or R, so the Contains checks
		/// in the handlers never take it for a value, switch or reached name.
		/// </summary>
		internal const string L_Available = "_Available";
		
		const string L_Voltage = "LIM_U_";
		const string L_Capacity = "LIM_Q_";
		const string L_CellVoltage = "LIM_UC_";
		const string L_Time = "LIM_T_";
		#endregion
		Workspace ws;
		/// <summary>
		/// LimitsHT maps a status key (U, Q, T or a cell name) to its LimitStatus. CellValues maps
		/// a cell name to its last included voltage, or to null.
		/// </summary>
		System.Collections.Hashtable LimitsHT;
		System.Collections.Hashtable LimitsUnsync = new System.Collections.Hashtable();
		System.Collections.Hashtable CellValues;
		System.Collections.Hashtable CellValuesUnsync = new System.Collections.Hashtable();
		PropertyChangedEventHandler DoubleHandler;
		PropertyChangedEventHandler TimeSpanHandler;

		/// <summary>
		/// Voltage and CellVoltage are reached by falling to their limits, Capacity and Time by
		/// rising to them. Only CellVoltage gets a suspicious level, 0.5.
		/// </summary>
		public LimitSettings(Workspace tm) {
			ws = tm;
			LimitsHT = System.Collections.Hashtable.Synchronized(LimitsUnsync);
			CellValues = System.Collections.Hashtable.Synchronized(CellValuesUnsync);
			DoubleHandler = new PropertyChangedEventHandler(DoubleLimit_PropertyChanged);
			TimeSpanHandler = new PropertyChangedEventHandler(TimeLimSet_PropertyChanged);
			//Initiera alla limitpairer som står för motsvarande status i testsetup.
			Voltage = new LimitPair<double>(L_Voltage, DoubleHandler, false);
			Capacity = new LimitPair<double>(L_Capacity, DoubleHandler, true);
			CellVoltage = new LimitPair<double>(L_CellVoltage, DoubleHandler, false, 0.5);
			Time = new LimitPair<TimeSpan>(L_Time, TimeSpanHandler, true);
			
			// Init runs last because its assignments already pass through the handlers built above
			// and into TestSetup.
			Init();
		}

		public void DisableAll() {
			Voltage.Disable();
			Capacity.Disable();
			Time.Disable();
			CellVoltage.Disable();
		}
		
		/// <summary>
		/// Missing entries fall back to the literals here, and every switch falls back to false.
		/// Warning is assigned before Stop, and the pair keeps them ordered, so the loaded Stop
		/// wins a conflict: Capacity with Warning 1.6 and Stop 1.4 ends with both at 1.4. Each
		/// assignment that changes a value also writes it back to TestSetup.
		/// </summary>
		private void Init() {
			double volWarning = (double)(ws.TestSetup[VoltageWarningValue] ?? 11.4);
			double volStop = (double)(ws.TestSetup[VoltageStopValue] ?? 10.4);
			double capWarning = (double)(ws.TestSetup[CapacityWarningValue] ?? 1.2);
			double capStop = (double)(ws.TestSetup[CapacityStopValue] ?? 1.4);
			double cVolWarning = (double)(ws.TestSetup[CellVoltageWarningValue] ?? 1.4);
			double cVolStop = (double)(ws.TestSetup[CellVoltageStopValue] ?? 1.2);
			TimeSpan timWarning = (TimeSpan)(ws.TestSetup[TimeWarningValue] ?? new TimeSpan(4, 0, 0));
			TimeSpan timStop = (TimeSpan)(ws.TestSetup[TimeStopValue] ?? new TimeSpan(8, 0, 0));
			
			Voltage.Warning.Value = volWarning;
			Voltage.Warning.Enabled = (bool)(ws.TestSetup[VoltageWarningEnabled] ?? false);
			Voltage.Stop.Value = volStop;
			Voltage.Stop.Enabled = (bool)(ws.TestSetup[VoltageStopEnabled] ?? false);
			
			Capacity.Warning.Value = capWarning;
			Capacity.Warning.Enabled = (bool)(ws.TestSetup[CapacityWarningEnabled] ?? false);
			Capacity.Stop.Value = capStop;
			Capacity.Stop.Enabled = (bool)(ws.TestSetup[CapacityStopEnabled] ?? false);
			
			CellVoltage.Warning.Value = cVolWarning;
			CellVoltage.Warning.Enabled = (bool)(ws.TestSetup[CellVoltageWarningEnabled] ?? false);
			CellVoltage.Stop.Value = cVolStop;
			CellVoltage.Stop.Enabled = (bool)(ws.TestSetup[CellVoltageStopEnabled] ?? false);
			
			Time.Warning.Value = timWarning;
			Time.Warning.Enabled = (bool)(ws.TestSetup[TimeWarningEnabled] ?? false);
			Time.Stop.Value = timStop;
			Time.Stop.Enabled = (bool)(ws.TestSetup[TimeStopEnabled] ?? false);
		}
		
		//Loads all limit variables from testsetup
		public void ReLoad(Workspace workspace) {
			// After reloading, an empty property name is raised, which bindings conventionally
			// read as every property having changed.
			ws = workspace;
			Init();
			OnPropertyChanged(string.Empty);
		}

		/// <summary>
		/// Kollar värdet mot förmågemodellen och ändrar status i statusklassen för 
		/// kapacitetsförmågan.
		/// </summary>
		/// <param name="usedCapacity">Storheten som förmågemodellen ska kolla status för.</param>
		public bool CheckCapacityLimits(double usedCapacity) {
			// Capacity is reached by rising, so with the default Stop of 1.4 this returns true
			// once an enabled stop sees usedCapacity of 1.4 or more.
			LimitStatus t = GetLimitStatus("Q");
			t.Status = Capacity.CheckLimit(usedCapacity);
			return Capacity.Stop.Reached;
		}

		/// <summary>
		/// Kollar värdet mot förmågemodellen och ändrar status i statusklassen för 
		/// Spänningsförmågan.
		/// </summary>
		/// <param name="voltage">Storheten som förmågemodellen ska kolla status för.</param>
		public bool CheckVoltageLimits(double voltage) {
			// bandfilter
			if(Voltage.Warning.Reached) // när varning är uppnådd, använd värde minus 0.05V för att höja status till stopp vid behov.
				voltage -= 0.05;
				
			// The 0.05 offset is applied to both compared values, so it moves the stop check as
			// well. With Stop at 10.4 and the warning already reached, a reading of 10.44 becomes
			// 10.39 and stops.
			LimitStatus t = GetLimitStatus("U");
			t.Status = Voltage.CheckLimit(voltage);
			return Voltage.Stop.Reached;
		}

		/// <summary>
		/// Kollar värdet mot förmågemodellen och ändrar status i statusklassen för 
		/// tidsförmågan.
		/// </summary>
		/// <param name="t">Storheten som förmågemodellen ska kolla status för.</param>
		public bool CheckTimeLimits(TimeSpan t) {
			// With the default 8 hour stop enabled, any TimeSpan of 8:00:00 or longer returns
			// true.
			LimitStatus s = GetLimitStatus("T");
			s.Status = Time.CheckLimit(t);
			return Time.Stop.Reached;
		}

		/// <summary>
		/// Kollar cellspänningsförmågan, se anrop för mer info.
		/// </summary>
		/// <param name="cell">Cellnummer</param>
		/// <param name="voltage">Spänning.</param>
		/// <returns>Returnerar true om CellVoltage.Stop är satt till true (inaktivera fullvals- eller halvvalsbalanserning)</returns>
		public bool CheckCellLimit(string cell, double voltage) {
			CellValues[cell] = voltage;
			if(LowestCell == null || voltage < LowestCellValue) { LowestCell = cell; LowestCellValue = voltage; }
			else if(cell.Equals(LowestCell) && voltage > LowestCellValue) {
				LowestCellValue = voltage; // om minsta cellen återfår värde
				// The rescan begins from the cell's new value, so only a lower cell takes over,
				// and it visits only the keys "1" to Count. Example: cell 2 rises from 3.0 to 3.3
				// while cell 1 holds 3.2, so cell 1 becomes the lowest at 3.2.
				for(int i = 1; i < CellValues.Count + 1; ++i) {
					double? d = ((double?)(CellValues[i.ToString()]));
					if((d != null) && ((double)d < LowestCellValue)) { LowestCellValue = (double)d;LowestCell = i.ToString(); }
				}
			}
			
			LimitStatus t = GetLimitStatus(cell);
			// While the cell is in warning, 0.05 is subtracted for the warning check, so with a
			// warning of 1.4 the cell leaves warning only above 1.45.
			t.Status = CellVoltage.CheckLimit(voltage, (t.Status == LimitStatus.LimStatus.Warning) ? (voltage - 0.05) : voltage); // bandfilter om status = warning
			// This second check overwrites the pair's Reached flags, so the flags raised below and
			// the return value follow the lowest cell rather than the cell just reported.
			CellVoltage.CheckLimit(LowestCellValue);
			CellWarningReached = CellVoltage.Warning.Reached; // to fix event raising
			// StoppingCell keeps naming this cell until another lowest cell below the stop value
			// replaces it.
			if(CellVoltage.Stop.Available && LowestCellValue < CellVoltage.Stop.Value) // bidra till border
				StoppingCell = LowestCell;
			
			CellStopReached = CellVoltage.Stop.Reached; // to fix event raising
			CellSuspiciousLow = t.Status == LimitStatus.LimStatus.Suspicious;
				
			
			return CellVoltage.Stop.Reached;
		}

		/// <summary>
		/// The key stays in CellValues with a null value, so Count and the rescans still cover it.
		/// A null LowestCell lets the next reported cell become the lowest.
		/// </summary>
		public void RemoveCellFromCheckCellLimit(string cell) {
			CellValues[cell] = null;	
			if(cell.Equals(LowestCell)) LowestCell = null;
		}

		/// <summary>
		/// Excluded cells are stored as null but still get their own status. If the lowest cell
		/// rises or is excluded, the rescan starts from Double.MaxValue. When no included cell
		/// remains, LowestCellValue stays at Double.MaxValue, LowestCell keeps its old name, and
		/// the lowest-value check reaches no limit.
		/// </summary>
		public bool CheckCellLimit(string cell, double voltage, bool included) {
			CellValues[cell] = included ? (double?)voltage : null;
			
			if(included && ((LowestCell == null) || (voltage < LowestCellValue))) {
				LowestCell = cell; LowestCellValue = voltage;
			} else if(cell.Equals(LowestCell) && ((voltage > LowestCellValue) || !included)) {
				LowestCellValue = Double.MaxValue;
				for(int i = 1; i < CellValues.Count + 1; ++i) {
					double? d = ((double?)(CellValues[i.ToString()]));
					if((d != null) && ((double)d < LowestCellValue)) { LowestCellValue = (double)d;LowestCell = i.ToString(); }
				}
			}	
			
			LimitStatus t = GetLimitStatus(cell);
			t.Status = CellVoltage.CheckLimit(voltage, (t.Status == LimitStatus.LimStatus.Warning) ? (voltage - 0.05) : voltage); // bandfilter om status = warning
			CellVoltage.CheckLimit(LowestCellValue);
			CellWarningReached = CellVoltage.Warning.Reached; // to fix event raising
			if(CellVoltage.Stop.Available && LowestCellValue < CellVoltage.Stop.Value) // bidra till border
				StoppingCell = LowestCell;
			
			CellStopReached = CellVoltage.Stop.Reached; // to fix event raising
			CellSuspiciousLow = t.Status == LimitStatus.LimStatus.Suspicious;
				
			return CellVoltage.Stop.Reached;
		}
		
		/// <summary>
		/// Sätter alla statusar till avsaknad av varning, stopp och suspicious (none).
		/// </summary>
		public void ClearLimits() {
			// Each LimitStatus raises its own Status change. The objects and the Limits list
			// remain in place.
			foreach(System.Collections.DictionaryEntry d in LimitsHT) {
				((LimitStatus)d.Value).Status = LimitStatus.LimStatus.None;
			}
		}
		
		private bool cellWarningReached = false;
		/// <summary>
		/// Raises the cell warning name only on a net change, once both checks in CheckCellLimit
		/// have settled the pair's flag. DoubleLimit_PropertyChanged holds back the same name when
		/// it comes from the pair.
		/// </summary>
		public bool CellWarningReached {
			get { return cellWarningReached; }
			set {
				if(value == cellWarningReached) return;
				cellWarningReached = value;
				OnPropertyChanged(CellVoltageWarningReached);
			}
		}
		private bool cellSuspiciousLow = false;
		public bool CellSuspiciousLow {
			// The getter returns the stored value.
			get { return cellSuspiciousLow;}
			set {
				if(value == cellSuspiciousLow) return;
				cellSuspiciousLow = value;
				OnPropertyChanged(CellVoltageSuspiciousLow);
				
			}
		}
		private bool cellStopReached = false;
		public bool CellStopReached {
			get { return cellStopReached; }
			set {
				if(value == cellStopReached) return;
				cellStopReached = value;
				OnPropertyChanged(CellVoltageStopReached);
			}
		}
		
		public string LowestCell { get; private set; } // cell nr.

		public double LowestCellValue { get; private set; }

		public string StoppingCell { get; private set; }

		private bool cellStopPassed = false;
		public bool CellStopPassed {
			get { return cellStopPassed; }
			set {
				// Marks the cell stop as reached in the field only, without raising
				// CellVoltageStopReached and without touching CellVoltage.Stop.
				// CellVoltageStopPassed is raised only if the stop was not already reached.
				if(value == cellStopPassed) return;
				cellStopPassed = value;
				if(cellStopReached == false) {
					cellStopReached = true;
					OnPropertyChanged(LimitSettings.CellVoltageStopPassed);
				}
			}
		}

		/// <summary>
		/// Clears the cell values, the lowest cell and the stop flags. Only the
		/// CellVoltage.Stop.Reached assignment raises an event, through the pair; StoppingCell and
		/// the per-cell statuses are left unchanged.
		/// </summary>
		public void ResetCellStopPassed() {
			cellStopReached = false; // needed for OnPropertyChanged(CellVoltageStopReached), 
			// (it registers the variable and does not broadcast event if it hasn't changed,
			// e.g. in this case it will broadcast it later on.)
			CellValues.Clear();
			LowestCell = null;
			cellStopReached = CellVoltage.Stop.Reached = false;
			cellStopPassed = false;
		}
		
		/// <summary>
		/// Returns LimitStatus, or creates a new one and returns it.
		/// </summary>
		/// <param name="name">LimitStatus key in hashtable.</param>
		/// <returns>LimitStatus object</returns>
		private LimitStatus GetLimitStatus(string name) {
			LimitStatus t = (LimitStatus)LimitsHT[name];
			if(t == null) {
				t = new LimitStatus(name,LimitStatus.LimStatus.None);
				LimitsHT[name] = t;
				Limits.Add(t);
			}
			return t;
		}
		
		#region Begränsningsevents
		/// <summary>
		/// An S in the forwarded name selects Stop. Value and switch changes are stored in
		/// TestSetup under that same name, which is the key Init reads back; reached and
		/// availability changes are not stored.
		/// </summary>
		private void DoubleLimit_PropertyChanged(object sender, PropertyChangedEventArgs e) { // t.ex L_CellVoltage+L_Stop+L_Enabled där (L_CellVoltage+L_Stop) är motsvarande sender = limitpair.
			if(sender is LimitPair<double>) {
				LimitPair<double> t = (LimitPair<double>)sender;
				Limit<double> l;
				l = (e.PropertyName.Contains(L_Stop)) ? t.Stop : t.Warning;
				if (e.PropertyName.Contains(L_Value)) {
					ws.TestSetup[e.PropertyName] = l.Value;
				}
				else if (e.PropertyName.Contains(L_Enabled)) {
					ws.TestSetup[e.PropertyName] = l.Enabled;
				}
				// Every name is re-raised except the cell warning reached name: LIM_UC_WR is held
				// back, while LIM_UC_SR and LIM_U_WR pass through.
				if(!e.PropertyName.Contains(LimitSettings.CellVoltageWarningReached) || e.PropertyName.Contains(LimitSettings.CellVoltageStopReached) || e.PropertyName.Contains(LimitSettings.L_Available))
					OnPropertyChanged(e.PropertyName);
			}
		}
		
		/// <summary>
		/// Stores values the same way as the double handler, but re-raises every name without
		/// filtering.
		/// </summary>
		private void TimeLimSet_PropertyChanged(object sender, PropertyChangedEventArgs e) { // t.ex L_CellVoltage+L_Stop+L_Enabled där (L_CellVoltage+L_Stop) är motsvarande sender = limitpair.
			if(sender is LimitPair<TimeSpan>) {
				LimitPair<TimeSpan> t = (LimitPair<TimeSpan>)sender;
				Limit<TimeSpan> l;
				l = (e.PropertyName.Contains(L_Stop)) ? t.Stop : t.Warning;
				if (e.PropertyName.Contains(L_Value)) {
					ws.TestSetup[e.PropertyName] = l.Value;
				}
				else if (e.PropertyName.Contains(L_Enabled)) {
					ws.TestSetup[e.PropertyName] = l.Enabled;
				}
				OnPropertyChanged(e.PropertyName);
			}
		}
		#endregion
	}
}

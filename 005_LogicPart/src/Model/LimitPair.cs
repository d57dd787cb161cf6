/*
 * Combines a warning Limit and a stop Limit of the same direction into one status per measurement,
 * plus an optional suspicious level that is always enabled. Both limits report to
 * Limit_PropertyChanged, which renames their events with the pair's name and a W or S, and which
 * keeps Warning from crossing Stop. CheckLimit returns None, Warning or Suspicious, so callers
 * read Stop.Reached to detect the stop case.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evlevex;
namespace LogicPart.Model {
	public class LimitPair<T> : NotifyPropertyChanged where T : IComparable {
		public Limit<T> Warning, Stop;
		private Limit<T> Suspicious;
		private T susLevel;
		
		private string limitName;
		private bool warningLessThanStop = true;
		
		private LimitPair(string name, PropertyChangedEventHandler eh, bool warningValueIsLessThanStopValue, bool enableSuspicious, T suspiciousLevel) {
			limitName = name;
			warningLessThanStop = warningValueIsLessThanStopValue;
			PropertyChanged += eh;
			PropertyChangedEventHandler lch = new PropertyChangedEventHandler(Limit_PropertyChanged);
			Warning = new Limit<T>(lch, warningValueIsLessThanStopValue);
			Stop = new Limit<T>(lch, warningValueIsLessThanStopValue);
			susLevel = suspiciousLevel;
			if(enableSuspicious) {
				Suspicious = new Limit<T>(null, warningValueIsLessThanStopValue);
				Suspicious.Value = suspiciousLevel;
				Suspicious.Enabled = true;
			}
		}
		
		public LimitPair(string name, PropertyChangedEventHandler eh, bool warningValueIsLessThanStopValue, T suspiciousLevel) : this(name, eh, warningValueIsLessThanStopValue, true, suspiciousLevel) { }

		public LimitPair(string name, PropertyChangedEventHandler eh, bool warningValueIsLessThanStopValue) : this(name, eh, warningValueIsLessThanStopValue, false, default(T)) { }

		public LimitStatus.LimStatus CheckLimit(T val) { return CheckLimit(val, val); }
		
		public void Disable() {
			Warning.Enabled = Stop.Enabled = false;
		}
		
		/// <summary>
		/// Stop is compared with the raw value, while Warning and Suspicious are compared with
		/// hysCompVal, so an offset passed there moves only those two checks.
		/// </summary>
		public LimitStatus.LimStatus CheckLimit(T val, T hysCompVal) {
			Stop.CheckLimit(val);
			Warning.CheckLimit(val, hysCompVal);
			
			if(Suspicious != null) {
				Suspicious.CheckLimit(val, hysCompVal);
				// Cell voltage example (warning 1.4, suspicious 0.5, lower is worse): a reading of
				// 0.3 reaches the suspicious level, and because 0.5 sorts below 1.4 the result is
				// Suspicious even though the warning is also reached.
				if(Suspicious.Reached) {
					int cmp = Comparer<T>.Default.Compare(Suspicious.Value, Warning.Value);
					if(Warning.Reached == false || (cmp < 0  && !warningLessThanStop))
							return LimitStatus.LimStatus.Suspicious;
				}
			} 
			
			if(Warning.Reached == false) return LimitStatus.LimStatus.None;
			return LimitStatus.LimStatus.Warning;
		}
		
		private void Limit_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			string pid = limitName + (sender.Equals(Warning) ? LimitSettings.L_Warning : LimitSettings.L_Stop);
			if(e.PropertyName.Contains(LimitSettings.L_Value)) {
				OnPropertyChanged(this, pid+LimitSettings.L_Value); // LIMIT_S_V, LIMIT_W_V
				// With warningLessThanStop true, setting Warning to 1.6 while Stop is 1.4 pulls
				// Stop up to 1.6. That assignment re-enters this handler, finds the two values
				// equal, and changes nothing more.
				int cmp = Comparer<T>.Default.Compare(Warning.Value, Stop.Value);
				if(warningLessThanStop && cmp > 0 || (!warningLessThanStop && cmp < 0)) {
					if(sender.Equals(Warning))
						Stop.Value = Warning.Value;
					else 
						Warning.Value = Stop.Value;
				}
			} else if(e.PropertyName.Contains(LimitSettings.L_Enabled)) {
				OnPropertyChanged(this, pid+LimitSettings.L_Enabled); 
			} else if(e.PropertyName.Contains(LimitSettings.L_Reached)) {
				OnPropertyChanged(this, pid+LimitSettings.L_Reached); 
			}else if(e.PropertyName.Contains(LimitSettings.L_Available)) {
				OnPropertyChanged(this, pid+LimitSettings.L_Available); 
			}
		}
	}
}

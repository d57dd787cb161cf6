/*
 * Holds one threshold of type T with an on/off switch, and a Reached flag that says whether the
 * last checked value has met that threshold. Each change to Enabled, Value, Reached or Available
 * raises a one-letter or suffix property name, which LimitPair listens for and renames. Changing
 * Enabled or Value re-runs the check against the last value seen, once there has been one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evlevex;

namespace LogicPart.Model {
	public class Limit<T> : NotifyPropertyChanged where T : System.IComparable {
		public Limit(PropertyChangedEventHandler eh, bool warningValueIsLessThanStopValue) {
			enabled = false;
			tValue = default(T);
			// wless sets the direction: when true, the limit is reached once the value rises to
			// it; when false, once the value falls to it.
			wless = warningValueIsLessThanStopValue;
			extEventHandler = eh;
			if (eh != null) PropertyChanged += eh;
		}
		
		private bool enabled, reached;
		private T tValue;
		
		private T lastCheckedVal;
		private bool validLastCheck;
		private PropertyChangedEventHandler extEventHandler;
		private bool wless;
		
		/// <summary>
		/// Är begränsningen aktiv?
		/// </summary>
		public bool Enabled {
			get { return enabled; }
			set {
				if (value != enabled) {
					enabled = value;
					OnPropertyChanged(LimitSettings.L_Enabled);
					if (validLastCheck) CheckLimit(lastCheckedVal); //new value, check again
				}
			}
		}
		
		/// <summary>
		/// Är begränsningsvillkoren uppfyllt?
		/// </summary>
		public bool Reached {
			get { return reached; }
			set {
				if (value != reached) {
					reached = value;
					OnPropertyChanged(LimitSettings.L_Reached);
				}
			}
		}
		
		public T Value {
			get { return tValue; }
			set {
				if(Comparer<T>.Default.Compare(value, tValue) != 0) {
					tValue = value;
					OnPropertyChanged(LimitSettings.L_Value);
					if (validLastCheck) CheckLimit(lastCheckedVal);	//new value, check again
				}
			}
		}

		private bool available = false;
		/// <summary>
		/// Indikerar om dessa limits är tillgängliga att använda.
		/// </summary>
		public bool Available {
			get { return available; }
			set {
				if(value == available) return;
				available = value;
				OnPropertyChanged(LimitSettings.L_Available);
			}
		}

		internal void CheckLimit(T val) { CheckLimit(val, val); }
		
		/// <summary>
		/// Only hysCompVal is compared, and val is kept for later re-checks. Example with wless
		/// false and Value 10.4: a hysCompVal of 10.3 gives 10.3 &lt;= 10.4, so Reached becomes
		/// true. A disabled limit reports false on every check.
		/// </summary>
		internal void CheckLimit(T val, T hysCompVal) {
			lastCheckedVal = val;
			validLastCheck = true;
			T checkagainstWarning = (wless ? Value : hysCompVal);
			T checkagainstStop = (wless ? hysCompVal : Value);
			if (Enabled && (checkagainstWarning.CompareTo(checkagainstStop) <= 0)) {
				Reached = true;
			} else {
				Reached = false;
			}
		}
	}
}

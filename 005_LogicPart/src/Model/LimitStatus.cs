using Evlevex;

namespace LogicPart.Model {
	/// <summary>
	/// Status of one named limit, bindable through the Limits list.
	/// </summary>
	public class LimitStatus : NotifyPropertyChanged {
		private LimStatus status;
		/// <summary>
		/// Namnet på limiten.
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Värdestatusen på limiten.
		/// </summary>
		public LimStatus Status {
			get { return status; }
			set {
				// No event when the value is unchanged.
				if(value == status) return;
				status = value;
				OnPropertyChanged("Status");
			}
		}
		public LimitStatus(string name, LimStatus status) {
			Name = name;
			Status = status;
		}
		/// <summary>
		/// Identifierar möjligt status på limiten.
		/// </summary>
		public enum LimStatus {
			/// <summary>
			/// Okänd status.
			/// </summary>
			None,
			/// <summary>
			/// Varning nådd.
			/// </summary>
			Warning,
			/// <summary>
			/// Stopp nådd.
			/// </summary>
			Stop,
			/// <summary>
			/// Möjlig felmätning.
			/// </summary>
			Suspicious,
		}
	}
}

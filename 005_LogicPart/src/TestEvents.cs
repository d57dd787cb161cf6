using System;

namespace LogicPart {
	/// <summary>
	/// Message identifiers shown to the user; the Paused and Warning entries mirror the REASON
	/// values and limit kinds below.
	/// </summary>
	public enum MsgID { None, NotConnected, GettingReady, Ready, LostBoards, EmergencyStop,
		FanError, OverTemp, TempSwitchOpen, PostFailed, LostClamp, OverPower,
		OverDuty, CalcError, LostExtVolt, WDTimeout, PausedNotConnected,
		WrongPolarity, VcmVintDiff, T2MTooHigh, HeatProtection, WrongPolarityExt,
		NotLoaded, NotStarted, Running, Paused, PausedPOFF, PausedHW,
		PausedTime, PausedCapacity, PausedVoltage, PausedCellVoltage,
		Stopped, VoltageWarning, CapacityWarning, TimeWarning,
		CellWarning, CellSuspicious, BvmChainSearching, BvmChainRunning, BvmChainDisconnected,
		ClampComError, FanRecalibrationNeeded, FanBlockedError, OverVoltage,
		// The same messages under the names the status texts (SmartDeviceGUI.ViewModel.StatusMsg) use.
		No_Message = None, System_Ready = NotConnected, System_Initializing = GettingReady, System_Idle = Ready,
		Board_Error = LostBoards, Hard_Stop = EmergencyStop, FAN_Failure = FanError, Temp_Alarm = OverTemp,
		Temp_Turn_Off = TempSwitchOpen, POST_Failed = PostFailed, Clamp_Lost = LostClamp, Power_Alarm = OverPower,
		Regulation_Failed = OverDuty, Calculation_Failed = CalcError, Ext_Supply_Lost = LostExtVolt, WDT_Timeout = WDTimeout,
		Low_Voltage = PausedNotConnected, Voltage_Too_High = VcmVintDiff, Transistor_Temp_Too_High = T2MTooHigh,
		Protection_Heat = HeatProtection, Wrong_Polarity = WrongPolarity, Wrong_Polarity_VSENSE = WrongPolarityExt,
		Idle = NotStarted, Testing = Running, Paused_Power_Off = PausedPOFF, Paused_HW = PausedHW,
		TIME_LIMIT = PausedTime, CAPACITY_LIMIT = PausedCapacity, VOLTAGE_LIMIT = PausedVoltage,
		INDIVIDUAL_VOLTAGE_LIMIT = PausedCellVoltage, Counting_On = Stopped, STOPCAUSE = Paused,
		VOLTAGE_WARNING = VoltageWarning, CAPACITY_WARNING = CapacityWarning, TIME_WARNING = TimeWarning,
		INDIVIDUAL_VOLTAGE_WARNING = CellWarning, INDIVIDUAL_VOLTAGE_WAIT = CellSuspicious,
		BVM_NOT_ENOUGH_FOUND = BvmChainSearching, BVM_TOO_MANY_FOUND = BvmChainRunning, BVM_NOT_FOUND = BvmChainDisconnected,
		BVM_DID_NOT_RESPOND = ClampComError, RECALIBRATE_FANS = FanRecalibrationNeeded, FAN_BLOCKED = FanBlockedError,
		Over_voltage = OverVoltage
	}
	
	public enum NotificationType { Info, Warning, Error, LimitReached = Warning }

	/// <summary>
	/// Why a test was paused or stopped; every limit kind in LimitSettings has its own value here.
	/// </summary>
	public enum REASON { USER, VOLTAGE_LIMIT, CELLV_LIMIT, CAPACITY_LIMIT, TIME_LIMIT, HARDWARE, POFF, NONE = USER, MANUAL = USER }

	public interface Notification {
		MsgID		Msg { get; }
		NotificationType	Type { get; }

		bool		NeedConfirmation { get; }

		int			Argc { get; }
		/// <summary>
		/// Argc is expected to match the length of Args.
		/// </summary>
		object[]	Args { get; }

		int			Nr { get; }
		int			Chain { get; }
		
		/// <summary>
		/// True when the event that raised this notification also paused the test.
		/// </summary>
		bool CausedPause { get; }

		bool		Updated { get; set; }
	}
}

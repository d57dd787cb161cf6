/*
 * Declares the message, notification and stop-reason codes, and the Notification contract, which
 * carries a message with its arguments, numbers, and confirmation and pause flags.
 */
using System;

namespace LogicPart {
	public enum MsgID { None, NotConnected, GettingReady, Ready, LostBoards, EmergencyStop,
		FanError, OverTemp, TempSwitchOpen, PostFailed, LostClamp, OverPower,
		OverDuty, CalcError, LostExtVolt, WDTimeout, PausedNotConnected,
		WrongPolarity, VcmVintDiff, T2MTooHigh, HeatProtection, WrongPolarityExt,
		NotLoaded, NotStarted, Running, Paused, PausedPOFF, PausedHW,
		PausedTime, PausedCapacity, PausedVoltage, PausedCellVoltage,
		Stopped, VoltageWarning, CapacityWarning, TimeWarning,
		CellWarning, CellSuspicious, BvmChainSearching, BvmChainRunning, BvmChainDisconnected,
		ClampComError, FanRecalibrationNeeded, FanBlockedError, OverVoltage
	}
	
	/// <summary>
	/// LimitReached has the same value as Warning, so a limit notification cannot be told apart
	/// from a warning by its Type alone.
	/// </summary>
	public enum NotificationType { Info, Warning, Error, LimitReached = Warning }

	public enum REASON { USER, VOLTAGE_LIMIT, CELLV_LIMIT, CAPACITY_LIMIT, TIME_LIMIT, HARDWARE, POFF }

	public interface Notification {
		MsgID		Msg { get; }
		NotificationType	Type { get; }

		bool		NeedConfirmation { get; }

		int			Argc { get; }
		object[]	Args { get; }

		int			Nr { get; }
		int			Chain { get; }
		
		bool CausedPause { get; }

		bool		Updated { get; set; }
	}
}

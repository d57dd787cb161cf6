namespace HardwareAbstractionLayer
{
    /// <summary>
    /// Index of each fault the simulator can raise in EltatixSim.Error. The names of the
    /// simulator's fault menu come first; the simulator's own names for the same index follow.
    /// The status faults keep the order of the EltatixStatus constructor (index 4, the POST
    /// failure, is never raised), and the three that make the simulator throw come last.
    /// </summary>
    public enum EltatixErrorCode
    {
        EmergencyStop = 0, NotCompleated = EmergencyStop,
        FanError = 1, SmpsRegulationError = FanError,
        TempSwitchOpen = 2, SmpsDutyEror = TempSwitchOpen,
        OverTemp = 3, SmpsRestartError = OverTemp,
        LostClamp = 5, Hallexcessive = LostClamp,
        OverPower = 6,
        CannotRegulate = 7, OverDuty = CannotRegulate,
        LostExtVolt = 8, HotSwap = LostExtVolt,
        LostBoards = 9, WrongDirection = LostBoards,
        SomethingElse = 10, CalibMissing = SomethingElse,
        WDTimeout = 11, FanFault = WDTimeout,
        WrongPolarity = 12, TCMDiscrepancy = WrongPolarity,
        VcmGtVint = 13, FatalError = VcmGtVint,
        Over2MTemp = 14, TCM1OverTemp = Over2MTemp,
        HeatProtection = 15, TCM2OverTemp = HeatProtection,
        ExtWrongPolarity = 16, OverVoltageError = ExtWrongPolarity,
        FanRecalibrationNeeded = 17, OverTmpError = FanRecalibrationNeeded,
        FanBlockedError = 18, FanOverCurrent = FanBlockedError,
        OverVoltage = 19, DifferentialError = OverVoltage,
        AddNoise = 20, OverRideOn = AddNoise,
        ThrowDbCorrupt = 21, DATABASE_CORRUPT = ThrowDbCorrupt,
        ThrowDbFull = 22, DATABASE_FULL = ThrowDbFull,
        ThrowHalTimeout = 23, CommunicationTimeout = ThrowHalTimeout
    }
}

/*
 * Declares the operating modes, the measurement source choices and the IEltatixHal contract.
 * Callers use it to read measurements and status, set mode setpoints, drive indicators and fans,
 * and keep the heartbeat alive. In EltatixSim, Close and Dispose both stop the instance's timer.
 */
using System;

namespace HardwareAbstractionLayer
{
    public enum EltatixMode
    {
        D,
        R,
        I,
        P,
        Off
    }

    /// <summary>
    /// EltatixSim only reports whether USource differs from Internal; ISource is just stored.
    /// </summary>
    public enum EltatixSource
    {
        Internal,
        External,
        Auto
    };

    /// <summary>
    /// Hardware abstraction for the load unit. Both the real driver and EltatixSim implement it.
    /// </summary>
    public interface IEltatixHal : IDisposable
    {
        #region events

        event EventHandler Alert;

        #endregion

        #region Properties

        /// <summary>
        /// In EltatixSim, reading Status can throw once while a one-shot fault flag is set.
        /// </summary>
        EltatixStatus Status
        {
            get;
        }

        double U
        {
            get;
        }

        double I
        {
            get;
        }

        double R
        {
            get;
        }

        double Q
        {
            get;
        }

        double D
        {
            get;
        }

        double P
        {
            get;
        }

        double T2M
        {
            get;
        }

        double VCM
        {
            get;
        }

        double SetD
        {
            get;
            set;
        }

        double SetR
        {
            get;
            set;
        }

        double SetI
        {
            get;
            set;
        }

        double SetP
        {
            get;
            set;
        }

        /// <summary>
        /// In EltatixSim the getter may return Off while a fault is set, and every set counts as a
        /// heartbeat.
        /// </summary>
        EltatixMode Mode
        {
            get;
            set;
        }

        double[] T
        {
            get;
        }

        double Fan
        {
            get;
            set;
        }

        double Shunt
        {
            get;
            set;
        }

        EltatixSource ISource
        {
            get;
            set;
        }

        EltatixSource USource
        {
            get;
            set;
        }

        bool Alarm
        {
            get;
            set;
        }

        bool Txl
        {
            get;
            set;
        }

        bool Buzzer
        {
            get;
            set;
        }

        bool RedRing
        {
            get;
            set;
        }

        string Revisions
        {
            get;
        }

        string SystemRevision
        {
            get;
        }

        bool ManualFanControl
        {
            get;
            set;
        }

        /// <summary>
        /// Seconds in EltatixSim, where 0 disables the timeout check.
        /// </summary>
        double HeartbeatTimeout
        {
            get;
            set;
        }

        #endregion

        /// <summary>
        /// With a nonzero timeout, EltatixSim switches Mode to Off for good if this is not called
        /// within HeartbeatTimeout.
        /// </summary>
        void Heartbeat();

        /// <summary>
        /// EltatixSim clamps current to the lower of MaxAllowedCurrent and MaxAllowedPower divided
        /// by the last voltage read.
        /// </summary>
        double MaxAllowedPower { get; set; }

        double MaxAllowedCurrent { get; set; }

        double MaxAllowedVoltage { get; set; }

        void Close();

        int Fan50Warn { get; set; }

        int Fan50Err { get; set; }

        int Fan100Warn { get; set; }

        int Fan100Err { get; set; }

        int FanWarnCount { get; set; }

        int FanErrCount { get; set; }

        void RunFanCalib();

        void ResetFanStatus();

    }
}

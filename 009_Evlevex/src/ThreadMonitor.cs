/*
 * Watches the thread that constructs it and aborts that thread if, while enabled, it goes longer
 * than a set interval without a heartbeat. A timer fires every interval plus 100 ms and compares
 * Environment.TickCount with the last beat. Heartbeat, Change, SetState and even reading Enabled
 * all refresh that timestamp. Heartbeat also logs, choosing a level from the length of the gap and
 * the module's configured log level.
 */
using System;
using System.Threading;

namespace Evlevex
{
    public class ThreadMonitor
    {
        private const string LogMod = "ThreadMon";

        object sync = new object();
        Timer ObservationTimer;

        System.Threading.Thread ObservedThread;

        /// <summary>
        /// Interval in milliseconds, converted by Change from seconds.
        /// </summary>
        int MaxHeardbeatIntervall;
        bool enabled;
        int LastHeartbeat;

        Logger.LogLevel MyLevel;
        int lastLogedHeartbeat;

        public ThreadMonitor(int maxHeartbeatIntervall_sec, bool enabled)
        {
            // Captured at construction, so the monitor must be created on the thread that is to be
            // watched.
            ObservedThread = Thread.CurrentThread;
            // The timer is created stopped. Change then sets its period.
            ObservationTimer = new Timer(Observe, null, Timeout.Infinite, Timeout.Infinite);
            
            this.Change(maxHeartbeatIntervall_sec, enabled);

            this.MyLevel = Logger.GetModuleLogLevel(LogMod);
            Logger.Write(ThreadMonitor.LogMod, Logger.LogLevel.StateInfo,"Started");            
        }


        public void Heartbeat()
        {
            int elapsed = this.Beat();

            Logger.LogLevel loglevel = (MyLevel == Logger.LogLevel.Trace ?
                Logger.LogLevel.Trace : Logger.LogLevel.Off);

            if (loglevel == Logger.LogLevel.Off)
            {
                // The first matching branch wins: a gap over the limit, over five minutes or over
                // fifteen minutes is logged only if the module level admits it.
                if (     MyLevel < Logger.LogLevel.Debug && elapsed > MaxHeardbeatIntervall)      loglevel = Logger.LogLevel.Debug;
                else if (MyLevel <= Logger.LogLevel.Info && elapsed > 5  * 60 * 1000)             loglevel = Logger.LogLevel.Info;
                else if (MyLevel < Logger.LogLevel.Warning && elapsed > 15 * 60 * 1000)           loglevel = Logger.LogLevel.StateInfo;
            }

            // lastLogedHeartbeat stays zero until something is logged, so the first heartbeat is
            // logged at StateInfo.
            if (lastLogedHeartbeat == 0)  loglevel = Logger.LogLevel.StateInfo;

            if (loglevel != Logger.LogLevel.Off)
            {
                lastLogedHeartbeat = LastHeartbeat;
                Logger.Write(ThreadMonitor.LogMod, loglevel, "Heartbeat");
            }
        }


        private int Beat()
        {
            int elapsed;
            lock (sync)
            {
                int last = LastHeartbeat;
                LastHeartbeat = Environment.TickCount;
                // Subtracting TickCount values in unchecked int arithmetic still gives the correct
                // gap across its wraparound.
                elapsed = LastHeartbeat - last;
            }

            return elapsed;
        }

        public void Change(int maxHeartbeatIntervall_sec, bool enable)
        {
            Logger.Write(ThreadMonitor.LogMod, Logger.LogLevel.StateInfo,"Change("+maxHeartbeatIntervall_sec.ToString()+", "+enable.ToString()+")");

            lock (sync)
            {
                MaxHeardbeatIntervall = maxHeartbeatIntervall_sec * 1000;
                this.enabled = enable;            
                Beat();

                // For example, 30 s gives MaxHeardbeatIntervall 30000 and a timer period of 30100
                // ms.
                int observePeriod_ms = MaxHeardbeatIntervall + 100;

                ObservationTimer.Change(observePeriod_ms, observePeriod_ms);
            }
        }

        public bool SetState(bool enable)
        {
            bool oldState = enabled;
            Logger.Write(ThreadMonitor.LogMod, Logger.LogLevel.StateInfo, "SetState(" + enable.ToString() + ")");

            // Beating before enabling keeps a stale timestamp from causing an abort on the next
            // timer tick.
            Beat();
            enabled = enable;
            return oldState;
        }


        public bool Enabled
        {
            get
            {
                this.Beat();
                return enabled;
            }
        }

        private void Observe(object state)
        {
            lock (sync)
            {
                // This runs under the same lock Beat takes, so a concurrent beat cannot change
                // LastHeartbeat between this check and the abort.
                if (enabled && Environment.TickCount - LastHeartbeat > MaxHeardbeatIntervall)
                {
                    Logger.Write(ThreadMonitor.LogMod, Logger.LogLevel.Warning ,"Aborting monitored thread");
                    ObservedThread.Abort();
                }
            }
        }
    }
}

/*
 * Runs a background thread that samples available memory through Checker and logs it each time it
 * has dropped by a set amount, and keeps a static pool of byte arrays that hold memory claimed on
 * demand. The thread starts in the constructor; Stop and Start only pause sampling, while Shutdown
 * ends the loop after the current sleep.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Evlevex.Memory
{
    public class Logger
    {
        
        Thread MonitorThread;
        int logInterval;
        ulong logDiff;
        string logMod; Evlevex.Logger.LogLevel Level;
        public Logger(int msInterval, int minDiff, string moduleName, Evlevex.Logger.LogLevel loglevel)
        {
            logInterval = msInterval;
            // minDiff is in kilobytes: 512 gives a threshold of 524,288 bytes.
            logDiff = (ulong)minDiff * 1024;
            logMod = moduleName;
            Level = loglevel;
            MonitorThread = new Thread(new ThreadStart(MemoryMonitor));
            MonitorThread.Name = "MemoryMonitor";
            MonitorThread.IsBackground = true;
            MonitorThread.Start();
        
        }
        bool Active = true, Terminate;
        public void Stop() { Active = false; }
        public void Start() { Active = true;}
        public void Shutdown() { Terminate = true; }
        private void MemoryMonitor()
        {
            ulong lastCap = 0, curavail, diff;
            Evlevex.Logger.Write(logMod,Level,"MemoryLoggger started - Total Memory: " + Checker.TotalMemory.ToString());
            while (!Terminate)
            {
                if (Active)
                {
                    curavail = Checker.AvailMemory;
                    // lastCap changes only when a line is written, so rising free memory does not
                    // move it. With lastCap 10,000,000, curavail 9,400,000 and a 524,288 threshold
                    // the test passes and a drop of 600,000 is logged.
                    if (curavail + logDiff <= lastCap || lastCap==0)
                    {
                        diff = (lastCap==0? Checker.TotalMemory:lastCap) - curavail;
                        lastCap = Checker.AvailMemory;
                        Evlevex.Logger.Write(logMod, "AvailMem", Level, lastCap.ToString());
                        Evlevex.Logger.Write(logMod, "MemDiff", Level,"-"+ diff.ToString());
                    }

                }
                Thread.Sleep(logInterval);
            }
        }

    }
    public class Eater
    {
        static object sync = new object();
        static List<object> Allocations = new List<object>();

        public static object Claim(int kb)
        {
            lock (sync)
            {
                // The static list keeps each array reachable until Release or ReleaseAll drops it.
                byte[] bytes = new byte[kb * 1024];
                Allocations.Add(bytes);
                return bytes;
            }

        }
        public void Release(object o)
        {
            lock(sync)
            {
                if(Allocations.Contains(o))
                    Allocations.Remove(o);
            }
        }
        public void ReleaseAll()
        {
            lock (sync)
            {
                Allocations.Clear();
            }
            
        }
    }
}

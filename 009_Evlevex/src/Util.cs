/*
 * Provides a pair struct, a global assembly name slot, a synthetic mouse click for Windows CE, and
 * the static text logger the other files write through. Logger filters each message against a
 * per-module level that falls back to GlobalLogLevel and appends it as one tab-separated line,
 * plus the exception chain if given, to LogFilePath; RecycleOldLog shifts numbered log files up
 * one slot and moves the current log into slot 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

namespace Evlevex
{
    public struct intDouble
    {
        public int i;
        public double d;

        public intDouble(int _i, double _d)
        {
            i = _i;
            d = _d;
        }

    }

    public static class GlobalAssemblyInfo
    {
        public static string headAssemblyFullName = string.Empty;
    }

    public static class InputHelper
    {
        [System.Runtime.InteropServices.DllImport("coredll.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int nMsg, IntPtr wParam, IntPtr lParam);
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;

        [DllImport("CoreDll.dll")]
        private static extern bool SetCursorPos(int X, int Y);

        [DllImport("coredll")]
        private static extern void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, Int32 dwExtraInfo);

        [FlagsAttribute]
        public enum MouseEventFlags
        {
            LEFTDOWN = 0x00000002,
            LEFTUP = 0x00000004,
            MIDDLEDOWN = 0x00000020,
            MIDDLEUP = 0x00000040,
            MOVE = 0x00000001,
            ABSOLUTE = 0x00008000,
            RIGHTDOWN = 0x00000008,
            RIGHTUP = 0x00000010
        }
        public static void MouseClick(int x, int y)
        {
            // dx and dy are 0 and MOVE is not set, so both button events happen at the position
            // SetCursorPos just set; down is sent before up to form one click.
            SetCursorPos(x, y);
            mouse_event((uint)MouseEventFlags.LEFTDOWN, 0, 0, 0, 0);
            mouse_event((uint)MouseEventFlags.LEFTUP, 0, 0, 0, 0);
        }
    }

    public static class Logger
    {
        const int MAXTimeStampedLoggFiles = 10;
        /// <summary>
        /// Keys are upper-cased module names, so level settings ignore the case of the module name;
        /// values are boxed LogLevel entries.
        /// </summary>
        static System.Collections.Hashtable ModLogLevel = new System.Collections.Hashtable();
        public static LogLevel GlobalLogLevel = LogLevel.Info;
        

        public static void SetModuleLogLevel(string module, LogLevel lev)
        {
            ModLogLevel[module.ToUpper()] = lev;
        }

        const LogLevel DEFAULT_LOG_LEVEL = LogLevel.Info;

        public static LogLevel GetModuleLogLevel(string module)
        {
            
            LogLevel ret = DEFAULT_LOG_LEVEL;
            
            // A module with no entry of its own follows GlobalLogLevel as it is at call time. A
            // null module makes ToUpper throw.
            ret = (LogLevel)(ModLogLevel[module.ToUpper()] ?? GlobalLogLevel); 
              
            return ret;
        }

        /// <summary>
        /// Messages pass when their numeric value is at least the module level, so higher means
        /// more severe; Off at 9999 suppresses every listed level.
        /// </summary>
        public enum LogLevel
        {
            Trace = 50,
            Debug = 100,
            Info = 200,
            User = 250,
            StateInfo = 270,
            Warning = 300,
            Error = 400,
            Fatal = 500,
            Off = 9999,
            // The same levels under the names the modules use.
            TRACE = Trace, VERBOSE = Trace, Verbose = Trace, VeryLow = Trace,
            debug = Debug, DEBUG = Debug, D = Debug, Debug1 = Debug, DEBUG1 = Debug, Debug2 = Debug, DEBUG2 = Debug,
            Test = Debug, AUX = Debug, BVMFailureDetails = Debug,
            INFO = Info, LogInfo = Info, Normal = Info, NOTE = Info, NOTICE = Info, SYSTEM = Info, PLC_IO = Info,
            WARN = Warning, High = Warning,
            ERROR = Error, error = Error, R_Error = Error, USER_ERROR = Error, VeryHigh = Error,
            FATAL = Fatal, Critical = Fatal, Severe = Fatal, SEVERE = Fatal,
            QUIET = Off
        }

        static bool enabled = false;
        
        static string logFilePath = null;
        public static string LogFilePath
        {
            get { return Logger.logFilePath; }
            // Only a non-empty path turns logging on; setting null or empty later leaves enabled
            // true.
            set { Logger.logFilePath = value; if (value != null && value.Length > 0) { enabled = true; } }
        }

        /// <summary>
        /// Reads through the whole file keeping the last line read; an empty file yields an empty
        /// string.
        /// </summary>
        private static string ReadEndLineOfFile(string path)
        {
            string line = string.Empty;
            using (StreamReader file = new StreamReader(path))
            {
                while (!file.EndOfStream)
                    line = file.ReadLine();
                
                file.Close();
            }
            return line;
        }

        /// <summary>
        /// Rotation with maxIterations 3 and names LOG1.TXT to LOG3.TXT: LOG3 is archived or
        /// deleted, then LOG2 becomes LOG3, LOG1 becomes LOG2, and the current log becomes LOG1.
        /// Nothing happens when logFileName does not exist.
        /// </summary>
        public static void RecycleOldLog(string logFileName, string recyleName, string recyleNameOnly, string recyleExt, int maxIterations)
        {
            if (File.Exists(logFileName))
            {
                string lastFile = recyleName + maxIterations.ToString() + recyleExt;
                if (File.Exists(lastFile))
                {
                    string line = ReadEndLineOfFile(lastFile);
                    // The last slot is kept under a timestamped name only when its final line
                    // lacks a tab followed by Power Button and fewer than MAXTimeStampedLoggFiles
                    // timestamped files exist; otherwise it is deleted.
                    if (!line.Contains("\tPower Button") && GetNrOfTimeStampedLoggFiles(recyleName.Replace(recyleNameOnly, ""), recyleName + "_", "*.TXT") < MAXTimeStampedLoggFiles)
                    {
                        string recyleNameNew;
                        try
                        {
                            recyleNameNew = recyleName + "_" +
                                MExtensions.GetValidString(DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString().Replace(":", ""), '-') + recyleExt;
                            Logger.Write("Logger", "copying " + lastFile + " to new filename: " + recyleNameNew);
                            File.Move(lastFile, recyleNameNew);
                        }
                        catch (Exception _e)
                        {
                            Logger.Write("Logger", Logger.LogLevel.Info, "Exception in move old but interesting log file", _e);
                        }
                    }
                    else
                        File.Delete(lastFile);
                }
                int i;
                string currentFileName;
                // Shifting from the highest index down frees each target name before it is used,
                // since File.Move throws when the destination exists.
                for (i = maxIterations - 1; i > 0; i--)
                {
                    currentFileName = recyleName + i.ToString() + recyleExt;
                    if (File.Exists(currentFileName))
                    {
                        File.Move(currentFileName, recyleName + (i + 1).ToString() + recyleExt);
                    }
                }
                File.Move(logFileName, recyleName + "1" + recyleExt);
            }
        }

        static int GetNrOfTimeStampedLoggFiles(string dir, string startSearchPattern, string extFilter)
        {
            // Counts files in dir matching extFilter whose full path starts with
            // startSearchPattern, so that prefix has to include the same directory as dir.
            return Directory.GetFiles(dir, extFilter).Where(f => f.StartsWith(startSearchPattern)).ToList().Count;
        }

        /// <summary>
        /// Every overload fills in missing parts (Info level, no instance, no exception) and
        /// forwards to the five-argument Write, where all filtering and file output happen.
        /// </summary>
        public static void Write(string module, string msg)
        {
            Write(module, LogLevel.Info, msg);
        }
        public static void Write(string module, LogLevel lev, string msg)
        {
            Write(module, null, lev, msg, null);
        }
        public static void Write(string module, int instance, string msg)
        {
            Write(module, instance, LogLevel.Info, msg);
        }
        public static void Write(string module, int instance, LogLevel lev, string msg)
        {
            Write(module, instance.ToString(), lev, msg, null);
        }
        public static void Write(string module, string instance, string msg)
        {
            Write(module, instance, LogLevel.Info, msg);
        }
        public static void Write(string module, string instance, LogLevel lev, string msg)
        {
            Write(module, instance, lev, msg, null);
        }
        public static void Write(string module, LogLevel lev, string msg, Exception e)
        {
            Write(module, null, lev, msg, e);
        }

        public static void Write(string module, string instance, LogLevel lev, string msg, Exception e)
        {
            if (!enabled)
                return;

            // Any failure inside, such as an unwritable path or a null module, is swallowed so
            // logging never throws to the caller.
            try
            {
                LogLevel actualLevel = GetModuleLogLevel(module);
                // E.g. with the module at Warning (300), an Info message (200) is dropped and an
                // Error (400) is written.
                if ((int)lev < (int)actualLevel)
                    return;

                const string delim = "\t";

                using (TextWriter log = File.AppendText(LogFilePath))
                {
                    // Line layout: tick count, module, instance (empty when null), level name,
                    // message, separated by tabs.
                    string s = Environment.TickCount.ToString()
                      + delim + module
                      + delim + ((instance != null) ? instance : "")
                      + delim + lev.ToString()
                      + delim + msg;
                    log.WriteLine(s);
                    log.Flush();

                    if (e != null)
                    {
                        log.WriteLine("$==== Additional Info Begin ====");
                        log.Flush();
                        // Walks the InnerException chain, writing one START/END block per
                        // exception; 'Inner ' is written just before the block of each inner
                        // exception.
                        while (e != null)
                        {
                            string e_str = string.Empty;
                            e_str += "Exception" + delim + e.GetType().Name + Environment.NewLine;
                            e_str += "Message" + delim + e.Message.ToString().Trim() + Environment.NewLine;
                            // An exception that was never thrown has a null StackTrace; the
                            // resulting error ends the record in the outer catch.
                            e_str += "Stack Trace" + delim + e.StackTrace.ToString().Trim() + Environment.NewLine;

                            log.WriteLine("----- Exception START -------");
                            log.Flush();
                            // Text goes out in flushed slices of at most 200 characters, yielding
                            // between slices; 450 characters are written as 200, 200 and 50.
                            for (int j = 0; j < e_str.Length; j += 200)
                            {
                                log.Write(e_str.Substring(j, Math.Min(e_str.Length - j, 200)));
                                log.Flush();
                                Thread.Sleep(0);
                            }
                            log.WriteLine("----- Exception END -------");
                            log.Flush();
                            if (e.InnerException != null)
                                log.Write("Inner ");
                            
                            e = e.InnerException;
                        }

                        log.WriteLine("$==== Additional Info Ends ====");
                        log.Flush();
                    }
                    
                }
            }
            catch (Exception) 
            { 
            }
        }
    }
}

/*
 * Reads and sets the device clock on Windows CE through P/Invoke into coredll.dll. RawTime
 * combines the raw millisecond count with its offset into a DateTime, while LocalTime and
 * SystemTime convert between DateTime and the native SYSTEMTIME struct in both directions. A
 * native call that reports failure throws a Win32Exception built from the last Win32 error, which
 * is why those imports set SetLastError.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace HardwareAbstractionLayer.Test
{
    class SystemTimes
    {
        #region Native methods
        /// <summary>
        /// Sequential layout of eight 16-bit fields, so the marshaler passes them by reference in
        /// declared order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct SYSTEMTIME
        {
            public UInt16 wYear;
            public UInt16 wMonth;
            public UInt16 wDayOfWeek;
            public UInt16 wDay;
            public UInt16 wHour;
            public UInt16 wMinute;
            public UInt16 wSecond;
            public UInt16 wMilliseconds;
        }

        /// <summary>
        /// Both raw-time calls write milliseconds; RawTime adds the two values before converting.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool CeGetRawTime(ref Int64 pui64Millsec);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool CeGetRawTimeOffset(ref Int64 pi64Offset);

        /// <summary>
        /// GetLocalTime and GetSystemTime return nothing, so their getters cannot detect failure.
        /// </summary>
        [DllImport("coredll.dll")]
        private static extern void GetLocalTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool SetLocalTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("coredll.dll")]
        private static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);

        [DllImport("coredll.dll", SetLastError = true)]
        private static extern bool SetSystemTime(ref SYSTEMTIME lpSystemTime);
        #endregion

        public static DateTime RawTime
        {
            get
            {
                Int64 rawTime = 0;
                if (!CeGetRawTime(ref rawTime)) throw new Win32Exception();
                Int64 rawOffset = 0;
                if (!CeGetRawTimeOffset(ref rawOffset)) throw new Win32Exception();

                // The millisecond sum is added to the 1601 base as a double; the result has Kind
                // Unspecified.
                return new System.DateTime(1601, 1, 1).AddMilliseconds((double)(rawTime + rawOffset));
            }
        }

        public static DateTime LocalTime
        {
            get
            {
                SYSTEMTIME sysTime = new SYSTEMTIME();
                GetLocalTime(ref sysTime);
                // Returned with Kind Local; wDayOfWeek is not read.
                return new DateTime(sysTime.wYear, sysTime.wMonth, sysTime.wDay, sysTime.wHour, sysTime.wMinute, sysTime.wSecond, sysTime.wMilliseconds, DateTimeKind.Local);
            }
            set
            {
                // UTC values are rejected; Local and Unspecified values are both treated as local
                // time.
                if (value.Kind == DateTimeKind.Utc) throw new ArgumentException();

                SYSTEMTIME sysTime = new SYSTEMTIME();
                sysTime.wYear = (UInt16)value.Year;
                sysTime.wMonth = (UInt16)value.Month;
                sysTime.wDay = (UInt16)value.Day;
                sysTime.wHour = (UInt16)value.Hour;
                sysTime.wMinute = (UInt16)value.Minute;
                sysTime.wSecond = (UInt16)value.Second;
                // Each part fits in 16 bits because DateTime years stop at 9999; wDayOfWeek stays
                // 0.
                sysTime.wMilliseconds = (UInt16)value.Millisecond;
                if (!SetLocalTime(ref sysTime)) throw new Win32Exception();
            }
        }

        public static DateTime SystemTime
        {
            get
            {
                SYSTEMTIME sysTime = new SYSTEMTIME();
                GetSystemTime(ref sysTime);
                return new DateTime(sysTime.wYear, sysTime.wMonth, sysTime.wDay, sysTime.wHour, sysTime.wMinute, sysTime.wSecond, sysTime.wMilliseconds, DateTimeKind.Utc);
            }
            set
            {
                // Only Kind Utc is accepted; an Unspecified value throws ArgumentException even if
                // it holds UTC.
                if (value.Kind != DateTimeKind.Utc) throw new ArgumentException();

                SYSTEMTIME sysTime = new SYSTEMTIME();
                sysTime.wYear = (UInt16)value.Year;
                sysTime.wMonth = (UInt16)value.Month;
                sysTime.wDay = (UInt16)value.Day;
                sysTime.wHour = (UInt16)value.Hour;
                sysTime.wMinute = (UInt16)value.Minute;
                sysTime.wSecond = (UInt16)value.Second;
                sysTime.wMilliseconds = (UInt16)value.Millisecond;
                if (!SetSystemTime(ref sysTime)) throw new Win32Exception();
            }
        }
    }
}

/*
 * Reads physical memory figures from the Windows CE GlobalMemoryStatus call and serves them
 * through the Status base type, so an instance can be registered with Checker. Each property read
 * makes a fresh native call under a per-instance lock and returns one field of the filled
 * MEMORYSTATUS structure, widened from uint to ulong. GetMemoryInfo formats the fields as a
 * newline-separated text block.
 */
using System;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System.Linq;

namespace Evlevex.Memory
{
    public class StatusCE : Status
    {
        /// <summary>
        /// Sequential layout keeps the fields in the order and size of the native structure that
        /// GlobalMemoryStatus fills: eight 32-bit values.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        struct MEMORYSTATUS
        {
            public uint dwLength;
            public uint dwMemoryLoad;
            public uint dwTotalPhys;
            public uint dwAvailPhys;
            public uint dwTotalPageFile;
            public uint dwAvailPageFile;
            public uint dwTotalVirtual;
            public uint dwAvailVirtual;
        }

        [DllImport("CoreDll.dll")]
        private static extern void GlobalMemoryStatus(ref MEMORYSTATUS lpBuffer);

        [DllImport("CoreDll.dll")]
        private static extern int GetSystemMemoryDivision(ref uint lpdwStorePages,
            ref uint lpdwRamPages, ref uint lpdwPageSize);


        private string GetMemoryInfo()
        {
            uint undefined = 0;
            uint pageSize = 0;
            uint numPages = 0;
            GetSystemMemoryDivision(ref numPages, ref undefined, ref pageSize);
            // The text reflects a single snapshot, so all seven figures come from the same native
            // call.
            MEMORYSTATUS lpMemStatus = this.CurrentMemoryStatus;
            StringBuilder SB = new StringBuilder();
            SB.Append("Memory Load: " + lpMemStatus.dwMemoryLoad.ToString() + "\n");
            SB.Append("Total Physical: " + lpMemStatus.dwTotalPhys.ToString() + "\n");
            SB.Append("Avail Physical: " + lpMemStatus.dwAvailPhys.ToString() + "\n");
            SB.Append("Total Page File: " + lpMemStatus.dwTotalPageFile.ToString() + "\n");
            SB.Append("Avail Page File: " + lpMemStatus.dwAvailPageFile.ToString() + "\n");
            SB.Append("Total Virtual: " + lpMemStatus.dwTotalVirtual.ToString() + "\n");
            SB.Append("Avail Virtual: " + lpMemStatus.dwAvailVirtual.ToString() + "\n");
            return SB.ToString();
        }

        public StatusCE()
            : base()
        {
            
        
        }
        private MEMORYSTATUS CurrentMemoryStatus
        {
            get
            {
                // The lock serializes native calls made through this instance from different
                // threads.
                lock (sync)
                {
                    MEMORYSTATUS lpMemStatus = new MEMORYSTATUS();
                    GlobalMemoryStatus(ref lpMemStatus);
                    return lpMemStatus;
                }
            }
        }
        public ulong AvailMemory
        {
            get
            {
                return this.CurrentMemoryStatus.dwAvailPhys;
            }
        }
        public ulong TotalMemory
        {
            get
            {
                return this.CurrentMemoryStatus.dwTotalPhys;
            }
        }


        /// <summary>
        /// Field initializers run before the constructor body, so the lock object exists before any
        /// property can be read.
        /// </summary>
        private object sync = new object();
    }
}

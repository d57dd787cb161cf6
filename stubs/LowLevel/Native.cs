// Stand-in for the native parts of the panel's device layer (LowLevel): on the Windows CE board
// Native.Deploy unpacks the device layer's native DLLs and SystemParameters reads the OS image.
// Nothing native is needed here, and there is no OS image to read.
using System;

namespace LowLevel
{
    public static class Native
    {
        public static void Deploy()
        {
        }
    }

    public static class SystemParameters
    {
        public static string ImageTimestamp
        {
            get { return string.Empty; }
        }
    }
}

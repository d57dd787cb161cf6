/*
 * Holds one registered Status source and exposes its available and total memory as static values,
 * returning 0 for both until RegStatus has been called.
 */
using System;

namespace Evlevex.Memory
{
    public static class Checker
    {
                    
        static Status reporter;
        public static void RegStatus(Status mr)
        {
            
            // A later call replaces the earlier source.
            reporter = mr;
        }

        public static ulong AvailMemory
        {
            get
            {
                if (reporter == null)
                    return 0;
                return reporter.AvailMemory;
            }
        }
        
        public static ulong TotalMemory
        {
            get
            {
                if (reporter == null)
                    return 0;
                return reporter.TotalMemory;
            }
        }

    }


}

/*
 * Exposes two read-only unsigned 64-bit figures, available memory and total memory.
 */
using System;

namespace Evlevex.Memory
{
    public interface Status
    {
        UInt64 AvailMemory { get; }
        UInt64 TotalMemory { get; }
    }
}

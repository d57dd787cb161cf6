/*
 * Immutable payload that pairs one measured cell voltage with a name; Chain builds the name as
 * chain letter plus clamp id, e.g. "A3".
 */
using System;

namespace BVMsys
{
    public class CellSample : EventArgs
    {
        public double Voltage { get; private set; }
        public string Name { get; private set; }

        public CellSample(string name, double voltage)
        {
            Voltage = voltage;
            Name = name;
        }

    }
}

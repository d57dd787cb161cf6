// Stand-in for the power supervision of the panel's device layer (LowLevel): the power button
// and the loss of mains are signals of the Windows CE board, which this machine does not have,
// so neither event is ever raised here, and Off cannot switch the machine off.
using System;
using System.ComponentModel;

namespace LowLevel
{
    public class Power : IDisposable
    {
        public event CancelEventHandler Button;
        public event EventHandler Loss;

        public static Power Create()
        {
            return new Power();
        }

        public void Start()
        {
        }

        public void Off()
        {
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for the serial (FTDI) port of the battery voltage monitor in the panel's device layer
// (LowLevel). BvmPort: there is no BVM port on this machine, so Open fails as a missing port does.
// BvmPortSim: the port of the simulated BVM (BVMsys.ComSim); what is written to it goes nowhere, and
// a read gets as many '0' characters as asked for, so the base class's reads complete: ComSim puts
// the simulated clamps' answers in place of what they parse.
using System;
using System.IO;

namespace LowLevel
{
    public class BvmPort
    {
        public string PortName { get; set; }
        public int ReadTimeout = 100;
        public bool IsOpen { get; protected set; }

        public virtual void Open()
        {
            throw new IOException("No BVM port " + PortName);
        }

        public virtual void Close()
        {
            IsOpen = false;
        }

        public virtual int Read(char[] buffer, int offset, int count)
        {
            throw new TimeoutException();
        }

        public virtual int ReadChar()
        {
            throw new TimeoutException();
        }

        public virtual void Write(string text)
        {
            throw new InvalidOperationException("BVM port " + PortName + " is not open");
        }
    }

    public class BvmPortSim : BvmPort
    {
        public override void Open()
        {
            IsOpen = true;
        }

        public override int Read(char[] buffer, int offset, int count)
        {
            for (int i = 0; i < count; i++)
                buffer[offset + i] = '0';
            return count;
        }

        public override void Write(string text)
        {
        }
    }
}

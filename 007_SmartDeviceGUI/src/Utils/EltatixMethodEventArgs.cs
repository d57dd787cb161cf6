/*
 * Event arguments that carry one TestMethod to handlers; Dispose does nothing, so disposing leaves
 * TMethod set.
 */
using System;
using LogicPart.Model;

namespace SmartDeviceGUI.Utils
{
    public class EltatixMethodEventArgs : EventArgs, IDisposable
    {
        public EltatixMethodEventArgs() : base() { }
        public EltatixMethodEventArgs(TestMethod eltatixMethod)
        {
            TMethod = eltatixMethod;
        }

        public TestMethod TMethod { get; set; }

        public void Dispose()
        {
        }
    }
}

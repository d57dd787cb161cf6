/*
 * Declares the delegate types used for BVMsys event and cell sample callbacks.
 */
using System;

namespace BVMsys
{
    public delegate void BVMsysEventHandler(Object sender, BVMsysEvent e);
    public delegate void CellSampleHandler(Object sender, CellSample e);
}

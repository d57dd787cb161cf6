/*
 * Tests the Eltatix hardware layer and its simulator. SDO downloads to its CANopen object set up
 * two nodes before Start, then set values that the test expects to read back as a voltage and
 * status flags. With no nodes set up, the layer reports lost boards. Error switches on the
 * simulator show in its status, and a throwing one throws on one read only.
 */
using System;
using HardwareAbstractionLayer;
using Xunit;

namespace Tests
{
    public class HalTests
    {
        [Fact]
        public void EltatixHalFindsItsNodesAndReadsThemOverCANopen()
        {
            EltatixHal hal = new EltatixHal(false, false);
            hal.CANopen.SdoDownload(0x41, 0x100C, 0, 0x04);     // disc runs its application
            hal.CANopen.SdoDownload(0x74, 0x100C, 0, 0x07);     // VAM runs its application
            hal.CANopen.SdoDownload(0x74, 0x3103, 0, 3);        // three temperatures
            Assert.True(hal.Start());

            // The test expects this 48250 to read back as U = 48.25, checked to three decimals.
            hal.CANopen.SdoDownload(0x41, 0x301D, 0, 48250);
            // These writes are expected to show as Connected, Ready, OverPower and EmergencyStop
            // together, but not LostBoards.
            hal.CANopen.SdoDownload(0x41, 0x1002, 0, 0x1 | 0x2 | 0x4000);
            hal.CANopen.SdoDownload(0x74, 0x1002, 0, 0x0002);
            hal.CANopen.SdoDownload(0x41, 0x304D, 0, 0);
            EltatixStatus status = hal.Status;

            Assert.Equal(48.25, hal.U, 3);
            Assert.True(status.Connected && status.Ready && status.OverPower && status.EmergencyStop);
            Assert.False(status.LostBoards);
            hal.Close();
        }

        [Fact]
        public void EltatixHalWithoutNodesReportsLostBoards()
        {
            // No node was set up here, so the status reports lost boards and the voltage stays 0.
            EltatixHal hal = new EltatixHal(false, false);
            Assert.True(hal.Status.LostBoards);
            Assert.Equal(0, hal.U);
        }

        [Fact]
        public void SimulatorFaultsShowInItsStatusAndThrowingFaultsThrowOnce()
        {
            EltatixSim sim = new EltatixSim(110, 48, 30, 1, true);
            // Per the assertions below, CannotRegulate shows as OverDuty and HeatProtection as
            // HeatProtect, while OverPower and PostFailed stay clear.
            sim.SetError((int)EltatixErrorCode.CannotRegulate, true);
            sim.SetError((int)EltatixErrorCode.HeatProtection, true);
            EltatixStatus status = sim.Status;
            Assert.True(status.OverDuty && status.HeatProtect);
            Assert.False(status.OverPower || status.PostFailed);

            sim.SetError((int)EltatixErrorCode.ThrowHalTimeout, true);
            // The first status read throws. The next one returns normally with the earlier errors
            // still set, which is how the test shows the throwing error fires once.
            Assert.Throws<TimeoutException>(() => sim.Status);
            Assert.True(sim.Status.OverDuty);
            sim.Close();
        }
    }
}

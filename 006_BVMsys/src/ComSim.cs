/*
 * Simulates the serial link of a clamp chain without hardware. Commands are not written to a port;
 * SendCommand only tracks discovery state. A global reset sets the assigned-clamp count to zero,
 * each WriteID adds one, and AutoDiscover is acknowledged only while that count is below
 * ClampsToSimulate. Public queries still run the base send/read path through a BvmPortSim, with
 * the sender and checksum checks forced to pass, and then discard its result and return fixed
 * values.
 */
using HardwareAbstractionLayer;
using LowLevel;
using Evlevex;
using System;

namespace BVMsys
{
    public class ComSim : Com
    {
        private int CellOffset;
        private int InitializedClamps = 0;
        private HardwareAbstractionLayer.EltatixSim Battery;
        private short? lastSendId;
        private string lastSentCmd;
        private short? lastReadId;
        
        public override bool Open{ get { return true; } }
        
        private int ClampsToSimulate = -1;
        private bool ackReply = true;
        
        public ComSim(String name, EltatixSim ts, int clamps, int cellOffset): base(name)
        {
            Battery = ts;
            ClampsToSimulate = clamps;
            CellOffset = cellOffset;
        }
        /// <summary>
        /// Simulates one clamp more than the battery has measurement points, with no cell offset;
        /// for 10 points that is 11 clamps.
        /// </summary>
        public ComSim(String name, EltatixSim ts) : this(name, ts, ts.MeasPoints+1, 0)
        {
        }
        protected override BvmPort PortFactory()
        {
            return new BvmPortSim();
        }
        protected override bool GetAck()
        {
            // Returns the ackReply set by the most recent SendCommand.
            return Sim.DelayedRet(ackReply, 5, 25);
        }
        // returns true if replyID part of reply is equal to id.
        protected override bool ReplyFromExpectedUnit(String reply, int id){ return true; }
        protected override void ClearBuffer()
        {
        }
        public override Com.ExecStatus WriteID(short id)
        {
            lastSendId = id;
            lastSentCmd = "q";
            base.WriteID(id);
            // Counted after the base send, so the next AutoDiscover compares the updated count
            // against ClampsToSimulate.
            InitializedClamps++;
            return ExecStatus.OK;
        }
        public override Com.ExecStatus PollForPresence(short id)
        {
            base.PollForPresence(id);
            return ExecStatus.OK;
        }
        public override string ReadSerialNumber(short id)
        {
            base.ReadSerialNumber(id);
            return id + "";
        }
        public override short ReadOffset(short id, Gain g)
        {
            base.ReadOffset(id, g);
            // Fixed calibration values: offset 3 for G4 and 7 for G1, scaling 17 for G4 and 21 for
            // G1.
            return (short)(g==Gain.G4? 3: 7);
        }
        public override ushort ReadScaling(short id, Gain g)
        {
            base.ReadScaling(id,g);
            return (ushort)(g == Gain.G4 ? 17: 21);
        }
        public override short ReadResistorFactor(short id)
        {
            base.ReadResistorFactor(id);
            return id;
        }
        public override bool TurboScan(short id, Gain g)
        {
            return base.TurboScan(id, g);
        }
        public override void ReadADC(short id, ref int reading1, ref int reading2, ref int reading3)
        {
            base.ReadADC(id, ref reading1, ref reading2, ref reading3);
            reading1 = 1;
            reading2 = 2;
            reading3 = 3;
        }
        
        protected override ExecStatus ReadExpectedReply(int length, String errMsg, Logger.LogLevel lev, String expectedReply)
        {
            return ExecStatus.OK;
        }
        protected override void SendCommand(String cmd)
        {
            ackReply = true;
            if (cmd.Equals(GLOBAL_RESET))
            {
                InitializedClamps = 0;
            }
            if (cmd.Equals(AUTO_DISCOVER))
            {
                // With 11 simulated clamps, discovery is acknowledged until the eleventh WriteID
                // and refused after it.
                ackReply = InitializedClamps < ClampsToSimulate;
            }
            Sim.Sleep(25);

        }


        //msg must be of format <SOH>nnnn<EOT>
        protected override bool MessageFromExpectedSender(string msg, short expectedSender)
        { return true; }
        protected override bool ChecksumOk(String data, String checksum)
        {
            return true;
        }
    }
    internal class SimulationSpec
    {
        private const int CHAINS = 2;
        private EltatixSim Battry;
        public SimulationSpec() { }

    }
}

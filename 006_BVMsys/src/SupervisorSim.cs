/*
 * Builds a simulated supervisor whose chains and clamps read voltages from an EltatixSim battery
 * instead of hardware. Open splits the battery's measurement points across the configured ports.
 * ChainFactory then gives each chain its clamp count and a running cell offset, so chains created
 * in number order cover consecutive cells. Each ChainSim creates ComSim links and ClampSim clamps
 * that map a clamp id to a battery cell, and ClampSim can inject timeouts or bad replies to
 * exercise the error handling.
 */
using System;
using System.Collections.Generic;
using Evlevex;
using System.ComponentModel;

namespace BVMsys
{
    public class SupervisorSim : Supervisor
    {
        private HardwareAbstractionLayer.EltatixSim Battery;
        private List<short> cellsInChain;
        private short cellOffset;
        public SupervisorSim(HardwareAbstractionLayer.EltatixSim ts, List<String> ports) : base(ports) 
        {
            Battery = ts;
        }
        public SupervisorSim(HardwareAbstractionLayer.EltatixSim ts)
        {
            Battery = ts;
        }
        public void Init(List<String> ports)
        {
            base.Init(ports);
        }
        /// <summary>
        /// here, we can get the port since its still open
        /// we can use this to know how many clamps we need.
        /// </summary>
        public override void Open()
        {
            // Even split with the remainder on the first chain: 25 points over 2 ports gives 13
            // and 12.
            int n = comPorts.Count;
            cellsInChain = new List<short>();
            for (int i=0; i < n; i++)
                cellsInChain.Add((short)(Battery.MeasPoints / n));
            if (cellsInChain.Count >0)
                cellsInChain[0] += (short)(Battery.MeasPoints % n);
            // Reset before base.Open, so offsets start from zero each time the supervisor is
            // opened.
            cellOffset = 0;
            base.Open();
        }
        protected override Chain ChainFactory(String port, int nr, CellSampleHandler OnSample, BVMsysEventHandler OnEvent, PropertyChangedEventHandler proph)
        {
            short offset = cellOffset;
            // nr is 1-based here. Each chain gets one clamp more than its cell count, and with 13
            // and 12 cells the second chain starts at offset 13.
            short clamps = cellsInChain[nr - 1];
            cellOffset += clamps;
            return new ChainSim(port, nr,OnSample,OnEvent,proph,  Battery, clamps+1, offset);
        }
        public void Config(short cells)
        {
            // Up to 120 cells all go to the first chain; above that, the first chain gets the
            // larger half. For example, 121 cells split into 61 and 60, with the second chain
            // offset by 61. At least two chains are required, and both must be ChainSim.
            short first = (short)(cells < 121 ? cells : (cells / 2 + cells % 2));
            (chains[0] as ChainSim).Config(first, 0);
            if (cells > 120)
                (chains[1] as ChainSim).Config((short)(cells-first), first);
            else
                (chains[1] as ChainSim).Config(0,0);
        }

    }
    public class ChainSim : Chain
    {
        private HardwareAbstractionLayer.EltatixSim Battery;
        private int ClampsInChain;
        private short CellOffset;

        public ChainSim(String port, int nr, CellSampleHandler sampleHandler, BVMsysEventHandler evHandler, PropertyChangedEventHandler proph, HardwareAbstractionLayer.EltatixSim battery, int clamps, short cellOffset)
            : base(port, nr, sampleHandler, evHandler, proph)
        {
            Battery = battery;
            ClampsInChain = clamps;
            CellOffset = cellOffset;
        }
        protected override Com ComFactory(string name)
        {
            // The ComSim is built from the battery alone, so its own clamp limit is MeasPoints+1
            // whatever this chain's share is.
            return new ComSim(name, Battery);
        }
        protected override Clamp ClampFactory(Com c, short clampId, Clamp prev)
        {
            // Maps a clamp id to a battery cell by adding this chain's offset; with offset 13,
            // clamp 1 uses cell 14.
            return new ClampSim(c, clampId, prev, Battery, (short)(clampId + CellOffset));
        }
        protected override bool DisconnectedfButStillAlive(short clampId)
        {
            return false;
        }
        protected override bool AutoDiscover()
        {
            base.AutoDiscover();
            // base.ClampsInChain is the base class member that counts the clamps found so far.
            // Discovery continues while it is below the count this chain was given.
            return base.ClampsInChain < ClampsInChain;
        }
        protected override Com.ExecStatus WriteId(short clampId)
        {
            return base.WriteId(clampId);
        }
        public void Config(int clamps, short offset)
        {
        }


    }
    public class ClampSim : Clamp
    {
        private HardwareAbstractionLayer.EltatixSim Battery;
        private short CellNr;
        private bool SimulateLoose = false;
        private bool SimulateDisconnected = false;
        private bool SimulateBadClamp = false;
        /// <summary>
        /// if true. clamp is intermittent bad. random value is compared with intermittentPercentage -
        /// when its lesser, we should throw exception. Without SimulateDisconnected = true, 
        /// the exception thrown will be the corresponding type, Timeout or BadReply.
        /// If SimBadClamp=true and SimulateDisconnected=true. threshold is ignored, and
        /// the clamps AR ALWAYS considered disconnected. This will trigger corresponding warnings etc.
        /// </summary>
        int IntermittentPercentage = 50;
        System.Random r = new Random();

        public ClampSim(Com c, short id, Clamp prev, HardwareAbstractionLayer.EltatixSim battery, short battCell) : base(c, id, prev)
        {
            Battery = battery;
            CellNr = battCell;
        }
        protected override double CalcVoltage(double gainAdjustedValue)
        {
            // adc1 = voltage. now lets in some cases return a constant value to trigger the loose clamp code.
            if (SimulateLoose)
                return 0.37;
            // gainAdjustedValue is ignored. Cell N reads connection point N-1 of the battery.
            return Battery.ConnectionPointVoltage(CellNr - 1);
        }

        protected override void ReadSerialNumber()
        {
            // Each read override runs the base read first, which may then be turned into a
            // simulated failure.
            base.ReadSerialNumber();
            ChanceToFail("ReadSerialNumber");
        }
        protected override void ReadOffsetG1()
        {
            base.ReadOffsetG1();
            ChanceToFail("ReadOffsetG1");
        }
        protected override void ReadOffsetG4()
        {
            base.ReadOffsetG4();
            ChanceToFail("ReadOffsetG4");
        }
        protected override void ReadScalingG1()
        {
            base.ReadScalingG1();
            ChanceToFail("ReadScalingG1");
        }
        protected override void ReadScalingG4()
        {
            base.ReadScalingG4();
            ChanceToFail("ReadScalingG4");
        }
        protected override void ReadResistorFactor()
        {
            base.ReadResistorFactor();
            ChanceToFail("ReadResistorFactor");
        }
        protected override void ReadADC(ref int ad1, ref int ad2, ref int ad3 )
        {
            base.ReadADC(ref ad1, ref ad2, ref ad3);
            ChanceToFail("ReadADC");
        }
        private void ChanceToFail(String msg)
        {
            // SimulateDisconnected throws a timeout on every call, before SimulateBadClamp is
            // checked.
            if (SimulateDisconnected)
                throw new ReplyTimeoutException(msg);
            // With the default 50 percent, half of all reads fail. A quarter of those failures are
            // timeouts, so overall about 12.5 percent of reads time out and 37.5 percent get bad
            // replies.
            if (SimulateBadClamp && r.Next(0,100) < IntermittentPercentage)
            {
                if (r.Next(0,100) < 25) //simulate 25/75 ratio timeout to reply 
                    throw new ReplyTimeoutException(msg);
                throw new BadReplyException(msg);
            }
        }
    }
}

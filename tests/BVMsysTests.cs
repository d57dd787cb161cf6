/*
 * Checks that a supervisor over a connected simulator, watching the chain named "Sim2", reaches
 * the running state and passes one sample per measuring point to its handler. It also checks that
 * the cell voltages add up to the simulator's total voltage.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BVMsys;
using HardwareAbstractionLayer;
using Xunit;

namespace Tests
{
    public class BVMsysTests
    {
        [Fact]
        public void SimulatedChainFindsAClampForEachMeasuringPointAndReportsItsCells()
        {
            EltatixSim sim = new EltatixSim(12, 48, 6, 1, true);
            sim.Connected = true;
            SupervisorSim bvm = new SupervisorSim(sim, new List<string> { "Sim2" });
            Dictionary<string, double> cells = new Dictionary<string, double>();
            // The handler may be called on another thread, so writes take the lock. Keying by
            // sample name keeps only each point's latest voltage.
            bvm.AddSampleHandler((sender, sample) => { lock (cells) cells[sample.Name] = sample.Voltage; });
            bvm.Open();

            // Polls every 100 ms for at most 300 rounds (30 s). It stops early once every
            // measuring point has an entry and none reads zero.
            for (int i = 0; i < 300 && (cells.Count < sim.MeasPoints || cells.Values.Any(v => v == 0)); i++)
                Thread.Sleep(100);

            // The simulated chain holds one clamp past the last measuring point; that one is not read.
            Assert.Equal(Chain.ChainState.Running, bvm[0].State);
            Assert.Equal(sim.MeasPoints + 1, bvm[0].ClampsInChain);
            lock (cells)
            {
                Assert.Equal(Enumerable.Range(1, sim.MeasPoints).Select(n => "A" + n), cells.Keys.OrderBy(k => k));
                // A precision of 0 compares the sum and U rounded to whole volts.
                Assert.Equal(sim.U, cells.Values.Sum(), 0);
            }
            sim.Close();
        }
    }
}

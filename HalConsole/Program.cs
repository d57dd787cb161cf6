using System;
using HardwareAbstractionLayer;
using HardwareAbstractionLayer.Test;

namespace HalConsole
{
	/// <summary>
	/// Console start of 001's service console over the simulated load unit: each line typed is one
	/// command, until EXIT or the end of the input.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			EltatixSim sim = new EltatixSim(110, 48, 30, 1, true);
			// The limits the main program sets from the licence (SmartDevice); the simulator caps at them.
			sim.MaxAllowedCurrent = Licensing.EltatixLicense.MaxCurrent;
			sim.MaxAllowedPower = Licensing.EltatixLicense.MaxPower;
			sim.MaxAllowedVoltage = Licensing.EltatixLicense.MaxVoltage;
			EltatixHalCmd cmd = new EltatixHalCmd(Console.Write, sim, typeof(Program).Assembly.GetName().FullName);
			string line;
			while ((line = Console.ReadLine()) != null && cmd.SendLine(line))
				;
		}
	}
}

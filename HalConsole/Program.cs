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
			EltatixHalCmd cmd = new EltatixHalCmd(Console.Write, new EltatixSim(110, 48, 30, 1, true), typeof(Program).Assembly.GetName().FullName);
			string line;
			while ((line = Console.ReadLine()) != null && cmd.SendLine(line))
				;
		}
	}
}

/*
 * Installs firmware and software from a removable drive. It reads a manifest checked against a
 * schema, flashes each listed hex image over CANopen to every node id given for it, then copies
 * the software entries and resets the autostart shortcut. The slogan file is deleted first and
 * rewritten only when no node failed, so its presence marks a complete firmware run.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.IO;
using LowLevel;

namespace Install
{
	class Program
	{
		static void Main(string[] args)
		{
			Native.Deploy();

			// Optional positional arguments: 0 is the source root, 1 the target root, 2 sets
			// F28069Memory.Yuck, 3 the force flag; a missing one keeps its default, and
			// Boolean.Parse throws on text other than true or false.
			string Hard_Disk = (args.Length > 0) ? args[0] : @"\Hard Disk";
			string SDMemory  = (args.Length > 1) ? args[1] : @"\SDMemory";

			if (args.Length > 2)
				F28069Memory.Yuck = Boolean.Parse(args[2]);

			bool force = (args.Length > 3) ? Boolean.Parse(args[3]) : true;

			CANopen.Timeout = 200;

			bool success = true;

			// Find manifest.xml and settup deployment acordingly
			Manifest configuration = IO.LoadXml<Manifest>(Path.Combine(Hard_Disk, "Manifest.xml"), "Manifest.xsd");

			Console.WriteLine("Installing {0}...", configuration.Slogan);

			File.Delete(Path.Combine(SDMemory, "Slogan.txt"));

			if (configuration.Firmware != null)
			{
				using (CANopen net = new CANopen(1000000))
				{
					foreach (Firmware firmware in configuration.Firmware)
					{
						if (firmware.NodeId != null)
						{
							// The hex image is loaded once per firmware entry and reused for each
							// of its node ids.
							F28069Memory memory = new F28069Memory(Path.Combine(Hard_Disk, firmware.HexFile));

							foreach (int id in firmware.NodeId )
							{
								// A failing node is logged and clears success, but the remaining
								// nodes and the software steps still run.
								try 
								{
									net.Ensure(id, 0);

									if (force)
									{
										Console.WriteLine("Programming node {0} from start address {1:X6}", id, memory.Start);
									}
									else if (memory.Type == 0)
									{
										// Type 0 reads the device's bootloader version objects
										// 0x6305/0x6307, other types the application objects
										// 0x6304/0x6306 and 0x6308; these values only feed the log
										// line.
										string expectedMajor = CANopen.FromGQB(memory.Major);
										string expectedMinor = CANopen.FromGQB(memory.Minor);
										string deviceMajor = CANopen.FromGQB(net.SdoUpload(id, 0x6305, 0));
										string deviceMinor = CANopen.FromGQB(net.SdoUpload(id, 0x6307, 0));
										Console.WriteLine("Programming node {0} bootloader {1}.{2} over {3}.{4}", id, expectedMajor, expectedMinor, deviceMajor, deviceMinor);
									}
									else
									{
										string expectedMajor = CANopen.FromGQB(memory.Major);
										string expectedMinor = CANopen.FromGQB(memory.Minor);
										string deviceMajor = CANopen.FromGQB(net.SdoUpload(id, 0x6304, 0));
										string deviceMinor = CANopen.FromGQB(net.SdoUpload(id, 0x6306, 0));
										Console.WriteLine("Programming node {0} application type {1} {2}.{3} over type {4} {5}.{6}", id, memory.Type, expectedMajor, expectedMinor,
										                                                                                                     net.SdoUpload(id, 0x6308, 0),
										                                                                                                     deviceMajor, deviceMinor);
									}

									int ci = Environment.TickCount;
									// The callback returns false on every call; integer math
									// gives, say, 512 of 2048 as 25%.
									net.Flash(id, memory, (count, total) => { Console.Write("{0}% - {1} of {2}\r", 100 * count / total, count, total); return false; });
									Console.WriteLine();
									// TickCount counts milliseconds and the division truncates, so
									// 2999 ms prints 2 seconds.
									Console.WriteLine("{0} words in {1} seconds", memory.Count, (Environment.TickCount - ci) / 1000);
								}
								catch (Exception e)
								{
									Console.WriteLine(e.Message);
									success = false;
								}
							}
						}
					}
				}
			}

			if (configuration.Software != null)
			{
				foreach (Software software in configuration.Software)
				{
					IO.XCopy(Path.Combine(Hard_Disk, software.Source), Path.Combine(SDMemory, software.Target));
					Console.WriteLine("Installed {0}", Path.GetFileName(software.Source));
				}
			}

			// Deleting first means a manifest without Autostart leaves no shortcut behind.
			File.Delete(Path.Combine(SDMemory, "Autoexec.lnk"));
			if (configuration.Autostart != null)
				IO.CreateShortcut(Path.Combine(SDMemory, "Autoexec.lnk"), Path.Combine(SDMemory, configuration.Autostart));
			if (success && (configuration.Slogan != null))
				IO.WriteAllText(Path.Combine(SDMemory, "Slogan.txt"), configuration.Slogan);
			if (configuration.StartWhenFinnished != null)
				Process.Start(Path.Combine(Hard_Disk, configuration.StartWhenFinnished), "");

			Console.WriteLine("Remove USB drive and cycle power");
		}
	}
}

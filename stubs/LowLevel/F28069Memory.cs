// Stand-in for the flash image of a CAN node's F28069 controller in the panel's device layer
// (LowLevel): the words of an Intel-hex file, read as 013's Upgrade Executable reads one (record
// addresses count 16-bit words, four hex digits a word, type 04 gives the upper 16 address bits,
// type 01 ends the file). A record whose checksum is wrong throws FormatException.
using System;
using System.Collections.Generic;
using System.IO;

namespace LowLevel
{
    public class F28069Memory
    {
        /// <summary>Set by the install program from its third argument. Its callers don't show what
        /// it changes, so this stand-in reads every hex file the same way.</summary>
        public static bool Yuck;

        /// <summary>The image: word address to word.</summary>
        public readonly SortedList<int, ushort> Words = new SortedList<int, ushort>();

        public F28069Memory(string path)
        {
            int upper = 0;
            foreach (string line in File.ReadAllLines(path))
            {
                byte[] b = new byte[(line.Length - 1) / 2];
                int sum = 0;
                for (int i = 0; i < b.Length; i++)
                    sum += b[i] = Convert.ToByte(line.Substring(1 + 2 * i, 2), 16);
                if (line[0] != ':' || (sum & 0xFF) != 0)
                    throw new FormatException("Bad hex record: " + line);
                int address = (b[1] << 8) | b[2];
                if (b[3] == 1)
                    break;
                else if (b[3] == 4)
                    upper = ((b[4] << 8) | b[5]) << 16;
                else if (b[3] == 0)
                    for (int i = 0; i < b[0] / 2; i++)
                        Words[upper + address + i] = (ushort)((b[4 + 2 * i] << 8) | b[5 + 2 * i]);
                else
                    throw new FormatException("Hex record type not read: " + line);
            }
        }

        public int Start { get { return Words.Keys[0]; } }

        public int Count { get { return Words.Count; } }

        // The image opens with its version: three 32-bit values, low word first as the C28x keeps
        // a long: the application type (0 for the boot loader), then the major and the minor
        // version, four ASCII characters each (see CANopen.FromGQB).
        public int Type { get { return Long(Start); } }
        public int Major { get { return Long(Start + 2); } }
        public int Minor { get { return Long(Start + 4); } }

        int Long(int address)
        {
            ushort low, high;
            Words.TryGetValue(address, out low);
            Words.TryGetValue(address + 1, out high);
            return low | (high << 16);
        }
    }
}

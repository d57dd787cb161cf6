// Stand-in for the programming members of the CANopen bus master of the panel's device layer
// (LowLevel), which the install program calls: bringing a node to its boot loader, flashing an
// F28069 image into it and reading version values. Like the rest of the stand-in (CANopen.cs),
// a node is only the objects written to it.
using System;
using System.Collections.Generic;
using System.Text;

namespace LowLevel
{
    public partial class CANopen
    {
        /// <summary>Makes sure a node runs the given application (0: its boot loader), as 0x100C
        /// reports it; when it reports another or none, the node is reset (0x6300) into it.</summary>
        public void Ensure(int nodeId, int application)
        {
            try
            {
                if (SdoUpload(nodeId, 0x100C, 0) == application)
                    return;
            }
            catch (CANopenException) { }
            SdoDownload(nodeId, 0x6300, 0, application);
        }

        /// <summary>Flashes the image into a node as 013's Upgrade Executable.Program does: 0x6400.1
        /// opens, each run of consecutive words goes as its address (.2), a block (.3) and a write
        /// (.4), .5 closes, and 0x6300 resets the node. progress gets the words sent and the total
        /// after each run; it returns true to stop.</summary>
        public void Flash(int nodeId, F28069Memory memory, Func<int, int, bool> progress)
        {
            SdoDownload(nodeId, 0x6400, 1, 0);
            List<ushort> run = new List<ushort>();
            int start = 0, sent = 0;
            foreach (KeyValuePair<int, ushort> word in memory.Words)
            {
                if (run.Count == 0)
                    start = word.Key;
                run.Add(word.Value);
                if (memory.Words.ContainsKey(word.Key + 1))
                    continue;
                SdoDownload(nodeId, 0x6400, 2, start);
                SdoBlockDownload(nodeId, 0x6400, 3, run.ToArray(), 0, run.Count);
                SdoDownload(nodeId, 0x6400, 4, 0, 5000);
                sent += run.Count;
                run.Clear();
                if (progress(sent, memory.Count))
                    return;
            }
            SdoDownload(nodeId, 0x6400, 5, 0);
            SdoDownload(nodeId, 0x6300, 0, 0);
        }

        /// <summary>A version value as text: four ASCII characters, the first in the high byte,
        /// '?' and NUL padding trimmed, as EltatixHal.S4 reads the firmware versions.</summary>
        public static string FromGQB(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            return Encoding.ASCII.GetString(bytes).Trim('?', '\0');
        }
    }
}

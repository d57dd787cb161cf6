// Stand-in for the CANopen bus master of the panel's device layer (LowLevel), which drives the
// CAN controller of the Windows CE board. There is no bus here: each node's object dictionary is
// only what was written to it, so an object that was never written has no node to answer it.
using System;
using System.Collections.Generic;

namespace LowLevel
{
    public class CANException : Exception
    {
        public CANException(string message) : base(message) { }
    }

    public class CANopenException : Exception
    {
        public CANopenException(string message) : base(message) { }
    }

    public partial class CANopen : IDisposable
    {
        /// <summary>SDO timeout in milliseconds.</summary>
        public static int Timeout = 1000;

        /// <summary>Receives a line for each frame sent, when set.</summary>
        public static Action<string> Trace;

        readonly Dictionary<long, int> objects = new Dictionary<long, int>();
        bool closed;

        public CANopen(int bitrate)
        {
        }

        public static CANopen Create()
        {
            return new CANopen(1000 * 1000);
        }

        static long Key(int nodeId, int index, int subindex)
        {
            return ((long)nodeId << 24) | ((long)index << 8) | (long)subindex;
        }

        void Write(string line)
        {
            if (closed)
                throw new CANException("CAN port is closed");
            Action<string> trace = Trace;
            if (trace != null)
                trace(line);
        }

        public int SdoUpload(int nodeId, int index, int subindex)
        {
            Write(string.Format("SDO upload {0:X2} {1:X4}.{2}", nodeId, index, subindex));
            lock (objects)
            {
                int value;
                if (!objects.TryGetValue(Key(nodeId, index, subindex), out value))
                    throw new CANopenException(string.Format("SDO timeout: node {0:X2} {1:X4}.{2}", nodeId, index, subindex));
                return value;
            }
        }

        public void SdoDownload(int nodeId, int index, int subindex, int value)
        {
            SdoDownload(nodeId, index, subindex, value, Timeout);
        }

        public void SdoDownload(int nodeId, int index, int subindex, int value, int timeout)
        {
            Write(string.Format("SDO download {0:X2} {1:X4}.{2} = {3:X8}", nodeId, index, subindex, value));
            lock (objects)
                objects[Key(nodeId, index, subindex)] = value;
        }

        public void SdoBlockDownload(int nodeId, int index, int subindex, ushort[] data, int offset, int count)
        {
            Write(string.Format("SDO block download {0:X2} {1:X4}.{2}: {3} words", nodeId, index, subindex, count));
        }

        public void Tx(int cobId, byte[] data)
        {
            Write(string.Format("TX {0:X3} {1}", cobId, BitConverter.ToString(data)));
        }

        public void Close()
        {
            closed = true;
        }

        public void Dispose()
        {
            Close();
        }
    }
}

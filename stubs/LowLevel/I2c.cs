// Stand-in for the I2C bus of the panel's device layer (LowLevel). There is no bus here: each
// device address holds 256 bytes that keep what was written (first byte sent is the register),
// and read back zero where nothing was written.
using System;
using System.Collections.Generic;

namespace LowLevel
{
    public class I2c : IDisposable
    {
        static readonly Dictionary<int, byte[]> devices = new Dictionary<int, byte[]>();

        public static I2c Create(int speed)
        {
            return new I2c();
        }

        static byte[] Device(int address)
        {
            byte[] memory;
            if (!devices.TryGetValue(address, out memory))
                devices[address] = memory = new byte[256];
            return memory;
        }

        public void Write(int address, byte[] data, int length)
        {
            lock (devices)
            {
                byte[] memory = Device(address);
                for (int i = 1; i < length; i++)
                    memory[(data[0] + i - 1) & 0xFF] = data[i];
            }
        }

        public void WriteAndRead(int address, byte[] data, int length, byte[] result, int resultLength)
        {
            lock (devices)
            {
                byte[] memory = Device(address);
                int register = length > 0 ? data[0] : 0;
                Write(address, data, length);
                for (int i = 0; i < resultLength; i++)
                    result[i] = memory[(register + i) & 0xFF];
            }
        }

        public void Dispose()
        {
        }
    }
}

// Stand-in for the platform's hardware-access types that FruEEprom and the EEPROM drivers call:
// the I2C connector, the host interface's SMBus and the Intec tester's EEPROM. No board exists
// here; SimulatedHardware.cs holds the simulated chips and buses behind these interfaces.
using System;

namespace Intel.GALDETRO.Services.I2C
{
    public interface I2CInterface
    {
        /// <summary>
        /// One I2C transaction: writes writeData to the device, then reads readLength bytes (0 only writes)
        /// </summary>
        byte[] WriteRead(byte deviceAddress, byte[] writeData, int readLength);
    }
}

namespace Intel.GALDETRO.Services.HostInterface
{
    public interface IHostInterface
    {
        /// <summary>
        /// One transaction on the primary SMBus: writes writeData, then reads readLength bytes (0 only writes)
        /// </summary>
        byte[] WriteRead(byte deviceAddress, byte[] writeData, int readLength);

        /// <summary>
        /// Block process call through an MCU: the block's first three bytes are the MCU device address,
        /// its secondary bus address and the device on that bus; the rest goes to that device
        /// </summary>
        byte[] BlockProcessCall(byte[] writeBlock, int readLength);
    }
}

namespace Intel.GALDETRO.Hardware.EEproms.Intec
{
    public interface IEEpromInterface
    {
        byte ReadByte(uint address);
        byte[] ReadBuffer(uint address, int len);
        void WriteByte(uint address, byte data);
    }

    /// <summary>
    /// The Intec tester's EEPROM: the byte array given to the constructor
    /// </summary>
    public class IntecEEprom : IEEpromInterface
    {
        private byte[] memory;

        public IntecEEprom(byte[] memory)
        {
            this.memory = memory;
        }

        public byte ReadByte(uint address)
        {
            return memory[address];
        }

        public byte[] ReadBuffer(uint address, int len)
        {
            byte[] data = new byte[len];
            Array.Copy(memory, address, data, 0, len);
            return data;
        }

        public void WriteByte(uint address, byte data)
        {
            memory[address] = data;
        }
    }
}

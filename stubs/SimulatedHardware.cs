// Stand-in for the board: simulated serial EEPROM chips on a simulated primary SMBus (with MCUs
// that forward to their secondary buses) and on a simulated I2C connector. Every byte read comes
// from the memory array that the caller gave the chip.
using System;
using System.Collections.Generic;
using System.IO;
using Intel.GALDETRO.Services.HostInterface;
using Intel.GALDETRO.Services.I2C;

namespace Stubs
{
    /// <summary>
    /// A serial EEPROM chip with an address pointer
    /// </summary>
    public class SimulatedEEprom
    {
        private byte[] memory;
        private int addressBytes;
        private int pointer = 0;

        public SimulatedEEprom(byte[] memory, int addressBytes)
        {
            this.memory = memory;
            this.addressBytes = addressBytes;
        }

        /// <summary>
        /// One transaction: the first addressBytes written bytes set the pointer, further written bytes
        /// are stored at it, then readLength bytes are read from it. Each byte moves the pointer on,
        /// wrapping at the end of memory.
        /// </summary>
        public byte[] Transfer(byte[] writeData, int readLength)
        {
            int idx = 0;
            if (writeData.Length >= addressBytes)
            {
                pointer = 0;
                for (; idx < addressBytes; idx++)
                    pointer = (pointer << 8) | writeData[idx];
                pointer %= memory.Length;
            }
            for (; idx < writeData.Length; idx++)
            {
                memory[pointer] = writeData[idx];
                pointer = (pointer + 1) % memory.Length;
            }
            byte[] data = new byte[readLength];
            for (idx = 0; idx < readLength; idx++)
            {
                data[idx] = memory[pointer];
                pointer = (pointer + 1) % memory.Length;
            }
            return data;
        }
    }

    /// <summary>
    /// A bus of EEPROM chips by device address; a transaction to an address with no chip fails
    /// </summary>
    public abstract class SimulatedBus
    {
        private Dictionary<byte, SimulatedEEprom> chips = new Dictionary<byte, SimulatedEEprom>();

        public void Attach(byte deviceAddress, SimulatedEEprom chip)
        {
            chips[deviceAddress] = chip;
        }

        public byte[] WriteRead(byte deviceAddress, byte[] writeData, int readLength)
        {
            return Find(chips, deviceAddress).Transfer(writeData, readLength);
        }

        protected static SimulatedEEprom Find<TAddress>(Dictionary<TAddress, SimulatedEEprom> chips, TAddress address)
        {
            SimulatedEEprom chip;
            if (!chips.TryGetValue(address, out chip))
                throw new IOException("No device answers at address " + address);
            return chip;
        }
    }

    /// <summary>
    /// The host interface: chips on the primary SMBus, and chips behind an MCU on its secondary buses
    /// </summary>
    public class SimulatedHost : SimulatedBus, IHostInterface
    {
        private Dictionary<(byte, byte, byte), SimulatedEEprom> secondaryChips = new Dictionary<(byte, byte, byte), SimulatedEEprom>();

        public void Attach(byte mcuDeviceAddress, byte secBusAddress, byte deviceAddress, SimulatedEEprom chip)
        {
            secondaryChips[(mcuDeviceAddress, secBusAddress, deviceAddress)] = chip;
        }

        public byte[] BlockProcessCall(byte[] writeBlock, int readLength)
        {
            SimulatedEEprom chip = Find(secondaryChips, (writeBlock[0], writeBlock[1], writeBlock[2]));
            return chip.Transfer(writeBlock[3..], readLength);
        }
    }

    /// <summary>
    /// An I2C connector (DevaSys or FPGA VCD adapter) with chips on its bus
    /// </summary>
    public class SimulatedI2CConnector : SimulatedBus, I2CInterface
    {
    }
}

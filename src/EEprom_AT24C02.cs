/*
 * Drives a 256-byte EEPROM that takes one address byte, through EEpromDevice.Transfer. A read
 * sends the offset byte and reads back len bytes, and a write sends the offset and then the data
 * byte with nothing read back. The route field chooses the path. Left null, transfers go straight
 * to the chip. Set by the MCU constructor, every transfer becomes a host interface block process
 * call through that MCU.
 */
using Intel.GALDETRO.Services.HostInterface;
using Intel.GALDETRO.Services.I2C;

namespace Intel.GALDETRO.Hardware.EEproms
{
    /// <summary>
    /// 256-byte EEPROM with one address byte
    /// </summary>
    public class EEprom_AT24C02 : EEpromDevice
    {
        private byte[] route = null;

        public EEprom_AT24C02(byte deviceAddress, IHostInterface hif)
            : base(deviceAddress, hif, null)
        {
        }

        public EEprom_AT24C02(byte deviceAddress, I2CInterface connector)
            : base(deviceAddress, null, connector)
        {
        }

        /// <summary>
        /// EEPROM on the secondary bus secBusAddress of the MCU at mcuDeviceAddress
        /// </summary>
        public EEprom_AT24C02(byte mcuDeviceAddress, byte secBusAddress, byte deviceAddress, IHostInterface hif)
            : base(deviceAddress, hif, null)
        {
            // Transfer puts this pair before the device address, so each block starts with the
            // MCU, the secondary bus, the device and then the offset.
            route = new byte[] { mcuDeviceAddress, secBusAddress };
        }

        public byte[] ReadBuffer(byte offset, int len)
        {
            return Transfer(route, new byte[] { offset }, len);
        }

        public byte EepromReadByte(byte offset)
        {
            return ReadBuffer(offset, 1)[0];
        }

        public void EepromWriteByte(byte data, byte offset)
        {
            Transfer(route, new byte[] { offset, data }, 0);
        }
    }
}

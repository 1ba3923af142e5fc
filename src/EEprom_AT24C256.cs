/*
 * Drives a 32 KB EEPROM that takes two address bytes: each access first sends the address as MSB
 * then LSB, then the data byte for a write. The private Transfer picks the path. With AdvancedHost
 * access it passes the parameters array as the route, so the base class makes a block process
 * call. Otherwise it passes no route and the chip is reached directly. Until SetParameters
 * supplies a route, AdvancedHost access also goes direct, because parameters is still null.
 */
using Intel.GALDETRO.Services.HostInterface;
using Intel.GALDETRO.Services.I2C;

namespace Intel.GALDETRO.Hardware.EEproms
{
    public enum AT24C256_AcessType
    {
        HostInterface,
        AdvancedHost
    }

    /// <summary>
    /// 32 KB EEPROM with two address bytes (MSB, LSB)
    /// </summary>
    public class EEprom_AT24C256 : EEpromDevice
    {
        private AT24C256_AcessType accessType;
        private byte[] parameters = null;

        public EEprom_AT24C256(AT24C256_AcessType accessType, byte deviceAddress, IHostInterface hif)
            : base(deviceAddress, hif, null)
        {
            this.accessType = accessType;
        }

        /// <summary>
        /// accessType keeps its default, HostInterface, so connector transfers never take a route.
        /// </summary>
        public EEprom_AT24C256(byte deviceAddress, I2CInterface connector)
            : base(deviceAddress, null, connector)
        {
        }

        /// <summary>
        /// Set the block process write buffer: the route [MCU device address, secondary bus address]
        /// of AdvancedHost access
        /// </summary>
        public void SetParameters(byte[] parameters)
        {
            this.parameters = parameters;
        }

        public byte[] ReadBuffer(uint address, int len)
        {
            // Only the low 16 bits of address reach the chip: 0x108 is sent as 0x01, 0x08, and
            // bits above 15 are dropped by the casts.
            return Transfer(new byte[] { (byte)(address >> 8), (byte)address }, len);
        }

        public byte ReadByte(uint address)
        {
            return ReadBuffer(address, 1)[0];
        }

        public void WriteByte(uint address, byte data)
        {
            Transfer(new byte[] { (byte)(address >> 8), (byte)address, data }, 0);
        }

        private byte[] Transfer(byte[] bytes, int len)
        {
            return Transfer(accessType == AT24C256_AcessType.AdvancedHost ? parameters : null, bytes, len);
        }
    }
}

using System;
using System.Collections.Generic;
using Intel.GALDETRO.Services.HostInterface;
using Intel.GALDETRO.Services.I2C;

namespace Intel.GALDETRO.Hardware.EEproms
{
    /// <summary>
    /// An EEPROM chip reached through the host interface or an I2C connector
    /// </summary>
    public abstract class EEpromDevice
    {
        private byte deviceAddress;
        private IHostInterface hif;
        private I2CInterface connector;

        protected EEpromDevice(byte deviceAddress, IHostInterface hif, I2CInterface connector)
        {
            this.deviceAddress = deviceAddress;
            this.hif = hif;
            this.connector = connector;
        }

        /// <summary>
        /// Drop the bus objects; later transfers through this driver fail
        /// </summary>
        public void UnInit()
        {
            hif = null;
            connector = null;
        }

        /// <summary>
        /// One transaction with the chip: writes the bytes, then reads len bytes. Without a route it goes
        /// straight to the chip; with a route [MCU device address, secondary bus address] it is a host
        /// interface block process call through that MCU.
        /// </summary>
        protected byte[] Transfer(byte[] route, byte[] bytes, int len)
        {
            if (hif == null && connector == null)
                throw new InvalidOperationException("The EEPROM driver is un-initialized");
            if (route == null)
                return connector != null ? connector.WriteRead(deviceAddress, bytes, len) : hif.WriteRead(deviceAddress, bytes, len);
            List<byte> block = new List<byte>(route);
            block.Add(deviceAddress);
            block.AddRange(bytes);
            return hif.BlockProcessCall(block.ToArray(), len);
        }
    }
}

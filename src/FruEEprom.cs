using System;using System.Collections.Generic;using System.Text;using System.Threading;
using Intel.GALDETRO.Services.HostInterface;
using Intel.GALDETRO.Services.I2C;
using Intel.GALDETRO.Hardware.EEproms;
using Intel.GALDETRO.Hardware.EEproms.Intec;

namespace Intel.GALDETRO.Formats.Fru
{
    public class FruEEprom
    {
        public const int COMMON_HEADER_SIZE = 8;
        I2CInterface connector = null;
        private byte deviceAddress = 0;
        private byte mcuDeviceAddress = 0;//for special case e.g. Thurley-3.0
        private byte secBusAddress = 0;//for special case e.g. Thurley-3.0
        private EEpromSMBUSLocation eepromLocation;
        private byte[] blockProcessWriteBuffer = null;
        private IHostInterface hif = null;
        private EEprom_AT24C02 eepAt = null;
        private EEprom_AT24C256 eep = null;
        private IEEpromInterface intecEEpromInterface;

        /// <summary>
        /// Construct FruEEprom object with the specified parameters
        /// </summary>
        /// <param name="connector">Platform connector</param>
        /// <param name="eepromLocation">SMBUS location</param>
        /// <param name="deviceAddress">EEprom device address</param>
        public FruEEprom(I2CInterface connector, EEpromSMBUSLocation eepromLocation, byte deviceAddress)
        {
            this.connector = connector;
            this.deviceAddress = deviceAddress;
            this.eepromLocation = eepromLocation;
            InstantiateEEpObject();
        }

        /// <summary>
        /// Construct FruEEprom object with the specified parameters
        /// </summary>
        /// <param name="hif">Host interface object</param>
        /// <param name="eepromLocation">SMBUS location</param>
        /// <param name="deviceAddress">EEprom device address</param>
        public FruEEprom(IHostInterface hif, EEpromSMBUSLocation eepromLocation, byte deviceAddress)
        {
            this.hif = hif;
            this.deviceAddress = deviceAddress;
            this.eepromLocation = eepromLocation;
            InstantiateEEpObject();
        }

        /// <summary>
        /// Construct INTEC FruEEprom object 
        /// </summary>
        /// <param name="intecEEpromInterface">INTEC EEprom object</param>
        public FruEEprom(IntecEEprom intecEEpromInterface)
        {
            // The Intec path uses no SMBus objects; setting the location to Intec makes every read
            // and write switch route to intecEEpromInterface.
            this.intecEEpromInterface = intecEEpromInterface;
            //all of the depenedncies in this class are for SMBus, thus
            //flagging that this is the Intec one. not that nice, but saves
            //code re-write. 
            this.eepromLocation = EEpromSMBUSLocation.Intec;
            InstantiateEEpObject();
        }

        /// <summary>
        /// Construct FruEEprom object than resides behind another SMBUS bus with the specified parameters
        /// </summary>
        /// <param name="hif">Host interface object</param>
        /// <param name="eepromLocation">SMBus that has the EEPROM</param>
        /// <param name="mcuDeviceAddress">MCU device address</param>
        /// <param name="secBusAddress">Secondary bus address</param>
        /// <param name="eepromDeviceAddress">EEprom device addreess</param>
        public FruEEprom(IHostInterface hif, EEpromSMBUSLocation eepromLocation, byte mcuDeviceAddress, byte secBusAddress, byte eepromDeviceAddress)
        {
            this.eepromLocation = eepromLocation;
            // This constructor only accepts the two locations that reach an EEPROM through an MCU
            // address and a secondary bus address.
            if ((this.eepromLocation != EEpromSMBUSLocation.Secondary_AT24C02) && (this.eepromLocation != EEpromSMBUSLocation.SecondaryProxyMode))
            {
                throw new Exception("Wrong 'EEpromSMBUSLocation' parameter for the constructor. It should be 'Secondary_AT24C02' or 'SecondaryProxyMode'");
            }
            this.hif = hif;
            this.mcuDeviceAddress = mcuDeviceAddress;
            this.secBusAddress = secBusAddress;
            this.deviceAddress = eepromDeviceAddress;
            InstantiateEEpObject();
        }

        /// <summary>
        /// Close eeprom connections
        /// </summary>
        public void Close()
        {
            if (eep != null)
                eep.UnInit();
            if (eepAt != null)
                eepAt.UnInit();
        }

        /// <summary>
        /// Chooses the device driver from the location; it must run after the address and interface
        /// fields are set, since the drivers are built from them.
        /// </summary>
        private void InstantiateEEpObject()
        {
            switch (eepromLocation)
            {
                case EEpromSMBUSLocation.Primary_AT24C256:
                    eep = new EEprom_AT24C256(AT24C256_AcessType.HostInterface, deviceAddress, hif);
                    break;
                case EEpromSMBUSLocation.SecondaryProxyMode:
                    eep = new EEprom_AT24C256(AT24C256_AcessType.AdvancedHost, deviceAddress, hif);
                    break;
                case EEpromSMBUSLocation.EdomSmbus:
                case EEpromSMBUSLocation.HermonSmbus:
                    eepAt = new EEprom_AT24C02(deviceAddress, hif);
                    break;
                case EEpromSMBUSLocation.DevaSysTwoBytesAddress:
                case EEpromSMBUSLocation.FpgaVcdTwoBytesAddress:
                    eep = new EEprom_AT24C256(deviceAddress, connector);
                    break;
                case EEpromSMBUSLocation.Primary_AT24C02:
                    // Primary_AT24C02 is the only location that accepts either the host interface
                    // or the I2C connector, preferring the host interface.
                    if (hif != null)
                        eepAt = new EEprom_AT24C02(deviceAddress, hif);
                    else if (connector != null)
                        eepAt = new EEprom_AT24C02(deviceAddress, connector);
                    else
                        throw new Exception("HostInterface and I2C objects are NULL");
                    break;
                case EEpromSMBUSLocation.Secondary_AT24C02:
                    eepAt = new EEprom_AT24C02(this.mcuDeviceAddress, this.secBusAddress, deviceAddress, hif);
                    break;
                case EEpromSMBUSLocation.Intec:
                    break;
            }
        }

        /// <summary>
        /// Set HostInterface object
        /// </summary>
        public IHostInterface HostInterface
        {
            set
            {
                // The drivers are rebuilt so that they use the new interface.
                hif = value;
                InstantiateEEpObject();
            }
        }

        /// <summary>
        /// Set Block Process Write Buffer. Some functions use block process(e.g. : Host Advanced Bus)
        /// </summary>
        /// <param name="blockProcessWriteData">Data byte array</param>
        public void SetBlockProcessWriteBuffer(params byte[] blockProcessWriteData)
        {
            blockProcessWriteBuffer = blockProcessWriteData;
        }

        /// <summary>
        /// Set Block Process Write Buffer. Some functions use block process(e.g. : Host Advanced Bus)
        /// </summary>
        /// <param name="blockProcessWriteData">Data byte list</param>
        public void SetBlockProcessWriteBuffer(List<byte> blockProcessWriteData)
        {
            blockProcessWriteBuffer = new byte[blockProcessWriteData.Count];
            for (int idx = 0; idx < blockProcessWriteData.Count; idx++)
            {
                blockProcessWriteBuffer[idx] = blockProcessWriteData[idx];
            }
        }

        /// <summary>
        /// Read entire FRU Board Info area
        /// </summary>
        /// <returns>FRU info in List of FruRetType</returns>
        public List<FruRetType> ReadBoarInfoArea()
        {
            byte[] ret;
            List<FruRetType> retList = new List<FruRetType>();
            FruRetType fruRetObj = null;
            string[] retNames = { "Board Manufacturer", "Board Product Name", "Board Serial Number", "Board Part Number", "FRU File ID" };

            byte data = (FruEEpromReadByte(0x03));
            if (data == 0 || data == 0xFF)
            {
                throw new Exception("'Board Info Area' section is not specified in FRU file");
            }
            // The common header stores area offsets in 8-byte units, so a header byte of 0x02 puts
            // the Board Info Area at EEPROM offset 16; 0 and 0xFF are rejected first because they
            // mean the area is absent or the device is blank.
            int boardInfoAreaOffset = data * 0x08;
            //Info Area Length
            int boardInfoAreaLength = FruEEpromReadByte(boardInfoAreaOffset + 1);
            //Get the entire Board info area, convernince over speed
            ret = FruEEpromReadBytes((uint)boardInfoAreaOffset, boardInfoAreaLength * 0x08);

            fruRetObj = new FruRetType("Board Area Format Version", DataType.Binary, new byte[] { ret[0] });
            retList.Add(fruRetObj);
            fruRetObj = new FruRetType("Board Area Length (in multiples of 8 bytes)", DataType.Binary, new byte[] { ret[1] });
            retList.Add(fruRetObj);
            //Get the checksum
            byte boardInfoAreaChecksum = FruEEpromReadByte(boardInfoAreaOffset + (ret[1] * 8) - 1);
            fruRetObj = new FruRetType("Language Code", DataType.Binary, new byte[] { ret[2] });
            retList.Add(fruRetObj);
            fruRetObj = new FruRetType("Mfg. Date / Time", DataType.Binary, new byte[3]);
            for (int idx = 0; idx < 3; idx++)
            {
                fruRetObj.ByteBuffer[idx] = ret[3 + idx];
            }
            retList.Add(fruRetObj);

            // Fields start at offset 6 of the area, after version, length, language code and the
            // three manufacturing date bytes.
            int offset = 6;
            int retOffset = 0;
            // The loop ends only on the 0xC1 end marker; if the buffer holds no such byte,
            // indexing past its end throws IndexOutOfRangeException.
            while (true)
            {
                data = ret[offset];
                if (data == 0xC1)//END
                    break;
                fruRetObj = new FruRetType();
                // Fields past the fifth named one are custom fields and all share one label.
                if (retOffset >= retNames.Length)
                    fruRetObj.FieldName = "Custom Info field";
                else
                    fruRetObj.FieldName = retNames[retOffset];
                retOffset++;
                // A type/length byte keeps the length in the low six bits and the type in the top
                // two, so 0xCA is an 8-bit ASCII field of 10 bytes (0xCA & 0x3F = 10, 0xCA >> 6 =
                // 3).
                int length = (data & 0x3F);
                fruRetObj.Type = (DataType)((data & 0xC0) >> 6);
                fruRetObj.ByteBuffer = new byte[length];
                offset += 1;
                for (int idx = 0; idx < length; idx++)
                {
                    fruRetObj.ByteBuffer[idx] = ret[offset + idx];
                }
                if (fruRetObj.Type == DataType.ASCII8)
                {
                    fruRetObj.Sstring = Encoding.ASCII.GetString(fruRetObj.ByteBuffer);
                }
                retList.Add(fruRetObj);
                // The next type/length byte follows the data, so offset advances by the field
                // length after the one-byte step past the header.
                offset = offset + length;
            }
            fruRetObj = new FruRetType("Product Info Area Checksum (zero checksum)", DataType.Binary, new byte[] { boardInfoAreaChecksum });
            retList.Add(fruRetObj);
            return retList;
        }

        /// <summary>
        /// Read a board info area property that is defined by "fieldNumber"
        /// </summary>
        /// <param name="fieldNumber">Field to read</param>
        /// <returns>FruRetType Object that represents the return value</returns>
        public FruRetType BoarInfoAreaReadField(int fieldNumber)
        {
            FruRetType fruRetObj = null;

            string[] retNames = { "Board Manufacturer", "Board Product Name", "Board Serial Number", "Board Part Number", "FRU File ID" };
            // Same header check as ReadBoarInfoArea, but fields are read byte by byte from the
            // device instead of from one buffer.
            byte data = (FruEEpromReadByte(0x03));
            if (data == 0 || data == 0xFF)
            {
                throw new Exception("'Board Info Area' section is not specified in FRU file");
            }
            int boardInfoAreaOffset = data * 0x08;

            // Iterate over all info area fields to find the field we're looking for
            int offset = 6;
            int retOffset = 0;
            while (true)
            {
                data = FruEEpromReadByte(boardInfoAreaOffset + offset);
                if (data == 0xC1)//END
                    return null;

                fruRetObj = new FruRetType();
                if (retOffset >= retNames.Length)
                    fruRetObj.FieldName = "Custom Info field";
                else
                    fruRetObj.FieldName = retNames[retOffset];
                int length = (data & 0x3F);
                fruRetObj.Type = (DataType)((data & 0xC0) >> 6);

                // Only the requested field's data bytes are read; other fields are skipped by
                // their length alone.
                if (fieldNumber == retOffset)//Found the field
                {
                    fruRetObj.ByteBuffer = new byte[length];

                    offset += 1;
                    for (int idx = 0; idx < length; idx++)
                    {
                        fruRetObj.ByteBuffer[idx] = FruEEpromReadByte(boardInfoAreaOffset + offset + idx);
                    }
                    if (fruRetObj.Type == DataType.ASCII8)
                    {
                        fruRetObj.Sstring = Encoding.ASCII.GetString(fruRetObj.ByteBuffer);
                    }
                    break;
                }
                retOffset++;
                // Skipping a field moves past its type/length byte and its data, hence the + 1.
                offset = offset + length + 1;
            }
            return fruRetObj;
        }

        /// <summary>
        /// Get Board Product Name info area
        /// </summary>
        /// <returns>FruRetType object with the required information</returns>
        public FruRetType GetBoardProductName()
        {
            try
            {
                return BoarInfoAreaReadField(1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Board Serial Number info area
        /// </summary>
        /// <returns>FruRetType object with the required information</returns>
        public FruRetType GetBoardSerialNumber()
        {
            try
            {
                return BoarInfoAreaReadField(2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Board Part Number info area
        /// </summary>
        /// <returns>FruRetType object with the required information</returns>
        public FruRetType GetBoardPartNumber()
        {
            try
            {
                return BoarInfoAreaReadField(3);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Board PCB Ver / Revision info area
        /// </summary>
        /// <returns>FruRetType object with the required information</returns>
        public FruRetType GetBoardPcbID()
        {
            try
            {
                // Field numbers count from 0 as Manufacturer, so 5 and 6 are the custom fields
                // after FRU File ID.
                return BoarInfoAreaReadField(5);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get Board ASM Ver / Revision info area
        /// </summary>
        /// <returns>FruRetType object with the required information</returns>
        public FruRetType GetBoardAssemblyID()
        {
            try
            {
                return BoarInfoAreaReadField(6);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Set Serial Number
        /// </summary>
        /// <param name="serialNumber">Number to set</param>
        /// <param name="maxSnFieldSize">Max allowed size for the number</param>
        public void SetBoardSerialNumber(string serialNumber, int maxSnFieldSize)
        {
            // Validate the FruHandler and BoardInfoAreaOffset before adding the serial number
            byte data = (FruEEpromReadByte(0x00, 0x03));
            if (data == 0 || data == 0xFF)
            {
                throw new Exception("There is no information stored in this FRU");
            }
            if (serialNumber.Length > maxSnFieldSize)
            {
                throw new Exception("The serial number is longer than maxSnFieldSize");
            }
            // Board Info Area observations - pointed from the Fru Common Header (Board Info Area Offset)
            UInt32 boardInfoAreaOffset = (uint)(data * 0x08);

            // 0x06 skips the fixed part of the Board Info Area to reach the Manufacturer
            // type/length byte; for example an area at 0x108 gives MSB 0x01, LSB 0x0E.
            UInt32 boardInfoAreaOffsetMSB = (boardInfoAreaOffset + 0x06) / 0x100;
            UInt32 boardInfoAreaOffsetLSB = (boardInfoAreaOffset + 0x06) % 0x100;

            // Manufacturer
            data = FruEEpromReadByte((byte)boardInfoAreaOffsetMSB, (byte)boardInfoAreaOffsetLSB);
            UInt32 boardMfrNameLength = ((uint)(data & 0x3F));
            // The Product Name type/length byte sits after the Manufacturer type/length byte and
            // its data.
            UInt32 boardMfrNameOffsetMSB = (boardInfoAreaOffset + 0x06 + boardMfrNameLength + 1) / 0x100;
            UInt32 boardMfrNameOffsetLSB = (boardInfoAreaOffset + 0x06 + boardMfrNameLength + 1) % 0x100;


            // Product Name
            data = FruEEpromReadByte((byte)boardMfrNameOffsetMSB, (byte)boardMfrNameOffsetLSB);
            UInt32 boardProductNameLength = ((uint)(data & 0x3F));

            // The serial number field is marked 8-bit ASCII (type bits 11) with the reserved size
            // as its length; maxSnFieldSize must stay within 0..63, or the OR sets type bits or,
            // after the byte cast, loses higher bits.
            data = (byte)(0xC0 | maxSnFieldSize);
            // The serial number field header follows the Product Name header and data, so this is
            // the address of its type/length byte.
            byte boardSerialNumberOffsetMSB = (byte)((boardInfoAreaOffset + 0x06 + boardMfrNameLength + 0x01 + boardProductNameLength + 0x01) / 0x100);
            byte boardSerialNumberOffsetLSB = (byte)((boardInfoAreaOffset + 0x06 + boardMfrNameLength + 0x01 + boardProductNameLength + 0x01) % 0x100);
            FruEEpromWriteByte(data, boardSerialNumberOffsetMSB, boardSerialNumberOffsetLSB);

            // Characters are written one byte at a time after the header, padded with spaces to
            // maxSnFieldSize; any char above 0xFF loses its high byte in the cast.
            for (int i = 0; i < maxSnFieldSize; i++)
            {
                // Each byte write is spaced 10 ms apart to leave the EEPROM time to finish its
                // internal write cycle before the next one.
                Thread.Sleep(10);
                boardSerialNumberOffsetMSB = (byte)((boardInfoAreaOffset + 0x06 + boardMfrNameLength + 0x01 + boardProductNameLength + 0x01 + (i + 1)) / 0x100);
                boardSerialNumberOffsetLSB = (byte)((boardInfoAreaOffset + 0x06 + boardMfrNameLength + 0x01 + boardProductNameLength + 0x01 + (i + 1)) % 0x100);
                FruEEpromWriteByte(i < serialNumber.Length ? (byte)serialNumber[i] : (byte)' ', boardSerialNumberOffsetMSB, boardSerialNumberOffsetLSB);
            }

            // The area's last byte is its zero checksum: all of the area's bytes sum to 0 modulo 256.
            Thread.Sleep(10);
            int boardInfoAreaLength = FruEEpromReadByte((int)boardInfoAreaOffset + 1) * 0x08;
            byte checksum = 0;
            foreach (byte areaByte in FruEEpromReadBytes(boardInfoAreaOffset, boardInfoAreaLength - 1))
                checksum -= areaByte;
            uint checksumOffset = boardInfoAreaOffset + (uint)boardInfoAreaLength - 1;
            FruEEpromWriteByte(checksum, (byte)(checksumOffset / 0x100), (byte)(checksumOffset % 0x100));
        }

        /// <summary>
        /// Write a Frue Eeprom byte to the specified offset
        /// </summary>
        /// <param name="data">Data byte to write</param>
        /// <param name="offset">Offset byte array</param>
        public void FruEEpromWriteByte(byte data, params byte[] offset)
        {
            try
            {
                // Only the two-byte-address paths use offset[0]; the AT24C02 paths take offset[1]
                // alone, so on them an address of 256 or more wraps within the first 256 bytes.
                switch (eepromLocation)
                {
                    case EEpromSMBUSLocation.Primary_AT24C256:
                        // Writes through the host-interface AT24C256 and proxy paths throw.
                        throw new Exception("EEpromSMBUSLocation.Primary mode is unsupported!");
                    case EEpromSMBUSLocation.SecondaryProxyMode:
                        throw new Exception("EEpromSMBUSLocation.SecondaryProxyMode mode is unsupported!");
                    case EEpromSMBUSLocation.EdomSmbus:
                    case EEpromSMBUSLocation.HermonSmbus:
                    case EEpromSMBUSLocation.Primary_AT24C02:
                        eepAt.EepromWriteByte(data, offset[1]);
                        break;
                    case EEpromSMBUSLocation.DevaSysTwoBytesAddress:
                    case EEpromSMBUSLocation.FpgaVcdTwoBytesAddress:
                        eep.WriteByte((uint)offset[0] * 0x100 + offset[1], data);
                        break;
                    case EEpromSMBUSLocation.Intec:
                        intecEEpromInterface.WriteByte((uint)offset[0] << 8 | offset[1], data);
                        break;
                    case EEpromSMBUSLocation.Secondary_AT24C02:
                        eepAt.EepromWriteByte(data, offset[1]);
                        break;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Read a live chunk of data from EEprom
        /// Note : This a special purpose function. Please refrain from using it unnecessarily
        /// </summary>
        /// <param name="offset">EEprom offset to start from</param>
        /// <param name="len">Size to read</param>
        /// <returns>Chunk of data</returns>
        public byte[] FruEEpromReadBytes(uint offset, int len)
        {
            byte[] data = new byte[2];
            data[0] = (byte)(offset / 0x100);
            data[1] = (byte)(offset % 0x100);

            return FruEEpromReadBytes(len, data);
        }

        /// <summary>
        /// Read a live chunk of data from EEprom
        /// Note : This a special purpose function. Please refrain from using it unnecessarily
        /// </summary>
        /// <param name="data">Two byte length array where [0] = MSB and [1] = LSB</param>
        /// <param name="len">Size to read</param>
        /// <returns>Byte array of size "len"</returns>
        public byte[] FruEEpromReadBytes(int len, params byte[] data)
        {
            byte[] dataToReturn = new byte[len];
            switch (eepromLocation)
            {
                case EEpromSMBUSLocation.Primary_AT24C256:
                    return eep.ReadBuffer((uint)data[0] * 0x100 + data[1], len);
                case EEpromSMBUSLocation.SecondaryProxyMode:
                    // The proxy path needs the block process buffer loaded before every access, so
                    // SetBlockProcessWriteBuffer must be called before reading in this mode.
                    eep.SetParameters(blockProcessWriteBuffer);
                    // This path and the DevaSys path read one byte per call over consecutive
                    // addresses rather than in a single block read.
                    for (int i = 0; i < len; i++)
                    {
                        dataToReturn[i] = eep.ReadBuffer((uint)data[0] * 0x100 + data[1] + (uint)i, 1)[0];
                    }
                    return dataToReturn;
                case EEpromSMBUSLocation.EdomSmbus:
                case EEpromSMBUSLocation.HermonSmbus:
                    return eepAt.ReadBuffer(data[1], len);
                case EEpromSMBUSLocation.DevaSysTwoBytesAddress:
                case EEpromSMBUSLocation.FpgaVcdTwoBytesAddress:
                    for (int i = 0; i < len; i++)
                    {
                        dataToReturn[i] = eep.ReadBuffer((uint)data[0] * 0x100 + data[1] + (uint)i, 1)[0];
                    }
                    return dataToReturn;
                case EEpromSMBUSLocation.Primary_AT24C02:
                    return eepAt.ReadBuffer(data[1], len);
                case EEpromSMBUSLocation.Intec:
                    return intecEEpromInterface.ReadBuffer((uint)data[0] << 8 | data[1], len);
                case EEpromSMBUSLocation.Secondary_AT24C02:
                    return eepAt.ReadBuffer(data[1], len);
            }
            // Locations without a case here return null instead of data.
            return null;
        }

        /// <summary>
        /// Read a single byte from specified offset
        /// </summary>
        /// <param name="offset">Offset to read the data from</param>
        /// <returns>Byte from the offset</returns>
        public byte FruEEpromReadByte(int offset)
        {
            byte[] data = new byte[2];
            data[0] = (byte)(offset / 0x100);
            data[1] = (byte)(offset % 0x100);
            return FruEEpromReadByte(data);
        }

        /// <summary>
        /// Read a single byte from the specified address
        /// </summary>
        /// <param name="data">Two byte array where[0] = MSB and [1] = LSB</param>
        /// <returns>A byte of data from the address</returns>
        public byte FruEEpromReadByte(params byte[] data)
        {
            switch (eepromLocation)
            {
                case EEpromSMBUSLocation.Primary_AT24C256:
                    return eep.ReadByte((uint)data[0] << 8 | data[1]);
                case EEpromSMBUSLocation.SecondaryProxyMode:
                    eep.SetParameters(blockProcessWriteBuffer);
                    return eep.ReadByte((uint)data[0] << 8 | data[1]);
                case EEpromSMBUSLocation.EdomSmbus:
                case EEpromSMBUSLocation.HermonSmbus:
                    return eepAt.EepromReadByte(data[1]);
                case EEpromSMBUSLocation.DevaSysTwoBytesAddress:
                case EEpromSMBUSLocation.FpgaVcdTwoBytesAddress:
                    return eep.ReadByte((uint)data[0] << 8 | data[1]);
                case EEpromSMBUSLocation.Primary_AT24C02:
                    return eepAt.EepromReadByte(data[1]);
                case EEpromSMBUSLocation.Intec:
                    return intecEEpromInterface.ReadByte((uint)data[0] << 8 | data[1]);
                case EEpromSMBUSLocation.Secondary_AT24C02:
                    return eepAt.EepromReadByte(data[1]);
            }
            // Locations without a case return 0, which callers checking for a missing area treat
            // the same as an empty header.
            return 0;
        }
    }
}

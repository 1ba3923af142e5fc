/*
 * Exercises FruEEprom at each bus location against simulated chips, whose memory arrays the tests
 * read directly to see what reached the chip. Open builds the chip and wiring that a location
 * needs. Pattern gives raw data whose bytes at 0x08 and 0x108 differ, and FruImage gives a Board
 * Info Area with known fields. Theories run once per Paths row, and facts cover constructor
 * checks, the block process route, field parsing and serial number writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Intel.GALDETRO.Formats.Fru;
using Intel.GALDETRO.Hardware.EEproms.Intec;
using Intel.GALDETRO.Services.HostInterface;
using Stubs;
using Xunit;

namespace Intel.GALDETRO.Formats.Fru.Tests
{
    public class FruEEpromTests
    {
        /// <summary>
        /// Mcu and SecondaryBus form the route that secondary chips are attached under, and Address
        /// is the chip's device address on every bus.
        /// </summary>
        const byte Mcu = 0x10, SecondaryBus = 0x02, Address = 0xA0;

        // Each row is a path of its own through FruEEprom and the drivers; true puts the chip on the I2C connector.
        public static TheoryData<EEpromSMBUSLocation, bool> Paths = new TheoryData<EEpromSMBUSLocation, bool>
        {
            { EEpromSMBUSLocation.Primary_AT24C256, false },
            { EEpromSMBUSLocation.SecondaryProxyMode, false },
            { EEpromSMBUSLocation.EdomSmbus, false },
            { EEpromSMBUSLocation.DevaSysTwoBytesAddress, true },
            { EEpromSMBUSLocation.FpgaVcdTwoBytesAddress, true },
            { EEpromSMBUSLocation.Primary_AT24C02, false },
            { EEpromSMBUSLocation.Primary_AT24C02, true },
            { EEpromSMBUSLocation.Secondary_AT24C02, false },
            { EEpromSMBUSLocation.Intec, false },
        };

        /// <summary>
        /// Sets how many address bytes the simulated chip takes: one for these four locations, two
        /// for the rest. The raw read and write tests also use it to predict where an address
        /// lands.
        /// </summary>
        static bool OneAddressByte(EEpromSMBUSLocation location)
        {
            return location is EEpromSMBUSLocation.EdomSmbus or EEpromSMBUSLocation.HermonSmbus
                or EEpromSMBUSLocation.Primary_AT24C02 or EEpromSMBUSLocation.Secondary_AT24C02;
        }

        static FruEEprom Open(EEpromSMBUSLocation location, byte[] memory, bool onConnector = false)
        {
            SimulatedEEprom chip = new SimulatedEEprom(memory, OneAddressByte(location) ? 1 : 2);
            SimulatedHost host = new SimulatedHost();
            switch (location)
            {
                case EEpromSMBUSLocation.Intec:
                    // IntecEEprom works on the memory array itself, so the chip built above is not
                    // attached here.
                    return new FruEEprom(new IntecEEprom(memory));
                case EEpromSMBUSLocation.SecondaryProxyMode:
                case EEpromSMBUSLocation.Secondary_AT24C02:
                    host.Attach(Mcu, SecondaryBus, Address, chip);
                    FruEEprom fru = new FruEEprom(host, location, Mcu, SecondaryBus, Address);
                    // Reads through these locations depend on this route; changing it sends later
                    // transfers to another chip address.
                    fru.SetBlockProcessWriteBuffer(Mcu, SecondaryBus);
                    return fru;
            }
            if (onConnector)
            {
                SimulatedI2CConnector connector = new SimulatedI2CConnector();
                connector.Attach(Address, chip);
                return new FruEEprom(connector, location, Address);
            }
            host.Attach(Address, chip);
            return new FruEEprom(host, location, Address);
        }

        // 512 bytes that differ at 0x08 and 0x108.
        static byte[] Pattern()
        {
            // The i % 251 pattern repeats every 251 bytes, so offset 0x08 holds 8 and offset 0x108
            // (264) holds 13. A read that loses the address MSB therefore returns the wrong value.
            return Enumerable.Range(0, 512).Select(i => (byte)(i % 251)).ToArray();
        }

        // A FRU image: the common header puts the Board Info Area at offset 8; the area (7 x 8 bytes) holds
        // seven 8-bit ASCII fields, the end marker, and 0x5A as its checksum.
        static byte[] FruImage()
        {
            byte[] memory = new byte[512];
            memory[3] = 0x01;
            // Header byte 3 = 1 puts the area at 1 x 8 = offset 8. The area holds version 1,
            // length 7 (56 bytes), language 0, date bytes 0x10 0x20 0x30, then fields whose
            // type/length byte is 0xC0 | length, such as 0xC5 before the five letters of Intel.
            Encoding.Latin1.GetBytes("\u0001\u0007\u0000\u0010\u0020\u0030\u00C5Intel\u00C6Server\u00C8SN000001"
                + "\u00C4P123\u00C3F01\u00C4PCB2\u00C4ASM3\u00C1").CopyTo(memory, 8);
            // Offset 8 + 55 is the area's last byte, which ReadsTheWholeBoardInfoArea expects as
            // the single byte of the final entry.
            memory[8 + 55] = 0x5A;
            return memory;
        }

        [Theory]
        [MemberData(nameof(Paths))]
        public void OpensAtEveryLocationAndCloseUnInitsTheDrivers(EEpromSMBUSLocation location, bool onConnector)
        {
            byte[] memory = Pattern();
            FruEEprom fru = Open(location, memory, onConnector);
            // Offset 3 is below 0x100, so paths with one address byte and with two read the same
            // byte.
            Assert.Equal(memory[3], fru.FruEEpromReadByte(3));
            fru.Close();
            // After Close, Intec is still expected to read, while every bus path must throw
            // InvalidOperationException, as EEpromDevice.Transfer does once UnInit has cleared its
            // bus objects.
            if (location == EEpromSMBUSLocation.Intec)
                Assert.Equal(memory[3], fru.FruEEpromReadByte(3));
            else
                Assert.Throws<InvalidOperationException>(() => fru.FruEEpromReadByte(3));
        }

        [Fact]
        public void ConstructorsRefuseALocationTheyCannotReach()
        {
            // Both calls must throw exactly Exception, because Assert.Throws rejects subclasses:
            // EdomSmbus given an MCU route, and a primary location with a null host interface.
            Assert.Throws<Exception>(() => new FruEEprom(new SimulatedHost(), EEpromSMBUSLocation.EdomSmbus, Mcu, SecondaryBus, Address));
            Assert.Throws<Exception>(() => new FruEEprom((IHostInterface)null, EEpromSMBUSLocation.Primary_AT24C02, Address));
        }

        [Fact]
        public void SecondaryProxyModeTakesItsRouteFromTheBlockProcessWriteBuffer()
        {
            byte[] memory = Pattern();
            FruEEprom fru = Open(EEpromSMBUSLocation.SecondaryProxyMode, memory);
            // Secondary bus 0x07 has no chip attached, so SimulatedHost.BlockProcessCall throws
            // IOException. Restoring (Mcu, SecondaryBus) reaches the chip again.
            fru.SetBlockProcessWriteBuffer(new List<byte> { Mcu, 0x07 });
            Assert.Throws<System.IO.IOException>(() => fru.FruEEpromReadByte(3));
            fru.SetBlockProcessWriteBuffer(Mcu, SecondaryBus);
            Assert.Equal(memory[3], fru.FruEEpromReadByte(3));
        }

        [Fact]
        public void ReadsTheWholeBoardInfoArea()
        {
            // Expected entries: index 3 holds the date bytes, 4 to 10 the seven text fields in
            // image order, with the seventh named Custom Info field, and the last entry holds the
            // checksum byte.
            List<FruRetType> area = Open(EEpromSMBUSLocation.DevaSysTwoBytesAddress, FruImage(), true).ReadBoarInfoArea();
            Assert.Equal(new byte[] { 0x10, 0x20, 0x30 }, area[3].ByteBuffer);
            Assert.Equal(new[] { "Intel", "Server", "SN000001", "P123", "F01", "PCB2", "ASM3" }, area.Skip(4).Take(7).Select(f => f.Sstring));
            Assert.Equal("Custom Info field", area[10].FieldName);
            Assert.Equal(new byte[] { 0x5A }, area.Last().ByteBuffer);
        }

        [Fact]
        public void ABlankEEpromHasNoBoardInfoArea()
        {
            byte[] memory = Enumerable.Repeat((byte)0xFF, 512).ToArray();
            // Blank memory reads 0xFF everywhere, and reading the area from it must throw.
            Assert.Throws<Exception>(() => Open(EEpromSMBUSLocation.Primary_AT24C256, memory).ReadBoarInfoArea());
        }

        [Fact]
        public void ReadsOneField()
        {
            FruEEprom fru = Open(EEpromSMBUSLocation.Primary_AT24C256, FruImage());
            Assert.Equal("Intel", fru.BoarInfoAreaReadField(0).Sstring);
            Assert.Equal("Server", fru.GetBoardProductName().Sstring);
            Assert.Equal("SN000001", fru.GetBoardSerialNumber().Sstring);
            Assert.Equal("P123", fru.GetBoardPartNumber().Sstring);
            Assert.Equal("PCB2", fru.GetBoardPcbID().Sstring);
            Assert.Equal("ASM3", fru.GetBoardAssemblyID().Sstring);
            // Fields count from 0 in image order. Index 7 is past the seventh field, and null is
            // expected there rather than an exception.
            Assert.Null(fru.BoarInfoAreaReadField(7));
        }

        [Fact]
        public void SetsTheBoardSerialNumber()
        {
            byte[] memory = FruImage();
            FruEEprom fru = Open(EEpromSMBUSLocation.EdomSmbus, memory);
            fru.SetBoardSerialNumber("SN424242", 8);
            Assert.Equal("SN424242", fru.GetBoardSerialNumber().Sstring);
            // A shorter number is padded to the reserved size, a longer one refused; the area's checksum stays valid.
            fru.SetBoardSerialNumber("SN42", 8);
            // The shorter number is padded with spaces to the reserved 8 bytes.
            Assert.Equal("SN42    ", fru.GetBoardSerialNumber().Sstring);
            Assert.Throws<Exception>(() => fru.SetBoardSerialNumber("SN4242420", 8));
            // The next field is unchanged, so the serial number writes stayed inside their 8
            // bytes.
            Assert.Equal("P123", fru.GetBoardPartNumber().Sstring);
            // The 56 area bytes summing to 0 mod 256 means the checksum byte was rewritten after
            // the updates.
            Assert.Equal(0, memory.Skip(8).Take(56).Sum(b => b) % 256);
            Assert.Throws<Exception>(() => Open(EEpromSMBUSLocation.EdomSmbus, new byte[512]).SetBoardSerialNumber("SN424242", 8));
        }

        [Theory]
        [MemberData(nameof(Paths))]
        public void RawReadsAtEveryLocation(EEpromSMBUSLocation location, bool onConnector)
        {
            byte[] memory = Pattern();
            FruEEprom fru = Open(location, memory, onConnector);
            // The AT24C02 paths send the address's LSB alone.
            int at = OneAddressByte(location) ? 0x08 : 0x108;
            // Reading 0x108 returns memory[0x08] (8) on paths with one address byte and
            // memory[0x108] (13) on paths with two.
            Assert.Equal(memory[at], fru.FruEEpromReadByte(0x108));
            Assert.Equal(memory.Skip(at).Take(20), fru.FruEEpromReadBytes(0x108u, 20));
        }

        [Theory]
        [MemberData(nameof(Paths))]
        public void RawWriteAtEveryLocation(EEpromSMBUSLocation location, bool onConnector)
        {
            byte[] memory = Pattern();
            FruEEprom fru = Open(location, memory, onConnector);
            // These two locations must refuse a raw write with a message containing unsupported.
            if (location is EEpromSMBUSLocation.Primary_AT24C256 or EEpromSMBUSLocation.SecondaryProxyMode)
            {
                Assert.Contains("unsupported", Assert.Throws<Exception>(() => fru.FruEEpromWriteByte(0xEE, 0x01, 0x10)).Message);
                return;
            }
            fru.FruEEpromWriteByte(0xEE, 0x01, 0x10);
            // The write is expected at 0x110 with two address bytes and at 0x10 with one.
            Assert.Equal(0xEE, memory[OneAddressByte(location) ? 0x10 : 0x110]);
        }

        [Fact]
        public void ReadsGoThroughTheNewHostInterface()
        {
            FruEEprom fru = Open(EEpromSMBUSLocation.Primary_AT24C256, FruImage());
            byte[] other = Pattern();
            SimulatedHost host = new SimulatedHost();
            host.Attach(Address, new SimulatedEEprom(other, 2));
            // After the swap, reads must come from the new host's chip: Pattern holds 3 at byte 3,
            // while FruImage holds 1, so the value shows which chip answered.
            fru.HostInterface = host;
            Assert.Equal(other[3], fru.FruEEpromReadByte(3));
        }
    }
}

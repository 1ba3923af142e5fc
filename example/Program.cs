using System;
using System.Linq;
using System.Text;
using Intel.GALDETRO.Formats.Fru;
using Stubs;

// A 256-byte FRU image. Common header: byte 3 puts the Board Info Area at offset 8 (in 8-byte units).
// The area: version, length (5 x 8 bytes), language, 3 date bytes, four 8-bit ASCII fields (type/length
// byte 0xC0 | length), the 0xC1 end marker, and its checksum as the area's last byte.
byte[] memory = new byte[256];
new byte[] { 0x01, 0x00, 0x00, 0x01, 0x00, 0x00, 0x00, 0xFE }.CopyTo(memory, 0);
Encoding.Latin1.GetBytes("\u0001\u0005\u0000\u0000\u0000\u0000\u00C5Intel\u00C7Board-1\u00C8SN000001\u00C4P123\u00C1").CopyTo(memory, 8);
memory[8 + 39] = (byte)-memory.Skip(8).Take(39).Sum(b => b);

// The EEPROM on the host interface's SMBus at device address 0xA0.
SimulatedHost host = new SimulatedHost();
host.Attach(0xA0, new SimulatedEEprom(memory, 1));
FruEEprom fru = new FruEEprom(host, EEpromSMBUSLocation.EdomSmbus, 0xA0);

foreach (FruRetType field in fru.ReadBoarInfoArea())
    Console.WriteLine($"{field.FieldName}: {field.Sstring ?? BitConverter.ToString(field.ByteBuffer)}");

fru.SetBoardSerialNumber("SN424242", 8);
Console.WriteLine($"New serial number: {fru.GetBoardSerialNumber().Sstring}");
fru.Close();

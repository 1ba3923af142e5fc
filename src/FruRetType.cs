namespace Intel.GALDETRO.Formats.Fru
{
    /// <summary>
    /// Type code of a FRU field: bits 7:6 of its type/length byte
    /// </summary>
    public enum DataType
    {
        Binary = 0,
        ASCII8 = 3
    }

    /// <summary>
    /// One FRU field: its name, type, data bytes and, for 8-bit ASCII fields, its text
    /// </summary>
    public class FruRetType
    {
        public string FieldName { get; set; }
        public DataType Type { get; set; }
        public byte[] ByteBuffer { get; set; }
        public string Sstring { get; set; }

        public FruRetType()
        {
        }

        public FruRetType(string fieldName, DataType type, byte[] byteBuffer)
        {
            FieldName = fieldName;
            Type = type;
            ByteBuffer = byteBuffer;
        }
    }
}

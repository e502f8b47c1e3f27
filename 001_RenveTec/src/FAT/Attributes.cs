namespace RenveTec.FAT
{
    /// <summary>
    /// Биты атрибутов записи каталога FAT.
    /// </summary>
    public enum Attributes : byte
    {
        ATTR_READ_ONLY = 0x01,
        ATTR_HIDDEN = 0x02,
        ATTR_SYSTEM = 0x04,
        ATTR_VOLUME_ID = 0x08,
        ATTR_LONG_NAME = 0x0F,
        ATTR_DIRECTORY = 0x10,
        ATTR_ARCHIVE = 0x20
    }
}

namespace RenveTec
{
    /// <summary>
    /// Заголовок атрибута записи MFT.
    /// </summary>
    public class NTFS_AttributeInfo
    {
        /// <summary>
        /// Тип атрибута (0x10, 0x30, 0x80...).
        /// </summary>
        public uint Type { get; set; }

        /// <summary>
        /// Полная длина атрибута.
        /// </summary>
        public uint FullLength { get; set; }

        /// <summary>
        /// 1 - нерезидентный атрибут.
        /// </summary>
        public byte NonResFlag { get; set; }

        /// <summary>
        /// Длина имени атрибута.
        /// </summary>
        public byte NameLength { get; set; }

        /// <summary>
        /// Длина содержимого резидентного атрибута.
        /// </summary>
        public uint AttribyteLen { get; set; }

        /// <summary>
        /// Смещение содержимого резидентного атрибута.
        /// </summary>
        public ushort AttributeOffset { get; set; }

        /// <summary>
        /// Смещение кластерных сегментов нерезидентного атрибута.
        /// </summary>
        public ushort OffsetDataRuns { get; set; }
    }
}

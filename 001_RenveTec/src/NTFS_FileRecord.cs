namespace RenveTec
{
    /// <summary>
    /// Заголовок записи MFT (FILE).
    /// </summary>
    public class NTFS_FileRecord
    {
        /// <summary>
        /// Флаги записи: 1 - используется, 2 - каталог.
        /// </summary>
        public ushort Flags { get; set; }

        /// <summary>
        /// Занятая длина записи.
        /// </summary>
        public ushort RecLength { get; set; }

        /// <summary>
        /// Выделенная длина записи.
        /// </summary>
        public ushort AllLength { get; set; }

        /// <summary>
        /// Смещение первого атрибута.
        /// </summary>
        public ushort AttribOffset { get; set; }
    }
}

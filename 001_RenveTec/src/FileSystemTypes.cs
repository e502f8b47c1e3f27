namespace RenveTec
{
    /// <summary>
    /// Типы файловых систем, которые различает библиотека.
    /// </summary>
    public enum FileSystemTypes
    {
        Unknown,
        FAT12,
        FAT16,
        FAT32,
        ExFAT,
        NTFS
    }
}

// Stands in for Be.Windows.Forms.IByteProvider of the Be.HexEditor library (the source of bytes that the
// hex-editor control shows). Only the members that HexBox and the program use.
namespace Be.Windows.Forms
{
    /// <summary>
    /// The bytes a <see cref="HexBox"/> shows, read one at a time by position.
    /// </summary>
    public interface IByteProvider
    {
        /// <summary>
        /// Number of bytes the provider holds.
        /// </summary>
        long Length { get; }

        /// <summary>
        /// Reads the byte at the given position (0 to Length - 1).
        /// </summary>
        byte ReadByte(long index);
    }
}

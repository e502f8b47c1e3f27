/*
 * Holds one raw 32-byte directory entry used as a long-name part.
 */
namespace RenveTec.FAT
{
    public class PartLongName
    {
        public byte[] bytes = new byte[32];
    }
}

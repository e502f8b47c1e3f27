/*
 * Groups settings, a byte buffer, a start sector and a sector count.
 */
namespace RenveTec.FullScan
{
    public class FullScanPartInfo
    {
        public FSSettings Settings { get; set; }
        public byte[] Bytes { get; set; }
        public ulong StartSector { get; set; }
        public ulong SectorsCount { get; set; }
    }
}

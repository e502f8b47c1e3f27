/*
 * Holds sectors per cluster, a size, sector size and first data sector.
 */
namespace RenveTec.FullScan
{
    public class FSSettings
    {
        public ulong SectorsInCluster { get; set; }
        public ulong Size { get; set; }
        public ulong SectorSize { get; set; }
        public ulong FirstDataSector { get; set; }
    }
}

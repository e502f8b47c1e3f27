/*
 * Pairs a start sector with an integer signature code.
 */
using System;

namespace RenveTec.FullScan
{
    public class FSFileInfo
    {
        public FSFileInfo()
        {
        }

        public UInt64 StartSector { get; set; }

        public int FileSignature { get; set; }
    }
}

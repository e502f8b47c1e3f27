/*
 * Plain record of a sector, reference, signature, name and size.
 */
using System;

namespace RenveTec.FullScan
{
    public class LostFileInfo
    {
        public UInt64 SectorNumber { get; set; }

        public UInt64 FileReference { get; set; }

        public int Signature { get; set; }

        public string FileName { get; set; }

        public ulong Size { get; set; }
    }
}

/*
 * Holds a numbered sector range, a free flag and file numbers, with the list created empty.
 */
using System;
using System.Collections.Generic;

namespace RenveTec.FullScan
{
    public class BlockInfo
    {
        public BlockInfo()
        {
            Files = new List<UInt64>();
        }

        public UInt64 Number { get; set; }

        public UInt64 StartSector { get; set; }

        public UInt64 EndSector { get; set; }

        public bool IsFree { get; set; }

        public List<UInt64> Files { get; set; }
    }
}

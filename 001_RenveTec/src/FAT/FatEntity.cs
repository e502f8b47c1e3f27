/*
 * Holds the fields decoded from one FAT directory entry, including the start-cluster halves used
 * to find its data. GetDateTime unpacks the FAT 16-bit date and time words into a DateTime.
 */
using System;
using System.Reflection.Emit;

namespace RenveTec.FAT
{
    public class FatEntity
    {
        public FatEntity()
        {
            Name = string.Empty;
        }

        public override string ToString()
        {
            return Name;
        }

        public string Name { get; set; }

        public Attributes Attribute { get; set; }

        public bool IsDeleted { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime LastAccess { get; set; }

        public DateTime DateWrite { get; set; }

        public UInt16 DIR_FstClusLO { get; set; }

        public UInt16 DIR_FstClusHI { get; set; }

        public UInt32 FileSize { get; set; }

        public bool Skip { get; set; }

        /// <summary>
        /// The date word holds the year since 1980 in bits 15-9, the month in 8-5 and the day in
        /// 4-0; the time word holds the hour in 15-11, the minute in 10-5 and seconds/2 in 4-0. A
        /// zero date returns the format's first day.
        /// </summary>
        public static DateTime GetDateTime(UInt16 Date,UInt16 Time)
        {
            UInt16 bddmm = 0;
            UInt16 bddd = 0;
            UInt16 bddd1 = 0;
            UInt16 Second = 0;
            UInt16 Minute = 0;
            UInt16 Hour = 0;
            if (Date == 0)
            {
                return new DateTime(1980, 1, 1);
            }
            try
            {
                bddmm = (UInt16)((Date >> 9) + 1980);
                // Shifts are done in int, so the UInt16 cast cuts off the high bits before the
                // right shift isolates the field.
                bddd = ((UInt16)(Date << 7));
                bddd >>= 12;
                bddd1 = ((UInt16)(Date << 11));
                bddd1 >>= 11;

                Second = ((UInt16)(Time << 11));
                // Example: time 0x7BE3 gives hour 15, minute 31 and 3 * 2 = 6 seconds.
                Second = (UInt16)((Second >> 11)*2);
                Minute = ((UInt16)(Time << 5));
                Minute >>= 10;
                Hour = ((UInt16)(Time >> 11));
                // An impossible field, such as month 0 or day 0, makes the constructor throw; the
                // catch then returns default(DateTime).
                return new DateTime(bddmm, bddd, bddd1, Hour, Minute, Second);
            }
            catch (Exception)
            {
                
            }
            return new DateTime();
        }
    }
}

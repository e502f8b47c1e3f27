namespace BraviRex
{
    /// <summary>
    /// A file-type definition: its names, the extensions, the group and up to 20 signatures.
    /// KnownFileTypes keeps the list in the registry.
    /// </summary>
    public class KnownFileType
    {
        /// <summary>The type's number.</summary>
        public int ID { get; set; }

        /// <summary>The type's name.</summary>
        public string Title { get; set; }

        /// <summary>What the type is.</summary>
        public string Description { get; set; }

        /// <summary>
        /// The largest size of a file of this type, in KB, for formats that do not store their
        /// length.
        /// </summary>
        public long DefaultSize { get; set; }

        /// <summary>The name of recovered files before their number (image_1.jpg).</summary>
        public string Prefix { get; set; }

        /// <summary>The priority in the scan, 0 highest, 100 lowest.</summary>
        public int SearchOrder { get; set; }

        /// <summary>The extensions, separated by commas; the first is the default.</summary>
        public string FileExtensions { get; set; }

        /// <summary>The group the type is listed under.</summary>
        public string Group { get; set; }

        /// <summary>Signature 01.</summary>
        public string Signature01 { get; set; }

        /// <summary>Signature 02.</summary>
        public string Signature02 { get; set; }

        /// <summary>Signature 03.</summary>
        public string Signature03 { get; set; }

        /// <summary>Signature 04.</summary>
        public string Signature04 { get; set; }

        /// <summary>Signature 05.</summary>
        public string Signature05 { get; set; }

        /// <summary>Signature 06.</summary>
        public string Signature06 { get; set; }

        /// <summary>Signature 07.</summary>
        public string Signature07 { get; set; }

        /// <summary>Signature 08.</summary>
        public string Signature08 { get; set; }

        /// <summary>Signature 09.</summary>
        public string Signature09 { get; set; }

        /// <summary>Signature 10.</summary>
        public string Signature10 { get; set; }

        /// <summary>Signature 11.</summary>
        public string Signature11 { get; set; }

        /// <summary>Signature 12.</summary>
        public string Signature12 { get; set; }

        /// <summary>Signature 13.</summary>
        public string Signature13 { get; set; }

        /// <summary>Signature 14.</summary>
        public string Signature14 { get; set; }

        /// <summary>Signature 15.</summary>
        public string Signature15 { get; set; }

        /// <summary>Signature 16.</summary>
        public string Signature16 { get; set; }

        /// <summary>Signature 17.</summary>
        public string Signature17 { get; set; }

        /// <summary>Signature 18.</summary>
        public string Signature18 { get; set; }

        /// <summary>Signature 19.</summary>
        public string Signature19 { get; set; }

        /// <summary>Signature 20.</summary>
        public string Signature20 { get; set; }
    }
}

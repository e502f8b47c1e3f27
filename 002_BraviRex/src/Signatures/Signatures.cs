using System;
using System.Collections.Generic;
using System.IO;
using RenveTec.Signatures;

namespace BraviRex.Signatures
{
    /// <summary>
    /// The file signatures that the full scan looks for, as the program lists them. They are the
    /// same objects, under the same IDs, as SigHelper.FileSignatures.
    /// </summary>
    public class Signatures
    {
        /// <summary>
        /// Сигнатура файла
        /// </summary>
        public class FileSignatures : SigHelper.SignatureEntry
        {
        }

        /// <summary>
        /// Signatures keyed by ID; empty until LoadSignatures has run
        /// </summary>
        public static Dictionary<int, FileSignatures> SignaturesList = new Dictionary<int, FileSignatures>();

        /// <summary>
        /// Date of the signature file
        /// </summary>
        public static string update = "";

        /// <summary>
        /// Loads Signatures.txt from the program's folder into SigHelper and SignaturesList.
        /// </summary>
        public static void LoadSignatures()
        {
            string fileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Signatures.txt");
            SigHelper.LoadSignatures(fileName, delegate { return new FileSignatures(); });
            Dictionary<int, FileSignatures> list = new Dictionary<int, FileSignatures>();
            foreach (KeyValuePair<int, SigHelper.SignatureEntry> sig in SigHelper.FileSignatures)
            {
                list.Add(sig.Key, (FileSignatures)sig.Value);
            }
            SignaturesList = list;
            update = File.GetLastWriteTime(fileName).ToShortDateString();
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;

namespace RenveTec.Signatures
{
    /// <summary>
    /// Список сигнатур (заголовков) типов файлов и поиск их в прочитанных данных.
    /// </summary>
    public static class SigHelper
    {
        /// <summary>
        /// Сигнатура одного типа файлов.
        /// </summary>
        public class SignatureEntry
        {
            /// <summary>Номер сигнатуры (общий для библиотеки и программы).</summary>
            public int ID;

            /// <summary>Расширение в нижнем регистре с точкой, например ".jpg".</summary>
            public string extension;

            /// <summary>Название типа файлов.</summary>
            public string filetype;

            /// <summary>Искать ли эту сигнатуру при полном сканировании.</summary>
            public bool Enabled = true;

            /// <summary>Байты заголовка файла.</summary>
            public byte[] Header;
        }

        /// <summary>
        /// Загруженные сигнатуры по номеру.
        /// </summary>
        public static Dictionary<int, SignatureEntry> FileSignatures = new Dictionary<int, SignatureEntry>();

        /// <summary>
        /// Заполняет FileSignatures из файла данных: строки "номер;расширение;тип;заголовок в hex",
        /// строки с # - комментарии. Записи создаёт newEntry.
        /// </summary>
        public static void LoadSignatures(string fileName, Func<SignatureEntry> newEntry)
        {
            FileSignatures.Clear();
            foreach (string line in File.ReadAllLines(fileName))
            {
                string text = line.Trim();
                if (text.Length == 0 || text.StartsWith("#"))
                {
                    continue;
                }
                string[] parts = text.Split(';');
                SignatureEntry entry = newEntry();
                entry.ID = int.Parse(parts[0].Trim());
                entry.extension = "." + parts[1].Trim().TrimStart('.').ToLowerInvariant();
                entry.filetype = parts[2].Trim();
                string hex = parts[3].Replace(" ", "");
                entry.Header = new byte[hex.Length / 2];
                for (int i = 0; i < entry.Header.Length; i++)
                {
                    entry.Header[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                }
                FileSignatures[entry.ID] = entry;
            }
        }

        /// <summary>
        /// Номера включённых сигнатур, заголовок которых начинается в bytes с позиции offset.
        /// </summary>
        public static List<int> CheckForSignatures(byte[] bytes, uint offset)
        {
            List<int> result = new List<int>();
            foreach (SignatureEntry entry in FileSignatures.Values)
            {
                if (!entry.Enabled || entry.Header.Length == 0 || (long)offset + entry.Header.Length > bytes.Length)
                {
                    continue;
                }
                int i = 0;
                while (i < entry.Header.Length && bytes[offset + i] == entry.Header[i])
                {
                    i++;
                }
                if (i == entry.Header.Length)
                {
                    result.Add(entry.ID);
                }
            }
            return result;
        }
    }
}

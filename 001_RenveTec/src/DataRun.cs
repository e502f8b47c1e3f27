using System;

namespace RenveTec
{
    /// <summary>
    /// Кластерный сегмент файла: непрерывная цепочка кластеров.
    /// </summary>
    [Serializable]
    public class DataRun
    {
        /// <summary>
        /// Первый кластер сегмента.
        /// </summary>
        public uint StartCluster { get; set; }

        /// <summary>
        /// Количество кластеров в сегменте.
        /// </summary>
        public uint Length { get; set; }
    }
}

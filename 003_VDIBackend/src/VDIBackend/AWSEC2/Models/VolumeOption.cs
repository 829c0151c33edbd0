/*
 * Describes one volume type a guest can use: whether it can boot, and Range limits for IOPS,
 * throughput and size.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class VolumeOption
    {
        public bool BootSupported { get; init; }

        public Range Iops
        {
            get => m_Iops ?? default;
            init => m_Iops = value;
        }
        private Range? m_Iops = null;

        public Range Throughput
        {
            get => m_Throughput ?? default;
            init => m_Throughput = value;
        }
        private Range? m_Throughput = null;

        public Range VolumeSize { get; init; }

        public string VolumeType { get; init; }

        /// <summary>
        /// Iops and Throughput read as the type's default when never set. IsIops and IsThroughput
        /// tell whether a limit was given, and VolumeSize has no such check.
        /// </summary>
        public bool IsIops() => m_Iops != null;

        public bool IsThroughput() => m_Throughput != null;
    }
}

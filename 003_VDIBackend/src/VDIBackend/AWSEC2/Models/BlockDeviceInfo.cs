/*
 * Describes one block device with optional numeric settings. Iops, Throughput and VolumeSize store
 * any value of zero or less as unset and read an unset value back as 0. The Is methods tell an
 * unset value apart from a set one.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class BlockDeviceInfo
    {
        public string DeviceName { get; init; }

        public int Iops 
        {
            get => m_Iops ?? default;
            // Example: setting Iops = -5 stores null, so Iops reads 0 and IsIops() returns false.
            init => m_Iops = value <= 0 ? null : value;
        }
        private int? m_Iops = null;

        public int Throughput
        {
            get => m_Throughput ?? default;
            init => m_Throughput = value <= 0 ? null : value;
        }
        private int? m_Throughput = null;

        public int VolumeSize
        {
            get => m_VolumeSize ?? default;
            init => m_VolumeSize = value <= 0 ? null : value;
        }
        private int? m_VolumeSize = null;

        public string VolumeType { get; init; }

        public bool IsIops() => m_Iops != null;

        public bool IsThroughput() => m_Throughput != null;

        public bool IsVolumeSize() => m_VolumeSize != null;
    }
}

/*
 * Writes an EC2 guest's details and the backend's available choices as nested XML elements, using
 * the base serializer's BeginElement, SaveValue and EndElement. SerializeBody writes ExtraInfo
 * first, with the instance type and block devices, and then Options, with the maximum boot volume
 * size, instance types and volume types. Every BeginElement is paired with an EndElement in the
 * same method, so the nesting stays balanced. List entries become elements named by index: block
 * devices use plain indexes, and the two option lists pad their indexes with zeros to the digit
 * count of the list length. Optional values are written only when their Is check passes, so
 * readers must treat a missing element as absent.
 */
using VDIInteropServer.Middleware.Adapters.Converters;
using VDIInteropServer.Middleware.Adapters.Generic;

namespace VDIInteropServer.Middleware.Adapters.AWSEC2
{

    using BlockDeviceInfo = VDIBackend.AWSEC2.Models.BlockDeviceInfo;
    using InstanceTypeOption = VDIBackend.AWSEC2.Models.InstanceTypeOption;
    using GuestExtraInfo = VDIBackend.AWSEC2.Models.GuestExtraInfo;
    using GuestOptions = VDIBackend.AWSEC2.Models.GuestOptions;
    using VolumeOption = VDIBackend.AWSEC2.Models.VolumeOption;
    
    internal class GuestExtraInfoSerializer : Serializer
    {
    
        /// <summary>
        /// Both objects are set once in the constructor and read only while SerializeBody runs.
        /// </summary>
        private readonly GuestExtraInfo m_GuestExtraInfo;
        private readonly GuestOptions m_GuestOptions;

        internal GuestExtraInfoSerializer(GuestExtraInfo guestExtraInfo, GuestOptions guestOptions)
        {
            m_GuestExtraInfo = guestExtraInfo;
            m_GuestOptions = guestOptions;
        }


        /// <summary>
        /// The two sections are written one after the other as siblings, with ExtraInfo always
        /// before Options.
        /// </summary>
        protected override void SerializeBody()
        {
            SerializeExtraInfo();
            SerializeOptions();
        }


        /// <summary>
        /// The device name and volume type are always written. Size, IOPS and throughput appear
        /// only when their Is checks report a value.
        /// </summary>
        private void SerializeBlockDevice(BlockDeviceInfo blockDevice)
        {
            SaveValue(ID_DEVICE_NAME, blockDevice.DeviceName);
            SaveValue(ID_VOLUME_TYPE, blockDevice.VolumeType);
            if (blockDevice.IsVolumeSize())
            {
                SaveValue(ID_VOLUME_SIZE, blockDevice.VolumeSize);
            }
            if (blockDevice.IsIops())
            {
                SaveValue(ID_IOPS, blockDevice.Iops);
            }
            if (blockDevice.IsThroughput())
            {
                SaveValue(ID_THROUGHPUT, blockDevice.Throughput);
            }
        }


        private const string ID_DEVICE_NAME = "DeviceName";
        private const string ID_IOPS = "Iops";
        private const string ID_THROUGHPUT = "Throughput";
        private const string ID_VOLUME_SIZE = "VolumeSize";
        private const string ID_VOLUME_TYPE = "VolumeType";


        private const string ID_BLOCK_DEVICE = "BlockDevice";
        private const string ID_BLOCK_DEVICES = "BlockDevices";


        private void SerializeBlockDevices()
        {
            BeginElement(ID_BLOCK_DEVICES);
            for (int blockDeviceIndex = 0; blockDeviceIndex < m_GuestExtraInfo.BlockDevices.Count; blockDeviceIndex++)
            {
                BlockDeviceInfo currentBlockDevice = m_GuestExtraInfo.BlockDevices[blockDeviceIndex];
                // The index is not padded, so with 11 devices the names run from BlockDevice_0 to
                // BlockDevice_10, and sorting them as text does not match their numeric order.
                BeginElement($"{ID_BLOCK_DEVICE}_{blockDeviceIndex}");
                SerializeBlockDevice(currentBlockDevice);
                EndElement();
            }
            EndElement();
        }


        private const string ID_EXTRA_INFO = "ExtraInfo";
        private const string ID_INSTANCE_TYPE = "InstanceType";


        private void SerializeExtraInfo()
        {
            BeginElement(ID_EXTRA_INFO);
            SaveValue(ID_INSTANCE_TYPE, m_GuestExtraInfo.InstanceType);
            SerializeBlockDevices();
            EndElement();
        }
        
        
        private const string ID_INSTANCE_TYPE_OPTION = "InstanceTypeOption";
        private const string ID_INSTANCE_TYPE_OPTIONS = "InstanceTypeOptions";
        private const string ID_ID = "ID";
        private const string ID_MEMORY_MIB = "MemoryMiB";
        private const string ID_NETWORK_PERFORMANCE = "NetworkPerformance";


        private void SerializeInstanceTypeOption(InstanceTypeOption instanceTypeOption)
        {
            SaveValue(ID_ID, instanceTypeOption.ID);
            SaveValue(ID_MEMORY_MIB, instanceTypeOption.MemoryMiB);
            SaveValue(ID_NETWORK_PERFORMANCE, instanceTypeOption.NetworkPerformance);
            SaveValue(ID_V_CPU_COUNT, instanceTypeOption.VCpuCount);
        }


        private void SerializeInstanceTypeOptions()
        {
            BeginElement(ID_INSTANCE_TYPE_OPTIONS);
            int instanceTypeOptionIndex = 0;
            // The format is as many zeros as the count has digits. A count of 12 gives "00", so
            // the names run from InstanceTypeOption_00 to InstanceTypeOption_11; a count of 0
            // gives "0" and the loop writes nothing.
            string instanceTypeOptionIndexFormat = $"{new string('0', m_GuestOptions.InstanceTypeOptions.Count.ToString().Length)}";
            foreach (InstanceTypeOption instanceTypeOption in m_GuestOptions.InstanceTypeOptions)
            {
                BeginElement($"{ID_INSTANCE_TYPE_OPTION}_{instanceTypeOptionIndex.ToString(instanceTypeOptionIndexFormat)}");
                SerializeInstanceTypeOption(instanceTypeOption);
                EndElement();
                instanceTypeOptionIndex++;
            }
            EndElement();
        }


        private const string ID_OPTIONS = "Options";
        private const string ID_MAX_BOOT_VOLUME_SIZE = "MaxBootVolumeSize";
        
        
        private void SerializeOptions()
        {
            BeginElement(ID_OPTIONS);
            // The maximum boot volume size is written before the two lists, as a direct child of
            // Options.
            SaveValue(ID_MAX_BOOT_VOLUME_SIZE, m_GuestOptions.MaxBootVolumeSize);
            SerializeInstanceTypeOptions();
            SerializeVolumeOptions();
            EndElement();
        }


        private const string ID_V_CPU_COUNT = "VCpuCount";
        private const string ID_BOOT_SUPPORTED = "BootSupported";
        private const string ID_IOPS_MAX = "IopsMax";
        private const string ID_IOPS_MIN = "IopsMin";
        private const string ID_THROUGHPUT_MAX = "ThroughputMax";
        private const string ID_THROUGHPUT_MIN = "ThroughputMin";


        private void SerializeVolumeOption(VolumeOption volumeOption)
        {
            SaveValue(ID_BOOT_SUPPORTED, volumeOption.BootSupported);
            SaveValue(ID_VOLUME_TYPE, volumeOption.VolumeType);
            // The size range is written as two values, its Start as the minimum and its End as the
            // maximum.
            SaveValue(ID_VOLUME_SIZE_MIN, volumeOption.VolumeSize.Start.Value);
            SaveValue(ID_VOLUME_SIZE_MAX, volumeOption.VolumeSize.End.Value);
            // The IOPS and throughput limits are written as min/max pairs, and only when that
            // volume type reports them.
            if (volumeOption.IsIops())
            {
                SaveValue(ID_IOPS_MIN, volumeOption.Iops.Start.Value);
                SaveValue(ID_IOPS_MAX, volumeOption.Iops.End.Value);
            }
            if (volumeOption.IsThroughput())
            {
                SaveValue(ID_THROUGHPUT_MIN, volumeOption.Throughput.Start.Value);
                SaveValue(ID_THROUGHPUT_MAX, volumeOption.Throughput.End.Value);
            }
        }
        
        
        private const string ID_VOLUME_SIZE_MAX = "VolumeSizeMax";
        private const string ID_VOLUME_SIZE_MIN = "VolumeSizeMin";
        private const string ID_VOLUME_OPTION = "VolumeOption";
        private const string ID_VOLUME_OPTIONS = "VolumeOptions";


        private void SerializeVolumeOptions()
        {
            BeginElement(ID_VOLUME_OPTIONS);
            int volumeOptionIndex = 0;
            // This uses the same padding rule as the instance types; for example, 10 volume
            // options give the format "00" and indexes 00 to 09.
            string volumeOptionIndexFormat = $"{new string('0', m_GuestOptions.VolumeOptions.Count.ToString().Length)}";
            foreach (VolumeOption volumeOption in m_GuestOptions.VolumeOptions)
            {
                BeginElement($"{ID_VOLUME_OPTION}_{volumeOptionIndex.ToString(volumeOptionIndexFormat)}");
                SerializeVolumeOption(volumeOption);
                EndElement();
                volumeOptionIndex++;
            }
            EndElement();
        }
    }
}

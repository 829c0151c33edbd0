/*
 * Parses an XML string whose root element is RootXML into a CloneInfo holding a subnet ID, block
 * devices keyed by device name, and an instance type. The constructor parses the text once and
 * keeps the root node; Deserialize then reads each part from that node. Required values throw
 * InteropException when absent or empty, and optional ones fall back to empty or zero.
 */
using System.Collections.Generic;
using System.Xml;

namespace VDIInteropServer.Middleware.Adapters.AWSEC2
{
  using Converters;
  using VDIBackend.AWSEC2.Models;

  internal class CloneExtraInfoDeserializer : IDeserializer<CloneInfo>
  {
    private readonly XmlNode m_RootXML;

    internal CloneExtraInfoDeserializer(string cloneExtraInfo)
    {
      XmlDocument document = new XmlDocument();
      document.LoadXml(cloneExtraInfo);
      // SelectSingleNode returns null when the document root is not named RootXML, so m_RootXML is
      // null in that case.
      m_RootXML = document.SelectSingleNode("/RootXML");
    }

    /// <summary>
    /// The object initializer runs in written order, so subnet, then block devices, then instance
    /// type are read, and a bad block device is reported before a missing instance type.
    /// </summary>
    CloneInfo IDeserializer<CloneInfo>.Deserialize() => new CloneInfo { SubnetID = DeserializeSubnetID(), BlockDevices = DeserializeBlockDevices(), InstanceType=DeserializeInstanceType() };

    private IDictionary<string, BlockDeviceInfo> DeserializeBlockDevices()
    {
      XmlNodeList blockDevicesXML = null;
      var blockDevices = new Dictionary<string, BlockDeviceInfo>();
      // A missing BlockDevices element yields an empty dictionary rather than an error.
      if (m_RootXML.LoadValue("BlockDevices",ref blockDevicesXML))
      {
        foreach (XmlNode blockDevice in blockDevicesXML)
        {
          // Dictionary.Add throws ArgumentException if two devices share a DeviceName, so device
          // names must be unique.
          var blockDeviceInfo = DeserializeBlockDevice(blockDevice);
          if(blockDeviceInfo!= null)
            blockDevices.Add(blockDeviceInfo.DeviceName, blockDeviceInfo);
        }
      }
      return blockDevices;
    }

    private string DeserializeInstanceType()
    {
      string instanceType = "";
      // Instance type is required: both an absent element and an empty string throw.
      if(!m_RootXML.LoadValue("InstanceType",ref instanceType) || instanceType.Length == 0)
        throw new InteropException("Invalid clone instance type");
      return instanceType;
    }

    private string DeserializeSubnetID()
    {
      string subnetID = "";
      // Subnet is optional, and an absent element leaves the empty string.
      m_RootXML.LoadValue("SubnetID", ref subnetID);
      return subnetID;
    }

    /// <summary>
    /// DeviceName, VolumeType and a nonzero VolumeSize are required, and their errors name the
    /// device when they can. IOPS and Throughput default to 0 when absent.
    /// </summary>
    private static BlockDeviceInfo DeserializeBlockDevice(XmlNode blockDeviceNode)
    {
      string deviceName = "";
      if(!blockDeviceNode.LoadValue("DeviceName", ref deviceName) || deviceName.Length == 0)
        throw new InteropException("Invalid block device name");
      string volumeType = "";
      if (!blockDeviceNode.LoadValue("VolumeType", ref volumeType) || volumeType.Length == 0)
        throw new InteropException($"Invalid block device \"{deviceName}\" volume type");
      int volumeSize = 0;
      if (!blockDeviceNode.LoadValue("VolumeSize", ref volumeSize) || volumeSize == 0)
        throw new InteropException($"Invalid block device \"{deviceName}\" volume size");
      int iops = 0;
      blockDeviceNode.LoadValue("IOPS", ref iops);
      int throughput = 0;
      blockDeviceNode.LoadValue("Throughput", ref throughput);
      return new BlockDeviceInfo { DeviceName = deviceName, VolumeType = volumeType, VolumeSize = volumeSize, Iops = iops, Throughput = throughput };
    }
  }
}

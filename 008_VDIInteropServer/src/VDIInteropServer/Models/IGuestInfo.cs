using System.Runtime.InteropServices;

namespace VDIInteropServer.Models
{
    /// <summary>
    /// The GUID is the identity COM clients use for this interface; changing it breaks clients
    /// built against the old value.
    /// </summary>
    [Guid("8BC4CBF4-137F-48B6-BEDA-FB3EB1E73C37")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IGuestInfo
    {
        /// <summary>
        /// This is an IUnknown-only interface, so member order sets the vtable slots. Reordering or
        /// inserting members breaks existing callers.
        /// </summary>
        string ID { get; }                  // Vendor id value
        uint Mode { get; }                  // enum: NA, Dedicated, Shared
        string Name { get; }                // Name value
        byte[,] MACArray { get; }           // Planned as VARIANT SAFEARRAY but now unsupported 2D array on COM interop..?
        uint[] IPArray { get; }             // uint arrays of IPv4 in network byte order
        uint State { get; }                 // enum: Unknown, Running, Stopped, Suspended, Terminated
        string AvailabilityZone { get; }    // AZ name or ID the guest is belong to
    }

    [Guid("D445A949-9AAB-4A16-B67F-47ED38DE584D")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVDILocation
    {
        string ID { get; }                  // Location/Region Id
        string Name { get; }                // Location/Region Name
    }

    [Guid("47F02681-5806-4E86-9593-97F54ED43231")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVDISubnet
    {
        string ID { get; }                  // Subnet Id
        string Name { get; }                // Subnet Name
        string AvailabilityZone { get; }    // AZ name or ID the subnet is belong to
        string IPv4CidrBlock { get; }       // IPv4 CIDR Notated IPAddress/Mask length like 192.168.0.0/24
    }

    [Guid("0FB76248-6762-4ED0-9A73-359F56E5EA33")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVpcInfo
    {
        string ID { get; }
        string Name { get; }
    }
}

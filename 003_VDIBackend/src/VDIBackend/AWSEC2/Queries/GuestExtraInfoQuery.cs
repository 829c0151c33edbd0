/*
 * Reports EC2 guest configuration for callers that choose or inspect guest hardware.
 * SelectSpecific reads the launch template data EC2 builds from one instance and reduces it to the
 * instance type and the EBS block devices. SelectOptions combines a live, fully paged list of
 * instance types with a fixed boot volume size limit and a fixed table of volume types. Every
 * query uses the EC2 client and cancellation token given at construction, and no other state is
 * kept between calls.
 */
using VDIBackend.AWSEC2.Models;
using VDIBackend.Queries;

namespace VDIBackend.AWSEC2.Queries;

/// <summary>
/// Implements IGuestExtraInfoQuery.
/// </summary>
internal class GuestExtraInfoQuery : IGuestExtraInfoQuery<GuestExtraInfo, GuestOptions>
{
    private readonly Amazon.EC2.IAmazonEC2 m_EC2Facade;
    /// <summary>
    /// Passed to every EC2 call, so once it is cancelled every later query on this instance is
    /// cancelled too.
    /// </summary>
    private readonly CancellationToken m_CancellationToken;

    /// <summary>
    /// Creates a new instance of GuestExtraInfoQuery with the specified parameters.
    /// </summary>
    /// <param name="ec2Facade">The EC2 API interface.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    internal GuestExtraInfoQuery(Amazon.EC2.IAmazonEC2 ec2Facade, CancellationToken cancellationToken)
    {
        m_EC2Facade = ec2Facade;
        m_CancellationToken = cancellationToken;
    }

    /// <summary>
    /// Only the instance type list is fetched from EC2 on each call. The boot volume limit and the
    /// volume type table are the static values at the end of the class.
    /// </summary>
    async Task<GuestOptions> IGuestExtraInfoQuery<GuestExtraInfo, GuestOptions>.SelectOptions()
    {
        var options = new GuestOptions()
        {
            MaxBootVolumeSize = m_MaxBootVolumeSize,
            InstanceTypeOptions = await SelectInstanceTypeOptions(),
            VolumeOptions = m_VolumeOptions
        };
        return options;
    }

    async Task<GuestExtraInfo> IGuestExtraInfoQuery<GuestExtraInfo, GuestOptions>.SelectSpecific(string id)
    {
        var request = new Amazon.EC2.Model.GetLaunchTemplateDataRequest()
        {
            InstanceId = id
        };
        // GetLaunchTemplateData takes an instance ID, not a launch template ID, and returns that
        // instance's settings in launch template form.
        var response = await m_EC2Facade.GetLaunchTemplateDataAsync(request, m_CancellationToken);
        var launchTemplateData = response.LaunchTemplateData;
        // ParseBlockDevices drops mappings without EBS settings, so the result can list fewer
        // devices than the instance has.
        var guestExtraInfo = new GuestExtraInfo()
        {
            BlockDevices = ParseBlockDevices(launchTemplateData.BlockDeviceMappings),
            InstanceType = launchTemplateData.InstanceType
        };
        return guestExtraInfo;
    }

    internal async Task<IReadOnlyList<InstanceTypeOption>> SelectInstanceTypeOptions()
    {
        var request = new Amazon.EC2.Model.DescribeInstanceTypesRequest();
        // The paginator follows EC2's next-page tokens itself, so the loop sees every instance
        // type in every page.
        var paginator = m_EC2Facade.Paginators.DescribeInstanceTypes(request);
        var options = new List<InstanceTypeOption>();
        await foreach (var response in paginator.Responses.WithCancellation(m_CancellationToken))
        {
            foreach (var instanceType in response.InstanceTypes)
            {
                // A missing vCPU or memory count becomes 0, so the type is still listed, for
                // example with MemoryMiB 0.
                var option = new InstanceTypeOption()
                {
                    ID = instanceType.InstanceType,
                    VCpuCount = instanceType.VCpuInfo.DefaultVCpus ?? 0,
                    MemoryMiB = instanceType.MemoryInfo.SizeInMiB ?? 0,
                    NetworkPerformance = instanceType.NetworkInfo.NetworkPerformance
                };
                options.Add(option);
            }
        }
        // Sorting by ID makes the returned order independent of the order in which EC2 returns
        // pages.
        options.Sort((x, y) => x.ID.CompareTo(y.ID));
        return options;
    }

    internal static IReadOnlyList<BlockDeviceInfo> ParseBlockDevices(IReadOnlyCollection<Amazon.EC2.Model.LaunchTemplateBlockDeviceMapping>? devices)
    {
        var blockDeviceInfos = new List<BlockDeviceInfo>();
        // Null input gives an empty list rather than null, so callers can always enumerate the
        // result.
        if (devices == null)
        {
            return blockDeviceInfos;
        }
        foreach (var device in devices)
        {
            // Only EBS mappings carry volume type, size, IOPS and throughput, so mappings without
            // Ebs are skipped.
            if (device.Ebs == null)
            {
                continue;
            }
            // Unset numbers default to 0. For example, a gp2 mapping with size 8 and no IOPS or
            // throughput becomes VolumeSize 8, Iops 0 and Throughput 0.
            var blockDeviceInfo = new BlockDeviceInfo()
            {
                DeviceName = device.DeviceName,
                VolumeType = device.Ebs.VolumeType,
                VolumeSize = device.Ebs.VolumeSize ?? 0,
                Iops = device.Ebs.Iops ?? 0,
                Throughput = device.Ebs.Throughput ?? 0
            };
            blockDeviceInfos.Add(blockDeviceInfo);
        }
        return blockDeviceInfos;
    }

    private const int m_MaxBootVolumeSize = 2047;
    /// <summary>
    /// A static volume type table returned by SelectOptions. Each entry pairs a type name with
    /// Range values for size and, where given, IOPS and throughput. Entries without Iops or
    /// Throughput leave those properties unset.
    /// </summary>
    private static readonly IReadOnlyList<VolumeOption> m_VolumeOptions =
    [
        new VolumeOption()
        {
            BootSupported = true,
            VolumeType = "gp2",
            VolumeSize = 1..16384
        },
        new VolumeOption()
        {
            BootSupported = true,
            VolumeType = "gp3",
            VolumeSize = 1..16384,
            Iops = 3000..16000,
            Throughput = 125..1000
        },
        new VolumeOption()
        {
            BootSupported = true,
            VolumeType = "io1",
            VolumeSize = 4..16384,
            Iops = 100..64000
        },
        new VolumeOption()
        {
            BootSupported = true,
            VolumeType = "io2",
            VolumeSize = 4..65536,
            Iops = 100..64000
        },
        new VolumeOption()
        {
            BootSupported = true,
            VolumeType = "standard",
            VolumeSize = 1..1024
        },
        new VolumeOption()
        {
            BootSupported = false,
            VolumeType = "sc1",
            VolumeSize = 125..16384
        },
        new VolumeOption()
        {
            BootSupported = false,
            VolumeType = "st1",
            VolumeSize = 125..16384
        }
    ];
}

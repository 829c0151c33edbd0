/*
 * One selectable instance type: its ID, memory in MiB, network performance and vCPU count.
 */
namespace VDIBackend.AWSEC2.Models;

public class InstanceTypeOption
{
    public string ID { get; init; }

    public long MemoryMiB { get; init; }

    public string NetworkPerformance { get; init; }

    public int VCpuCount { get; init; }
}

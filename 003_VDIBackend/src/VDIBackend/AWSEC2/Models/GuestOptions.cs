/*
 * Choices offered for a guest: the largest boot volume size, plus the available instance types and
 * volume options.
 */
namespace VDIBackend.AWSEC2.Models
{
    public class GuestOptions
    {
        public int MaxBootVolumeSize { get; init; }

        public IReadOnlyCollection<InstanceTypeOption> InstanceTypeOptions { get; init; }

        public IReadOnlyCollection<VolumeOption> VolumeOptions { get; init; }

    }
}

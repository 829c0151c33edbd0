/*
 * Rebuilds an image's block device mappings for a launch, keeping only entries that carry EBS
 * settings and copying each one into a fresh mapping. Per-device overrides, keyed by device name,
 * replace IOPS, throughput, size and volume type. Devices without an override keep their original
 * values. Optional numeric and boolean values are copied only when the SDK reports them set, so
 * unset values are not sent as defaults.
 */
using Amazon.EC2.Model;
using Amazon.Util;
using System.Collections.Generic;

namespace VDIBackend.AWSEC2.TemplateControls
{
    internal static class BlockDeviceExtensions
    {
        internal static List<BlockDeviceMapping> Customize(
            this IReadOnlyCollection<BlockDeviceMapping> input,
            IDictionary<string, Models.BlockDeviceInfo> blockDevices)
        {
            var result = new List<BlockDeviceMapping>();

            // Entries with a null Ebs are dropped here and never appear in the result.
            foreach (var bdm in input.FilterEbs())
            {
                var output = new BlockDeviceMapping();
                result.Add(output);

                output.DeviceName = bdm.DeviceName;
                output.NoDevice = bdm.NoDevice;
                output.VirtualName = bdm.VirtualName;
                output.Ebs = new EbsBlockDevice();

                // Encryption and KMS key fields come from the source mapping whether or not an
                // override exists.
                if (AWSSDKUtils.IsPropertySet(bdm.Ebs, "DeleteOnTermination"))
                    output.Ebs.DeleteOnTermination = bdm.Ebs.DeleteOnTermination;

                if (AWSSDKUtils.IsPropertySet(bdm.Ebs, "Encrypted"))
                    output.Ebs.Encrypted = bdm.Ebs.Encrypted;

                output.Ebs.KmsKeyId = bdm.Ebs.KmsKeyId;
                output.Ebs.SnapshotId = bdm.Ebs.SnapshotId;

                // An override's IOPS, throughput and size apply only when its own Is checks pass.
                // VolumeType is always taken from the override, even when that leaves it null.
                if (blockDevices.ContainsKey(bdm.DeviceName))
                {
                    var blockDeviceInfo = blockDevices[bdm.DeviceName];

                    if (blockDeviceInfo.IsIops())
                        output.Ebs.Iops = blockDeviceInfo.Iops;

                    if (blockDeviceInfo.IsThroughput())
                        output.Ebs.Throughput = blockDeviceInfo.Throughput;

                    if (blockDeviceInfo.IsVolumeSize())
                        output.Ebs.VolumeSize = blockDeviceInfo.VolumeSize;

                    output.Ebs.VolumeType = blockDeviceInfo.VolumeType;
                }
                else
                {
                    // preserve the old value.

                    if (AWSSDKUtils.IsPropertySet(bdm.Ebs, "Iops"))
                        output.Ebs.Iops = bdm.Ebs.Iops;

                    if (AWSSDKUtils.IsPropertySet(bdm.Ebs, "Throughput"))
                        output.Ebs.Throughput = bdm.Ebs.Throughput;

                    if (AWSSDKUtils.IsPropertySet(bdm.Ebs, "VolumeSize"))
                        output.Ebs.VolumeSize = bdm.Ebs.VolumeSize;

                    output.Ebs.VolumeType = bdm.Ebs.VolumeType;
                }
            }

            return result;
        }

        /// <summary>
        /// Lazily yields mappings whose Ebs is not null, in input order.
        /// </summary>
        internal static IEnumerable<Amazon.EC2.Model.BlockDeviceMapping> FilterEbs(
            this IReadOnlyCollection<Amazon.EC2.Model.BlockDeviceMapping> input)
        {
            foreach (var bdm in input)
            {
                if (bdm.Ebs != null)
                {
                    yield return bdm;
                }
            }
        }
    }
}

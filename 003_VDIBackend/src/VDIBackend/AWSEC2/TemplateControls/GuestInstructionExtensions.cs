/*
 * Turns launch template data into a RunInstancesRequest for exactly one instance. The public
 * extension method wraps its arguments in a private LaunchTemplate, whose single build method
 * copies template fields onto the request and clones lists so the request shares none with the
 * source data. The image ID is not read from the template's image field but from a tag on the
 * instance tag specification whose key is the template tag name. That same tag key is stripped
 * from every copied tag specification. A non-empty subnet ID overrides the subnet of each network
 * interface.
 */
using Amazon.EC2.Model;
using Amazon.Util;
using System.Collections.Generic;

namespace VDIBackend.AWSEC2.TemplateControls
{
    internal static class LaunchTemplateExtensions
    {
        /// <summary>
        /// Throws TemplateException when the image tag is missing or empty. templateTagName names
        /// both the tag holding the image ID and the tag removed from the request's tags.
        /// </summary>
        internal static RunInstancesRequest CreateRunInstanceRequest(
            this ResponseLaunchTemplateData launchTemplateData,
            string templateID,
            string templateTagName,
            string subnetID)
        {
            var launchTemplate = new LaunchTemplate(
                launchTemplateData, templateID, templateTagName, subnetID);
            return launchTemplate.CreateRunInstanceRequest();
        }

        /// <summary>
        /// Holds the four inputs read-only so the build method and its image lookup helpers read
        /// the same values.
        /// </summary>
        private class LaunchTemplate
        {
            private readonly ResponseLaunchTemplateData m_LaunchTemplateData;
            private readonly string m_TemplateID;
            private readonly string m_TemplateTagName;
            private readonly string m_SubnetID;

            /// <summary>
            /// Stores references only; the template data itself is not copied here.
            /// </summary>
            internal LaunchTemplate(ResponseLaunchTemplateData launchTemplateData, string templateID, string templateTagName, string subnetID)
            {
                m_LaunchTemplateData = launchTemplateData;
                m_TemplateID = templateID;
                m_TemplateTagName = templateTagName;
                m_SubnetID = subnetID;
            }

            internal RunInstancesRequest CreateRunInstanceRequest()
            {
                var instruction = m_LaunchTemplateData;

                // MinCount and MaxCount of 1 ask for one instance per request.
                var request = new RunInstancesRequest
                {
                    MinCount = 1,
                    MaxCount = 1,
                    
                    KernelId = instruction.KernelId
                };

                // Booleans and numbers throughout are copied only when IsPropertySet reports them
                // set, so an unset template value leaves the request property unset rather than
                // false or zero.
                if (AWSSDKUtils.IsPropertySet(instruction, "EbsOptimized"))
                    request.EbsOptimized = instruction.EbsOptimized;

                // GetImageID can throw here, before any later field is copied, so a template
                // without a usable image tag never yields a request.
                request.ImageId = GetImageID();
                request.InstanceType = instruction.InstanceType;
                request.KeyName = instruction.KeyName;
                request.RamdiskId = instruction.RamDiskId;

                if (AWSSDKUtils.IsPropertySet(instruction, "DisableApiTermination"))
                    request.DisableApiTermination = instruction.DisableApiTermination;

                request.InstanceInitiatedShutdownBehavior = instruction.InstanceInitiatedShutdownBehavior;
                request.UserData = instruction.UserData;

                // Null or empty group lists leave the request property untouched; non-empty ones
                // are copied into new lists.
                if (instruction.SecurityGroupIds != null && instruction.SecurityGroupIds.Count > 0)
                {
                    request.SecurityGroupIds = new List<string>(instruction.SecurityGroupIds);
                }

                if (instruction.SecurityGroups != null && instruction.SecurityGroups.Count > 0)
                {
                    request.SecurityGroups = new List<string>(instruction.SecurityGroups);
                }

                // Only Name and Arn of the instance profile are carried over.
                if (instruction.IamInstanceProfile != null)
                {
                    request.IamInstanceProfile = new IamInstanceProfileSpecification
                    {
                        Name = instruction.IamInstanceProfile.Name,
                        Arn = instruction.IamInstanceProfile.Arn
                    };
                }

                // Each template interface becomes one specification, in the same order.
                // Description and interface ID are copied directly, while optional flags and
                // counts are copied only when set.
                if (instruction.NetworkInterfaces != null && instruction.NetworkInterfaces.Count > 0)
                {
                    request.NetworkInterfaces = new List<Amazon.EC2.Model.InstanceNetworkInterfaceSpecification>();

                    foreach (var networkInterface in instruction.NetworkInterfaces)
                    {
                        var networkInterfaceSpecification = new Amazon.EC2.Model.InstanceNetworkInterfaceSpecification();

                        if (AWSSDKUtils.IsPropertySet(networkInterface, "DeleteOnTermination"))
                            networkInterfaceSpecification.DeleteOnTermination = networkInterface.DeleteOnTermination;

                        if (AWSSDKUtils.IsPropertySet(networkInterface, "AssociatePublicIpAddress"))
                            networkInterfaceSpecification.AssociatePublicIpAddress = networkInterface.AssociatePublicIpAddress;

                        networkInterfaceSpecification.Description = networkInterface.Description;

                        if (AWSSDKUtils.IsPropertySet(networkInterface, "DeviceIndex"))
                            networkInterfaceSpecification.DeviceIndex = networkInterface.DeviceIndex;

                        if (AWSSDKUtils.IsPropertySet(networkInterface, "Ipv6AddressCount"))
                            networkInterfaceSpecification.Ipv6AddressCount = networkInterface.Ipv6AddressCount;

                        networkInterfaceSpecification.NetworkInterfaceId = networkInterface.NetworkInterfaceId;

                        // Example: with m_SubnetID "subnet-a", every interface gets "subnet-a";
                        // with null or "", each interface keeps its own template subnet.
                        networkInterfaceSpecification.SubnetId = string.IsNullOrEmpty(m_SubnetID)
                            ? networkInterface.SubnetId
                            : m_SubnetID;

                        if (networkInterface.Groups != null
                            && networkInterface.Groups.Count > 0)
                        {
                            networkInterfaceSpecification.Groups = new List<string>(networkInterface.Groups);
                        }

                        request.NetworkInterfaces.Add(networkInterfaceSpecification);
                    }
                }

                // Monitoring is a plain bool on the request, set from Enabled only when the
                // template states it.
                if (instruction.Monitoring != null)
                {
                    if (AWSSDKUtils.IsPropertySet(instruction.Monitoring, "Enabled"))
                        request.Monitoring = instruction.Monitoring.Enabled;
                }

                if (instruction.Placement != null)
                {
                    request.Placement = new Placement
                    {
                        Affinity = instruction.Placement.Affinity,
                        GroupName = instruction.Placement.GroupName,
                        HostId = instruction.Placement.HostId,
                        SpreadDomain = instruction.Placement.SpreadDomain,
                        Tenancy = instruction.Placement.Tenancy
                    };
                }

                // Every tag specification is copied with its resource type, but any tag whose key
                // equals the template tag name is skipped. Example: tags Name=desk and <template
                // tag name>=img-1 give a specification with only Name=desk. A specification whose
                // tags are all skipped is still added, with an empty tag list.
                if (instruction.TagSpecifications != null && instruction.TagSpecifications.Count > 0)
                {
                    request.TagSpecifications = new List<TagSpecification>();
                    foreach (var templateTag in instruction.TagSpecifications)
                    {
                        var tagSpecification = new TagSpecification
                        {
                            ResourceType = templateTag.ResourceType,
                            Tags = new List<Tag>()
                        };

                        foreach (var tag in templateTag.Tags)
                        {
                            if (tag.Key != m_TemplateTagName)
                            {
                                tagSpecification.Tags.Add(
                                    new Tag
                                    {
                                        Key = tag.Key,
                                        Value = tag.Value
                                    }
                                );
                            }
                        }

                        request.TagSpecifications.Add(tagSpecification);
                    }
                }

                // Only the Type of each elastic GPU specification is copied.
                if (instruction.ElasticGpuSpecifications != null && instruction.ElasticGpuSpecifications.Count > 0)
                {
                    request.ElasticGpuSpecification = new List<Amazon.EC2.Model.ElasticGpuSpecification>();
                    foreach (var gpuSpecification in instruction.ElasticGpuSpecifications)
                    {
                        request.ElasticGpuSpecification.Add(
                            new Amazon.EC2.Model.ElasticGpuSpecification
                            {
                                Type = gpuSpecification.Type
                            }
                        );
                    }
                }

                // MarketType is copied whenever market options exist. SpotOptions is attached only
                // when the template has spot options.
                if (instruction.InstanceMarketOptions != null)
                {
                    request.InstanceMarketOptions = new InstanceMarketOptionsRequest();
                    request.InstanceMarketOptions.MarketType = instruction.InstanceMarketOptions.MarketType;

                    var spotMarketOptions = new SpotMarketOptions();
                    var awsSpotMarketOptions = instruction.InstanceMarketOptions.SpotOptions;
                    if (awsSpotMarketOptions != null)
                    {
                        request.InstanceMarketOptions.SpotOptions = spotMarketOptions;

                        if (AWSSDKUtils.IsPropertySet(awsSpotMarketOptions, "BlockDurationMinutes"))
                            spotMarketOptions.BlockDurationMinutes = awsSpotMarketOptions.BlockDurationMinutes;

                        spotMarketOptions.InstanceInterruptionBehavior = awsSpotMarketOptions.InstanceInterruptionBehavior;
                        spotMarketOptions.MaxPrice = awsSpotMarketOptions.MaxPrice;
                        spotMarketOptions.SpotInstanceType = awsSpotMarketOptions.SpotInstanceType;

                        if (AWSSDKUtils.IsPropertySet(awsSpotMarketOptions, "ValidUntil"))
                            spotMarketOptions.ValidUntil = awsSpotMarketOptions.ValidUntil;
                    }
                }

                // Only CpuCredits is carried into the credit specification.
                if (instruction.CreditSpecification != null)
                {
                    request.CreditSpecification = new CreditSpecificationRequest
                    {
                        CpuCredits = instruction.CreditSpecification.CpuCredits
                    };
                }

                return request;
            }

            /// <summary>
            /// Picks the first tag specification whose resource type is instance and reads the
            /// image ID from it. If there is no instance specification, it throws the same
            /// missing-tag TemplateException as a missing tag would.
            /// </summary>
            private string GetImageID()
            {
                var tagSpecifications = m_LaunchTemplateData.TagSpecifications;

                var index = tagSpecifications.FindIndex(x => x.ResourceType == Amazon.EC2.ResourceType.Instance);
                if (index < 0)
                {
                    throw new Exceptions.TemplateException($"Template \"{m_TemplateID}\" has missing template tag \"{m_TemplateTagName}\"");
                }

                var tagSpecification = tagSpecifications[index];
                var id = GetImageIDFromTag(tagSpecification.Tags);

                // A tag that exists but has an empty value is rejected with its own message, so
                // the error tells missing from empty.
                if (id == "")
                {
                    throw new Exceptions.TemplateException($"Template \"{m_TemplateID}\" has empty template tag \"{m_TemplateTagName}\"");
                }

                return id;
            }

            /// <summary>
            /// Returns the value of the first tag whose key equals the template tag name, and
            /// throws TemplateException when none matches.
            /// </summary>
            private string GetImageIDFromTag(List<Tag> tags)
            {
                var index = tags.FindIndex(x => x.Key == m_TemplateTagName);
                if (index < 0)
                {
                    throw new Exceptions.TemplateException($"Template \"{m_TemplateID}\" has missing template tag \"{m_TemplateTagName}\"");
                }

                var tag = tags[index];
                return tag.Value;
            }
        }
    }
}

// Stand-in for the AWS EC2 service: the Query API actions the VDI backend calls, read from and applied to the Inventory,
// answered in the response shapes of the public EC2 API (version 2016-11-15). A state change passes through its
// transitional state (pending, stopping, shutting-down), which the next DescribeInstances of the instance reports once.
using System.Xml.Linq;

namespace EC2;

public class Ec2Actions(Inventory inventory)
{
    private static readonly XNamespace s_Namespace = "http://ec2.amazonaws.com/doc/2016-11-15/";

    private static readonly Dictionary<string, int> s_StateCodes = new()
    {
        ["pending"] = 0, ["running"] = 16, ["shutting-down"] = 32, ["terminated"] = 48, ["stopping"] = 64, ["stopped"] = 80
    };

    private readonly Inventory m_Inventory = inventory;

    public XElement Run(string action, IReadOnlyDictionary<string, string> parameters)
    {
        object[] content = action switch
        {
            "DescribeInstances" => DescribeInstances(parameters),
            "DescribeRegions" => DescribeRegions(parameters),
            "DescribeSubnets" => DescribeSubnets(parameters),
            "DescribeVpcs" => DescribeVpcs(parameters),
            "DescribeImages" => DescribeImages(parameters),
            "DescribeTags" => DescribeTags(parameters),
            "DescribeInstanceTypes" => DescribeInstanceTypes(),
            "GetLaunchTemplateData" => GetLaunchTemplateData(parameters),
            "StartInstances" => ChangeStates(parameters, "StartInstances", "pending", "running"),
            "StopInstances" => ChangeStates(parameters, "StopInstances", "stopping", "stopped"),
            "RebootInstances" => ChangeStates(parameters, "RebootInstances", null, "running"),
            "TerminateInstances" => ChangeStates(parameters, "TerminateInstances", "shutting-down", "terminated"),
            "RunInstances" => RunInstances(parameters),
            "CreateImage" => CreateImage(parameters),
            "DeregisterImage" => DeregisterImage(parameters),
            "DeleteSnapshot" => DeleteSnapshot(parameters),
            "CreateTags" => ChangeTags(parameters, add: true),
            "DeleteTags" => ChangeTags(parameters, add: false),
            _ => throw new Ec2Exception(400, "InvalidAction", $"The action {action} is not valid for this web service.")
        };
        return new XElement(s_Namespace + (action + "Response"), new XElement(s_Namespace + "requestId", Guid.NewGuid()), content);
    }

    // Actions ---------------------------------------------------------------------------------

    private object[] DescribeInstances(IReadOnlyDictionary<string, string> parameters)
    {
        var ids = List(parameters, "InstanceId");
        var instances = ids.Count > 0 ? ids.Select(FindInstance).ToList() : m_Inventory.Instances;
        // Only these three filter names are known here, so any other name, including tag:<key>,
        // raises InvalidParameterValue. EC2 accepts many more filters.
        var filtered = Filter(parameters, instances, name => name switch
        {
            "platform" => instance => [instance.Platform ?? ""],
            "instance-state-name" => instance => [instance.State],
            "vpc-id" => instance => [instance.Subnet.VpcID],
            _ => null
        });
        // Paging also applies when InstanceId values are given, and the token is a plain list
        // index. EC2 rejects MaxResults combined with instance IDs and issues opaque tokens.
        var page = Page(parameters, filtered, out var nextToken);
        // Each described instance gets its own reservation item, and the owner ID is a fixed
        // value. EC2 instead groups instances launched together under one reservation and reports
        // the account's own ID.
        object[] response =
        [
            Items("reservationSet", page, instance =>
            [
                Element("reservationId", instance.ReservationID),
                Element("ownerId", "123456789012"),
                Items("instancesSet", [instance], InstanceXml)
            ]),
            nextToken == null ? null : Element("nextToken", nextToken)
        ];
        foreach (var instance in page.Where(instance => instance.NextState != null))
        {
            (instance.State, instance.NextState) = (instance.NextState, null);
        }
        return response;
    }

    private object[] DescribeRegions(IReadOnlyDictionary<string, string> parameters)
    {
        var names = List(parameters, "RegionName");
        // Regions that are not opted in are listed too. EC2 lists only the account's enabled
        // regions unless AllRegions is true.
        var regions = m_Inventory.Regions.Where(region => names.Count == 0 || names.Contains(region.Name));
        var filtered = Filter(parameters, regions, name => name switch
        {
            "opt-in-status" => region => [region.OptInStatus],
            "region-name" => region => [region.Name],
            _ => null
        });
        return
        [
            Items("regionInfo", filtered, region =>
            [
                Element("regionName", region.Name),
                Element("regionEndpoint", $"ec2.{region.Name}.amazonaws.com"),
                Element("optInStatus", region.OptInStatus)
            ])
        ];
    }

    private object[] DescribeSubnets(IReadOnlyDictionary<string, string> parameters)
    {
        var ids = List(parameters, "SubnetId");
        var subnets = ids.Count > 0 ? ids.Select(FindSubnet).ToList() : m_Inventory.Subnets;
        var filtered = Filter(parameters, subnets, name => name switch
        {
            "vpc-id" => subnet => [subnet.VpcID],
            "availability-zone" => subnet => [subnet.AvailabilityZone],
            _ => null
        });
        return
        [
            Items("subnetSet", filtered, subnet =>
            [
                Element("subnetId", subnet.ID),
                Element("state", "available"),
                Element("vpcId", subnet.VpcID),
                Element("cidrBlock", subnet.CidrBlock),
                Element("availableIpAddressCount", 251 - subnet.NextHost + 10),
                Element("availabilityZone", subnet.AvailabilityZone),
                TagSet(subnet.Tags)
            ])
        ];
    }

    private object[] DescribeVpcs(IReadOnlyDictionary<string, string> parameters)
    {
        var ids = List(parameters, "VpcId");
        // Filter parameters are ignored here, and isDefault is always false. EC2 DescribeVpcs
        // supports filters.
        var vpcs = ids.Count > 0
            ? ids.Select(id => m_Inventory.Vpcs.Find(vpc => vpc.ID == id)
                ?? throw new Ec2Exception(400, "InvalidVpcID.NotFound", $"The vpc ID '{id}' does not exist")).ToList()
            : m_Inventory.Vpcs;
        return
        [
            Items("vpcSet", vpcs, vpc =>
            [
                Element("vpcId", vpc.ID),
                Element("state", "available"),
                Element("cidrBlock", vpc.CidrBlock),
                Element("isDefault", false),
                TagSet(vpc.Tags)
            ])
        ];
    }

    private object[] DescribeImages(IReadOnlyDictionary<string, string> parameters)
    {
        var ids = List(parameters, "ImageId");
        // Owner and Filter parameters are ignored, so every inventory image is returned. EC2
        // narrows the result by both.
        var images = ids.Count > 0 ? ids.Select(FindImage).ToList() : m_Inventory.Images;
        return
        [
            Items("imagesSet", images, image =>
            [
                Element("imageId", image.ID),
                Element("imageState", image.State),
                Element("name", image.Name),
                Element("platform", image.Platform),
                Element("rootDeviceType", "ebs"),
                Element("rootDeviceName", image.Volumes.FirstOrDefault()?.DeviceName),
                Items("blockDeviceMapping", image.Volumes, volume =>
                [
                    Element("deviceName", volume.DeviceName),
                    new XElement(s_Namespace + "ebs",
                        Element("snapshotId", volume.SnapshotID),
                        Element("volumeSize", volume.VolumeSize),
                        Element("deleteOnTermination", true),
                        Element("volumeType", volume.VolumeType),
                        Element("iops", volume.Iops),
                        Element("throughput", volume.Throughput),
                        Element("encrypted", false))
                ]),
                TagSet(image.Tags)
            ])
        ];
    }

    private object[] DescribeTags(IReadOnlyDictionary<string, string> parameters)
    {
        // Only instance and image tags are listed, although VPCs and subnets carry tags too. EC2
        // also reports those, and its value and tag:<key> filters raise InvalidParameterValue
        // here.
        var resources = m_Inventory.Instances.SelectMany(instance => instance.Tags.Select(tag => (ID: instance.ID, Type: "instance", Tag: tag)))
            .Concat(m_Inventory.Images.SelectMany(image => image.Tags.Select(tag => (ID: image.ID, Type: "image", Tag: tag))));
        var filtered = Filter(parameters, resources, name => name switch
        {
            "resource-id" => resource => [resource.ID],
            "resource-type" => resource => [resource.Type],
            "key" => resource => [resource.Tag.Key],
            _ => null
        });
        return
        [
            Items("tagSet", filtered, resource =>
            [
                Element("resourceId", resource.ID),
                Element("resourceType", resource.Type),
                Element("key", resource.Tag.Key),
                Element("value", resource.Tag.Value)
            ])
        ];
    }

    private object[] DescribeInstanceTypes()
    {
        // InstanceType and Filter parameters are not read, so every known type is returned.
        return
        [
            Items("instanceTypeSet", m_Inventory.InstanceTypes, type =>
            [
                Element("instanceType", type.Name),
                new XElement(s_Namespace + "vCpuInfo", Element("defaultVCpus", type.VCpus)),
                new XElement(s_Namespace + "memoryInfo", Element("sizeInMiB", type.MemoryMiB)),
                new XElement(s_Namespace + "networkInfo", Element("networkPerformance", type.NetworkPerformance))
            ])
        ];
    }

    private object[] GetLaunchTemplateData(IReadOnlyDictionary<string, string> parameters)
    {
        var instance = FindInstance(Required(parameters, "InstanceId"));
        return
        [
            new XElement(s_Namespace + "launchTemplateData",
                Element("imageId", instance.ImageID),
                Element("instanceType", instance.InstanceType),
                Items("blockDeviceMappingSet", instance.Volumes, volume =>
                [
                    Element("deviceName", volume.DeviceName),
                    new XElement(s_Namespace + "ebs",
                        Element("deleteOnTermination", true),
                        Element("volumeSize", volume.VolumeSize),
                        Element("volumeType", volume.VolumeType),
                        Element("iops", volume.Iops),
                        Element("throughput", volume.Throughput))
                ]),
                Items("networkInterfaceSet", [instance], item =>
                [
                    Element("deviceIndex", 0),
                    Element("subnetId", item.Subnet.ID),
                    Element("deleteOnTermination", true)
                ]),
                new XElement(s_Namespace + "placement", Element("availabilityZone", instance.Subnet.AvailabilityZone), Element("tenancy", "default")),
                new XElement(s_Namespace + "monitoring", Element("enabled", false)),
                instance.Tags.Count == 0 ? null : Items("tagSpecificationSet", [instance], item =>
                [
                    Element("resourceType", "instance"),
                    TagSet(item.Tags)
                ]))
        ];
    }

    private object[] ChangeStates(IReadOnlyDictionary<string, string> parameters, string action, string currentState, string finalState)
    {
        var instances = List(parameters, "InstanceId").Select(FindInstance).ToList();
        if (action != "TerminateInstances" && instances.Find(instance => instance.State == "terminated") is { } terminated)
        {
            throw new Ec2Exception(400, "IncorrectInstanceState", $"The instance '{terminated.ID}' is not in a state from which it can be changed.");
        }
        if (parameters.GetValueOrDefault("Hibernate") == "true" && instances.Find(instance => !instance.HibernationConfigured) is { } unsupported)
        {
            throw new Ec2Exception(400, "UnsupportedHibernationConfiguration", $"The instance '{unsupported.ID}' is not enabled for hibernation.");
        }
        // RebootInstances returns true without touching any instance state.
        if (currentState == null)
        {
            return [Element("return", true)];
        }
        var changes = instances.Select(instance => (Instance: instance, Previous: instance.State)).ToList();
        foreach (var (instance, _) in changes.Where(change => change.Previous != finalState))
        {
            (instance.State, instance.NextState) = (currentState, finalState);
        }
        return
        [
            Items("instancesSet", changes, change =>
            [
                Element("instanceId", change.Instance.ID),
                StateXml("currentState", change.Instance.State),
                StateXml("previousState", change.Previous)
            ])
        ];
    }

    private object[] RunInstances(IReadOnlyDictionary<string, string> parameters)
    {
        var image = FindImage(Required(parameters, "ImageId"));
        var subnetID = parameters.GetValueOrDefault("NetworkInterface.1.SubnetId") ?? parameters.GetValueOrDefault("SubnetId");
        // With no subnet given, the first inventory subnet is used rather than a default subnet of
        // a default VPC as in EC2.
        var subnet = subnetID != null ? FindSubnet(subnetID) : m_Inventory.Subnets[0];
        var volumes = image.Volumes.Select(volume =>
        {
            // Mappings whose device name is not among the image's volumes are ignored here. EC2
            // would add them as extra volumes.
            var index = Enumerable.Range(1, 64).FirstOrDefault(n => parameters.GetValueOrDefault($"BlockDeviceMapping.{n}.DeviceName") == volume.DeviceName);
            string Value(string name) => index == 0 ? null : parameters.GetValueOrDefault($"BlockDeviceMapping.{index}.Ebs.{name}");
            return new Volume
            {
                DeviceName = volume.DeviceName,
                VolumeType = Value("VolumeType") ?? volume.VolumeType,
                VolumeSize = Value("VolumeSize") is { } size ? int.Parse(size) : volume.VolumeSize,
                Iops = Value("Iops") is { } iops ? int.Parse(iops) : volume.Iops,
                Throughput = Value("Throughput") is { } throughput ? int.Parse(throughput) : volume.Throughput
            };
        }).ToList();
        var tags = new List<Tag>();
        for (var n = 1; parameters.ContainsKey($"TagSpecification.{n}.ResourceType"); n++)
        {
            if (parameters[$"TagSpecification.{n}.ResourceType"] == "instance")
            {
                tags.AddRange(Tags(parameters, $"TagSpecification.{n}.Tag"));
            }
        }
        // MinCount is ignored, and HibernationOptions are never passed on, so launched instances
        // are never configured for hibernation. When no InstanceType is given, t3.medium is used,
        // whereas EC2 defaults to m1.small.
        var count = int.Parse(parameters.GetValueOrDefault("MaxCount") ?? "1");
        var instances = Enumerable.Range(0, count).Select(_ =>
            m_Inventory.Launch(image, parameters.GetValueOrDefault("InstanceType") ?? "t3.medium", subnet, volumes, [.. tags])).ToList();
        instances.ForEach(instance => (instance.State, instance.NextState) = ("pending", "running"));
        return
        [
            Element("reservationId", instances[0].ReservationID),
            Element("ownerId", "123456789012"),
            Items("instancesSet", instances, InstanceXml)
        ];
    }

    private object[] CreateImage(IReadOnlyDictionary<string, string> parameters)
    {
        var instance = FindInstance(Required(parameters, "InstanceId"));
        var name = Required(parameters, "Name");
        if (m_Inventory.Images.Exists(image => image.Name == name))
        {
            throw new Ec2Exception(400, "InvalidAMIName.Duplicate", $"AMI name {name} is already in use by an existing AMI");
        }
        // The image is available at once and the instance is not rebooted. In EC2 a new image
        // starts as pending and, by default, the instance is rebooted.
        var created = m_Inventory.CreateImage(name, instance.Platform, instance.Volumes);
        return [Element("imageId", created.ID)];
    }

    private object[] DeregisterImage(IReadOnlyDictionary<string, string> parameters)
    {
        m_Inventory.Images.Remove(FindImage(Required(parameters, "ImageId")));
        return [Element("return", true)];
    }

    private object[] DeleteSnapshot(IReadOnlyDictionary<string, string> parameters)
    {
        var id = Required(parameters, "SnapshotId");
        if (m_Inventory.Images.Exists(image => image.Volumes.Exists(volume => volume.SnapshotID == id)))
        {
            throw new Ec2Exception(400, "InvalidSnapshot.InUse", $"The snapshot {id} is currently in use by an AMI");
        }
        if (!m_Inventory.Snapshots.Remove(id))
        {
            throw new Ec2Exception(400, "InvalidSnapshot.NotFound", $"The snapshot '{id}' does not exist.");
        }
        return [Element("return", true)];
    }

    private object[] ChangeTags(IReadOnlyDictionary<string, string> parameters, bool add)
    {
        // Only instance and image IDs are found, so tagging a VPC, subnet or snapshot gives
        // InvalidID here. EC2 accepts any taggable resource.
        var resources = List(parameters, "ResourceId").Select(id =>
            m_Inventory.Instances.Find(instance => instance.ID == id)?.Tags
            ?? m_Inventory.Images.Find(image => image.ID == id)?.Tags
            ?? throw new Ec2Exception(400, "InvalidID", $"The ID '{id}' is not valid")).ToList();
        var tags = Tags(parameters, "Tag");
        foreach (var resourceTags in resources)
        {
            foreach (var tag in tags)
            {
                resourceTags.RemoveAll(existing => existing.Key == tag.Key && (add || tag.Value == null || existing.Value == tag.Value));
                if (add)
                {
                    resourceTags.Add(new Tag { Key = tag.Key, Value = tag.Value ?? "" });
                }
            }
        }
        return [Element("return", true)];
    }

    // Lookups and request parameters ------------------------------------------------------------

    private Instance FindInstance(string id) => m_Inventory.Instances.Find(instance => instance.ID == id)
        ?? throw new Ec2Exception(400, "InvalidInstanceID.NotFound", $"The instance ID '{id}' does not exist");

    private Image FindImage(string id) => m_Inventory.Images.Find(image => image.ID == id)
        ?? throw new Ec2Exception(400, "InvalidAMIID.NotFound", $"The image id '[{id}]' does not exist");

    private Subnet FindSubnet(string id) => m_Inventory.Subnets.Find(subnet => subnet.ID == id)
        ?? throw new Ec2Exception(400, "InvalidSubnetID.NotFound", $"The subnet ID '{id}' does not exist");

    private static string Required(IReadOnlyDictionary<string, string> parameters, string name) => parameters.GetValueOrDefault(name)
        ?? throw new Ec2Exception(400, "MissingParameter", $"The request must contain the parameter {name}");

    private static List<string> List(IReadOnlyDictionary<string, string> parameters, string prefix)
    {
        List<string> values = [];
        for (var n = 1; parameters.TryGetValue($"{prefix}.{n}", out var value); n++)
        {
            values.Add(value);
        }
        return values;
    }

    private static List<Tag> Tags(IReadOnlyDictionary<string, string> parameters, string prefix)
    {
        List<Tag> tags = [];
        for (var n = 1; parameters.TryGetValue($"{prefix}.{n}.Key", out var key); n++)
        {
            tags.Add(new Tag { Key = key, Value = parameters.GetValueOrDefault($"{prefix}.{n}.Value") });
        }
        return tags;
    }

    // Filter.N.Name / Filter.N.Value.M: an item passes when, for every filter, one of its values is among the filter's values.
    private static List<T> Filter<T>(IReadOnlyDictionary<string, string> parameters, IEnumerable<T> items, Func<string, Func<T, string[]>> valuesOf)
    {
        var filtered = items.ToList();
        for (var n = 1; parameters.TryGetValue($"Filter.{n}.Name", out var name); n++)
        {
            var values = valuesOf(name) ?? throw new Ec2Exception(400, "InvalidParameterValue", $"The filter '{name}' is invalid");
            var wanted = List(parameters, $"Filter.{n}.Value");
            filtered = filtered.Where(item => values(item).Any(wanted.Contains)).ToList();
        }
        return filtered;
    }

    // MaxResults / NextToken: the token is the index of the page's first item.
    private static List<T> Page<T>(IReadOnlyDictionary<string, string> parameters, List<T> items, out string nextToken)
    {
        var start = int.Parse(parameters.GetValueOrDefault("NextToken") ?? "0");
        var count = int.Parse(parameters.GetValueOrDefault("MaxResults") ?? "1000");
        nextToken = start + count < items.Count ? (start + count).ToString() : null;
        return items.Skip(start).Take(count).ToList();
    }

    // XML shapes --------------------------------------------------------------------------------

    private static XElement Element(string name, object value) =>
        value == null ? null : new XElement(s_Namespace + name, value is bool flag ? (flag ? "true" : "false") : value);

    private static XElement Items<T>(string name, IEnumerable<T> items, Func<T, object[]> content) =>
        new(s_Namespace + name, items.Select(item => new XElement(s_Namespace + "item", content(item))));

    private static XElement TagSet(List<Tag> tags) =>
        Items("tagSet", tags, tag => [Element("key", tag.Key), Element("value", tag.Value)]);

    private static XElement StateXml(string name, string state) =>
        new(s_Namespace + name, Element("code", s_StateCodes[state]), Element("name", state));

    private static object[] InstanceXml(Instance instance) =>
    [
        Element("instanceId", instance.ID),
        Element("imageId", instance.ImageID),
        StateXml("instanceState", instance.State),
        Element("privateDnsName", $"ip-{instance.PrivateIP.Replace('.', '-')}.ec2.internal"),
        Element("instanceType", instance.InstanceType),
        new XElement(s_Namespace + "placement", Element("availabilityZone", instance.Subnet.AvailabilityZone), Element("tenancy", "default")),
        Element("platform", instance.Platform),
        Element("subnetId", instance.Subnet.ID),
        Element("vpcId", instance.Subnet.VpcID),
        Element("privateIpAddress", instance.PrivateIP),
        TagSet(instance.Tags),
        Items("networkInterfaceSet", [instance], item =>
        [
            Element("networkInterfaceId", item.NetworkInterfaceID),
            Element("subnetId", item.Subnet.ID),
            Element("vpcId", item.Subnet.VpcID),
            Element("status", "in-use"),
            Element("macAddress", item.MAC),
            Element("privateIpAddress", item.PrivateIP)
        ]),
        new XElement(s_Namespace + "hibernationOptions", Element("configured", instance.HibernationConfigured))
    ];
}

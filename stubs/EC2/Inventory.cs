// Stand-in for the AWS EC2 service: the account's regions, VPCs, subnets, images, snapshots and instances, kept in memory.
namespace EC2;

public class Tag
{
    public string Key { get; set; }
    public string Value { get; set; }
}

public class Region
{
    public string Name { get; init; }
    public string OptInStatus { get; init; }
}

public class Vpc
{
    public string ID { get; init; }
    public string CidrBlock { get; init; }
    public List<Tag> Tags { get; } = [];
}

public class Subnet
{
    public string ID { get; init; }
    public string VpcID { get; init; }
    public string AvailabilityZone { get; init; }
    public string CidrBlock { get; init; }
    public List<Tag> Tags { get; } = [];
    internal int NextHost { get; set; } = 10;
}

public class Volume
{
    public string DeviceName { get; init; }
    public string VolumeType { get; init; }
    public int VolumeSize { get; init; }
    public int? Iops { get; init; }
    public int? Throughput { get; init; }
    public string SnapshotID { get; init; }
}

public class Image
{
    public string ID { get; init; }
    public string Name { get; init; }
    public string Platform { get; init; }
    public string State { get; set; } = "available";
    public List<Volume> Volumes { get; init; } = [];
    public List<Tag> Tags { get; } = [];
}

public class Instance
{
    public string ID { get; init; }
    public string ReservationID { get; init; }
    public string ImageID { get; init; }
    public string InstanceType { get; init; }
    public string Platform { get; init; }
    public string State { get; set; }
    public string NextState { get; set; } // reached once a DescribeInstances has reported the transitional State
    public Subnet Subnet { get; init; }
    public string PrivateIP { get; init; }
    public string MAC { get; init; }
    public string NetworkInterfaceID { get; init; }
    public bool HibernationConfigured { get; init; }
    public List<Volume> Volumes { get; init; } = [];
    public List<Tag> Tags { get; init; } = [];
}

public class InstanceTypeInfo
{
    public string Name { get; init; }
    public int VCpus { get; init; }
    public long MemoryMiB { get; init; }
    public string NetworkPerformance { get; init; }
}

public class Inventory
{
    public const string TemplateTagName = "RAS_Template";

    private int m_NextID = 0x100;

    public List<Region> Regions { get; } = [];
    public List<Vpc> Vpcs { get; } = [];
    public List<Subnet> Subnets { get; } = [];
    public List<Image> Images { get; } = [];
    public HashSet<string> Snapshots { get; } = [];
    public List<Instance> Instances { get; } = [];
    public List<InstanceTypeInfo> InstanceTypes { get; } = [];

    public string NewID(string prefix) => $"{prefix}-{Interlocked.Increment(ref m_NextID):x17}";

    public Instance Launch(Image image, string instanceType, Subnet subnet, List<Volume> volumes, List<Tag> tags, bool hibernationConfigured = false)
    {
        // Host numbers are handed out in sequence from 10 in the subnet's first three octets and
        // are never released when an instance terminates. EC2 frees a terminated instance's
        // private address.
        var host = subnet.NextHost++;
        var address = subnet.CidrBlock.Split('/')[0].Split('.');
        var instance = new Instance
        {
            ID = NewID("i"),
            ReservationID = NewID("r"),
            ImageID = image.ID,
            InstanceType = instanceType,
            Platform = image.Platform,
            State = "running",
            Subnet = subnet,
            PrivateIP = $"{address[0]}.{address[1]}.{address[2]}.{host}",
            MAC = $"02:{m_NextID >> 8 & 0xff:x2}:{m_NextID & 0xff:x2}:0a:{host >> 8 & 0xff:x2}:{host & 0xff:x2}",
            NetworkInterfaceID = NewID("eni"),
            HibernationConfigured = hibernationConfigured,
            Volumes = volumes,
            Tags = tags
        };
        Instances.Add(instance);
        return instance;
    }

    public Image CreateImage(string name, string platform, IEnumerable<Volume> volumes)
    {
        // The image is available immediately and its snapshots exist as soon as it is created. In
        // EC2 a new image is pending until its snapshots complete.
        var image = new Image
        {
            ID = NewID("ami"),
            Name = name,
            Platform = platform,
            Volumes = volumes.Select(volume => new Volume
            {
                DeviceName = volume.DeviceName,
                VolumeType = volume.VolumeType,
                VolumeSize = volume.VolumeSize,
                Iops = volume.Iops,
                Throughput = volume.Throughput,
                SnapshotID = NewID("snap")
            }).ToList()
        };
        Snapshots.UnionWith(image.Volumes.Select(volume => volume.SnapshotID));
        Images.Add(image);
        return image;
    }

    /// <summary>
    /// A small account: four regions, one VPC with two subnets, a stopped Windows host, a Windows template
    /// (tagged with the template tag naming its image) and a Linux instance.
    /// </summary>
    public static Inventory CreateDefault()
    {
        var inventory = new Inventory();
        inventory.Regions.AddRange(
        [
            new Region { Name = "us-east-1", OptInStatus = "opt-in-not-required" },
            new Region { Name = "eu-central-1", OptInStatus = "opt-in-not-required" },
            new Region { Name = "af-south-1", OptInStatus = "opted-in" },
            new Region { Name = "ap-east-1", OptInStatus = "not-opted-in" }
        ]);
        inventory.InstanceTypes.AddRange(
        [
            new InstanceTypeInfo { Name = "t3.medium", VCpus = 2, MemoryMiB = 4096, NetworkPerformance = "Up to 5 Gigabit" },
            new InstanceTypeInfo { Name = "t3.large", VCpus = 2, MemoryMiB = 8192, NetworkPerformance = "Up to 5 Gigabit" },
            new InstanceTypeInfo { Name = "m5.xlarge", VCpus = 4, MemoryMiB = 16384, NetworkPerformance = "Up to 10 Gigabit" }
        ]);
        var vpc = new Vpc { ID = inventory.NewID("vpc"), CidrBlock = "10.0.0.0/16" };
        vpc.Tags.Add(new Tag { Key = "Name", Value = "RAS VPC" });
        inventory.Vpcs.Add(vpc);
        var subnetA = new Subnet { ID = inventory.NewID("subnet"), VpcID = vpc.ID, AvailabilityZone = "us-east-1a", CidrBlock = "10.0.1.0/24" };
        subnetA.Tags.Add(new Tag { Key = "Name", Value = "RAS Subnet A" });
        var subnetB = new Subnet { ID = inventory.NewID("subnet"), VpcID = vpc.ID, AvailabilityZone = "us-east-1b", CidrBlock = "10.0.2.0/24" };
        subnetB.Tags.Add(new Tag { Key = "Name", Value = "RAS Subnet B" });
        inventory.Subnets.AddRange([subnetA, subnetB]);

        List<Volume> windowsVolumes = [new Volume { DeviceName = "/dev/sda1", VolumeType = "gp3", VolumeSize = 50, Iops = 3000, Throughput = 125 }];
        var windowsImage = inventory.CreateImage("Windows_Server-2022-English-Full-Base", "windows", windowsVolumes);
        var linuxImage = inventory.CreateImage("al2023-ami-kernel-6.1-x86_64", null,
            [new Volume { DeviceName = "/dev/xvda", VolumeType = "gp3", VolumeSize = 8, Iops = 3000, Throughput = 125 }]);

        var host = inventory.Launch(windowsImage, "t3.medium", subnetA, [.. windowsVolumes], [new Tag { Key = "Name", Value = "RAS-Host-01" }]);
        host.State = "stopped";
        var template = inventory.Launch(windowsImage, "t3.large", subnetA, [.. windowsVolumes], [new Tag { Key = "Name", Value = "RAS-Template-01" }]);
        template.State = "stopped";
        var templateImage = inventory.CreateImage("RAS Template from " + template.ID, "windows", template.Volumes);
        template.Tags.Add(new Tag { Key = TemplateTagName, Value = templateImage.ID });
        inventory.Launch(linuxImage, "t3.medium", subnetB, [.. linuxImage.Volumes], [new Tag { Key = "Name", Value = "linux-build" }]);
        return inventory;
    }
}

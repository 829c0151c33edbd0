using System.Xml;
using VDIInteropServer.Telemetry;

namespace VDIInteropServer.Tests;

/// <summary>
/// One test per job of IVDIService, through AWSEC2Service as the native caller uses it, against the EC2 stand-in.
/// </summary>
public class AWSEC2ServiceTests
{
    private const uint Start = 1, Stop = 2, Reset = 3, Suspend = 4, Delete = 7;
    private const uint Instance = 1, Template = 2;
    private const uint Started = 0x2, Stopped = 0x8, Deleted = 0x800;

    [Fact]
    public async Task ConnectChecksTheCredentials()
    {
        await using var account = await Ec2Account.Start(connect: false);

        Assert.Equal(1, account.Connect("wrong-secret"));
        Assert.Equal(0, account.Connect(Ec2Account.SecretAccessKey));
    }

    [Fact]
    public async Task DisconnectCancelsFurtherCalls()
    {
        await using var account = await Ec2Account.Start();

        account.VDI.Disconnect();

        var e = Assert.Throws<AggregateException>(() => account.VDI.GetGuestList(Ec2Account.IncludeTemplates, 10));
        Assert.IsAssignableFrom<OperationCanceledException>(e.InnerException);
    }

    [Fact]
    public async Task GetGuestInfoReadsOneGuest()
    {
        await using var account = await Ec2Account.Start();
        var id = account.Guest("RAS-Host-01").ID;

        var guest = account.VDI.GetGuestInfo(id);

        Assert.Equal(("RAS-Host-01", Instance, Stopped, "us-east-1a"), (guest.Name, guest.Mode, guest.State, guest.AvailabilityZone));
        Assert.Single(guest.IPArray);
        Assert.Equal(1, guest.MACArray.GetLength(0));
    }

    [Fact]
    public async Task GetGuestListListsAndEnumeratesTheWindowsGuests()
    {
        await using var account = await Ec2Account.Start();

        var list = account.VDI.GetGuestList(Ec2Account.IncludeTemplates, 100);
        var enumerator = list._NewEnum();

        Assert.Equal(2, list.Count());
        Assert.Equal(0, Ec2Account.Next<VDIInteropServer.Models.IGuestInfo>(enumerator.Next, 1, out var first));
        enumerator.Clone(out var clone);
        Assert.Equal(1, Ec2Account.Next<VDIInteropServer.Models.IGuestInfo>(enumerator.Next, 5, out var rest));
        Assert.Equal(["RAS-Host-01", "RAS-Template-01"], first.Concat(rest).Select(guest => guest.Name));
        Assert.Equal(1, Ec2Account.Next<VDIInteropServer.Models.IGuestInfo>(clone.Next, 5, out var fromClone));
        Assert.Equal(rest.Select(guest => guest.ID), fromClone.Select(guest => guest.ID));
        enumerator.Reset();
        Assert.Equal(0, enumerator.Skip(1));
        Assert.Equal(1, enumerator.Skip(1));
    }

    [Fact]
    public async Task GetVDILocationListListsTheRegionsOfTheFilter()
    {
        await using var account = await Ec2Account.Start();

        string[] Locations(uint filter)
        {
            var list = account.VDI.GetVDILocationList(filter);
            return Enumerable.Range(0, list.Count()).Select(n => list.Item(n).ID).ToArray();
        }

        Assert.Equal(["eu-central-1", "us-east-1"], Locations(0x1));
        Assert.Equal(["af-south-1"], Locations(0x2));
        Assert.Equal(["af-south-1", "eu-central-1", "us-east-1"], Locations(0x3));
        Assert.Equal("US East (N. Virginia)", account.VDI.GetVDILocationList(0x1).Item(1).Name);
    }

    [Fact]
    public async Task GetTemplateVpcInfoAndGetVDISubnetsReadTheTemplatesNetwork()
    {
        await using var account = await Ec2Account.Start();

        var vpc = account.VDI.GetTemplateVpcInfo(account.Guest("RAS-Template-01").ID);
        var subnets = account.VDI.GetVDISubnets(vpc.ID);

        Assert.Equal("RAS VPC", vpc.Name);
        Assert.Equal(2, subnets.Count());
        Assert.Equal(("RAS Subnet B", "us-east-1b", "10.0.2.0/24"), (subnets.Item(1).Name, subnets.Item(1).AvailabilityZone, subnets.Item(1).IPv4CidrBlock));
    }

    [Fact]
    public async Task GetGuestExtraInfoSerializesTheLaunchDataAndOptions()
    {
        await using var account = await Ec2Account.Start();

        var xml = new XmlDocument();
        xml.LoadXml(account.VDI.GetGuestExtraInfo(account.Guest("RAS-Host-01").ID));

        Assert.Equal("t3.medium", xml.SelectSingleNode("/RootXML/ExtraInfo/InstanceType").InnerText);
        Assert.Equal("/dev/sda1", xml.SelectSingleNode("/RootXML/ExtraInfo/BlockDevices/BlockDevice_0/DeviceName").InnerText);
        Assert.Equal("50", xml.SelectSingleNode("/RootXML/ExtraInfo/BlockDevices/BlockDevice_0/VolumeSize").InnerText);
        Assert.Equal("2047", xml.SelectSingleNode("/RootXML/Options/MaxBootVolumeSize").InnerText);
        Assert.Equal(["m5.xlarge", "t3.large", "t3.medium"],
            xml.SelectNodes("/RootXML/Options/InstanceTypeOptions/*/ID").Cast<XmlNode>().Select(node => node.InnerText));
        Assert.Equal("16384", xml.SelectSingleNode("/RootXML/Options/InstanceTypeOptions/InstanceTypeOption_0/MemoryMiB").InnerText);
        Assert.Equal(7, xml.SelectSingleNode("/RootXML/Options/VolumeOptions").ChildNodes.Count);
    }

    [Fact]
    public async Task ControlGuestStartsRebootsAndStopsAndWaits()
    {
        await using var account = await Ec2Account.Start();
        var id = account.Guest("RAS-Host-01").ID;

        account.VDI.ControlGuest(id, Start, false, 30000);
        Assert.Equal(Started, account.VDI.GetGuestInfo(id).State);
        account.VDI.ControlGuest(id, Reset, false, 30000);
        Assert.Equal(Started, account.VDI.GetGuestInfo(id).State);
        account.VDI.ControlGuest(id, Stop, false, 30000);
        Assert.Equal(Stopped, account.VDI.GetGuestInfo(id).State);
    }

    [Fact]
    public async Task ControlGuestSuspendsByStoppingWhereHibernationIsNotConfigured()
    {
        await using var account = await Ec2Account.Start();
        var id = account.Guest("RAS-Host-01").ID;
        account.VDI.ControlGuest(id, Start, false, 30000);

        account.VDI.ControlGuest(id, Suspend, false, 30000);

        Assert.Equal(Stopped, account.VDI.GetGuestInfo(id).State);
    }

    [Fact]
    public async Task ControlGuestTerminates()
    {
        await using var account = await Ec2Account.Start();
        var id = account.Guest("RAS-Host-01").ID;

        account.VDI.ControlGuest(id, Delete, false, 30000);

        Assert.Contains(account.Guests(), guest => guest.ID == id); // shutting down
        Assert.DoesNotContain(account.Guests(), guest => guest.ID == id);
        Assert.Equal(Deleted, account.VDI.GetGuestInfo(id).State);
    }

    [Fact]
    public async Task CloneGuestLaunchesAGuestFromTheTemplate()
    {
        await using var account = await Ec2Account.Start();
        var templateID = account.Guest("RAS-Template-01").ID;
        var subnetB = account.VDI.GetVDISubnets(account.VDI.GetTemplateVpcInfo(templateID).ID).Item(1).ID;
        var cloneExtraInfo = $"<RootXML><SubnetID>{subnetB}</SubnetID><InstanceType>m5.xlarge</InstanceType><BlockDevices><BlockDevice_0>" +
            "<DeviceName>/dev/sda1</DeviceName><VolumeType>io2</VolumeType><VolumeSize>64</VolumeSize><IOPS>4000</IOPS></BlockDevice_0></BlockDevices></RootXML>";

        account.VDI.CloneGuest(templateID, "RAS-Clone-01", Ec2Account.Pairs("CloneExtraInfo", cloneExtraInfo));

        var clone = account.Guest("RAS-Clone-01");
        Assert.Equal((Instance, "us-east-1b"), (clone.Mode, clone.AvailabilityZone));
        var xml = new XmlDocument();
        xml.LoadXml(account.VDI.GetGuestExtraInfo(clone.ID));
        Assert.Equal("m5.xlarge", xml.SelectSingleNode("/RootXML/ExtraInfo/InstanceType").InnerText);
        Assert.Equal(["io2", "64", "4000"], xml.SelectSingleNode("/RootXML/ExtraInfo/BlockDevices/BlockDevice_0")
            .SelectNodes("VolumeType|VolumeSize|Iops").Cast<XmlNode>().Select(node => node.InnerText));
    }

    [Fact]
    public async Task ConvertGuestMakesATemplateAndBack()
    {
        await using var account = await Ec2Account.Start();
        var id = account.Guest("RAS-Host-01").ID;

        account.VDI.ConvertGuest(id, true, new object[2, 0]);
        Assert.Equal(Template, account.VDI.GetGuestInfo(id).Mode);
        account.VDI.ConvertGuest(id, false, new object[2, 0]);
        Assert.Equal(Instance, account.VDI.GetGuestInfo(id).Mode);

        // Converting back removed the template's image, so the guest cannot be converted back twice.
        Assert.Throws<AggregateException>(() => account.VDI.ConvertGuest(id, false, new object[2, 0]));
    }

    [Fact]
    public async Task TelemetryMonitorPublishesTheLogAtTheLevelAsked()
    {
        await using var account = await Ec2Account.Start(connect: false);
        ITelemetryMonitor monitor = account.Service;
        List<(uint Level, string Message)> logs = [];
        ((TelemetryEventBus)monitor.EventBus).Log += (level, message, stackTrace) => logs.Add((level, message));

        monitor.Start();
        account.Connect(Ec2Account.SecretAccessKey);
        Assert.Contains((3u, "Connected successfully"), logs);
        Assert.Contains(logs, log => log.Level == 5 && log.Message == "Connecting...");

        monitor.EventBus.OnLogLevelChanged(3);
        Assert.Equal((3u, "Logging detail changed from Trace to Information"), logs[^1]);
        logs.Clear();
        account.VDI.GetGuestList(Ec2Account.IncludeTemplates, 10);
        Assert.Empty(logs);

        monitor.Stop();
        account.VDI.Disconnect();
        Assert.Empty(logs);
    }
}

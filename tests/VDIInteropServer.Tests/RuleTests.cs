using System.Net;

namespace VDIInteropServer.Tests;

/// <summary>
/// The rules the jobs rest on: guest and location filters, state mapping, clone-info parsing, address conversion.
/// </summary>
public class RuleTests
{
    [Fact]
    public async Task GuestListFilterKeepsWindowsGuestsAndTemplatesOnlyWhenAsked()
    {
        await using var account = await Ec2Account.Start();

        Assert.Equal(["RAS-Host-01"], account.Guests(0).Select(guest => guest.Name));
        Assert.Equal(["RAS-Host-01", "RAS-Template-01"], account.Guests().Select(guest => guest.Name));
        Assert.Single(account.Guests(maxGuests: 1));
        Assert.IsType<Middleware.Adapters.InteropException>(Record.Exception(() => account.VDI.GetGuestList(0x1, 10)));
        Assert.IsType<ArgumentOutOfRangeException>(Record.Exception(() => account.VDI.GetGuestList(0x2, 0)));
    }

    [Fact]
    public async Task LocationFilterRefusesUnknownOrEmptyFlags()
    {
        await using var account = await Ec2Account.Start();

        Assert.IsType<Middleware.Adapters.InteropException>(Record.Exception(() => account.VDI.GetVDILocationList(0x4)));
        var e = Assert.Throws<AggregateException>(() => account.VDI.GetVDILocationList(0));
        Assert.IsType<VDIBackend.Exceptions.VDIBackendException>(e.InnerException);
    }

    [Fact]
    public async Task GuestStatesMapFromTheInstanceStates()
    {
        await using var account = await Ec2Account.Start();
        var id = account.Guest("RAS-Host-01").ID;
        uint[] States(uint control)
        {
            account.VDI.ControlGuest(id, control, true, 0);
            return [account.VDI.GetGuestInfo(id).State, account.VDI.GetGuestInfo(id).State];
        }

        Assert.Equal([0x1u, 0x2u], States(1)); // pending, running
        Assert.Equal([0x4u, 0x8u], States(2)); // stopping, stopped
        Assert.Equal([0x4u, 0x800u], States(7)); // shutting-down, terminated
        Assert.IsType<Middleware.Adapters.InteropException>(Record.Exception(() => account.VDI.ControlGuest(id, 5, true, 0)));
    }

    [Theory]
    [InlineData("<RootXML><SubnetID>x</SubnetID></RootXML>", "Invalid clone instance type")]
    [InlineData("<RootXML><InstanceType>t3.medium</InstanceType><BlockDevices><BlockDevice_0><VolumeType>gp3</VolumeType></BlockDevice_0></BlockDevices></RootXML>",
        "Invalid block device name")]
    [InlineData("<RootXML><InstanceType>t3.medium</InstanceType><BlockDevices><BlockDevice_0><DeviceName>/dev/sda1</DeviceName><VolumeSize>64</VolumeSize></BlockDevice_0></BlockDevices></RootXML>",
        "Invalid block device \"/dev/sda1\" volume type")]
    [InlineData("<RootXML><InstanceType>t3.medium</InstanceType><BlockDevices><BlockDevice_0><DeviceName>/dev/sda1</DeviceName><VolumeType>gp3</VolumeType></BlockDevice_0></BlockDevices></RootXML>",
        "Invalid block device \"/dev/sda1\" volume size")]
    [InlineData(null, "Required CloneExtraInfo setting is missing")]
    public async Task CloneInfoNeedsAnInstanceTypeAndWholeBlockDevices(string cloneExtraInfo, string error)
    {
        await using var account = await Ec2Account.Start();
        var templateID = account.Guest("RAS-Template-01").ID;
        var cloneInfo = cloneExtraInfo == null ? new object[2, 0] : Ec2Account.Pairs("CloneExtraInfo", cloneExtraInfo);

        var e = Assert.Throws<AggregateException>(() => account.VDI.CloneGuest(templateID, "RAS-Clone-01", cloneInfo));

        Assert.Equal(error, e.InnerException.Message);
        Assert.Equal(2, account.Guests().Count);
    }

    [Fact]
    public async Task CloneInfoWithoutSubnetOrBlockDevicesKeepsTheTemplates()
    {
        await using var account = await Ec2Account.Start();
        var templateID = account.Guest("RAS-Template-01").ID;

        account.VDI.CloneGuest(templateID, "RAS-Clone-01", Ec2Account.Pairs("CloneExtraInfo", "<RootXML><InstanceType>t3.medium</InstanceType></RootXML>"));

        var clone = account.Guest("RAS-Clone-01");
        Assert.Equal("us-east-1a", clone.AvailabilityZone);
        Assert.Contains("<VolumeType dt:dt=\"string\">gp3</VolumeType><VolumeSize dt:dt=\"i4\">50</VolumeSize>", account.VDI.GetGuestExtraInfo(clone.ID));
    }

    [Fact]
    public async Task AddressesConvertToNetworkOrderIPAndMACOctets()
    {
        await using var account = await Ec2Account.Start();

        var guest = account.Guest("RAS-Host-01");

        Assert.Equal(IPAddress.Parse("10.0.1.10").GetAddressBytes(), BitConverter.GetBytes(guest.IPArray.Single()));
        Assert.Equal(new IPAddress(guest.IPArray[0]), IPAddress.Parse("10.0.1.10"));
        Assert.Equal(6, guest.MACArray.GetLength(1));
        Assert.Equal([0x02, 0x0a, 0x00, 0x0a], new[] { guest.MACArray[0, 0], guest.MACArray[0, 3], guest.MACArray[0, 4], guest.MACArray[0, 5] });
    }
}

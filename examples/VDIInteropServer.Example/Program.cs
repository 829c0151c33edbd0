// Does the native RAS caller's part: creates the COM class AWSEC2Service and drives it through IVDIService,
// against an EC2 endpoint (the stand-in of stubs/EC2): dotnet run --project examples/VDIInteropServer.Example -- http://127.0.0.1:8790
using System.Net;
using VDIInteropServer;
using VDIInteropServer.Models;

var serviceURL = args.Length > 0 ? args[0] : "http://127.0.0.1:8790";
const string accessKeyId = "AKIAIOSFODNN7EXAMPLE";
const string secretAccessKey = "wJalrXUtnFEMI/K7MDENG/bPxRfiCYEXAMPLEKEY";
const string templateTagName = "RAS_Template";
const uint wellKnownAndDiscovered = 0x3, includeTemplates = 0x2, start = 1, stop = 2, instance = 1, template = 2;

// The settings are a [2, n] array of key/value pairs, as the native caller passes a SAFEARRAY.
static object[,] Pairs(params string[] keysAndValues)
{
    var pairs = new object[2, keysAndValues.Length / 2];
    for (var n = 0; n < keysAndValues.Length / 2; n++)
    {
        pairs[0, n] = keysAndValues[2 * n];
        pairs[1, n] = keysAndValues[2 * n + 1];
    }
    return pairs;
}

static string Describe(IGuestInfo guest) =>
    $"{guest.ID} \"{guest.Name}\" mode {guest.Mode} state 0x{guest.State:X} zone {guest.AvailabilityZone} " +
    $"IP {string.Join(",", guest.IPArray.Select(ip => new IPAddress(ip)))} " +
    $"MAC {string.Join(",", Enumerable.Range(0, guest.MACArray.GetLength(0)).Select(row => string.Join(":", Enumerable.Range(0, 6).Select(octet => guest.MACArray[row, octet].ToString("x2")))))}";

static List<IGuestInfo> Guests(IVDIService service)
{
    var list = service.GetGuestList(includeTemplates, 100);
    return Enumerable.Range(0, list.Count()).Select(list.Item).ToList();
}

IVDIService refused = new AWSEC2Service();
var result = refused.Connect(Pairs("AccessKeyId", accessKeyId, "SecretAccessKey", "wrong-secret", "TemplateTagName", templateTagName, "ServiceURL", serviceURL));
Console.WriteLine($"Connect with a wrong key: {result} ({(result == 1 ? "refused" : "accepted")})");

IVDIService service = new AWSEC2Service();
result = service.Connect(Pairs("AccessKeyId", accessKeyId, "SecretAccessKey", secretAccessKey, "TemplateTagName", templateTagName, "ServiceURL", serviceURL));
Console.WriteLine($"Connect: {result}");

var locations = service.GetVDILocationList(wellKnownAndDiscovered);
for (var n = 0; n < locations.Count(); n++)
{
    Console.WriteLine($"Location: {locations.Item(n).ID} ({locations.Item(n).Name})");
}

var guests = Guests(service);
guests.ForEach(guest => Console.WriteLine($"Guest: {Describe(guest)}"));
var host = guests.First(guest => guest.Mode == instance);
var templateGuest = guests.First(guest => guest.Mode == template);

var vpc = service.GetTemplateVpcInfo(templateGuest.ID);
Console.WriteLine($"Template {templateGuest.ID} VPC: {vpc.ID} ({vpc.Name})");
var subnets = service.GetVDISubnets(vpc.ID);
for (var n = 0; n < subnets.Count(); n++)
{
    var subnet = subnets.Item(n);
    Console.WriteLine($"Subnet: {subnet.ID} \"{subnet.Name}\" {subnet.AvailabilityZone} {subnet.IPv4CidrBlock}");
}

Console.WriteLine($"Read guest: {Describe(service.GetGuestInfo(host.ID))}");
service.ControlGuest(host.ID, start, false, 60000);
Console.WriteLine($"Started: state 0x{service.GetGuestInfo(host.ID).State:X}");
service.ControlGuest(host.ID, stop, false, 60000);
Console.WriteLine($"Stopped: state 0x{service.GetGuestInfo(host.ID).State:X}");

var cloneExtraInfo = $"<RootXML><SubnetID>{subnets.Item(1).ID}</SubnetID><InstanceType>t3.medium</InstanceType>" +
    "<BlockDevices><BlockDevice_0><DeviceName>/dev/sda1</DeviceName><VolumeType>gp3</VolumeType><VolumeSize>64</VolumeSize></BlockDevice_0></BlockDevices></RootXML>";
service.CloneGuest(templateGuest.ID, "RAS-Clone-01", Pairs("CloneExtraInfo", cloneExtraInfo));
Console.WriteLine($"Cloned: {Describe(Guests(service).First(guest => guest.Name == "RAS-Clone-01"))}");

service.Disconnect();
Console.WriteLine("Disconnected");

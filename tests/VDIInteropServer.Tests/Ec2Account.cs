using System.Runtime.InteropServices;
using Microsoft.AspNetCore.Builder;
using VDIInteropServer;
using VDIInteropServer.Models;

namespace VDIInteropServer.Tests;

/// <summary>
/// A fresh EC2 stand-in on a free port of 127.0.0.1, and AWSEC2Service as the native COM caller creates and connects it.
/// </summary>
internal sealed class Ec2Account : IAsyncDisposable
{
    internal const string AccessKeyId = "AKIAIOSFODNN7EXAMPLE";
    internal const string SecretAccessKey = "wJalrXUtnFEMI/K7MDENG/bPxRfiCYEXAMPLEKEY";
    internal const string TemplateTagName = "RAS_Template";
    internal const uint IncludeTemplates = 0x2;

    private readonly WebApplication m_StandIn;

    private Ec2Account(WebApplication standIn)
    {
        m_StandIn = standIn;
    }

    internal string ServiceURL => m_StandIn.Urls.First();

    internal AWSEC2Service Service { get; } = new AWSEC2Service();

    internal IVDIService VDI => Service;

    internal static async Task<Ec2Account> Start(bool connect = true)
    {
        var standIn = EC2.Ec2Service.Create(["--urls", "http://127.0.0.1:0"]);
        await standIn.StartAsync();
        var account = new Ec2Account(standIn);
        if (connect)
        {
            Assert.Equal(0, account.Connect(SecretAccessKey));
        }
        return account;
    }

    internal int Connect(string secretAccessKey) => VDI.Connect(Pairs(
        "AccessKeyId", AccessKeyId, "SecretAccessKey", secretAccessKey, "TemplateTagName", TemplateTagName, "ServiceURL", ServiceURL));

    internal static object[,] Pairs(params string[] keysAndValues)
    {
        var pairs = new object[2, keysAndValues.Length / 2];
        for (var n = 0; n < keysAndValues.Length / 2; n++)
        {
            pairs[0, n] = keysAndValues[2 * n];
            pairs[1, n] = keysAndValues[2 * n + 1];
        }
        return pairs;
    }

    internal List<IGuestInfo> Guests(uint filter = IncludeTemplates, uint maxGuests = 100)
    {
        var list = VDI.GetGuestList(filter, maxGuests);
        return Enumerable.Range(0, list.Count()).Select(list.Item).ToList();
    }

    internal IGuestInfo Guest(string name) => Guests().Single(guest => guest.Name == name);

    internal static int Next<T>(Func<int, T[], nint, int> next, int maxCount, out T[] slice)
    {
        slice = new T[maxCount];
        var sliceCount = Marshal.AllocHGlobal(sizeof(int));
        try
        {
            var result = next(maxCount, slice, sliceCount);
            slice = slice[..Marshal.ReadInt32(sliceCount)];
            return result;
        }
        finally
        {
            Marshal.FreeHGlobal(sliceCount);
        }
    }

    public async ValueTask DisposeAsync()
    {
        await m_StandIn.StopAsync();
        await m_StandIn.DisposeAsync();
    }
}

/*
 * Checks that /perfmon is forwarded to a performance monitor only for requests carrying a session
 * token in the auth_token cookie. A throwaway HttpListener on a free loopback port stands in for
 * the monitor and answers one request with its path. A copy of the host is built whose Routes
 * configuration points the downstream host and port at that listener. The token comes from a logon
 * on the shared host.
 */
using System.Net;
using System.Net.Sockets;
using System.Text;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;

namespace WebAdminService.Tests;

/// <summary>
/// /perfmon: proxied by the Routes settings to the performance monitor, for a request whose auth_token cookie is a session's.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class PerfMonProxyTests(WebAdminHost host)
{
    [Fact]
    public async Task PerfMon_is_proxied_for_a_session_and_refused_without_one()
    {
        var port = FreePort();
        using var monitor = new HttpListener { Prefixes = { $"http://127.0.0.1:{port}/" } };
        monitor.Start();
        // The listener answers exactly one request. So the refused request below must not reach
        // it, or the later await would see the wrong request.
        var answered = Task.Run(async () =>
        {
            var context = await monitor.GetContextAsync();
            var page = Encoding.UTF8.GetBytes("monitor " + context.Request.Url.AbsolutePath);
            await context.Response.OutputStream.WriteAsync(page);
            context.Response.Close();
        });
        // WithWebHostBuilder builds a separate host. Only route 0's downstream host and port are
        // overridden in memory, and the rest of the configuration is kept.
        using var proxied = host.WithWebHostBuilder(builder => builder.ConfigureAppConfiguration(config => config.AddInMemoryCollection(new Dictionary<string, string>
        {
            ["Routes:0:DownstreamHostAndPorts:0:Host"] = "127.0.0.1",
            ["Routes:0:DownstreamHostAndPorts:0:Port"] = port.ToString(),
        })));
        var client = proxied.CreateClient(new() { BaseAddress = new Uri("https://localhost") });

        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("perfmon/index.html")).StatusCode);

        // The token is taken from the auth_token header of a client logged on to the shared host
        // and sent as a cookie to the copy.
        var token = (await host.LoggedOnClientAsync()).DefaultRequestHeaders.GetValues("auth_token").Single();
        var request = new HttpRequestMessage(HttpMethod.Get, "perfmon/index.html") { Headers = { { "Cookie", "auth_token=" + token } } };
        var response = await client.SendAsync(request);
        await answered;

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // The monitor echoes the path it received, which shows /perfmon/index.html was forwarded
        // unchanged.
        Assert.Equal("monitor /perfmon/index.html", await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Binding to port 0 makes the system pick a free port. The port is read back and the listener
    /// stopped so HttpListener can take it.
    /// </summary>
    private static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }
}

/*
 * Drives the web console's SignalR hub at /process over long polling through the test server's
 * handler. A handler for "ProcessResponse" pushes each parsed answer into an unbounded channel.
 * RequestAsync sends one {cmd, tid, params} request and waits for the next queued answer, checking
 * that its tid matches. Requests are awaited one at a time, so each answer belongs to the request
 * just sent. The logon with New-Session must come first, because later commands run on that
 * session.
 */
using System.Text.Json;
using System.Threading.Channels;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;

namespace WebAdminService.Tests;

/// <summary>
/// The web console's SignalR hub at /process: requests {cmd, tid, params} answered by "ProcessResponse".
/// </summary>
[Collection(nameof(WebAdminHost))]
public class ProcessHubTests(WebAdminHost host)
{
    [Fact]
    public async Task The_hub_refuses_a_wrong_password_logs_on_and_answers_the_next_request_on_that_session()
    {
        var server = host.Server;
        await using var connection = new HubConnectionBuilder()
            .WithUrl("https://localhost/process", options =>
            {
                options.Transports = HttpTransportType.LongPolling;
                options.HttpMessageHandlerFactory = _ => server.CreateHandler();
            })
            .Build();
        var responses = Channel.CreateUnbounded<JsonElement>();
        // TryWrite on an unbounded channel that is not completed always succeeds, so no response
        // is dropped.
        connection.On<string>("ProcessResponse", json => responses.Writer.TryWrite(JsonDocument.Parse(json).RootElement));
        await connection.StartAsync();

        // A wrong password answers with error.httpCode 400 rather than failing the connection.
        var refused = await RequestAsync(connection, responses, "New-Session", "0", new { username = WebAdminHost.Administrator, password = "wrong" });
        Assert.Equal(400, refused.GetProperty("error").GetProperty("httpCode").GetInt32());

        var logon = await RequestAsync(connection, responses, "New-Session", "1", new { username = WebAdminHost.Administrator, password = WebAdminHost.Password });
        Assert.Equal(JsonValueKind.Null, logon.GetProperty("error").ValueKind);
        Assert.False(string.IsNullOrEmpty(logon.GetProperty("data").GetProperty("authToken").GetString()));

        var sessions = await RequestAsync(connection, responses, "Get-AdminSession", "2", new { });
        // The command name is echoed back and compared case-insensitively.
        Assert.Equal("get-adminsession", sessions.GetProperty("cmd").GetString().ToLowerInvariant());
        Assert.NotEmpty(sessions.GetProperty("data").EnumerateArray());

        // a VDI host pool member is removed on that session, as the web console removes it
        var client = await host.LoggedOnClientAsync();
        var created = System.Net.HttpStatusCode.Created;
        // The pool, provider and member are created over HTTP, and then the hub removes the
        // member.
        var pool = await HttpAnswer.Send(client, "POST", "api/VDI/HostPool", "{\"name\":\"PoolHub8\",\"provisioningType\":\"Standalone\"}", created);
        var provider = await HttpAnswer.Send(client, "POST", "api/Provider/hyperv", "{\"server\":\"hv-hub8.example.lan\",\"providerUsername\":\"root\",\"providerPassword\":\"pw\",\"hyperVVersion\":\"Win2019Std\"}", created);
        string members = $"api/VDI/HostPool/{pool.GetProperty("id")}/Members";
        await HttpAnswer.Send(client, "POST", members, $"{{\"type\":\"AllHostsInProvider\",\"name\":\"all\",\"providerId\":{provider.GetProperty("id")}}}", created);
        var member = Assert.Single((await HttpAnswer.Json(await client.GetAsync(members))).EnumerateArray());
        var removed = await RequestAsync(connection, responses, "Remove-VDIHostPoolMember", "3", new { vdiHostPoolId = pool.GetProperty("id").GetUInt32(), id = member.GetProperty("id").GetUInt32() });
        Assert.Equal(JsonValueKind.Null, removed.GetProperty("error").ValueKind);
        // An empty member list after the hub command shows that the removal was applied.
        Assert.Empty((await HttpAnswer.Json(await client.GetAsync(members))).EnumerateArray());

        // the custom hosts are asked for by their object name, as the other commands are; the stand-in cannot list them
        var customHosts = await RequestAsync(connection, responses, "Get-AVDCustomHost", "4", new { providerId = 1 });
        // This command answers with an error whose message starts with the quoted text.
        Assert.StartsWith("Failed to retrieve the list of AVD Custom Host", customHosts.GetProperty("error").GetProperty("errorMessage").GetString());

        // an admin account read twice under the console's lock is the same account both times
        for (int read = 5; read <= 6; read++)
            Assert.Equal(WebAdminHost.Administrator, (await RequestAsync(connection, responses, "Get-AdminAccount", $"{read}", new { id = 100, apLock = true })).GetProperty("data").GetProperty("name").GetString());
        // The lock taken by the reads above is released for the Admin table row with id 100.
        await RequestAsync(connection, responses, "Invoke-UnlockBaseObj", "7", new { tableId = "Admin", id = 100 });
    }

    internal static async Task<JsonElement> RequestAsync(HubConnection connection, Channel<JsonElement> responses, string cmd, string tid, object parameters)
    {
        await connection.InvokeAsync("ProcessRequest", JsonSerializer.Serialize(new { cmd, tid, @params = parameters }));
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30));
        var response = await responses.Reader.ReadAsync(timeout.Token);
        Assert.Equal(tid, response.GetProperty("tid").GetString());
        return response;
    }
}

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
        connection.On<string>("ProcessResponse", json => responses.Writer.TryWrite(JsonDocument.Parse(json).RootElement));
        await connection.StartAsync();

        var refused = await RequestAsync(connection, responses, "New-Session", "0", new { username = WebAdminHost.Administrator, password = "wrong" });
        Assert.Equal(400, refused.GetProperty("error").GetProperty("httpCode").GetInt32());

        var logon = await RequestAsync(connection, responses, "New-Session", "1", new { username = WebAdminHost.Administrator, password = WebAdminHost.Password });
        Assert.Equal(JsonValueKind.Null, logon.GetProperty("error").ValueKind);
        Assert.False(string.IsNullOrEmpty(logon.GetProperty("data").GetProperty("authToken").GetString()));

        var sessions = await RequestAsync(connection, responses, "Get-AdminSession", "2", new { });
        Assert.Equal("get-adminsession", sessions.GetProperty("cmd").GetString().ToLowerInvariant());
        Assert.NotEmpty(sessions.GetProperty("data").EnumerateArray());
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

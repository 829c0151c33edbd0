/*
 * Drives the session routes with clients from the shared host: host.Client() gives a client
 * without a token, and LoggedOnClientAsync gives one that is already logged on. Each test checks
 * the answer's status code and, where there is one, its JSON fields.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using RASAdminEngine.Core.Exceptions;

namespace WebAdminService.Tests;

/// <summary>
/// The session routes: logon, the logged-on administrator's sessions behind the auth_token header, logoff.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class SessionRouteTests(WebAdminHost host)
{
    [Fact]
    public async Task Logon_gives_a_session_with_its_auth_token()
    {
        // With no password given, LogonAsync logs on with the host's own administrator
        // credentials.
        var response = await WebAdminHost.LogonAsync(host.Client());

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        var session = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.False(string.IsNullOrEmpty(session.GetProperty("authToken").GetString()));
        Assert.Equal("localhost", session.GetProperty("connectedServer").GetString());
    }

    [Fact]
    public async Task Logon_with_a_wrong_password_is_refused()
    {
        var response = await WebAdminHost.LogonAsync(host.Client(), "wrong");

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
        var error = await response.Content.ReadFromJsonAsync<JsonElement>();
        Assert.Equal((int)ErrorCode.RemoteSett_Logon, error.GetProperty("code").GetInt32());
    }

    [Fact]
    public async Task A_body_that_is_no_JSON_is_a_bad_request()
    {
        // The body is cut off in the middle of the JSON, so it cannot be parsed and the answer is
        // BadRequest.
        var response = await host.Client().PostAsync("api/session/logon", HttpAnswer.Body("{username:"));

        Assert.Equal(HttpStatusCode.BadRequest, response.StatusCode);
    }

    [Fact]
    public async Task The_sessions_route_answers_the_auth_token_with_the_administrators_sessions()
    {
        var client = await host.LoggedOnClientAsync();

        var sessions = await client.GetFromJsonAsync<JsonElement>("api/session");

        // Other tests share the host, so the list may hold other sessions. The test only requires
        // one session of user 100 with an ip.
        Assert.Contains(sessions.EnumerateArray(), s => s.GetProperty("userId").GetUInt32() == 100 && s.GetProperty("ip").GetString() != null);
    }

    [Theory]
    [InlineData("api/session")]
    [InlineData("api/session/CurrentAdminPermissions")]
    public async Task Routes_behind_the_session_answer_401_without_or_with_an_unknown_auth_token(string route)
    {
        var client = host.Client();
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync(route)).StatusCode);

        // An auth_token that names no session answers 401 just like no header at all.
        client.DefaultRequestHeaders.Add("auth_token", "not-a-session");
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync(route)).StatusCode);
    }

    [Fact]
    public async Task Logoff_ends_the_session()
    {
        var client = await host.LoggedOnClientAsync();

        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync("api/session/logoff", null)).StatusCode);
        // After logoff, the same client's token no longer passes the session check.
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/session")).StatusCode);
    }
}

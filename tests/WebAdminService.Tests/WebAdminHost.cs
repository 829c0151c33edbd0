using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Hosting;

namespace WebAdminService.Tests;

/// <summary>
/// The web service as its Program builds it, over its Startup, with the settings file that ships beside it.
/// The host works in the test's output folder, on the copy of appsettings.json there, which Program rewrites
/// (the settings it checks at start, the server a logon reaches), so the checkout's file stays as committed.
/// </summary>
public class WebAdminHost : WebApplicationFactory<Startup>
{
    public const string Administrator = "administrator", Password = "Passw0rd";

    protected override IHost CreateHost(IHostBuilder builder)
    {
        // The working folder is set to the output folder first, so Program's settings check acts
        // on the copy there and not in the checkout.
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        Program.CheckWebAdminSettings();
        return base.CreateHost(builder);
    }

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        // The content root is set to the output folder so the host reads the copied
        // appsettings.json. Production keeps Development-only settings from applying.
        builder.UseContentRoot(AppContext.BaseDirectory).UseEnvironment(Environments.Production);
    }

    public HttpClient Client() => CreateClient(new WebApplicationFactoryClientOptions { BaseAddress = new Uri("https://localhost") });

    public static Task<HttpResponseMessage> LogonAsync(HttpClient client, string password = Password) =>
        client.PostAsJsonAsync("api/session/logon", new { username = Administrator, password });

    /// <summary>A client that sends the auth token of a new session.</summary>
    public async Task<HttpClient> LoggedOnClientAsync()
    {
        var client = Client();
        var response = await LogonAsync(client);
        response.EnsureSuccessStatusCode();
        var session = await response.Content.ReadFromJsonAsync<JsonElement>();
        // GetProperty throws if the logon answer has no authToken.
        client.DefaultRequestHeaders.Add("auth_token", session.GetProperty("authToken").GetString());
        return client;
    }
}

/// <summary>What the route tests send and check of an answer: its status (with the body in the message when it differs), then its JSON body, if any.</summary>
public static class HttpAnswer
{
    public static async Task<JsonElement> Json(HttpResponseMessage response, HttpStatusCode expected = HttpStatusCode.OK)
    {
        string body = await response.Content.ReadAsStringAsync();
        Assert.True(expected == response.StatusCode, $"{response.StatusCode}: {body}");
        // An empty body yields a default JsonElement whose ValueKind is Undefined, which callers
        // can test for.
        return body.Length == 0 ? default : JsonDocument.Parse(body).RootElement;
    }

    public static StringContent Body(string json) => new(json, Encoding.UTF8, "application/json");

    /// <summary>Sends the method to the route, with the JSON body if there is one, and reads the answer as <see cref="Json"/> does.</summary>
    public static async Task<JsonElement> Send(HttpClient client, string method, string route, string body, HttpStatusCode expected) =>
        await Json(await client.SendAsync(new HttpRequestMessage(new HttpMethod(method), route) { Content = string.IsNullOrEmpty(body) ? null : Body(body) }), expected);
}

/// <summary>
/// Tests in this collection share one host and never run in parallel with each other.
/// </summary>
[CollectionDefinition(nameof(WebAdminHost))]
public class WebAdminHostCollection : ICollectionFixture<WebAdminHost> { }

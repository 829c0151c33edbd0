/*
 * Exercises the admin service's infrastructure routes over HTTP through a logged-on client from
 * the WebAdminHost collection fixture, using Body, Json and Send imported from HttpAnswer. The
 * theory Object_kind_walks_post_get_put_delete is the core walk: it creates two objects, reads
 * them as a list, by id and by name, updates one, then deletes both. The HALB and RD template
 * facts call that walk directly after creating the objects it depends on. The other tests check
 * header-only install credentials, PEM certificate import, broker logging and priority, pool
 * membership, status states, default settings and the engine's error messages. The session
 * monitoring test borrows ProcessHubTests.RequestAsync to talk to the hub. All classes in the
 * collection share one host, so each test uses its own names and addresses.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Channels;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using static WebAdminService.Tests.HttpAnswer;

namespace WebAdminService.Tests;

/// <summary>
/// The routes of RD session hosts and pools, gateways, brokers, enrollment servers, custom routes, tunneling policies
/// and sites, over HTTPS with the auth_token header, against the RemoteSettings stand-in's farm of the test process.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class InfrastructureRouteTests(WebAdminHost host)
{
    // POST of two, GET of the list, by id and by name, PUT of a property and a GET showing it, DELETE and a GET answering 404.
    [Theory]
    [InlineData("api/RDS/Host", "server", "w7-rds1", "w7-rds2", ",\"noInstall\":true", "{\"description\":\"described\"}", "description", "described")]
    [InlineData("api/RDS/HostPool", "name", "w7-pool1", "w7-pool2", "", "{\"description\":\"described\"}", "description", "described")]
    [InlineData("api/Gateway", "server", "127.0.0.12", "127.0.0.13", ",\"noInstall\":true", "{\"description\":\"described\"}", "description", "described")]
    [InlineData("api/ConnectionBroker", "server", "127.0.0.12", "127.0.0.13", ",\"noInstall\":true", "{\"description\":\"described\"}", "description", "described")]
    [InlineData("api/EnrollmentServer", "server", "127.0.0.12", "127.0.0.13", ",\"noInstall\":true", "{\"description\":\"described\"}", "description", "described")]
    [InlineData("api/CustomRoutes", "name", "w7-route1", "w7-route2", ",\"publicAddress\":\"ras.example.com\"", "{\"port\":8080}", "port", "8080")]
    [InlineData("api/TunnelingPolicy", "ip", "10.8.0.1", "10.8.0.2", "", "{\"newIP\":\"10.8.0.3\"}", "ip", "10.8.0.3")]
    [InlineData("api/Site", "name", "w7-site1", "w7-site2", ",\"server\":\"127.0.0.12\",\"noInstall\":true", "{\"newName\":\"w7-site3\"}", "name", "w7-site3")]
    [InlineData("api/Certificates", "name", "w7-cert1", "w7-cert2", ",\"email\":\"w7@example.com\",\"commonName\":\"w7.example.com\",\"countryCode\":\"US\",\"keySize\":0", "{\"description\":\"described\"}", "description", "described", "/GenerateSelfSigned")]
    public async Task Object_kind_walks_post_get_put_delete(string route, string name, string first, string second, string more, string put, string property, string expected, string create = "")
    {
        // Every test starts from the fixture's logged-on client, which carries the auth_token
        // header.
        var client = await host.LoggedOnClientAsync();
        // The body is built from the name property, its value and `more`, which starts with a
        // comma so that it appends properties. For the Host row this gives
        // {"server":"w7-rds1","noInstall":true}. `create` is only set for certificates, so they
        // are created at api/Certificates/GenerateSelfSigned and read back at api/Certificates.
        var a = await Json(await client.PostAsync(route + create, Body($"{{\"{name}\":\"{first}\"{more}}}")), HttpStatusCode.Created);
        var b = await Json(await client.PostAsync(route + create, Body($"{{\"{name}\":\"{second}\"{more}}}")), HttpStatusCode.Created);
        // Ids are read as unsigned integers, and GetUInt32 throws if the service returns anything
        // other than a non-negative number.
        uint idA = a.GetProperty("id").GetUInt32(), idB = b.GetProperty("id").GetUInt32();

        // Contains rather than a count, because the shared host's list can also hold objects made
        // by other tests.
        var all = await client.GetFromJsonAsync<JsonElement[]>(route);
        Assert.Contains(all, o => o.GetProperty(name).GetString() == first);
        Assert.Equal(second, (await client.GetFromJsonAsync<JsonElement>($"{route}/{idB}")).GetProperty(name).GetString());
        // A query by name must answer a single object rather than an array, because GetProperty on
        // an array element throws.
        Assert.Equal(idB, (await client.GetFromJsonAsync<JsonElement>($"{route}?{name}={second}")).GetProperty("id").GetUInt32());

        // Json is handed the expected status, here 204 NoContent for the update.
        await Json(await client.PutAsync($"{route}/{idA}", Body(put)), HttpStatusCode.NoContent);
        // ToString makes numbers and strings comparable to the string `expected`; for example, the
        // custom route's port 8080 reads as "8080". For tunneling policies and sites the PUT
        // renames the object, so the renamed property is the one read back.
        Assert.Equal(expected, (await client.GetFromJsonAsync<JsonElement>($"{route}/{idA}")).GetProperty(property).ToString());

        // Object B is deleted first so that its 404 answer can be checked while A still exists.
        await Json(await client.DeleteAsync($"{route}/{idB}"), HttpStatusCode.NoContent);
        var gone = await Json(await client.GetAsync($"{route}/{idB}"), HttpStatusCode.NotFound);
        // The not-found message must name the missing id.
        Assert.Contains(idB.ToString(), gone.GetProperty("msg").GetString());
        // A is deleted by id, which still works after its name or ip was changed by the PUT.
        await Json(await client.DeleteAsync($"{route}/{idA}"), HttpStatusCode.NoContent);
    }

    // The install account's password travels in a header, out of the URL: the server is created and removed with it there, and one sent in the query string is refused.
    [Fact]
    public async Task Install_password_is_taken_from_a_header_not_the_query()
    {
        var client = await host.LoggedOnClientAsync();
        // The username goes in the query, while the password is only added as a header below.
        var request = new HttpRequestMessage(HttpMethod.Post, "api/EnrollmentServer?username=w7-installer") { Content = Body("{\"server\":\"127.0.0.18\"}") };
        request.Headers.Add("password", "w7-secret");

        var created = await Json(await client.SendAsync(request), HttpStatusCode.Created);
        Assert.Equal("127.0.0.18", created.GetProperty("server").GetString());

        // Interpolating a JsonElement writes its raw text, here the numeric id.
        var remove = new HttpRequestMessage(HttpMethod.Delete, $"api/EnrollmentServer/{created.GetProperty("id")}?username=w7-installer");
        remove.Headers.Add("password", "w7-secret");
        // Removal needs the same header credentials as creation.
        Assert.Equal(HttpStatusCode.NoContent, (await client.SendAsync(remove)).StatusCode);

        // With the password only in the query string, the request answers 400 and reports the
        // password as missing.
        var refused = await Json(await client.PostAsync("api/EnrollmentServer?username=w7-installer&password=w7-secret", Body("{\"server\":\"127.0.0.19\"}")), HttpStatusCode.BadRequest);
        Assert.Contains("password is a mandatory parameter.", refused.GetProperty("msg").GetString());
    }

    // A HALB balances gateways of its site: one stands before the walk.
    [Fact]
    public async Task Halb_walks_post_get_put_delete()
    {
        var client = await host.LoggedOnClientAsync();
        // This gateway's response is not checked; its address is the one listed in lbGateways
        // below.
        await client.PostAsync("api/Gateway", Body("{\"server\":\"127.0.0.17\",\"noInstall\":true}"));

        await Object_kind_walks_post_get_put_delete("api/HALB", "name", "w7-halb1", "w7-halb2", ",\"ipVersion\":\"Version4\",\"virtualIPv4\":\"127.0.0.9\",\"subnetMask\":\"255.0.0.0\",\"enableGatewayPayload\":true,\"lbGateways\":[\"127.0.0.17\"]", "{\"description\":\"described\"}", "description", "described");
    }

    // An RD session host template stands on a provider's VM: the engine's own integration-testing guest stands for one (no provider agent here).
    [Fact]
    public async Task Rds_template_walks_post_get_put_delete()
    {
        var client = await host.LoggedOnClientAsync();
        // The template body below needs a provider id, so a provider is created first.
        var provider = await Json(await client.PostAsync("api/Provider/vcenter", Body("{\"server\":\"vc-w7.example.lan\",\"providerUsername\":\"root\",\"providerPassword\":\"pw\",\"vCenterVersion\":\"v8_0\"}")), HttpStatusCode.Created);

        // The template walk runs through the same theory method, with providerId taken from the
        // provider just created.
        await Object_kind_walks_post_get_put_delete("api/RDS/Template", "name", "FAKE-VDI-TEMPLATE-W7", "FAKE-VDI-TEMPLATE-W7-2", $",\"providerId\":{provider.GetProperty("id")},\"vmId\":\"fake_guest_agent_for_integration_testing_W7\",\"domain\":\"d.lan\",\"domainPassword\":\"pw\",\"administrator\":\"adm\",\"adminPassword\":\"pw\"", "{\"description\":\"described\"}", "description", "described");
        // The template status route is only required to answer a JSON array.
        Assert.NotNull(await client.GetFromJsonAsync<JsonElement[]>("api/RDS/Template/status"));
    }

    // A PEM certificate and its key are uploaded as a form and imported; the farm records who made it and when.
    [Fact]
    public async Task Certificate_is_imported_from_uploaded_pem_files()
    {
        var client = await host.LoggedOnClientAsync();
        // The self-signed certificate uses a 2048-bit RSA key and is valid from now for 90 days.
        using var key = System.Security.Cryptography.RSA.Create(2048);
        using var cert = new System.Security.Cryptography.X509Certificates.CertificateRequest("CN=w7-import", key, System.Security.Cryptography.HashAlgorithmName.SHA256, System.Security.Cryptography.RSASignaturePadding.Pkcs1).CreateSelfSigned(DateTimeOffset.Now, DateTimeOffset.Now.AddDays(90));
        // The form fields are "name", "CertificateFile" and "PrivateKeyFile"; both files are sent
        // as PEM text with file names.
        var form = new MultipartFormDataContent { { new StringContent("w7-import"), "name" }, { new StringContent(cert.ExportCertificatePem()), "CertificateFile", "w7.crt" }, { new StringContent(key.ExportPkcs8PrivateKeyPem()), "PrivateKeyFile", "w7.key" } };

        var imported = await Json(await client.PostAsync("api/Certificates/ImportCertificate", form), HttpStatusCode.Created);

        // The import must report the type number 2.
        Assert.Equal(2, imported.GetProperty("type").GetInt32());
        var read = await client.GetFromJsonAsync<JsonElement>($"api/Certificates/{imported.GetProperty("id")}");
        Assert.Equal("w7-import", read.GetProperty("commonName").GetString());
        // The creating admin is recorded as the fixture's administrator.
        Assert.Equal(WebAdminHost.Administrator, read.GetProperty("adminCreate").GetString());
        // The creation time must fall within the last minute, compared in local time.
        Assert.InRange(read.GetProperty("timeCreate").GetDateTime(), DateTime.Now.AddMinutes(-1), DateTime.Now);
    }

    // The farm's own broker: its log level is set, its log cleared and retrieved as a zip archive; its diagnostic reports it.
    [Fact]
    public async Task Own_broker_log_is_set_cleared_and_retrieved()
    {
        var client = await host.LoggedOnClientAsync();
        // The broker's log level is set to Extended for 3600 seconds, one hour.
        await Json(await client.PutAsync("api/Agent/logs?serverType=Broker", Body("{\"logLevel\":\"Extended\",\"durationInSec\":3600}")), HttpStatusCode.NoContent);
        await Json(await client.DeleteAsync("api/Agent/logs?serverType=Broker"), HttpStatusCode.NoContent);

        // The log download is a zip that holds exactly one entry, which is itself a zip holding
        // exactly one log file.
        using var logs = new System.IO.Compression.ZipArchive(await client.GetStreamAsync("api/Agent/logs?serverType=Broker"));
        using var inner = new System.IO.Compression.ZipArchive(Assert.Single(logs.Entries).Open());
        // After the clear above, that log file must contain the line "Log file cleared".
        Assert.Contains("Log file cleared", new StreamReader(Assert.Single(inner.Entries).Open()).ReadToEnd());
        // The diagnostic route for the broker on localhost must report state 4.
        Assert.Equal(4, (await client.GetFromJsonAsync<JsonElement>("api/Agent/Diagnostic/Broker?Server=localhost")).GetProperty("state").GetInt32());
    }

    // A broker moves up over the one above it; the farm lists its agents, its RD sessions and their processes (none here) and its pools' statuses; a host moved into a pool is its member.
    [Fact]
    public async Task Broker_priority_agents_sessions_and_pool_members_answer()
    {
        var client = await host.LoggedOnClientAsync();
        // Two brokers are created with noInstall, so nothing is installed on their addresses.
        var a = await Json(await client.PostAsync("api/ConnectionBroker", Body("{\"server\":\"127.0.0.31\",\"noInstall\":true}")), HttpStatusCode.Created);
        var b = await Json(await client.PostAsync("api/ConnectionBroker", Body("{\"server\":\"127.0.0.32\",\"noInstall\":true}")), HttpStatusCode.Created);

        // Moving B up swaps it with the broker above it.
        await Json(await client.PutAsync($"api/ConnectionBroker/{b.GetProperty("id")}/priority", Body("{\"direction\":\"Up\"}")), HttpStatusCode.NoContent);

        // After the move, B holds the priority that A reported when it was created.
        Assert.Equal(a.GetProperty("priority").GetInt32(), (await client.GetFromJsonAsync<JsonElement>($"api/ConnectionBroker/{b.GetProperty("id")}")).GetProperty("priority").GetInt32());
        // The deletions' results are not checked; they only remove the two brokers.
        await client.DeleteAsync($"api/ConnectionBroker/{a.GetProperty("id")}");
        await client.DeleteAsync($"api/ConnectionBroker/{b.GetProperty("id")}");
        // Agents are matched on serverType 7 with agentState 0.
        Assert.Contains(await client.GetFromJsonAsync<JsonElement[]>("api/Agent"), o => o.GetProperty("serverType").GetInt32() == 7 && o.GetProperty("agentState").GetInt32() == 0);
        Assert.Empty(await client.GetFromJsonAsync<JsonElement[]>("api/RDSession"));
        Assert.Empty(await client.GetFromJsonAsync<JsonElement[]>("api/RDS/Host/sessions/processes"));
        var pool = await Json(await client.PostAsync("api/RDS/HostPool", Body("{\"name\":\"w7-members\"}")), HttpStatusCode.Created);
        var rds = await Json(await client.PostAsync("api/RDS/Host", Body("{\"server\":\"w7-member\",\"noInstall\":true}")), HttpStatusCode.Created);
        // Membership is set with the rdsIds array, and the PUT answers 204.
        await Json(await client.PutAsync($"api/RDS/HostPool/{pool.GetProperty("id")}/Members", Body($"{{\"rdsIds\":[{rds.GetProperty("id")}]}}")), HttpStatusCode.NoContent);
        // The pool must then list exactly that host as its only member.
        Assert.Equal(rds.GetProperty("id").GetUInt32(), Assert.Single(await client.GetFromJsonAsync<JsonElement[]>($"api/RDS/HostPool/{pool.GetProperty("id")}/Members")).GetProperty("id").GetUInt32());
        Assert.Empty(await client.GetFromJsonAsync<JsonElement[]>($"api/RDS/Host/{rds.GetProperty("id")}/sessions/processes"));
        Assert.Contains(await client.GetFromJsonAsync<JsonElement[]>("api/RDS/HostPool/status"), o => o.GetProperty("name").GetString() == "w7-members");
    }

    // The performance monitor's address follows its settings; the licence of a new site is refused by the licensing server.
    [Fact]
    public async Task Performance_monitor_url_and_site_promotion_answer()
    {
        var client = await host.LoggedOnClientAsync();
        await Json(await client.PutAsync("api/PerformanceMonitor", Body("{\"enabled\":true,\"server\":\"127.0.0.1\",\"port\":3000}")), HttpStatusCode.NoContent);

        // The monitor URL is built from the server and port just set, followed by the theme query.
        Assert.Equal("http://127.0.0.1:3000/?theme=dark", await client.GetStringAsync("api/PerformanceMonitor/URL"));

        var site = await Json(await client.PostAsync("api/Site", Body("{\"name\":\"w7-promote\",\"server\":\"127.0.0.33\",\"noInstall\":true}")), HttpStatusCode.Created);
        // Promoting the new site is refused with 400, and the message comes from the licensing
        // server.
        var refused = await Json(await client.PostAsync($"api/Site/{site.GetProperty("id")}/promote", Body("{\"email\":\"w7@example.com\",\"password\":\"x\",\"key\":\"W7\"}")), HttpStatusCode.BadRequest);
        Assert.Contains("The licensing server refused the request", refused.GetProperty("msg").GetString());
        await Json(await client.DeleteAsync($"api/Site/{site.GetProperty("id")}"), HttpStatusCode.NoContent);
    }

    // The RD session monitoring settings have no route: the web console's hub sets and reads them.
    [Fact]
    public async Task Session_monitoring_settings_are_set_and_read_through_the_hub()
    {
        var server = host.Server;
        // Long polling keeps each hub exchange as an HTTP request through the test server's
        // handler.
        await using var connection = new HubConnectionBuilder().WithUrl("https://localhost/process", o => { o.Transports = HttpTransportType.LongPolling; o.HttpMessageHandlerFactory = _ => server.CreateHandler(); }).Build();
        var responses = Channel.CreateUnbounded<JsonElement>();
        // Each ProcessResponse string is parsed and queued, so that RequestAsync can read the
        // responses in order.
        connection.On<string>("ProcessResponse", json => responses.Writer.TryWrite(JsonDocument.Parse(json).RootElement));
        await connection.StartAsync();
        // The hub session has to be logged on with New-Session before the settings commands will
        // work.
        await ProcessHubTests.RequestAsync(connection, responses, "New-Session", "0", new { username = WebAdminHost.Administrator, password = WebAdminHost.Password });

        var set = await ProcessHubTests.RequestAsync(connection, responses, "Set-RDSessionMonitoringSettings", "1", new { LogonDuration_Enabled = true, LogonDuration_Warning = 30 });
        var get = await ProcessHubTests.RequestAsync(connection, responses, "Get-RDSessionMonitoringSettings", "2", new { });

        // A successful set carries a JSON null error.
        Assert.Equal(JsonValueKind.Null, set.GetProperty("error").ValueKind);
        // The flat LogonDuration_Warning parameter is read back nested as
        // data.logonDuration.warning.
        Assert.Equal(30, get.GetProperty("data").GetProperty("logonDuration").GetProperty("warning").GetInt32());
    }

    // The status routes read what the farm reports: its own broker and site answer (0, OK), other servers' agents cannot be reached (5).
    [Theory]
    [InlineData("api/RDS/Host", "{\"server\":\"w7-status\",\"noInstall\":true}", 5)]
    [InlineData("api/Gateway", "{\"server\":\"127.0.0.15\",\"noInstall\":true}", 5)]
    [InlineData("api/EnrollmentServer", "{\"server\":\"127.0.0.15\",\"noInstall\":true}", 5)]
    [InlineData("api/ConnectionBroker", null, 0)]
    [InlineData("api/Site", null, 0)]
    public async Task Status_route_reports_the_agent_state(string route, string post, int state)
    {
        var client = await host.LoggedOnClientAsync();
        // Rows without a body use id 1, which is the id of the farm's own broker and site.
        uint id = post == null ? 1 : (await Json(await client.PostAsync(route, Body(post)), HttpStatusCode.Created)).GetProperty("id").GetUInt32();

        var status = await client.GetFromJsonAsync<JsonElement>($"{route}/{id}/status");

        // For servers created with noInstall the agent state is 5; for the farm's own objects it
        // is 0.
        Assert.Equal(state, status.GetProperty("agentState").GetInt32());
    }

    /// <summary>
    /// The maxSessions default is set to 90 and read back.
    /// </summary>
    [Fact]
    public async Task Default_settings_are_put_and_read_back()
    {
        var client = await host.LoggedOnClientAsync();

        await Json(await client.PutAsync("api/RDSDefaultSettings", Body("{\"maxSessions\":90}")), HttpStatusCode.NoContent);

        Assert.Equal(90, (await client.GetFromJsonAsync<JsonElement>("api/RDSDefaultSettings")).GetProperty("maxSessions").GetInt32());
    }

    // Mistakes the jobs check for answer with the engine's error, and host commands with the farm's refusal (no agent here).
    [Theory]
    [InlineData("POST", "api/Gateway", "{\"server\":\"w7-unknown.invalid\",\"noInstall\":true}", HttpStatusCode.NotFound, "Failed to obtain IP")]
    [InlineData("DELETE", "api/ConnectionBroker/1", null, HttpStatusCode.BadRequest, "Cannot delete primary connection broker.")]
    [InlineData("POST", "api/RDS/Host/{cmd}/Drain", null, HttpStatusCode.BadRequest, "Failed to send RDS host command: Drain")]
    [InlineData("GET", "api/Certificates/7777", null, HttpStatusCode.NotFound, "Certificate 7777 does not exist.")]
    [InlineData("POST", "api/RDS/HostPool/7777/RecreateHosts", null, HttpStatusCode.NotFound, "RDS Host Pool (7777)")]
    [InlineData("PUT", "api/ConnectionBroker/1/priority", "{\"direction\":\"Down\"}", HttpStatusCode.BadRequest, "Cannot change priority of RAS connection broker.")]
    public async Task Mistake_is_answered_with_the_engines_error(string method, string route, string body, HttpStatusCode code, string message)
    {
        var client = await host.LoggedOnClientAsync();
        // The host is posted without checking the answer; it only needs to exist so that its id
        // can be looked up by name.
        await client.PostAsync("api/RDS/Host", Body("{\"server\":\"w7-cmd\",\"noInstall\":true}"));

        // The host's id replaces {cmd}, and only the Drain row uses it.
        var cmd = (await client.GetFromJsonAsync<JsonElement>("api/RDS/Host?server=w7-cmd")).GetProperty("id");
        // Send issues the method with an optional body, expects `code` and returns the parsed
        // error JSON.
        var error = await Send(client, method, route.Replace("{cmd}", cmd.ToString()), body, code);

        Assert.Contains(message, error.GetProperty("msg").GetString());
    }
}

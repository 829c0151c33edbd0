/*
 * Covers the VDI and AVD routes for providers, host pools, workspaces, templates, template
 * versions, VMs and default settings, all through a logged-on client. Most object kinds go through
 * ChainAsync, which creates two objects and finds them by list, id and name. It then changes the
 * second, reads the first one's status and removes the second. Pools, workspaces and templates
 * refer to a provider or workspace by id, so each test creates those parents first. The template
 * version test also opens a SignalR hub connection to the host's in-memory server and then reads
 * the resulting versions over HTTP.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using System.Threading.Channels;
using Microsoft.AspNetCore.Http.Connections;
using Microsoft.AspNetCore.SignalR.Client;
using RASAdminEngine.Core.Exceptions;
using static WebAdminService.Tests.HttpAnswer;

namespace WebAdminService.Tests;

/// <summary>
/// The VDI routes (providers, VDI host pools, VDI default settings) over HTTP with the auth_token header.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class VDIRouteTests(WebAdminHost host)
{
    /// <summary>
    /// One object kind's job chain: two New, the list, one by id and by name, a Set and the Get that shows it,
    /// the status of the first, a Remove and the Get that no longer finds it.
    /// </summary>
    private static async Task ChainAsync(HttpClient client, string route, string newRoute, object first, object second, string secondName,
        object change, string statusRoute)
    {
        // Creation goes through Json with Created expected. The later reads use GetFromJsonAsync,
        // which throws when the status is not a success.
        var one = await Json(await client.PostAsJsonAsync(newRoute, first), HttpStatusCode.Created);
        var two = await Json(await client.PostAsJsonAsync(newRoute, second), HttpStatusCode.Created);
        uint id = two.GetProperty("id").GetUInt32(), firstId = one.GetProperty("id").GetUInt32();

        var all = await client.GetFromJsonAsync<JsonElement>(route);
        Assert.Contains(all.EnumerateArray(), o => o.GetProperty("id").GetUInt32() == firstId);
        // secondName must equal the name inside second, because both the by-id and the by-name
        // checks compare against it.
        Assert.Equal(secondName, (await client.GetFromJsonAsync<JsonElement>($"{route}/{id}")).GetProperty("name").GetString());
        Assert.Equal(id, (await client.GetFromJsonAsync<JsonElement>($"{route}?Name={secondName}")).GetProperty("id").GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"{route}/{id}", change)).StatusCode);
        Assert.Equal("changed", (await client.GetFromJsonAsync<JsonElement>($"{route}/{id}")).GetProperty("description").GetString());

        // statusRoute is a format string that takes the first object's id at {0}. The ids are
        // compared as text through ToString, which works whether the answer carries the id as a
        // number or as a string.
        var status = await client.GetFromJsonAsync<JsonElement>(string.Format(statusRoute, firstId));
        Assert.Equal(firstId.ToString(), status.GetProperty("id").ToString());

        // Only the second object is removed, and the NotFound on its route shows that it is gone.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{route}/{id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"{route}/{id}")).StatusCode);
    }

    [Fact]
    public async Task Provider_routes_add_list_find_change_and_remove_providers()
    {
        var client = await host.LoggedOnClientAsync();
        // The first provider is posted without a name and the second with one, so only the second
        // is looked up by name. The change also disables it.
        await ChainAsync(client, "api/Provider", "api/Provider/hyperv",
            new { server = "hv-web8.example.lan", providerUsername = "root", providerPassword = "pw", hyperVVersion = "Win2019Std" },
            new { server = "hv2-web8.example.lan", name = "HV-web8", providerUsername = "root", providerPassword = "pw", hyperVVersion = "Win2019Std" }, "HV-web8",
            new { description = "changed", enabled = false }, "api/Provider/{0}/status");
    }

    [Fact]
    public async Task VDI_host_pool_routes_add_list_find_change_and_remove_pools()
    {
        var client = await host.LoggedOnClientAsync();
        // A separate pool is made first to test members, so that the chained pools below stay free
        // of members.
        var pool = await Json(await client.PostAsJsonAsync("api/VDI/HostPool", new { name = "PoolWeb8-0", provisioningType = "Standalone" }), HttpStatusCode.Created);
        // The id's JsonElement is put into the string as its raw number text.
        string members = $"api/VDI/HostPool/{pool.GetProperty("id")}/Members";
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>(members)).EnumerateArray());
        var provider = await Json(await client.PostAsJsonAsync("api/Provider/hyperv",
            new { server = "hv-pool8.example.lan", providerUsername = "root", providerPassword = "pw", hyperVVersion = "Win2019Std" }), HttpStatusCode.Created);
        // A member of type AllHostsInProvider points at a provider by id, so the provider is
        // created just before it.
        Assert.Equal(HttpStatusCode.Created, (await client.PostAsJsonAsync(members, new { type = "AllHostsInProvider", name = "all", providerId = provider.GetProperty("id").GetUInt32() })).StatusCode);
        var member = Assert.Single((await client.GetFromJsonAsync<JsonElement>(members)).EnumerateArray());
        // The one member listed is removed by its own id, which leaves the list empty again.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{members}/{member.GetProperty("id")}")).StatusCode);
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>(members)).EnumerateArray());

        // Pool status uses a different route shape, Status/{0}, so the format string differs from
        // the other kinds.
        await ChainAsync(client, "api/VDI/HostPool", "api/VDI/HostPool", new { name = "PoolWeb8", provisioningType = "Standalone" },
            new { name = "PoolWeb8-2", provisioningType = "Standalone", description = "d2" }, "PoolWeb8-2", new { description = "changed" }, "api/VDI/HostPool/Status/{0}");
    }

    [Fact]
    public async Task AVD_workspace_and_host_pool_routes_add_list_find_change_and_remove_them()
    {
        var client = await host.LoggedOnClientAsync();
        // Workspaces refer to this AVD provider by providerId.
        var provider = await Json(await client.PostAsJsonAsync("api/Provider/avd",
            new { name = "AVD-web8", providerUsername = "app", providerPassword = "pw", tenantID = "t", subscriptionID = "s", avdVersion = 0 }), HttpStatusCode.Created);
        uint providerId = provider.GetProperty("id").GetUInt32();
        object Workspace(string name) => new { name, providerId, resourceGroup = "rg", location = "westeurope" };
        await ChainAsync(client, "api/AVD/Workspace", "api/AVD/Workspace", Workspace("WS-web8"), Workspace("WS2-web8"), "WS2-web8",
            new { description = "changed" }, "api/AVD/Workspace/{0}/status");

        // A third workspace is made outside the chain, so that the pools below have a workspace
        // that is not removed.
        var workspace = await Json(await client.PostAsJsonAsync("api/AVD/Workspace", Workspace("WS3-web8")), HttpStatusCode.Created);
        object Pool(string name, string provisioningType) => new
        {
            name, workspaceId = workspace.GetProperty("id").GetUInt32(), resourceGroup = "rg", location = "westeurope",
            poolType = 0, publishingType = 0, loadBalancerType = 0, provisioningType
        };
        // The two chained pools differ in provisioningType, so both a Standalone and a Template
        // pool are created.
        await ChainAsync(client, "api/AVD/HostPool", "api/AVD/HostPool", Pool("HP-web8", "Standalone"), Pool("HP2-web8", "Template"), "HP2-web8",
            new { description = "changed" }, "api/AVD/HostPool/{0}/status");

        // a personal pool's users: the farm records each one assigned (an account of its directory) once
        var personal = await Json(await client.PostAsJsonAsync("api/AVD/HostPool", new
        {
            name = "HP3-web8", workspaceId = workspace.GetProperty("id").GetUInt32(), resourceGroup = "rg", location = "westeurope",
            poolType = 1, publishingType = 1, loadBalancerType = 2, provisioningType = "Standalone"
        }), HttpStatusCode.Created);
        // Assignments are made on the personal pool.
        string assignments = $"api/AVD/HostPool/{personal.GetProperty("id")}/Assignment";
        Assert.Equal(HttpStatusCode.Created, (await client.PostAsJsonAsync(assignments, new { account = WebAdminHost.Administrator })).StatusCode);
        // Assigning the same account again answers Conflict, so each account is held once.
        Assert.Equal(HttpStatusCode.Conflict, (await client.PostAsJsonAsync(assignments, new { account = WebAdminHost.Administrator })).StatusCode);
        Assert.Equal(WebAdminHost.Administrator, Assert.Single((await client.GetFromJsonAsync<JsonElement>(assignments)).EnumerateArray()).GetProperty("account").GetString());
        // The account to remove goes in the DELETE body, so the request is built with
        // HttpRequestMessage.
        Assert.Equal(HttpStatusCode.NoContent, (await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, assignments)
        {
            Content = JsonContent.Create(new { account = WebAdminHost.Administrator })
        })).StatusCode);
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>(assignments)).EnumerateArray());
    }

    [Fact]
    public async Task VDI_template_routes_add_list_find_change_and_remove_templates()
    {
        var client = await host.LoggedOnClientAsync();
        var provider = await Json(await client.PostAsJsonAsync("api/Provider/vcenter",
            new { server = "vc-tpl-web8.example.lan", providerUsername = "root", providerPassword = "pw", vCenterVersion = "v8_0" }), HttpStatusCode.Created);
        // the engine's own integration-testing guest stands for a VM: this farm has no provider agent to report one
        object Template(string name) => new
        {
            providerId = provider.GetProperty("id").GetUInt32(), vmId = "fake_guest_agent_for_integration_testing_" + name, name,
            domain = "d.lan", domainPassword = "pw", administrator = "adm", adminPassword = "pw"
        };
        var template = await Json(await client.PostAsJsonAsync("api/VDI/Template", Template("FAKE-VDI-TEMPLATE-W8-0")), HttpStatusCode.Created);
        // License keys are added under the template's own route.
        string keys = $"api/VDI/Template/{template.GetProperty("id")}/LicenseKey";
        Assert.Equal(HttpStatusCode.Created, (await client.PostAsJsonAsync(keys, new { key = "KEY-W8", keyLimit = 5 })).StatusCode);
        // The key list answers an object whose "keys" array holds the added key under
        // "licenseKey".
        Assert.Equal("KEY-W8", (await client.GetFromJsonAsync<JsonElement>(keys)).GetProperty("keys")[0].GetProperty("licenseKey").GetString());

        // The chained templates have their own names, so they do not collide with the template
        // that holds the license key.
        await ChainAsync(client, "api/VDI/Template", "api/VDI/Template", Template("FAKE-VDI-TEMPLATE-W8"), Template("FAKE-VDI-TEMPLATE-W8-2"),
            "FAKE-VDI-TEMPLATE-W8-2", new { description = "changed" }, "api/VDI/Template/{0}/status");
    }

    [Fact]
    public async Task VDI_template_version_routes_list_find_change_and_remove_the_versions_that_maintenance_creates()
    {
        var client = await host.LoggedOnClientAsync();
        var provider = await Json(await client.PostAsJsonAsync("api/Provider/vcenter",
            new { server = "vc-ver-web8.example.lan", providerUsername = "root", providerPassword = "pw", vCenterVersion = "v8_0" }), HttpStatusCode.Created);
        var template = await Json(await client.PostAsJsonAsync("api/VDI/Template", new
        {
            providerId = provider.GetProperty("id").GetUInt32(), vmId = "fake_guest_agent_for_integration_testing_VW8", name = "FAKE-VDI-TEMPLATE-VW8",
            domain = "d.lan", domainPassword = "pw", administrator = "adm", adminPassword = "pw"
        }), HttpStatusCode.Created);
        uint id = template.GetProperty("id").GetUInt32();
        string route = $"api/VDI/Template/{id}";
        // StateAsync reads the template's numeric status from its status route.
        async Task<int> StateAsync() => (await client.GetFromJsonAsync<JsonElement>($"{route}/status")).GetProperty("status").GetInt32();

        // a version is created on leaving maintenance, which the web console asks for through the hub
        var server = host.Server;
        // The URL's host is never reached: the handler from server.CreateHandler() sends each
        // request to the in-memory server. Long polling is chosen because it is the transport that
        // runs over that plain HTTP handler.
        await using var hub = new HubConnectionBuilder().WithUrl("https://localhost/process", options =>
        {
            options.Transports = HttpTransportType.LongPolling;
            options.HttpMessageHandlerFactory = _ => server.CreateHandler();
        }).Build();
        // Answers arrive as "ProcessResponse" strings. They are parsed into an unbounded channel,
        // so HubAsync can wait for the next one in order.
        var responses = Channel.CreateUnbounded<JsonElement>();
        hub.On<string>("ProcessResponse", json => responses.Writer.TryWrite(JsonDocument.Parse(json).RootElement));
        await hub.StartAsync();
        async Task HubAsync(string cmd, object parameters)
        {
            // The request is one JSON string with cmd, tid and params. params is a C# keyword,
            // hence @params.
            await hub.InvokeAsync("ProcessRequest", JsonSerializer.Serialize(new { cmd, tid = "1", @params = parameters }));
            using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30));
            // Each command must answer within 30 seconds, with a null "error" field. A timeout
            // cancels the read and fails the test.
            Assert.Equal(JsonValueKind.Null, (await responses.Reader.ReadAsync(timeout.Token)).GetProperty("error").ValueKind);
        }
        // The hub is logged on with the administrator's name and password before any command. This
        // is separate from the HTTP client's token.
        await HubAsync("New-Session", new { username = WebAdminHost.Administrator, password = WebAdminHost.Password });
        // Each pass enters maintenance over HTTP, checks that a second enter is refused, and
        // leaves through the hub with createTemplateVersion. Two passes make versions 1 and 2.
        for (int version = 1; version <= 2; version++)
        {
            Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync($"{route}/EnterMaintenance", null)).StatusCode);
            Assert.Equal(17, await StateAsync()); // Maintenance
            // Entering maintenance while already in it answers BadRequest with the
            // RemoteSett_UpdateObj code.
            Assert.Equal((int)ErrorCode.RemoteSett_UpdateObj, (await Json(await client.PostAsync($"{route}/EnterMaintenance", null), HttpStatusCode.BadRequest)).GetProperty("code").GetInt32());
            await HubAsync("Invoke-Template", new { id, objType = "VDITemplate", command = "ExitMaintenance", createTemplateVersion = true });
        }
        // This last exit goes through HTTP, and no third version appears, as the count of 2 below
        // shows.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync($"{route}/EnterMaintenance", null)).StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync($"{route}/ExitMaintenance?forceStopUpdateDesktops=true", null)).StatusCode);
        Assert.Equal(10, await StateAsync()); // Created

        Assert.Equal(2, (await client.GetFromJsonAsync<JsonElement>($"{route}/Version")).GetArrayLength());
        // Version routes answer arrays, hence [0]. A version's name is the template name followed
        // by " v" and its number.
        Assert.Equal("FAKE-VDI-TEMPLATE-VW8 v2", (await client.GetFromJsonAsync<JsonElement>($"{route}/Version/2"))[0].GetProperty("name").GetString());
        Assert.Equal(1u, (await client.GetFromJsonAsync<JsonElement>($"{route}/Version?name=FAKE-VDI-TEMPLATE-VW8 v1"))[0].GetProperty("id").GetUInt32());
        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"{route}/Version/2", new { newName = "Gold", description = "changed", tagId1 = true })).StatusCode);
        var gold = (await client.GetFromJsonAsync<JsonElement>($"{route}/Version/2"))[0];
        // One string holds the new name, the description and the first tag id, where tagId1 = true
        // set tag 1.
        Assert.Equal("Gold changed 1", $"{gold.GetProperty("name")} {gold.GetProperty("description")} {gold.GetProperty("tagIds")[0]}");
        Assert.Equal(2, (await client.GetFromJsonAsync<JsonElement>($"{route}/Version/2/Status"))[0].GetProperty("status").GetInt32()); // OK
        // Tag 3 is renamed, and it appears at index 2 of the settings' tags.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync("api/TemplateVersionSettings/Tags/3", new { name = "Staging-web" })).StatusCode);
        Assert.Equal("Staging-web", (await client.GetFromJsonAsync<JsonElement>("api/TemplateVersionSettings")).GetProperty("tags")[2].GetProperty("name").GetString());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"{route}/Version/1")).StatusCode);
        Assert.Equal("Gold", Assert.Single((await client.GetFromJsonAsync<JsonElement>($"{route}/Version")).EnumerateArray()).GetProperty("name").GetString());
        // Deleting version 1 a second time answers BadRequest with "Object not found.", not
        // NotFound.
        Assert.Equal("Object not found.", (await Json(await client.DeleteAsync($"{route}/Version/1"), HttpStatusCode.BadRequest)).GetProperty("msg").GetString());
    }

    [Fact]
    public async Task VM_routes_answer_what_the_farm_holds()
    {
        var client = await host.LoggedOnClientAsync();
        var provider = await Json(await client.PostAsJsonAsync("api/Provider/hyperv",
            new { server = "hv-vm8.example.lan", providerUsername = "root", providerPassword = "pw", hyperVVersion = "Win2019Std" }), HttpStatusCode.Created);
        uint id = provider.GetProperty("id").GetUInt32();

        // no provider agent reports to this farm, so its providers have no VM
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>($"api/Provider/{id}/VM")).EnumerateArray());
        // Each VM list of the new provider must be empty: its VMs, VDI hosts, host status and host
        // processes.
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>($"api/Provider/{id}/VM/VDIHost")).EnumerateArray());
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>($"api/Provider/{id}/VM/Host/Status")).EnumerateArray());
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>($"api/Provider/{id}/VM/Host/Process")).EnumerateArray());
        // Starting a VM id that the provider does not hold answers NotFound with "VM not found.".
        var error = await Json(await client.PostAsync($"api/Provider/{id}/VM/vm-1/Start", null), HttpStatusCode.NotFound);
        Assert.Equal("VM not found.", error.GetProperty("msg").GetString());
    }

    [Fact]
    public async Task VDI_and_AVD_default_settings_are_read_and_changed()
    {
        var client = await host.LoggedOnClientAsync();

        // 7200 seconds is accepted here, while the theory below expects 5 to be refused.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync("api/VDIDefaultSettings", new { autoRemovePersIfNotUsedAfterSec = 7200 })).StatusCode);
        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync("api/AVD/DefaultSettings/MultiSession", new { allowRemoteExec = true })).StatusCode);

        var settings = await client.GetFromJsonAsync<JsonElement>("api/VDIDefaultSettings");
        // The flat field of the PUT is read back nested under "general"; the AVD setting is read
        // back under "agent".
        Assert.Equal(7200u, settings.GetProperty("general").GetProperty("autoRemovePersIfNotUsedAfterSec").GetUInt32());
        var avd = await client.GetFromJsonAsync<JsonElement>("api/AVD/DefaultSettings/MultiSession");
        Assert.True(avd.GetProperty("agent").GetProperty("allowRemoteExec").GetBoolean());
    }

    [Theory]
    [InlineData("PUT", "api/VDIDefaultSettings", "{\"autoRemovePersIfNotUsedAfterSec\":5}", HttpStatusCode.BadRequest, ErrorCode.PSInvalidArgument)]
    public async Task Mistakes_are_refused_with_the_engines_error(string method, string route, string body, HttpStatusCode status, ErrorCode code)
    {
        // Send builds the request from the method name, route and body, and is passed the status
        // the answer must have.
        var error = await Send(await host.LoggedOnClientAsync(), method, route, body, status);

        Assert.Equal((int)code, error.GetProperty("code").GetInt32());
    }
}

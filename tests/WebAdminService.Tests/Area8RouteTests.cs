using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using RASAdminEngine.Core.Exceptions;

namespace WebAdminService.Tests;

/// <summary>
/// The VDI routes (providers, VDI host pools, VDI default settings) over HTTP with the auth_token header.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class Area8RouteTests(WebAdminHost host)
{
    private static async Task<JsonElement> JsonAsync(HttpResponseMessage response, HttpStatusCode expected)
    {
        Assert.Equal(expected, response.StatusCode);
        return await response.Content.ReadFromJsonAsync<JsonElement>();
    }

    [Fact]
    public async Task Provider_routes_add_list_find_change_and_remove_providers()
    {
        var client = await host.LoggedOnClientAsync();
        var vcenter = await JsonAsync(await client.PostAsJsonAsync("api/Provider/vcenter",
            new { server = "vc-web8.example.lan", providerUsername = "root", providerPassword = "pw", vCenterVersion = "v8_0" }), HttpStatusCode.Created);
        var hyperV = await JsonAsync(await client.PostAsJsonAsync("api/Provider/hyperv",
            new { server = "hv-web8.example.lan", name = "HV-web8", providerUsername = "root", providerPassword = "pw", hyperVVersion = "Win2019Std" }), HttpStatusCode.Created);
        uint id = hyperV.GetProperty("id").GetUInt32();

        var all = await client.GetFromJsonAsync<JsonElement>("api/Provider");
        Assert.Contains(all.EnumerateArray(), p => p.GetProperty("name").GetString() == "vc-web8.example.lan");
        Assert.Equal("HV-web8", (await client.GetFromJsonAsync<JsonElement>($"api/Provider/{id}")).GetProperty("name").GetString());
        Assert.Equal(id, (await client.GetFromJsonAsync<JsonElement>("api/Provider?Name=HV-web8")).GetProperty("id").GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/Provider/{id}", new { description = "second", enabled = false })).StatusCode);
        var changed = await client.GetFromJsonAsync<JsonElement>($"api/Provider/{id}");
        Assert.Equal("second", changed.GetProperty("description").GetString());
        Assert.False(changed.GetProperty("enabled").GetBoolean());

        var status = await client.GetFromJsonAsync<JsonElement>($"api/Provider/{vcenter.GetProperty("id").GetUInt32()}/status");
        Assert.Equal("vc-web8.example.lan", status.GetProperty("friendlyName").GetString());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/Provider/{id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"api/Provider/{id}")).StatusCode);
    }

    [Fact]
    public async Task VDI_host_pool_routes_add_list_find_change_and_remove_pools()
    {
        var client = await host.LoggedOnClientAsync();
        var first = await JsonAsync(await client.PostAsJsonAsync("api/VDI/HostPool", new { name = "PoolWeb8", provisioningType = "Standalone" }), HttpStatusCode.Created);
        var second = await JsonAsync(await client.PostAsJsonAsync("api/VDI/HostPool", new { name = "PoolWeb8-2", provisioningType = "Standalone", description = "d2" }), HttpStatusCode.Created);
        uint id = second.GetProperty("id").GetUInt32();

        var all = await client.GetFromJsonAsync<JsonElement>("api/VDI/HostPool");
        Assert.Contains(all.EnumerateArray(), p => p.GetProperty("name").GetString() == "PoolWeb8");
        Assert.Equal("d2", (await client.GetFromJsonAsync<JsonElement>($"api/VDI/HostPool/{id}")).GetProperty("description").GetString());
        Assert.Equal(id, (await client.GetFromJsonAsync<JsonElement>("api/VDI/HostPool?Name=PoolWeb8-2")).GetProperty("id").GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/VDI/HostPool/{id}", new { description = "changed" })).StatusCode);
        Assert.Equal("changed", (await client.GetFromJsonAsync<JsonElement>($"api/VDI/HostPool/{id}")).GetProperty("description").GetString());

        uint firstId = first.GetProperty("id").GetUInt32();
        Assert.Equal("PoolWeb8", (await client.GetFromJsonAsync<JsonElement>($"api/VDI/HostPool/Status/{firstId}")).GetProperty("name").GetString());
        Assert.Empty((await client.GetFromJsonAsync<JsonElement>($"api/VDI/HostPool/{firstId}/Members")).EnumerateArray());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/VDI/HostPool/{id}")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync($"api/VDI/HostPool/{id}")).StatusCode);
    }

    [Fact]
    public async Task VDI_default_settings_are_read_and_changed()
    {
        var client = await host.LoggedOnClientAsync();

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync("api/VDIDefaultSettings", new { autoRemovePersIfNotUsedAfterSec = 7200 })).StatusCode);

        var settings = await client.GetFromJsonAsync<JsonElement>("api/VDIDefaultSettings");
        Assert.Equal(7200u, settings.GetProperty("general").GetProperty("autoRemovePersIfNotUsedAfterSec").GetUInt32());
    }

    [Theory]
    [InlineData("POST", "api/VDI/HostPool", "{\"name\":\"DupWeb8\",\"provisioningType\":1}", HttpStatusCode.Conflict, ErrorCode.RemoteSett_AlreadyThere)]
    [InlineData("GET", "api/Provider/4242", null, HttpStatusCode.NotFound, ErrorCode.AdminEngine_ObjectNotFound)]
    [InlineData("DELETE", "api/VDI/HostPool/4242", null, HttpStatusCode.NotFound, ErrorCode.AdminEngine_ObjectNotFound)]
    [InlineData("POST", "api/VDI/HostPool", "{\"name\":\"\",\"provisioningType\":1}", HttpStatusCode.BadRequest, ErrorCode.PSInvalidArgument)]
    [InlineData("PUT", "api/VDIDefaultSettings", "{\"autoRemovePersIfNotUsedAfterSec\":5}", HttpStatusCode.BadRequest, ErrorCode.PSInvalidArgument)]
    public async Task Mistakes_are_refused_with_the_engines_error(string method, string route, string body, HttpStatusCode status, ErrorCode code)
    {
        var client = await host.LoggedOnClientAsync();
        Task<HttpResponseMessage> Send() => client.SendAsync(new HttpRequestMessage(new HttpMethod(method), route)
        {
            Content = body == null ? null : new StringContent(body, System.Text.Encoding.UTF8, "application/json")
        });
        if (status == HttpStatusCode.Conflict)
            Assert.Equal(HttpStatusCode.Created, (await Send()).StatusCode);

        var error = await JsonAsync(await Send(), status);

        Assert.Equal((int)code, error.GetProperty("code").GetInt32());
    }
}

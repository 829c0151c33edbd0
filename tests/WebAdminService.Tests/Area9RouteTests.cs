using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using RASAdminEngine.Core.Exceptions;

namespace WebAdminService.Tests;

/// <summary>
/// The routes of published items, their rules and criteria, client policies, themes, device groups and the publishing
/// and URL redirection settings, behind the auth_token of a logon.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class Area9RouteTests(WebAdminHost host)
{
    private static async Task<JsonElement> Json(HttpResponseMessage response, HttpStatusCode expected)
    {
        string body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == expected, $"{response.StatusCode}: {body}");
        return body.Length == 0 ? default : JsonDocument.Parse(body).RootElement;
    }

    [Theory]
    [InlineData("Apps/RDS", """{"target":"C:\\app.exe"}""")]
    [InlineData("Desktops/RDS", "{}")]
    [InlineData("Apps/VDI", """{"target":"C:\\app.exe","vdiHostPoolId":1}""")]
    [InlineData("Desktops/VDI", """{"vdiHostPoolId":1}""")]
    [InlineData("Apps/AVD", """{"target":"C:\\app.exe","avdHostPoolID":1}""")]
    [InlineData("Desktops/AVD", """{"avdHostPoolID":1}""")]
    [InlineData("Apps/Local", """{"windowsTarget":"C:\\app.exe"}""")]
    [InlineData("Folders", "{}")]
    public async Task Published_items_of_each_kind_are_made_listed_changed_and_removed(string route, string body)
    {
        var client = await host.LoggedOnClientAsync();
        string a = "Web" + route.Replace("/", ""), b = a + "B";
        JsonContent New(string name)
        {
            var model = JsonSerializer.Deserialize<Dictionary<string, object>>(body)!;
            model["name"] = name;
            return JsonContent.Create(model);
        }

        uint first = (await Json(await client.PostAsync($"api/PubItems/{route}", New(a)), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint second = (await Json(await client.PostAsync($"api/PubItems/{route}", New(b)), HttpStatusCode.Created)).GetProperty("id").GetUInt32();

        var list = await Json(await client.GetAsync($"api/PubItems/{route}"), HttpStatusCode.OK);
        Assert.Contains(list.EnumerateArray(), i => i.GetProperty("id").GetUInt32() == second);
        Assert.Equal(a, (await Json(await client.GetAsync($"api/PubItems/{first}/{route}"), HttpStatusCode.OK)).GetProperty("name").GetString());
        var byName = await Json(await client.GetAsync($"api/PubItems/{route}?Name={b}"), HttpStatusCode.OK);
        if (byName.ValueKind == JsonValueKind.Array) // the local apps' route reads no name: it lists them all
            byName = byName.EnumerateArray().Single(i => i.GetProperty("name").GetString() == b);
        Assert.Equal(second, byName.GetProperty("id").GetUInt32());

        var change = JsonSerializer.Deserialize<Dictionary<string, object>>(body)!;
        change.Remove("target");
        change.Remove("windowsTarget");
        change["description"] = "changed";
        await Json(await client.PutAsJsonAsync($"api/PubItems/{first}/{route}", change), HttpStatusCode.NoContent);
        Assert.Equal("changed", (await Json(await client.GetAsync($"api/PubItems/{first}/{route}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        await Json(await client.DeleteAsync($"api/PubItems/{second}/{route}"), HttpStatusCode.NoContent);
        var gone = await Json(await client.GetAsync($"api/PubItems/{second}/{route}"), HttpStatusCode.NotFound);
        Assert.Equal($"Failed to retrieve published item with ID: {second} (Published item {second} does not exist.)", gone.GetProperty("msg").GetString());
    }

    [Theory]
    [InlineData("ClientPolicies")]
    [InlineData("Theme")]
    [InlineData("WinDeviceGroup")]
    public async Task Objects_of_each_kind_are_made_listed_changed_removed_and_named_once(string route)
    {
        var client = await host.LoggedOnClientAsync();
        string a = "Web" + route + "A", b = "Web" + route + "B";

        uint first = (await Json(await client.PostAsJsonAsync($"api/{route}", new { name = a }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint second = (await Json(await client.PostAsJsonAsync($"api/{route}", new { name = b }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        var again = await Json(await client.PostAsJsonAsync($"api/{route}", new { name = b }), HttpStatusCode.Conflict);
        Assert.EndsWith($"(An object named '{b}' already exists.)", again.GetProperty("msg").GetString());

        var list = await Json(await client.GetAsync($"api/{route}"), HttpStatusCode.OK);
        Assert.Contains(list.EnumerateArray(), i => i.GetProperty("name").GetString() == a);
        Assert.Equal(second, (await Json(await client.GetAsync($"api/{route}?Name={b}"), HttpStatusCode.OK)).GetProperty("id").GetUInt32());

        await Json(await client.PutAsJsonAsync($"api/{route}/{first}", new { description = "changed" }), HttpStatusCode.NoContent);
        Assert.Equal("changed", (await Json(await client.GetAsync($"api/{route}/{first}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        await Json(await client.DeleteAsync($"api/{route}/{second}"), HttpStatusCode.NoContent);
        var gone = await Json(await client.GetAsync($"api/{route}/{second}"), HttpStatusCode.NotFound);
        Assert.Equal((int)ErrorCode.AdminEngine_ObjectNotFound, gone.GetProperty("code").GetInt32());
    }

    [Theory]
    [InlineData("PubItems", """{"name":"WebRuled","target":"C:\\app.exe"}""", "api/PubItems/Apps/RDS")]
    [InlineData("ClientPolicies", """{"name":"WebRuled"}""", "api/ClientPolicies")]
    public async Task Rules_and_their_gateway_criteria_are_added_changed_and_removed(string owner, string body, string newRoute)
    {
        var client = await host.LoggedOnClientAsync();
        uint id = (await Json(await client.PostAsync(newRoute, new StringContent(body, System.Text.Encoding.UTF8, "application/json")), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        string rules = $"api/{owner}/{id}/Rules";

        await Json(await client.PostAsJsonAsync(rules, new { ruleName = "First" }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync(rules, new { ruleName = "Second" }), HttpStatusCode.Created);
        var all = await Json(await client.GetAsync(rules), HttpStatusCode.OK);
        Assert.Equal(new[] { "First", "Second" }, all.EnumerateArray().Select(r => r.GetProperty("name").GetString()));
        uint ruleId = all[0].GetProperty("id").GetUInt32(), otherId = all[1].GetProperty("id").GetUInt32();

        await Json(await client.PutAsJsonAsync($"{rules}/{ruleId}", new { description = "changed" }), HttpStatusCode.NoContent);
        Assert.Equal("changed", (await Json(await client.GetAsync($"{rules}/{ruleId}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        await Json(await client.PostAsJsonAsync($"{rules}/{ruleId}/Criteria/GatewayIPs", new { ip = "192.0.2.1" }), HttpStatusCode.Created);
        var gateways = await Json(await client.GetAsync($"{rules}/{ruleId}/Criteria/GatewayIPs"), HttpStatusCode.OK);
        Assert.Equal("192.0.2.1", Assert.Single(gateways.EnumerateArray()).GetProperty("gatewayIP").GetString());

        await Json(await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"{rules}/{otherId}") { Content = JsonContent.Create(new { }) }), HttpStatusCode.NoContent);
        Assert.Single((await Json(await client.GetAsync(rules), HttpStatusCode.OK)).EnumerateArray());
        await Json(await client.GetAsync($"{rules}/{otherId}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task The_publishing_and_URL_redirection_settings_of_the_site_are_read_and_changed()
    {
        var client = await host.LoggedOnClientAsync();

        await Json(await client.PutAsJsonAsync("api/PubDefaultSettings", new { startPath = "Apps\\Web" }), HttpStatusCode.NoContent);
        Assert.Equal("Apps\\Web", (await Json(await client.GetAsync("api/PubDefaultSettings"), HttpStatusCode.OK)).GetProperty("startPath").GetString());

        await Json(await client.PutAsJsonAsync("api/URLRedirectionSettings", new { replicate = true }), HttpStatusCode.NoContent);
        await Json(await client.PostAsJsonAsync("api/URLRedirectionSettings/Entry", new { url = "http://web.example" }), HttpStatusCode.NoContent);
        var settings = await Json(await client.GetAsync("api/URLRedirectionSettings"), HttpStatusCode.OK);
        Assert.True(settings.GetProperty("replicate").GetBoolean());
        uint entry = settings.GetProperty("urLs").EnumerateArray().Single(u => u.GetProperty("url").GetString() == "http://web.example").GetProperty("id").GetUInt32();
        Assert.Equal("http://web.example", (await Json(await client.GetAsync($"api/URLRedirectionSettings/Entry/{entry}"), HttpStatusCode.OK)).GetProperty("url").GetString());

        Assert.Empty((await Json(await client.GetAsync("api/PubItems/Status"), HttpStatusCode.OK)).EnumerateArray());
    }
    [Fact]
    public async Task Published_items_are_moved_sorted_and_copied_in_their_folders()
    {
        var client = await host.LoggedOnClientAsync();
        async Task<uint> New(string route, object model) =>
            (await Json(await client.PostAsJsonAsync($"api/PubItems/{route}", model), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint folder = await New("Folders", new { name = "WebSorted" });
        uint b = await New("Apps/RDS", new { name = "WebSortB", target = "C:\\b.exe" }), a = await New("Apps/RDS", new { name = "WebSortA", target = "C:\\a.exe" });

        await Json(await client.PostAsJsonAsync($"api/PubItems/{b}/move", new { parentId = folder }), HttpStatusCode.NoContent);
        await Json(await client.PostAsJsonAsync($"api/PubItems/{a}/move", new { parentId = folder }), HttpStatusCode.NoContent);
        await Json(await client.PostAsJsonAsync($"api/PubItems/{folder}/Folders/sort", new { }), HttpStatusCode.NoContent);
        var sorted = await Json(await client.GetAsync($"api/PubItems/{b}"), HttpStatusCode.OK);
        Assert.Equal(folder, sorted.GetProperty("parentId").GetUInt32());
        Assert.Equal(a, sorted.GetProperty("previousId").GetUInt32());

        var copy = await Json(await client.PostAsJsonAsync($"api/PubItems/{a}/Copy", new { }), HttpStatusCode.Created);
        Assert.Equal("WebSortA", copy.GetProperty("name").GetString());
        Assert.Equal(folder, copy.GetProperty("parentId").GetUInt32());
    }
}

/*
 * Exercises the admin service's authentication routes end to end against one WebAdminHost shared
 * by the whole collection. Each test gets a logged-on client from the host and drives a route
 * through creating, reading, changing and removing. It then checks the status codes and JSON
 * fields of the answers. The statically imported HttpAnswer helpers (Json, Body, Send) are handed
 * the expected status as an argument in most calls. Objects a test leaves behind stay in the
 * shared host, so names are kept distinct per test. A second POST of a name that is still kept
 * produces the Conflict checks. Account names are read from the machine's account files rather
 * than fixed.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using static WebAdminService.Tests.HttpAnswer;

namespace WebAdminService.Tests;

/// <summary>
/// The routes of MFA providers, SAML IdPs, tenants, authentication and site settings, administrators and their permissions,
/// over HTTPS with the auth_token header of a logon.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class AuthenticationRouteTests(WebAdminHost host)
{
    // This machine's accounts, which the farm's directory holds: users, and groups not named like a user.
    private static readonly string[] Users = File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')[0]).ToArray();
    /// <summary>
    /// Except drops any group whose name is also a user name, and it drops duplicates too. The
    /// tests index Users[0], Users[1], Groups[0] and Groups[1], so the machine needs at least two
    /// of each.
    /// </summary>
    private static readonly string[] Groups = File.ReadAllLines("/etc/group").Select(l => l.Split(':')[0]).Except(Users).ToArray();

    /// <summary>
    /// One row per object kind. The listing route, the POST route and the PUT prefix differ for MFA
    /// (api/MFA versus api/MFA/TOTP), so all three are passed in. The last column is a JSON
    /// fragment holding the extra fields that row's POST needs.
    /// </summary>
    [Theory]
    [InlineData("MFA", "MFA/TOTP", "MFA/TOTP/", ",\"displayName\":\"Code\"")]
    [InlineData("SAMLIDP", "SAMLIDP", "SAMLIDP/", ",\"host\":\"gw.example.test\"")]
    [InlineData("Tenant", "Tenant", "Tenant/", "")]
    public async Task Objects_are_made_listed_changed_and_removed(string route, string post, string put, string more)
    {
        var client = await host.LoggedOnClientAsync();
        // The names include the route, for example "WebMFAA" and "WebMFAB". This keeps the rows
        // from clashing in the shared host.
        string a = "Web" + route + "A", b = "Web" + route + "B";
        // The fragment is spliced inside the braces. For the MFA row the body is
        // {"name":"WebMFAA","displayName":"Code"}, and for the Tenant row it is just
        // {"name":"WebTenantA"}.
        var first = await Json(await client.PostAsync($"api/{post}", Body($"{{\"name\":\"{a}\"{more}}}")), HttpStatusCode.Created);
        var second = await Json(await client.PostAsync($"api/{post}", Body($"{{\"name\":\"{b}\"{more}}}")), HttpStatusCode.Created);
        uint id = first.GetProperty("id").GetUInt32(), id2 = second.GetProperty("id").GetUInt32();

        var list = await Json(await client.GetAsync($"api/{route}"));
        Assert.Contains(list.EnumerateArray(), o => o.GetProperty("name").GetString() == b);
        Assert.Equal(a, (await Json(await client.GetAsync($"api/{route}/{id}"))).GetProperty("name").GetString());
        var byName = await Json(await client.GetAsync($"api/{route}?Name={b}"));
        // A by-name lookup may answer an array or a single object. The test accepts both and takes
        // the first element of an array.
        Assert.Equal(id2, (byName.ValueKind == JsonValueKind.Array ? byName[0] : byName).GetProperty("id").GetUInt32());

        // The PUT carries only the description, and the GET after it checks that the change was
        // stored.
        await Json(await client.PutAsync($"api/{put}{id}", Body("{\"description\":\"changed\"}")), HttpStatusCode.NoContent);
        Assert.Equal("changed", (await Json(await client.GetAsync($"api/{route}/{id}"))).GetProperty("description").GetString());

        // Only b is removed, so a is still in the host and the repeated POST of a below must be
        // refused with Conflict.
        await Json(await client.DeleteAsync($"api/{route}/{id2}"), HttpStatusCode.NoContent);
        await Json(await client.GetAsync($"api/{route}/{id2}"), HttpStatusCode.NotFound);
        var again = await Json(await client.PostAsync($"api/{post}", Body($"{{\"name\":\"{a}\"{more}}}")), HttpStatusCode.Conflict);
        // Only the tail is compared. The engine's message sits in parentheses at the end of the
        // answer's msg, which is why the expected text ends with ".)".
        Assert.EndsWith($"An object named '{a}' already exists.)", again.GetProperty("msg").GetString());
    }

    [Fact]
    public async Task Administrators_are_made_listed_changed_moved_to_a_group_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // Users[0] becomes a user administrator and Groups[0] a group administrator. The group is
        // never removed, so it stays in the shared host.
        var user = await Json(await client.PostAsJsonAsync("api/AdminAccount", new { name = Users[0], email = "admin@example.test" }), HttpStatusCode.Created);
        var group = await Json(await client.PostAsJsonAsync("api/AdminAccount", new { name = Groups[0] }), HttpStatusCode.Created);
        uint id = user.GetProperty("id").GetUInt32(), groupId = group.GetProperty("id").GetUInt32();
        Assert.Equal(1, group.GetProperty("type").GetInt32()); // AdminType.Group
        // The later conflict check compares against the name the server returned, not against
        // Users[0]. Whatever form the server gives the name is therefore matched.
        string name = user.GetProperty("name").GetString()!;

        Assert.Contains((await Json(await client.GetAsync("api/AdminAccount"))).EnumerateArray(), a => a.GetProperty("id").GetUInt32() == groupId);
        // Unlike some listings, this by-name lookup is read as a single object, not an array.
        Assert.Equal(id, (await Json(await client.GetAsync($"api/AdminAccount?Name={Users[0]}"))).GetProperty("id").GetUInt32());

        // Setting permissions to 0 (PowerAdmin) comes before the PowerPermission PUT, which
        // changes the power permission set of that same account.
        await Json(await client.PutAsJsonAsync($"api/AdminAccount/{id}", new { mobile = "5551234", permissions = 0 }), HttpStatusCode.NoContent);
        await Json(await client.PutAsJsonAsync($"api/AdminAccount/{id}/PowerPermission", new { allowViewingLicenseInfo = true }), HttpStatusCode.NoContent);
        var power = await Json(await client.GetAsync($"api/AdminAccount/{id}/PowerPermission"));
        Assert.True(power.GetProperty("allowViewingLicenseInfo").GetBoolean());

        // The move takes both ids in the path and sends no body.
        await Json(await client.PutAsync($"api/AdminAccount/{id}/MoveToGroup/{groupId}", null), HttpStatusCode.NoContent);
        var moved = await Json(await client.GetAsync($"api/AdminAccount/{id}"));
        // These checks show that moving to a group keeps the mobile and permissions set earlier,
        // and that it fills groupName from the group account.
        Assert.Equal("5551234", moved.GetProperty("mobile").GetString());
        Assert.Equal(0, moved.GetProperty("permissions").GetInt32()); // PowerAdmin
        Assert.Equal(group.GetProperty("name").GetString(), moved.GetProperty("groupName").GetString());

        // Users[0] is still an administrator at this point, so adding it again conflicts before
        // the account is removed below.
        var again = await Json(await client.PostAsJsonAsync("api/AdminAccount", new { name = Users[0] }), HttpStatusCode.Conflict);
        Assert.EndsWith($"An object named '{name}' already exists.)", again.GetProperty("msg").GetString());
        await Json(await client.DeleteAsync($"api/AdminAccount/{id}"), HttpStatusCode.NoContent);
        await Json(await client.GetAsync($"api/AdminAccount/{id}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task The_current_administrators_permissions_are_those_of_the_farm_administrator()
    {
        var client = await host.LoggedOnClientAsync();

        // The client is logged on as WebAdminHost.Administrator, so these are that account's
        // permissions.
        var permissions = await Json(await client.GetAsync("api/session/CurrentAdminPermissions"));

        Assert.Equal(WebAdminHost.Administrator, permissions.GetProperty("adminName").GetString());
        Assert.Equal(1, permissions.GetProperty("permissions").GetInt32()); // RootAdmin
        // Assert.Single fails unless the list has exactly one site entry, and that entry must
        // grant administration.
        var site = Assert.Single(permissions.GetProperty("sectionPermissions").GetProperty("sectionPermissionsList").EnumerateArray());
        Assert.True(site.GetProperty("administration").GetBoolean());
    }

    [Fact]
    public async Task Logon_with_the_token_of_a_session_joins_that_session_and_an_unknown_token_is_refused()
    {
        // A fresh client from host.Client() is used so that the logon's own answer, with authToken
        // and sessionId, can be read.
        var first = await Json(await WebAdminHost.LogonAsync(host.Client()));
        string token = first.GetProperty("authToken").GetString()!;

        // A second fresh client posts only the token. The answer must carry the same token and the
        // same session id, not a new session.
        var joined = await Json(await host.Client().PostAsJsonAsync("api/session/logon", new { authToken = token }));
        Assert.Equal(token, joined.GetProperty("authToken").GetString());
        Assert.Equal(first.GetProperty("sessionId").GetUInt32(), joined.GetProperty("sessionId").GetUInt32());

        // An unknown token is refused with Forbidden.
        await Json(await host.Client().PostAsJsonAsync("api/session/logon", new { authToken = "no-such-session" }), HttpStatusCode.Forbidden);
    }

    [Fact]
    public async Task Site_settings_are_read_and_changed()
    {
        var client = await host.LoggedOnClientAsync();

        // allTrustedDomains is turned off in the same PUT that sets a single domain. The GET then
        // reads that domain back.
        await Json(await client.PutAsJsonAsync("api/ConnectionAuthentication", new { allTrustedDomains = false, domain = "example.test" }), HttpStatusCode.NoContent);
        Assert.Equal("example.test", (await Json(await client.GetAsync("api/ConnectionAuthentication"))).GetProperty("domain").GetString());

        await Json(await client.PutAsJsonAsync("api/TenantBrokerSettings", new { tenantDomain = "example.test" }), HttpStatusCode.NoContent);
        Assert.Equal("example.test", (await Json(await client.GetAsync("api/TenantBrokerSettings"))).GetProperty("tenantDomain").GetString());

        await Json(await client.PutAsJsonAsync("api/ADIntegrationSettings", new { enrollmentAgentUsername = "enroll" }), HttpStatusCode.NoContent);
        Assert.Equal("enroll", (await Json(await client.GetAsync("api/ADIntegrationSettings"))).GetProperty("enrollmentAgentUsername").GetString());

        // Assert.Single below needs the exclusion list to be empty before this POST, so no other
        // test may leave an excluded group.
        await Json(await client.PostAsJsonAsync("api/ExcludeADGroup", new { account = Groups[1] }), HttpStatusCode.Created);
        Assert.Single((await Json(await client.GetAsync("api/ExcludeADGroup"))).GetProperty("excludeADGroups").EnumerateArray());
        // HttpClient.DeleteAsync cannot carry a body, so the DELETE that names the account is
        // built as an HttpRequestMessage.
        var remove = new HttpRequestMessage(HttpMethod.Delete, "api/ExcludeADGroup") { Content = JsonContent.Create(new { account = Groups[1] }) };
        await Json(await client.SendAsync(remove), HttpStatusCode.NoContent);
        Assert.Empty((await Json(await client.GetAsync("api/ExcludeADGroup"))).GetProperty("excludeADGroups").EnumerateArray());

        // The default MFA settings belong to site 1, the site id the custom permission test also
        // uses.
        Assert.Equal(1u, (await Json(await client.GetAsync("api/MFADefaultSettings"))).GetProperty("siteId").GetUInt32());
    }

    [Fact]
    public async Task Custom_permissions_are_kept_per_site_and_type()
    {
        var client = await host.LoggedOnClientAsync();
        // Users[1] is created with permissions 2, a different value from the 0 (PowerAdmin) and 1
        // (RootAdmin) seen in the other tests, and is then given custom permissions per site.
        var admin = await Json(await client.PostAsJsonAsync("api/AdminAccount", new { name = Users[1], permissions = 2 }), HttpStatusCode.Created);
        uint id = admin.GetProperty("id").GetUInt32();

        // The site is chosen by the siteId query and the object type by the body. Only "Delete" is
        // sent, and the GET below shows the bits stored for it.
        await Json(await client.PutAsJsonAsync($"api/AdminAccount/{id}/CustomPermission?siteId=1", new { objectType = "Publishing", permissions = "Delete" }), HttpStatusCode.NoContent);

        var custom = await Json(await client.GetAsync($"api/AdminAccount/{id}/CustomPermission"));
        // Permissions come back grouped per site and then per object type. Exactly one site entry
        // is expected.
        var publishing = Assert.Single(custom.GetProperty("sitePermissions").EnumerateArray()).GetProperty("publishing");
        Assert.Equal(1 | 2 | 16, publishing.GetProperty("sitePermission").GetProperty("permissions").GetInt32()); // deleting lets one view and modify
    }

    [Fact]
    public async Task MFA_criteria_of_a_provider_and_of_the_site_defaults_are_changed_and_read()
    {
        var client = await host.LoggedOnClientAsync();
        // A TOTP provider is made only to own the criteria below. Its name is fixed, so it stays
        // in the shared host after the test.
        uint id = (await Json(await client.PostAsJsonAsync("api/MFA/TOTP", new { name = "WebMFACriteria", displayName = "Code" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // Inheriting the default criteria is turned off before any criteria call, so the changes
        // below apply to this provider and not to the site defaults.
        await Json(await client.PutAsJsonAsync($"api/MFA/TOTP/{id}", new { inheritDefaultCriteriaSettings = false }), HttpStatusCode.NoContent);
        // Every criteria sub-route (OSes, IPs, GatewayIPs, HardwareIDs, Devices,
        // SecurityPrincipals) hangs off this path by provider id.
        string criteria = $"api/MFA/{id}/Criteria";

        await Json(await client.PutAsJsonAsync(criteria, new { access = 0, iPsEnabled = true }), HttpStatusCode.NoContent);
        await Json(await client.PutAsJsonAsync($"{criteria}/OSes", new { allowClientWindows = true }), HttpStatusCode.NoContent);
        // The IP is sent as a range in one string. The read-back below finds it as one IPv4 entry
        // whose "to" is 192.0.2.9.
        await Json(await client.PostAsJsonAsync($"{criteria}/IPs", new { ip = "192.0.2.1-192.0.2.9", ipType = 0 }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync($"{criteria}/GatewayIPs", new { ip = "192.0.2.7" }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync($"{criteria}/HardwareIDs", new { hardwareID = "HW-1" }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync($"{criteria}/Devices", new { clientDeviceName = "laptop" }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync($"{criteria}/SecurityPrincipals", new { account = Users[0] }), HttpStatusCode.Created);
        // The hardware id is added and removed again, so its list must be empty when read. The
        // DELETE names the entry in a body, as with excluded groups.
        await Json(await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"{criteria}/HardwareIDs") { Content = JsonContent.Create(new { hardwareID = "HW-1" }) }), HttpStatusCode.NoContent);

        var read = await Json(await client.GetAsync(criteria));
        Assert.Equal(0, read.GetProperty("access").GetInt32());
        // The request field allowClientWindows is read back under a different shape,
        // oSs.allowedOSes.windows.
        Assert.True(read.GetProperty("oSs").GetProperty("allowedOSes").GetProperty("windows").GetBoolean());
        Assert.Equal("192.0.2.9", Assert.Single(read.GetProperty("iPs").GetProperty("allowedIPs").GetProperty("iPv4s").EnumerateArray()).GetProperty("to").GetString());
        Assert.Equal("192.0.2.7", Assert.Single((await Json(await client.GetAsync($"{criteria}/GatewayIPs"))).EnumerateArray()).GetProperty("gatewayIP").GetString());
        // The device name is posted as clientDeviceName and read back as client.
        Assert.Equal("laptop", Assert.Single((await Json(await client.GetAsync($"{criteria}/Devices"))).EnumerateArray()).GetProperty("client").GetString());
        Assert.Single((await Json(await client.GetAsync($"{criteria}/SecurityPrincipals"))).EnumerateArray());
        Assert.Empty((await Json(await client.GetAsync($"{criteria}/HardwareIDs"))).EnumerateArray());
        // Posting the same range a second time is refused, and the exact message is compared.
        var again = await Json(await client.PostAsJsonAsync($"{criteria}/IPs", new { ip = "192.0.2.1-192.0.2.9", ipType = 0 }), HttpStatusCode.Conflict);
        Assert.Equal("Not allowed to add duplicates.", again.GetProperty("msg").GetString());

        // The site default criteria are changed through their own routes. Single below expects
        // only the one default gateway IP added here.
        await Json(await client.PutAsJsonAsync("api/MFADefaultSettings/Criteria", new { gatewaysEnabled = true }), HttpStatusCode.NoContent);
        await Json(await client.PostAsJsonAsync("api/MFADefaultSettings/Criteria/GatewayIPs", new { ip = "192.0.2.8" }), HttpStatusCode.Created);
        var gateways = (await Json(await client.GetAsync("api/MFADefaultSettings/Criteria"))).GetProperty("gateways");
        Assert.True(gateways.GetProperty("enabled").GetBoolean());
        Assert.Equal("192.0.2.8", Assert.Single(gateways.GetProperty("members").EnumerateArray()).GetProperty("gatewayIP").GetString());
    }

    /// <summary>
    /// Each row gives the method, route, JSON body, expected status and the leading text of the
    /// answer's msg. The DELETE and CustomPermission rows reach account id 100 directly.
    /// </summary>
    [Theory]
    [InlineData("POST", "api/AdminAccount", "{\"name\":\"no-such-account\"}", HttpStatusCode.BadRequest, "Failed to translate account.")]
    [InlineData("POST", "api/AdminAccount", "{\"name\":\"\"}", HttpStatusCode.BadRequest, "Validation failed for parameter name.")]
    [InlineData("DELETE", "api/AdminAccount/100", "", HttpStatusCode.BadRequest, "Failed to remove: RAS Admin Account (The administrator of the current session cannot be removed.)")]
    [InlineData("POST", "api/SAMLIDP", "{\"name\":\"WebIdpByURL\",\"host\":\"gw.example.test\",\"metadataURL\":\"https://idp.example.test/metadata\"}", HttpStatusCode.BadRequest, "Failed to import IDP - Cannot read https://idp.example.test/metadata")]
    [InlineData("PUT", "api/ConnectionAuthentication", "{\"authType\":0}", HttpStatusCode.BadRequest, "Auth type cannot be set to 0.")]
    [InlineData("PUT", "api/AdminAccount/100/CustomPermission?siteId=1", "{\"objectType\":\"Themes\",\"permissions\":\"ManageSessions\"}", HttpStatusCode.BadRequest, "Invalid permissions assigned.")]
    public async Task Mistakes_are_answered_with_the_engines_error(string method, string route, string body, HttpStatusCode status, string message)
    {
        // Send is given the method and body as strings, which lets one theory cover POST, PUT and
        // DELETE rows.
        var error = await Send(await host.LoggedOnClientAsync(), method, route, body, status);

        // A prefix check is used because some messages go on past the given text. For example, the
        // IdP row expects "Failed to import IDP - Cannot read" followed by the URL, and more text
        // may follow that.
        Assert.StartsWith(message, error.GetProperty("msg").GetString());
    }
}

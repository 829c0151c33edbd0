/*
 * Checks the farm-settings routes of the admin service end to end on the shared WebAdminHost. It
 * covers simple settings, logon hours, notifications and their scripts, image optimization and
 * FSLogix defaults, MSIX app packages, host pool schedules, and export and import of the whole
 * settings. Every test logs on through the host, then changes objects and reads them back to see
 * the change. Objects a test creates stay in the shared host unless the test removes them. Because
 * of that, names carry a "Web" prefix and several tests remove their second object and check for
 * NotFound. Error answers are checked by the engine's numeric ErrorCode, not by their text.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text.Json;
using RASAdminEngine.Core.Exceptions;
using static WebAdminService.Tests.HttpAnswer;

namespace WebAdminService.Tests;

/// <summary>
/// The routes of farm and site settings, logon hours and notifications, behind the auth_token header.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class FarmSettingsRouteTests(WebAdminHost host)
{
    /// <summary>
    /// Each row names a settings route, one property of it and a value of the JSON type that
    /// property must have: number, string or boolean.
    /// </summary>
    [Theory]
    [InlineData("SystemSettings", "resetIdleSessionAfterMins", 15)]
    [InlineData("CPUOptimizationSettings", "startUsage", 70)]
    [InlineData("MailboxSettings", "smtpServer", "mail.farm.local")]
    [InlineData("PrintingSettings", "embedFonts", true)]
    [InlineData("Reporting", "server", "reports.farm.local")]
    [InlineData("ProxySettings", "httpProxyAddress", "proxy.farm.local")]
    public async Task A_setting_put_is_shown_by_its_get(string route, string property, object value)
    {
        var client = await host.LoggedOnClientAsync();
        // The first GET only checks that the route answers OK before anything is changed.
        await Json(await client.GetAsync($"api/{route}"), HttpStatusCode.OK);

        // A dictionary is used so the property name from the row becomes the JSON key exactly as
        // written.
        var put = await client.PutAsJsonAsync($"api/{route}", new Dictionary<string, object> { [property] = value });

        Assert.Equal(HttpStatusCode.NoContent, put.StatusCode);
        var setting = await Json(await client.GetAsync($"api/{route}"), HttpStatusCode.OK);
        // The raw JSON is compared, so the type must match as well as the value. Serializing 15
        // gives "15", true gives "true", and "mail.farm.local" gives the quoted string. A number
        // returned as a string would fail.
        Assert.Equal(JsonSerializer.Serialize(value), setting.GetProperty(property).GetRawText());
    }

    [Fact]
    public async Task Logon_hours_are_made_listed_changed_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // Only the second entry has a description, which is what the GET by id at the next step
        // reads back.
        var first = await Json(await client.PostAsJsonAsync("api/LogonHours", new { name = "Web office hours" }), HttpStatusCode.Created);
        var second = await Json(await client.PostAsJsonAsync("api/LogonHours", new { name = "Web night hours", description = "night" }), HttpStatusCode.Created);
        uint id = first.GetProperty("id").GetUInt32(), id2 = second.GetProperty("id").GetUInt32();

        var list = await Json(await client.GetAsync("api/LogonHours"), HttpStatusCode.OK);
        Assert.Contains(list.EnumerateArray(), l => l.GetProperty("id").GetUInt32() == id2);
        Assert.Equal("night", (await Json(await client.GetAsync($"api/LogonHours/{id2}"), HttpStatusCode.OK)).GetProperty("description").GetString());
        // The name in the query has spaces. HttpClient escapes them when it builds the Uri, and
        // this lookup answers a single object.
        Assert.Equal(id, (await Json(await client.GetAsync("api/LogonHours?name=Web office hours"), HttpStatusCode.OK)).GetProperty("id").GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/LogonHours/{id}", new { description = "changed" })).StatusCode);
        Assert.Equal("changed", (await Json(await client.GetAsync($"api/LogonHours/{id}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/LogonHours/{id2}")).StatusCode);
        await Json(await client.GetAsync($"api/LogonHours/{id2}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Notifications_are_made_listed_changed_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // The notification type is sent as a number. The GET below expects the same number back
        // for the first one.
        var cpu = await Json(await client.PostAsJsonAsync("api/Notifications", new { type = 0x01101000 }), HttpStatusCode.Created);
        var memory = await Json(await client.PostAsJsonAsync("api/Notifications", new { type = 0x01102000 }), HttpStatusCode.Created);
        uint id = cpu.GetProperty("id").GetUInt32(), id2 = memory.GetProperty("id").GetUInt32();

        var list = await Json(await client.GetAsync("api/Notifications"), HttpStatusCode.OK);
        Assert.Contains(list.EnumerateArray(), n => n.GetProperty("id").GetUInt32() == id2);
        Assert.Equal(0x01101000, (await Json(await client.GetAsync($"api/Notifications/{id}"), HttpStatusCode.OK)).GetProperty("type").GetInt32());

        // gracePeriod is the only field sent, and the GET that follows reads back 9.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/Notifications/{id}", new { gracePeriod = 9 })).StatusCode);
        Assert.Equal(9, (await Json(await client.GetAsync($"api/Notifications/{id}"), HttpStatusCode.OK)).GetProperty("gracePeriod").GetInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/Notifications/{id2}")).StatusCode);
        await Json(await client.GetAsync($"api/Notifications/{id2}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Notification_scripts_are_made_listed_changed_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // Only the second script's id is kept. The first one stays in the host after the test.
        await Json(await client.PostAsJsonAsync("api/NotificationScripts", new { name = "Web restart", command = "restart.cmd" }), HttpStatusCode.Created);
        var second = await Json(await client.PostAsJsonAsync("api/NotificationScripts", new { name = "Web alert", command = "alert.cmd" }), HttpStatusCode.Created);
        uint id2 = second.GetProperty("id").GetUInt32();

        Assert.Contains((await Json(await client.GetAsync("api/NotificationScripts"), HttpStatusCode.OK)).EnumerateArray(), s => s.GetProperty("id").GetUInt32() == id2);
        Assert.Equal(id2, (await Json(await client.GetAsync("api/NotificationScripts?name=Web alert"), HttpStatusCode.OK)).GetProperty("id").GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/NotificationScripts/{id2}", new { command = "page.cmd" })).StatusCode);
        Assert.Equal("page.cmd", (await Json(await client.GetAsync($"api/NotificationScripts/{id2}"), HttpStatusCode.OK)).GetProperty("command").GetString());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/NotificationScripts/{id2}")).StatusCode);
        await Json(await client.GetAsync($"api/NotificationScripts/{id2}"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task The_default_image_optimization_takes_and_drops_a_registry_entry()
    {
        var client = await host.LoggedOnClientAsync();

        Assert.Equal(HttpStatusCode.Created, (await client.PostAsJsonAsync("api/RDSDefaultSettings/Optimization/Registry", new { registryName = "WebWallpaper", path = "Control Panel\\Desktop" })).StatusCode);
        // Single finds the entry by name and fails if there are none or several. That is why the
        // test removes it again at the end.
        var entry = (await Json(await client.GetAsync("api/RDSDefaultSettings/Optimization/Registry"), HttpStatusCode.OK)).EnumerateArray().Single(r => r.GetProperty("registryName").GetString() == "WebWallpaper");

        // The entry is removed by the id read back from the listing, sent in a DELETE body.
        var remove = new HttpRequestMessage(HttpMethod.Delete, "api/RDSDefaultSettings/Optimization/Registry") { Content = JsonContent.Create(new { registryId = entry.GetProperty("id").GetUInt32() }) };
        Assert.Equal(HttpStatusCode.NoContent, (await client.SendAsync(remove)).StatusCode);
        Assert.DoesNotContain((await Json(await client.GetAsync("api/RDSDefaultSettings/Optimization/Registry"), HttpStatusCode.OK)).EnumerateArray(), r => r.GetProperty("registryName").GetString() == "WebWallpaper");
    }

    [Fact]
    public async Task Exported_settings_are_imported_back_and_the_import_logs_the_session_off()
    {
        var client = await host.LoggedOnClientAsync();
        var hours = await Json(await client.PostAsJsonAsync("api/LogonHours", new { name = "Web exported" }), HttpStatusCode.Created);
        // The export is taken while "Web exported" exists. The logon hours entry is then removed,
        // so only the import can bring it back.
        var export = await client.GetAsync("api/Settings/export");
        Assert.Equal(HttpStatusCode.OK, export.StatusCode);
        var settings = await export.Content.ReadAsByteArrayAsync();
        // A JsonElement holding a number renders as its raw text, so an id of 5 puts "5" in the
        // path.
        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/LogonHours/{hours.GetProperty("id")}")).StatusCode);

        // The exported bytes go back as the form field "file" with a file name ending in .dat2.
        var form = new MultipartFormDataContent { { new ByteArrayContent(settings), "file", "farm.dat2" } };
        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync("api/Settings/import", form)).StatusCode);

        // After the import the old client's token is refused with Unauthorized. A new logon is
        // needed before the entry can be looked up.
        Assert.Equal(HttpStatusCode.Unauthorized, (await client.GetAsync("api/LogonHours")).StatusCode);
        client = await host.LoggedOnClientAsync();
        Assert.Equal("Web exported", (await Json(await client.GetAsync("api/LogonHours?name=Web exported"), HttpStatusCode.OK)).GetProperty("name").GetString());
    }

    [Fact]
    public async Task The_predefined_lists_and_the_default_FSLogix_settings_are_served()
    {
        var client = await host.LoggedOnClientAsync();
        // The predefined Windows component list must include WorkFolders-Client and leave out
        // MediaPlayback. The scheduled task list is read from the VDI route, not the RDS one.
        var components = await Json(await client.GetAsync("api/RDS/Host/Optimization/Predefined/WindowsComponent"), HttpStatusCode.OK);
        Assert.Contains(components.EnumerateArray(), c => c.GetProperty("component").GetString() == "WorkFolders-Client");
        Assert.DoesNotContain(components.EnumerateArray(), c => c.GetProperty("component").GetString() == "MediaPlayback");
        var tasks = await Json(await client.GetAsync("api/VDI/Optimization/Predefined/WindowsScheduledTask"), HttpStatusCode.OK);
        Assert.Contains(tasks.EnumerateArray(), t => t.GetProperty("task").GetString() == "MapsUpdateTask" && t.GetProperty("location").GetString() == "\\Microsoft\\Windows\\Maps\\");

        await Json(await client.GetAsync("api/RDSDefaultSettings/FSLogix/General"), HttpStatusCode.OK);
        // Folder inclusions are a plain array of strings, so each element is compared with
        // GetString directly.
        Assert.Equal(HttpStatusCode.Created, (await client.PostAsJsonAsync("api/RDSDefaultSettings/FSLogix/ProfileContainer/FolderInclusion", new { folder = "WebDocuments" })).StatusCode);
        Assert.Contains((await Json(await client.GetAsync("api/RDSDefaultSettings/FSLogix/ProfileContainer/FolderInclusion"), HttpStatusCode.OK)).EnumerateArray(), f => f.GetString() == "WebDocuments");

        // In C# "\\\\files\\office" is the UNC path \\files\office. It is read back through its
        // own VHDLocations route, which answers an array.
        await Json(await client.PutAsJsonAsync("api/RDSDefaultSettings/FSLogix/OfficeContainer", new { defaultSize = 4000, vhdLocations = new[] { "\\\\files\\office" } }), HttpStatusCode.NoContent);
        Assert.Equal(4000, (await Json(await client.GetAsync("api/RDSDefaultSettings/FSLogix/OfficeContainer"), HttpStatusCode.OK)).GetProperty("defaultSize").GetInt32());
        Assert.Equal("\\\\files\\office", (await Json(await client.GetAsync("api/RDSDefaultSettings/FSLogix/OfficeContainer/VHDLocations"), HttpStatusCode.OK))[0].GetString());
    }

    [Fact]
    public async Task App_packages_are_made_from_a_mounted_image_listed_changed_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // The image path is a directory in the temp folder named like a .vhdx. A new GUID makes it
        // unique per run.
        string image = Path.Combine(Path.GetTempPath(), $"web11-{Guid.NewGuid():N}.vhdx");
        foreach (var package in new[] { "Web.Notes", "Web.Paint" })
        {
            Directory.CreateDirectory(Path.Combine(image, package));
            // Each package folder gets an AppxManifest.xml with its identity and version 2.0.0.0.
            // The test expects Details to report one entry per folder, which is 2 here.
            File.WriteAllText(Path.Combine(image, package, "AppxManifest.xml"), $"<Package><Identity Name='{package}' Version='2.0.0.0' Publisher='CN=Web'/><Applications><Application Id='App' Executable='app.exe'/></Applications></Package>");
        }
        Assert.Equal(2, (await Json(await client.GetAsync($"api/MSIXImage/Details?Path={Uri.EscapeDataString(image)}"), HttpStatusCode.OK)).GetArrayLength());

        // Both packages are made from the same image path by naming the package.
        var notes = await Json(await client.PostAsJsonAsync("api/AppPackage", new { packageName = "Web.Notes", msixImagePath = image }), HttpStatusCode.Created);
        var paint = await Json(await client.PostAsJsonAsync("api/AppPackage", new { packageName = "Web.Paint", msixImagePath = image }), HttpStatusCode.Created);
        uint id = notes.GetProperty("id").GetUInt32(), id2 = paint.GetProperty("id").GetUInt32();
        Assert.Contains((await Json(await client.GetAsync("api/AppPackage"), HttpStatusCode.OK)).EnumerateArray(), p => p.GetProperty("id").GetUInt32() == id2);
        // The version is read back from the manifest written above.
        Assert.Equal("2.0.0.0", (await Json(await client.GetAsync($"api/AppPackage/{id2}"), HttpStatusCode.OK)).GetProperty("version").GetString());
        Assert.Equal(id, (await Json(await client.GetAsync("api/AppPackage?name=Web.Notes"), HttpStatusCode.OK)).GetProperty("id").GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/AppPackage/{id}", new { enabled = true })).StatusCode);
        Assert.True((await Json(await client.GetAsync($"api/AppPackage/{id}"), HttpStatusCode.OK)).GetProperty("enabled").GetBoolean());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/AppPackage/{id2}")).StatusCode);
        await Json(await client.GetAsync($"api/AppPackage/{id2}"), HttpStatusCode.NotFound);
        // Web.Notes is still present, since only Web.Paint was removed, so adding it again answers
        // Conflict.
        await Json(await client.PostAsJsonAsync("api/AppPackage", new { packageName = "Web.Notes", msixImagePath = image }), HttpStatusCode.Conflict);
        // The temp directory is removed recursively, but only when every assertion above has
        // passed.
        Directory.Delete(image, true);
    }

    [Fact]
    public async Task Schedules_of_a_host_pool_are_made_listed_changed_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // The pool exists only to be the target of the Disable schedule.
        uint pool = (await Json(await client.PostAsJsonAsync("api/RDS/HostPool", new { name = "Web scheduled pool" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // Creating a schedule answers OK, not Created as the other routes here do.
        var reboot = await Json(await client.PostAsJsonAsync("api/RDS/HostPool/Schedule/Reboot", new { name = "Web reboot" }), HttpStatusCode.OK);
        var disable = await Json(await client.PostAsJsonAsync("api/RDS/HostPool/Schedule/Disable", new { name = "Web disable", targetID = pool, durationInSecs = 3600 }), HttpStatusCode.OK);
        uint id = reboot.GetProperty("id").GetUInt32(), id2 = disable.GetProperty("id").GetUInt32();
        // The duration comes back inside trigger and is read as a double, so 3600 is compared as
        // 3600.0.
        Assert.Equal(3600, disable.GetProperty("trigger").GetProperty("durationInSecs").GetDouble());

        Assert.Contains((await Json(await client.GetAsync("api/RDS/HostPool/Schedule"), HttpStatusCode.OK)).EnumerateArray(), s => s.GetProperty("id").GetUInt32() == id2);
        Assert.Equal(id2, (await Json(await client.GetAsync("api/RDS/HostPool/Schedule?name=Web disable"), HttpStatusCode.OK)).GetProperty("id").GetUInt32());
        // The Target route answers an array of target ids, and its first element must be the pool.
        Assert.Equal(pool, (await Json(await client.GetAsync($"api/RDS/HostPool/Schedule/{id2}/Target"), HttpStatusCode.OK))[0].GetUInt32());

        Assert.Equal(HttpStatusCode.NoContent, (await client.PutAsJsonAsync($"api/RDS/HostPool/Schedule/{id}", new { description = "nightly" })).StatusCode);
        Assert.Equal("nightly", (await Json(await client.GetAsync($"api/RDS/HostPool/Schedule/{id}"), HttpStatusCode.OK)).GetProperty("description").GetString());
        // Messages hang off the Reboot schedule by its id. The listing's first message must be the
        // one posted.
        Assert.Equal(HttpStatusCode.Created, (await client.PostAsJsonAsync($"api/RDS/HostPool/Schedule/{id}/Messages", new { messageTitle = "Reboot", message = "soon" })).StatusCode);
        Assert.Equal("soon", (await Json(await client.GetAsync($"api/RDS/HostPool/Schedule/{id}/Messages"), HttpStatusCode.OK))[0].GetProperty("message").GetString());

        Assert.Equal(HttpStatusCode.NoContent, (await client.DeleteAsync($"api/RDS/HostPool/Schedule/{id2}")).StatusCode);
        await Json(await client.GetAsync($"api/RDS/HostPool/Schedule/{id2}"), HttpStatusCode.NotFound);
    }

    // The mistakes the area's routes check, answered with the engine's error.
    [Theory]
    [InlineData("POST", "api/NotificationScripts", """{"name":"Web bad","command":"a.cmd","arguments":"($BAD)"}""", HttpStatusCode.BadRequest, ErrorCode.PSInvalidArgument)]
    [InlineData("GET", "api/MSIXImage/Details?Path=%5C%5Cfiles%5Cmsix%5Capps.vhdx", null, HttpStatusCode.BadRequest, ErrorCode.RemoteSett_Generic)]
    [InlineData("POST", "api/RDSDefaultSettings/FSLogix/ProfileContainer/FolderExclusion", """{"folder":"Web taken"}""", HttpStatusCode.Conflict, ErrorCode.AdminEngine_ResourceExists)]
    public async Task A_mistake_is_refused_with_the_engines_error(string method, string route, string body, HttpStatusCode status, ErrorCode code)
    {
        var client = await host.LoggedOnClientAsync();
        // "Web taken" is excluded before every row and the answer is ignored, because it conflicts
        // once the exclusion exists. This makes the third row's identical POST refused with
        // AdminEngine_ResourceExists.
        await client.PostAsJsonAsync("api/RDSDefaultSettings/FSLogix/ProfileContainer/FolderExclusion", new { folder = "Web taken" });

        var error = await Send(client, method, route, body, status);

        // The enum is cast to int because the answer carries the code as a number.
        Assert.Equal((int)code, error.GetProperty("code").GetInt32());
    }
}

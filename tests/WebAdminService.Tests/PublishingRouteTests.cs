/*
 * Drives the publishing routes end to end through a client that is already logged on to the shared
 * host. Each test creates its own objects with POST and takes their ids from the Created answers.
 * It then uses those ids for the list, by-id, by-name, change, delete and sub-routes: rules,
 * criteria, icons, file extensions, images, moves and imports. Theories run one method over
 * several route kinds, each with the JSON body that kind needs. All tests share one host through
 * the collection, so objects made elsewhere can stay in the farm. Lists are therefore searched for
 * a known id or name, not compared whole.
 */
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;
using RASAdminEngine.Core.Exceptions;
using static WebAdminService.Tests.HttpAnswer;

namespace WebAdminService.Tests;

/// <summary>
/// The routes of published items, their rules and criteria, client policies, themes, device groups and the publishing
/// and URL redirection settings, behind the auth_token of a logon.
/// </summary>
[Collection(nameof(WebAdminHost))]
public class PublishingRouteTests(WebAdminHost host)
{
    /// <summary>
    /// Each body holds only the fields its kind needs to be created, such as a target path or a
    /// host pool id; New adds the name per item.
    /// </summary>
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
        // Names are built from the route, so "Apps/RDS" gives "WebAppsRDS" and "WebAppsRDSB", and
        // each kind's items keep names of their own.
        string a = "Web" + route.Replace("/", ""), b = a + "B";
        JsonContent New(string name)
        {
            // The body is deserialized again on each call, so setting "name" for one item cannot
            // leak into the other. The values come back as JsonElement and serialize to the same
            // JSON they were read from.
            var model = JsonSerializer.Deserialize<Dictionary<string, object>>(body)!;
            model["name"] = name;
            return JsonContent.Create(model);
        }

        // Both items are created before any read, so the list can be searched for the second while
        // the single reads use the first.
        uint first = (await Json(await client.PostAsync($"api/PubItems/{route}", New(a)), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint second = (await Json(await client.PostAsync($"api/PubItems/{route}", New(b)), HttpStatusCode.Created)).GetProperty("id").GetUInt32();

        var list = await Json(await client.GetAsync($"api/PubItems/{route}"), HttpStatusCode.OK);
        Assert.Contains(list.EnumerateArray(), i => i.GetProperty("id").GetUInt32() == second);
        var read = await Json(await client.GetAsync($"api/PubItems/{first}/{route}"), HttpStatusCode.OK);
        Assert.Equal(a, read.GetProperty("name").GetString());
        Assert.Equal(WebAdminHost.Administrator, read.GetProperty("adminCreate").GetString());
        // The creation time must lie in the minute before the check, measured against local
        // DateTime.Now, so the host must have stamped the item on this request.
        Assert.InRange(read.GetProperty("timeCreate").GetDateTime(), DateTime.Now.AddMinutes(-1), DateTime.Now);
        // The second item is looked up by its name in the query string. For most kinds this
        // answers one object, not an array.
        var byName = await Json(await client.GetAsync($"api/PubItems/{route}?Name={b}"), HttpStatusCode.OK);
        if (byName.ValueKind == JsonValueKind.Array) // the local apps' route reads no name: it lists them all
            byName = byName.EnumerateArray().Single(i => i.GetProperty("name").GetString() == b);
        Assert.Equal(second, byName.GetProperty("id").GetUInt32());

        // The change body starts from the creation body without the target fields. It still
        // carries a kind's pool id where there is one, and adds only the description; for
        // "Folders" and "Desktops/RDS" it is the description alone.
        var change = JsonSerializer.Deserialize<Dictionary<string, object>>(body)!;
        change.Remove("target");
        change.Remove("windowsTarget");
        change["description"] = "changed";
        await Json(await client.PutAsJsonAsync($"api/PubItems/{first}/{route}", change), HttpStatusCode.NoContent);
        // Reading the first item again shows that the PUT was stored, not just accepted.
        Assert.Equal("changed", (await Json(await client.GetAsync($"api/PubItems/{first}/{route}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        // Only the second item is removed; the first item was changed and stays.
        await Json(await client.DeleteAsync($"api/PubItems/{second}/{route}"), HttpStatusCode.NoContent);
        var gone = await Json(await client.GetAsync($"api/PubItems/{second}/{route}"), HttpStatusCode.NotFound);
        // The full text is checked: the route's own message with the id, then the reason in
        // parentheses, which names the id again.
        Assert.Equal($"Failed to retrieve published item with ID: {second} (Published item {second} does not exist.)", gone.GetProperty("msg").GetString());
    }

    /// <summary>
    /// The three kinds share one route shape: api/{route} lists and creates, and api/{route}/{id}
    /// reads, changes and removes.
    /// </summary>
    [Theory]
    [InlineData("ClientPolicies")]
    [InlineData("Theme")]
    [InlineData("WinDeviceGroup")]
    public async Task Objects_of_each_kind_are_made_listed_changed_removed_and_named_once(string route)
    {
        var client = await host.LoggedOnClientAsync();
        string a = "Web" + route + "A", b = "Web" + route + "B";

        // Creation bodies carry only a name, so these kinds need no other field to be made.
        uint first = (await Json(await client.PostAsJsonAsync($"api/{route}", new { name = a }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint second = (await Json(await client.PostAsJsonAsync($"api/{route}", new { name = b }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // Posting an existing name must answer Conflict. Only the part in parentheses is fixed, so
        // the check uses EndsWith.
        var again = await Json(await client.PostAsJsonAsync($"api/{route}", new { name = b }), HttpStatusCode.Conflict);
        Assert.EndsWith($"(An object named '{b}' already exists.)", again.GetProperty("msg").GetString());

        var list = await Json(await client.GetAsync($"api/{route}"), HttpStatusCode.OK);
        Assert.Contains(list.EnumerateArray(), i => i.GetProperty("name").GetString() == a);
        // By name, these routes answer a single object, so its id is read directly.
        Assert.Equal(second, (await Json(await client.GetAsync($"api/{route}?Name={b}"), HttpStatusCode.OK)).GetProperty("id").GetUInt32());

        await Json(await client.PutAsJsonAsync($"api/{route}/{first}", new { description = "changed" }), HttpStatusCode.NoContent);
        Assert.Equal("changed", (await Json(await client.GetAsync($"api/{route}/{first}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        await Json(await client.DeleteAsync($"api/{route}/{second}"), HttpStatusCode.NoContent);
        var gone = await Json(await client.GetAsync($"api/{route}/{second}"), HttpStatusCode.NotFound);
        // Here the not-found answer is checked by its numeric code, cast from the ErrorCode enum,
        // rather than by its text.
        Assert.Equal((int)ErrorCode.AdminEngine_ObjectNotFound, gone.GetProperty("code").GetInt32());
    }

    /// <summary>
    /// Rules can belong to a published item or to a client policy. owner is the prefix of the rule
    /// routes, and newRoute is where the owner is created from body.
    /// </summary>
    [Theory]
    [InlineData("PubItems", """{"name":"WebRuled","target":"C:\\app.exe"}""", "api/PubItems/Apps/RDS")]
    [InlineData("ClientPolicies", """{"name":"WebRuled"}""", "api/ClientPolicies")]
    public async Task Rules_and_their_gateway_criteria_are_added_changed_and_removed(string owner, string body, string newRoute)
    {
        var client = await host.LoggedOnClientAsync();
        // Body posts the raw JSON string of the theory, so the owner's fields come straight from
        // the attribute.
        uint id = (await Json(await client.PostAsync(newRoute, Body(body)), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        string rules = $"api/{owner}/{id}/Rules";

        await Json(await client.PostAsJsonAsync(rules, new { ruleName = "First" }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync(rules, new { ruleName = "Second" }), HttpStatusCode.Created);
        var all = await Json(await client.GetAsync(rules), HttpStatusCode.OK);
        // The rules must come back in the order they were added. The two ids read next depend on
        // that: index 0 is "First" and index 1 is "Second".
        Assert.Equal(new[] { "First", "Second" }, all.EnumerateArray().Select(r => r.GetProperty("name").GetString()));
        uint ruleId = all[0].GetProperty("id").GetUInt32(), otherId = all[1].GetProperty("id").GetUInt32();

        await Json(await client.PutAsJsonAsync($"{rules}/{ruleId}", new { description = "changed" }), HttpStatusCode.NoContent);
        Assert.Equal("changed", (await Json(await client.GetAsync($"{rules}/{ruleId}"), HttpStatusCode.OK)).GetProperty("description").GetString());

        // One gateway criterion is added to the first rule. The request names the field "ip", and
        // the list answers it as "gatewayIP".
        await Json(await client.PostAsJsonAsync($"{rules}/{ruleId}/Criteria/GatewayIPs", new { ip = "192.0.2.1" }), HttpStatusCode.Created);
        var gateways = await Json(await client.GetAsync($"{rules}/{ruleId}/Criteria/GatewayIPs"), HttpStatusCode.OK);
        Assert.Equal("192.0.2.1", Assert.Single(gateways.EnumerateArray()).GetProperty("gatewayIP").GetString());

        // The delete carries an empty JSON object as its body, so it is sent through SendAsync,
        // because DeleteAsync takes no content.
        await Json(await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, $"{rules}/{otherId}") { Content = JsonContent.Create(new { }) }), HttpStatusCode.NoContent);
        // After the delete only the first rule is left, and the deleted rule's own route answers
        // NotFound.
        Assert.Single((await Json(await client.GetAsync(rules), HttpStatusCode.OK)).EnumerateArray());
        await Json(await client.GetAsync($"{rules}/{otherId}"), HttpStatusCode.NotFound);
    }

    /// <summary>
    /// These are site-wide settings with no id, so each PUT is checked by the GET of the same
    /// route.
    /// </summary>
    [Fact]
    public async Task The_publishing_and_URL_redirection_settings_of_the_site_are_read_and_changed()
    {
        var client = await host.LoggedOnClientAsync();

        // The backslash is escaped in the C# literal, so the stored start path is Apps\Web with
        // one backslash.
        await Json(await client.PutAsJsonAsync("api/PubDefaultSettings", new { startPath = "Apps\\Web" }), HttpStatusCode.NoContent);
        Assert.Equal("Apps\\Web", (await Json(await client.GetAsync("api/PubDefaultSettings"), HttpStatusCode.OK)).GetProperty("startPath").GetString());

        await Json(await client.PutAsJsonAsync("api/URLRedirectionSettings", new { replicate = true }), HttpStatusCode.NoContent);
        // Adding an entry answers NoContent with no id, so the id is found afterwards by searching
        // the "urLs" list for the posted url.
        await Json(await client.PostAsJsonAsync("api/URLRedirectionSettings/Entry", new { url = "http://web.example" }), HttpStatusCode.NoContent);
        var settings = await Json(await client.GetAsync("api/URLRedirectionSettings"), HttpStatusCode.OK);
        Assert.True(settings.GetProperty("replicate").GetBoolean());
        uint entry = settings.GetProperty("urLs").EnumerateArray().Single(u => u.GetProperty("url").GetString() == "http://web.example").GetProperty("id").GetUInt32();
        // The id found in the list must also open the single-entry route and give back the same
        // url.
        Assert.Equal("http://web.example", (await Json(await client.GetAsync($"api/URLRedirectionSettings/Entry/{entry}"), HttpStatusCode.OK)).GetProperty("url").GetString());

        // The status route must answer an empty array.
        Assert.Empty((await Json(await client.GetAsync("api/PubItems/Status"), HttpStatusCode.OK)).EnumerateArray());
    }
    [Fact]
    public async Task Published_items_are_moved_sorted_and_copied_in_their_folders()
    {
        var client = await host.LoggedOnClientAsync();
        async Task<uint> New(string route, object model) =>
            (await Json(await client.PostAsJsonAsync($"api/PubItems/{route}", model), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint folder = await New("Folders", new { name = "WebSorted" });
        // B is created before A, so in creation order B comes first and the sort has something to
        // change.
        uint b = await New("Apps/RDS", new { name = "WebSortB", target = "C:\\b.exe" }), a = await New("Apps/RDS", new { name = "WebSortA", target = "C:\\a.exe" });

        // B is moved into the folder before A, so the folder's order also starts with B.
        await Json(await client.PostAsJsonAsync($"api/PubItems/{b}/move", new { parentId = folder }), HttpStatusCode.NoContent);
        await Json(await client.PostAsJsonAsync($"api/PubItems/{a}/move", new { parentId = folder }), HttpStatusCode.NoContent);
        // Sorting the folder takes an empty JSON body and answers NoContent.
        await Json(await client.PostAsJsonAsync($"api/PubItems/{folder}/Folders/sort", new { }), HttpStatusCode.NoContent);
        var sorted = await Json(await client.GetAsync($"api/PubItems/{b}"), HttpStatusCode.OK);
        Assert.Equal(folder, sorted.GetProperty("parentId").GetUInt32());
        // After the sort, A is named as B's previousId, so A now stands before B in the folder, in
        // name order.
        Assert.Equal(a, sorted.GetProperty("previousId").GetUInt32());

        // The copy answers Created with the same name as its source and the same parent folder.
        var copy = await Json(await client.PostAsJsonAsync($"api/PubItems/{a}/Copy", new { }), HttpStatusCode.Created);
        Assert.Equal("WebSortA", copy.GetProperty("name").GetString());
        Assert.Equal(folder, copy.GetProperty("parentId").GetUInt32());
    }

    /// <summary>
    /// File builds a multipart body with one part, under form field field and with file name name.
    /// The routes expect different field names: "iconfile", "ImageFile" and "FilePath".
    /// </summary>
    private static MultipartFormDataContent File(string field, string name, byte[] bytes) => new() { { new ByteArrayContent(bytes), field, name } };

    [Fact]
    public async Task An_icon_uploaded_for_an_item_is_downloaded_as_it_was()
    {
        var client = await host.LoggedOnClientAsync();
        uint id = (await Json(await client.PostAsJsonAsync("api/PubItems/Apps/RDS", new { name = "WebIcon", target = "C:\\a.exe" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // The icon is assembled as a byte array. The upload must accept it as an icon, and the
        // download must return exactly the same bytes.
        byte[] ico = new byte[] { 0, 0, 1, 0, 1, 0, 16, 16, 0, 0, 1, 0, 32, 0 }.Concat(BitConverter.GetBytes(1128)).Concat(BitConverter.GetBytes(22))
            .Concat(new[] { 40, 16, 32, 0x200001, 0, 0, 0, 0, 0, 0 }.SelectMany(BitConverter.GetBytes)).Concat(new byte[1088]).ToArray();

        await Json(await client.PostAsync($"api/PubItems/{id}/Icon", File("iconfile", "app.ico", ico)), HttpStatusCode.NoContent);
        var icon = await client.GetAsync($"api/PubItems/{id}/Icon");
        Assert.Equal(HttpStatusCode.OK, icon.StatusCode);
        Assert.Equal(ico, await icon.Content.ReadAsByteArrayAsync());

        // Three arbitrary bytes are neither an icon nor a PNG, so the upload answers BadRequest,
        // and the message names the uploaded file.
        var refused = await Json(await client.PostAsync($"api/PubItems/{id}/Icon", File("iconfile", "bad.ico", new byte[] { 1, 2, 3 })), HttpStatusCode.BadRequest);
        Assert.EndsWith("bad.ico is not an icon (.ico) or PNG file.)", refused.GetProperty("msg").GetString());
    }

    [Fact]
    public async Task File_extensions_of_a_published_RDS_app_are_added_once_changed_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        uint id = (await Json(await client.PostAsJsonAsync("api/PubItems/Apps/RDS", new { name = "WebExtensions", target = "C:\\a.exe" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // Extensions reads the whole item again and returns its fileExtensions array, so each
        // check sees what the host stored.
        async Task<JsonElement[]> Extensions() => (await Json(await client.GetAsync($"api/PubItems/{id}/Apps/RDS"), HttpStatusCode.OK)).GetProperty("fileExtensions").EnumerateArray().ToArray();

        await Json(await client.PostAsJsonAsync($"api/PubItems/{id}/Apps/FileExtensions", new { extension = "xyz" }), HttpStatusCode.Created);
        Assert.Equal("xyz", Assert.Single(await Extensions()).GetProperty("extension").GetString());
        // The second add differs from the first only in letter case and is still a Conflict, so
        // extensions are compared without regard to case. The message quotes the extension in the
        // case it was posted.
        Assert.Equal("Extension already in list: XYZ", (await Json(await client.PostAsJsonAsync($"api/PubItems/{id}/Apps/FileExtensions", new { extension = "XYZ" }), HttpStatusCode.Conflict)).GetProperty("msg").GetString());

        // Changing and removing address the extension in the route by the lowercase name it was
        // added with.
        await Json(await client.PutAsJsonAsync($"api/PubItems/{id}/Apps/FileExtensions/xyz", new { parameters = "%1 /view" }), HttpStatusCode.NoContent);
        Assert.Equal("%1 /view", Assert.Single(await Extensions()).GetProperty("parameters").GetString());

        await Json(await client.DeleteAsync($"api/PubItems/{id}/Apps/FileExtensions/xyz"), HttpStatusCode.NoContent);
        Assert.Empty(await Extensions());
        // Deleting the same extension a second time answers NotFound.
        await Json(await client.DeleteAsync($"api/PubItems/{id}/Apps/FileExtensions/xyz"), HttpStatusCode.NotFound);
    }

    [Fact]
    public async Task Theme_images_and_custom_images_are_uploaded_listed_renamed_downloaded_and_removed()
    {
        var client = await host.LoggedOnClientAsync();
        // The same small byte array is used for every image upload, so every download can be
        // compared with it byte for byte.
        byte[] jpg = { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, 0xFF, 0xD9 };
        await Json(await client.PostAsync("api/Theme/CustomImage?Name=WebBanner", File("ImageFile", "banner.jpg", jpg)), HttpStatusCode.NoContent);
        // A custom image name that already exists answers BadRequest here, not Conflict, and the
        // full message is checked.
        var again = await Json(await client.PostAsync("api/Theme/CustomImage?Name=WebBanner", File("ImageFile", "banner.jpg", jpg)), HttpStatusCode.BadRequest);
        Assert.Equal("An image named 'WebBanner' already exists.", again.GetProperty("msg").GetString());

        var images = await Json(await client.GetAsync("api/Theme/CustomImage"), HttpStatusCode.OK);
        uint id = images.EnumerateArray().Single(i => i.GetProperty("name").GetString() == "WebBanner").GetProperty("id").GetUInt32();
        await Json(await client.PutAsJsonAsync($"api/Theme/CustomImage/{id}", new { newName = "WebBanner2" }), HttpStatusCode.NoContent);
        var file = await client.GetAsync($"api/Theme/CustomImage/{id}");
        // After the rename, the downloaded file is named after the new name, with the ".jpg"
        // extension of the uploaded file.
        Assert.Equal("WebBanner2.jpg", file.Content.Headers.ContentDisposition!.FileName);
        Assert.Equal(jpg, await file.Content.ReadAsByteArrayAsync());

        uint theme = (await Json(await client.PostAsJsonAsync("api/Theme", new { name = "WebImages" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // Theme images are set with PUT on the theme's Image route, and ImageType in the query
        // picks which image is set.
        await Json(await client.PutAsync($"api/Theme/{theme}/Image?ImageType=CompanyLogo", File("ImageFile", "logo.jpg", jpg)), HttpStatusCode.NoContent);
        Assert.Equal(jpg, await (await client.GetAsync($"api/Theme/{theme}/Image?ImageType=CompanyLogo")).Content.ReadAsByteArrayAsync());
        var both = await client.GetAsync($"api/Theme/{theme}/Image?ImageType=CompanyLogo,FaviconIcon"); // the favicon is the farm's default
        Assert.Equal(HttpStatusCode.OK, both.StatusCode);
        // Asking for two image types at once gives one archive. Only its first two bytes are
        // checked, against the "PK" signature of a ZIP file.
        Assert.Equal("PK", Encoding.ASCII.GetString((await both.Content.ReadAsByteArrayAsync())[..2]));

        await Json(await client.DeleteAsync($"api/Theme/CustomImage/{id}"), HttpStatusCode.NoContent);
        // Once deleted, the custom image's id no longer appears in the list.
        Assert.DoesNotContain((await Json(await client.GetAsync("api/Theme/CustomImage"), HttpStatusCode.OK)).EnumerateArray(), i => i.GetProperty("id").GetUInt32() == id);
    }

    [Theory]
    [InlineData("SecurityPrincipals", """{"account":"root"}""", """{"account":"root"}""", "SID://")]
    [InlineData("Devices", """{"clientDeviceName":"web-device"}""", """{"clientDeviceName":"web-device"}""", "web-device")]
    [InlineData("HardwareIDs", """{"hardwareID":"00-11-22"}""", """{"hardwareID":"00-11-22"}""", "00-11-22")]
    [InlineData("IPs", """{"ip":"192.0.2.7","ipType":"Version4"}""", """{"ip":"192.0.2.7","ipType":"Version4"}""", "192.0.2.7")]
    public async Task Criteria_of_a_rule_are_added_once_listed_and_removed(string criteria, string add, string remove, string shown)
    {
        var client = await host.LoggedOnClientAsync();
        uint id = (await Json(await client.PostAsJsonAsync("api/PubItems/Apps/RDS", new { name = "WebCriteria" + criteria, target = "C:\\a.exe" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        await Json(await client.PostAsJsonAsync($"api/PubItems/{id}/Rules", new { ruleName = "Rule" }), HttpStatusCode.Created);
        // The rule is addressed as 1, the id that the one rule of this new item is expected to
        // have.
        string route = $"api/PubItems/{id}/Rules/1/Criteria/{criteria}";

        await Json(await client.PostAsync(route, Body(add)), HttpStatusCode.Created);
        Assert.Equal("Not allowed to add duplicates.", (await Json(await client.PostAsync(route, Body(add)), HttpStatusCode.Conflict)).GetProperty("msg").GetString());
        // The check searches the raw JSON text of the answer, so the shape of each criteria list
        // does not matter to it.
        Assert.Contains(shown, (await Json(await client.GetAsync(route), HttpStatusCode.OK)).GetRawText());

        // The criterion is removed by a DELETE whose body names it, sent through SendAsync because
        // DeleteAsync takes no body.
        await Json(await client.SendAsync(new HttpRequestMessage(HttpMethod.Delete, route) { Content = Body(remove) }), HttpStatusCode.NoContent);
        Assert.DoesNotContain(shown, (await Json(await client.GetAsync(route), HttpStatusCode.OK)).GetRawText());
    }

    [Fact]
    public async Task The_effective_access_of_a_user_follows_the_rules_of_each_item()
    {
        var client = await host.LoggedOnClientAsync();
        // open gets no rule and so keeps the item's default filter.
        uint open = (await Json(await client.PostAsJsonAsync("api/PubItems/Apps/RDS", new { name = "WebOpen", target = "C:\\a.exe" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        uint rooted = (await Json(await client.PostAsJsonAsync("api/PubItems/Apps/RDS", new { name = "WebRooted", target = "C:\\a.exe" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // rooted gets one rule, with the security principal root as its only criterion. That
        // criterion is switched on next, and the item's default is set to Deny, so only a user who
        // meets the rule gets this item.
        await Json(await client.PostAsJsonAsync($"api/PubItems/{rooted}/Rules", new { ruleName = "Root only" }), HttpStatusCode.Created);
        await Json(await client.PostAsJsonAsync($"api/PubItems/{rooted}/Rules/1/Criteria/SecurityPrincipals", new { account = "root" }), HttpStatusCode.Created);
        await Json(await client.PutAsJsonAsync($"api/PubItems/{rooted}/Rules/1/Criteria", new { securityPrincipalsEnabled = true }), HttpStatusCode.NoContent);
        // default is a C# keyword, so the anonymous member is written @default and still
        // serializes as "default".
        await Json(await client.PutAsJsonAsync($"api/PubItems/{rooted}/Filter", new { @default = "Deny" }), HttpStatusCode.NoContent);

        // Access sends a GET that carries a JSON body, which needs an explicit HttpRequestMessage.
        // The answer is an array of the ids of the items that user may use.
        async Task<uint[]> Access(string user) => (await Json(await client.SendAsync(new HttpRequestMessage(HttpMethod.Get, "api/PubEffectiveAccess")
        { Content = JsonContent.Create(new { username = user, clientDeviceOS = "Linux" }) }), HttpStatusCode.OK)).EnumerateArray().Select(i => i.GetUInt32()).ToArray();
        Assert.Contains(rooted, await Access("root"));
        // nobody gets the item without rules but not the one that denies all who fail its rule.
        var other = await Access("nobody");
        Assert.Contains(open, other);
        Assert.DoesNotContain(rooted, other);
    }

    [Fact]
    public async Task A_client_policy_exported_to_a_file_is_imported_again_and_moved_up()
    {
        var client = await host.LoggedOnClientAsync();
        // A policy is created before the exported one, so the exported policy has one above it and
        // can be moved up.
        await Json(await client.PostAsJsonAsync("api/ClientPolicies", new { name = "WebBeforeExported" }), HttpStatusCode.Created);
        uint id = (await Json(await client.PostAsJsonAsync("api/ClientPolicies", new { name = "WebExported", description = "exported" }), HttpStatusCode.Created)).GetProperty("id").GetUInt32();
        // The export takes the policy's name in the query and no body, and answers the file as raw
        // bytes.
        var export = await client.PostAsync("api/ClientPolicies/export?Name=WebExported", null);
        Assert.Equal(HttpStatusCode.OK, export.StatusCode);
        byte[] file = await export.Content.ReadAsByteArrayAsync();

        // Importing while the exported policy still exists is refused with a Conflict naming it.
        // The import succeeds only after the delete.
        var again = await Json(await client.PostAsync("api/ClientPolicies/import", File("FilePath", "policies.xml", file)), HttpStatusCode.Conflict);
        Assert.EndsWith("(An object named 'WebExported' already exists.)", again.GetProperty("msg").GetString());
        await Json(await client.DeleteAsync($"api/ClientPolicies/{id}"), HttpStatusCode.NoContent);
        await Json(await client.PostAsync("api/ClientPolicies/import", File("FilePath", "policies.xml", file)), HttpStatusCode.NoContent);
        var imported = await Json(await client.GetAsync("api/ClientPolicies?Name=WebExported"), HttpStatusCode.OK);
        // The description survives the round trip through the file.
        Assert.Equal("exported", imported.GetProperty("description").GetString());

        // The imported policy has a new id, so the order change and the reread use importedId, not
        // id.
        uint order = imported.GetProperty("order").GetUInt32(), importedId = imported.GetProperty("id").GetUInt32();
        await Json(await client.PutAsJsonAsync($"api/ClientPolicies/{importedId}/order", new { direction = "Up" }), HttpStatusCode.NoContent);
        // Moving up lowers the order by exactly one.
        Assert.Equal(order - 1, (await Json(await client.GetAsync($"api/ClientPolicies/{importedId}"), HttpStatusCode.OK)).GetProperty("order").GetUInt32());
    }

    [Fact]
    public async Task The_allowed_devices_setting_of_a_site_is_changed_and_a_missing_site_refused()
    {
        var client = await host.LoggedOnClientAsync();
        // The setting is set to false and then read back as false, so the GET shows the PUT's
        // value.
        await Json(await client.PutAsJsonAsync("api/ConnectionAllowedDevices", new { allowClientWyse = false }), HttpStatusCode.NoContent);
        Assert.False((await Json(await client.GetAsync("api/ConnectionAllowedDevices"), HttpStatusCode.OK)).GetProperty("allowClientWyse").GetBoolean());
        // The query names site 99, which this farm does not hold, so the answer is NotFound with
        // the site's id in its message.
        var missing = await Json(await client.GetAsync("api/ConnectionAllowedDevices?SiteId=99"), HttpStatusCode.NotFound);
        Assert.EndsWith("(Site 99 does not exist.)", missing.GetProperty("msg").GetString());
    }
}

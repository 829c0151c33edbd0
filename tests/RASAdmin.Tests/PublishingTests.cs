/*
 * These tests drive the published items, client policies, themes, device groups, rules and URL
 * redirection through the module against the farm, and check what each command reports back. Every
 * test runs inside a ModuleSession that is already logged on. It calls Ok or One where a command
 * must succeed, and Refused where the farm must answer with an error. The farm keeps its objects
 * across tests, so each test uses names of its own that start with "Mod". Ico builds the icon file
 * that the icon test writes to disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using Xunit;

namespace RASAdmin.Tests
{
    // The publishing, client policy, theme, device group and URL redirection jobs through the imported module, logged on
    // as in the README; in the session tests' collection, since the module holds one session for the process.
    [Collection("RASAdmin session")]
    public class PublishingTests : ModuleSession
    {
        // An item of each kind is made, listed, read with who made it and when, changed (who and when moving) and removed.
        [Theory]
        [InlineData("RDSApp", "-Target C:\\app.exe")]
        [InlineData("RDSDesktop", "")]
        [InlineData("VDIApp", "-Target C:\\app.exe -VDIHostPoolId 1")]
        [InlineData("VDIDesktop", "-VDIHostPoolId 1")]
        [InlineData("AVDApp", "-Target C:\\app.exe -AVDHostPoolID 1", "-AVDHostPoolID 1")]
        [InlineData("AVDDesktop", "-AVDHostPoolID 1", "-AVDHostPoolID 1")]
        [InlineData("LocalApp", "-WindowsTarget C:\\app.exe", "-WindowsParameters -x", "Windows.Parameters", "-x")]
        [InlineData("Folder", "")]
        public void PublishedItemsOfEachKindAreMadeListedChangedAndRemoved(string kind, string more, string setMore = "", string shown = "Description", string expected = "changed")
        {
            // Names are built from the kind, for example ModRDSAppA and ModRDSAppB, so the eight
            // cases never clash in the shared farm.
            string a = "Mod" + kind + "A", b = "Mod" + kind + "B";
            dynamic first = Assert.Single(Ok($"New-RASPub{kind} -Name {a} {more}"));
            dynamic second = Assert.Single(Ok($"New-RASPub{kind} -Name {b} {more}"));

            var names = Ok($"Get-RASPub{kind}").Select(o => (string)o.Name).ToList();
            Assert.Contains(a, names);
            Assert.Contains(b, names);
            // The creator and creation time are read back from the farm rather than from the
            // object New returned, and the time must fall within the last minute.
            dynamic read = Assert.Single(Ok($"Get-RASPub{kind} -Id {first.Id}"));
            Assert.Equal(a, (string)read.Name);
            Assert.Equal(Admin, (string)read.AdminCreate);
            Assert.InRange((DateTime)read.TimeCreate, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Equal((uint)second.Id, (uint)Assert.Single(Ok($"Get-RASPub{kind} -Name {b}")).Id);

            // The pause comes before the Set so that the strict greater-than check on TimeLastMod
            // can hold once the clock has passed a whole second.
            System.Threading.Thread.Sleep(1100); // the farm counts whole seconds
            Ok($"Set-RASPub{kind} -Id {first.Id} -Description changed {setMore}");
            dynamic changed = Assert.Single(Ok($"Get-RASPub{kind} -Id {first.Id}"));
            Assert.Equal(Admin, (string)changed.AdminLastMod);
            Assert.True((DateTime)changed.TimeLastMod > (DateTime)read.TimeLastMod);
            // The shown value is read by a PowerShell member path. For LocalApp this is
            // Windows.Parameters, which must read "-x". For every other kind it is Description,
            // which must read "changed".
            Assert.Equal(expected, One($"(Get-RASPub{kind} -Id {first.Id}).{shown}").ToString());

            Ok($"Remove-RASPub{kind} -Id {second.Id}");
            // The whole message is compared, and the engine's own text appears in parentheses
            // after the module's prefix.
            Assert.Equal($"Failed to retrieve published item with ID: {second.Id} (Published item {second.Id} does not exist.)", Refused($"Get-RASPub{kind} -Id {second.Id}").Message);
        }

        /// <summary>
        /// Theme also sets a login hint and checks it by its nested path. WinDeviceGroup has to
        /// pass an admin-mode password for its Set, and ClientPolicy needs no extra arguments.
        /// </summary>
        [Theory]
        [InlineData("ClientPolicy")]
        [InlineData("Theme", "-LoginHint_en_US user@corp", "UserPortal.InputPrompt.en_US.LoginHint", "user@corp")]
        [InlineData("WinDeviceGroup", "-AdminModePassword (ConvertTo-SecureString Secret1! -AsPlainText -Force)")]
        public void ObjectsOfEachKindAreMadeListedChangedAndRemovedAndNamedOnce(string kind, string setMore = "", string shown = "Description", string expected = "changed")
        {
            string a = "Mod" + kind + "A", b = "Mod" + kind + "B";
            dynamic first = Assert.Single(Ok($"New-RAS{kind} -Name {a}"));
            Ok($"New-RAS{kind} -Name {b}");
            // A second New with the same name is refused, so every name stays unique within its
            // kind.
            Assert.Contains($"An object named '{b}' already exists.", Refused($"New-RAS{kind} -Name {b}").Message);

            var names = Ok($"Get-RAS{kind}").Select(o => (string)o.Name).ToList();
            Assert.Contains(a, names);
            Assert.Contains(b, names);
            Assert.Equal(a, (string)Assert.Single(Ok($"Get-RAS{kind} -Id {first.Id}")).Name);
            // Kept so that its Id can still be used after the object is removed by name.
            dynamic byName = Assert.Single(Ok($"Get-RAS{kind} -Name {b}"));

            Ok($"Set-RAS{kind} -Name {a} -Description changed {setMore}");
            Assert.Equal(expected, One($"(Get-RAS{kind} -Name {a}).{shown}").ToString());

            Ok($"Remove-RAS{kind} -Name {b}");
            // The exception inside the error record is the engine's RASException, and it is
            // checked by its code rather than its text.
            var error = Assert.IsAssignableFrom<RASException>(Refused($"Get-RAS{kind} -Id {byName.Id}"));
            Assert.Equal(ErrorCode.AdminEngine_ObjectNotFound, error.ErrorCode);
        }

        [Fact]
        public void ClientPolicyConnectionsAreAddedListedAndRemovedOnce()
        {
            Ok("New-RASClientPolicy -Name ModConnections");

            // Add-RASClientPolicyConnection and Remove-RASClientPolicyConnection both name the
            // connection by the same mode, server and port. Adding those same values again is
            // refused.
            Ok("Add-RASClientPolicyConnection -Name ModConnections -Mode GatewaySSLMode -Server gw.example -ServerPort 443");
            dynamic connection = Assert.Single(Ok("Get-RASClientPolicyConnection -Name ModConnections"));
            Assert.Equal("gw.example", (string)connection.Server);
            Assert.Equal(443u, (uint)connection.ServerPort);
            Assert.Equal("Secondary connection already in list.", Refused("Add-RASClientPolicyConnection -Name ModConnections -Mode GatewaySSLMode -Server gw.example -ServerPort 443").Message);

            Ok("Remove-RASClientPolicyConnection -Name ModConnections -Mode GatewaySSLMode -Server gw.example -ServerPort 443");
            Assert.Empty(Ok("Get-RASClientPolicyConnection -Name ModConnections"));
        }

        [Fact]
        public void ClientPoliciesAreDuplicatedExportedAndImportedUnderTheirOrANewName()
        {
            string file = Path.Combine(Directory.CreateTempSubdirectory("client-policies").FullName, "policies.xml");
            dynamic policy = Assert.Single(Ok("New-RASClientPolicy -Name ModExported"));
            Ok($"Set-RASClientPolicy -Id {policy.Id} -Description exported");
            // The duplicate takes the original name with " (1)" appended.
            Assert.Equal("ModExported (1)", (string)Assert.Single(Ok($"Invoke-RASClientPolicy -Duplicate -Id {policy.Id}")).Name);

            Ok($"Invoke-RASClientPolicy -Export -Id {policy.Id} -FilePath {file}");
            // A plain import is refused while a policy with the exported name exists.
            Assert.Equal("Failed to add: RAS Client Policy (An object named 'ModExported' already exists.)", Refused($"Invoke-RASClientPolicy -Import -FilePath {file}").Message);
            // With AddWithNewName the import becomes "ModExported (2)" because the duplicate
            // already holds " (1)". The description set before the export travels with it.
            Ok($"Invoke-RASClientPolicy -Import -FilePath {file} -InputMethod AddWithNewName");
            Assert.Equal("exported", (string)Assert.Single(Ok("Get-RASClientPolicy -Name 'ModExported (2)'")).Description);
        }

        [Fact]
        public void AClientPolicyMovesUpAndTheLastOneCannotMoveDown()
        {
            dynamic first = Assert.Single(Ok("New-RASClientPolicy -Name ModOrderA")), second = Assert.Single(Ok("New-RASClientPolicy -Name ModOrderB"));
            // A new policy is placed right after the previous one. If first has Order n, second
            // has n+1.
            Assert.Equal((uint)first.Order + 1, (uint)second.Order);
            // Moving second up swaps the two, so second takes n and first takes n+1.
            Ok($"Set-RASClientPolicyOrder -Id {second.Id} -Direction Up");
            Assert.Equal((uint)first.Order, (uint)Assert.Single(Ok($"Get-RASClientPolicy -Id {second.Id}")).Order);
            Assert.Equal((uint)second.Order, (uint)Assert.Single(Ok($"Get-RASClientPolicy -Id {first.Id}")).Order);
            // Moving ModOrderA back up swaps them again, so first is at n once more.
            Ok("Set-RASClientPolicyOrder -Name ModOrderA -Direction Up");
            Assert.Equal((uint)first.Order, (uint)Assert.Single(Ok($"Get-RASClientPolicy -Id {first.Id}")).Order);
            // Down reached through the pipeline moves first to n+1. That makes it the last policy,
            // so the next Down is refused.
            Ok("Get-RASClientPolicy -Name ModOrderA | Set-RASClientPolicyOrder -Direction Down");
            Assert.Equal((uint)second.Order, (uint)Assert.Single(Ok($"Get-RASClientPolicy -Id {first.Id}")).Order);
            Assert.Equal("Rasobject order: ClientRules", Refused($"Set-RASClientPolicyOrder -Id {first.Id} -Direction Down").Message);
            // The quoted name shows that names with spaces work. Third starts at n+2, and after
            // moving it up first takes n+2.
            dynamic third = Assert.Single(Ok("New-RASClientPolicy -Name 'Mod Order C'"));
            Ok("Set-RASClientPolicyOrder -Name 'Mod Order C' -Direction Up");
            Assert.Equal((uint)third.Order, (uint)Assert.Single(Ok($"Get-RASClientPolicy -Id {first.Id}")).Order);
        }

        [Fact]
        public void SiteSettingsOfPublishingAndURLRedirectionAreReadAndChanged()
        {
            Ok("Set-RASPubDefaultSettings -StartPath Apps\\Mod");
            Assert.Equal("Apps\\Mod", (string)Assert.Single(Ok("Get-RASPubDefaultSettings")).StartPath);

            Ok("Set-RASURLRedirectionSettings -DefaultAction Redirect");
            Assert.Equal("Redirect", Assert.Single(Ok("Get-RASURLRedirectionSettings")).DefaultAction.ToString());

            Ok("Set-RASAllowedDevicesSetting -AllowClientMAC $false");
            Assert.False((bool)Assert.Single(Ok("Get-RASAllowedDevicesSetting")).AllowClientMAC);
            // Settings are per site, so an unknown SiteId is refused with the engine's message.
            Assert.Contains("Site 99 does not exist.", Refused("Get-RASAllowedDevicesSetting -SiteId 99").Message);

            Ok("Add-RASURLRedirectionEntry -URL http://mod.example -Action Redirect");
            // The entry's Id is taken from the URLs list of the site settings, because
            // Add-RASURLRedirectionEntry is not read for one.
            dynamic entry = Ok("Get-RASURLRedirectionSettings").Single().URLs[0];
            Assert.Equal("http://mod.example", (string)Assert.Single(Ok($"Get-RASURLRedirectionEntry -Id {entry.Id}")).URL);
            Ok($"Remove-RASURLRedirectionEntry -Id {entry.Id}");
            Assert.IsAssignableFrom<RASException>(Refused($"Get-RASURLRedirectionEntry -Id {entry.Id}"));
        }

        [Fact]
        public void PublishedItemsAreMovedSortedAndCopiedInTheirFolders()
        {
            dynamic folder = Assert.Single(Ok("New-RASPubFolder -Name ModSorted"));
            dynamic b = Assert.Single(Ok("New-RASPubRDSApp -Name ModSortB -Target C:\\b.exe"));
            dynamic a = Assert.Single(Ok("New-RASPubRDSApp -Name ModSortA -Target C:\\a.exe"));

            // B goes into the folder before A, so only SortFolder can put A ahead of B.
            Ok($"Move-RASPubItem -Id {b.Id} -ParentId {folder.Id}; Move-RASPubItem -Id {a.Id} -ParentId {folder.Id}");
            Ok($"Invoke-RASPubItemCmd -Id {folder.Id} -Command SortFolder");
            dynamic sorted = Assert.Single(Ok($"Get-RASPubRDSApp -Id {b.Id}"));
            Assert.Equal((uint)folder.Id, (uint)sorted.ParentId);
            // After sorting by name, ModSortA comes before ModSortB, so B's PreviousId is A's Id.
            Assert.Equal((uint)a.Id, (uint)sorted.PreviousId);

            // The copy keeps its name and folder and gets a new Id.
            dynamic copy = Assert.Single(Ok($"Copy-RASPubItem -Id {a.Id}"));
            Assert.Equal("ModSortA", (string)copy.Name);
            Assert.NotEqual((uint)a.Id, (uint)copy.Id);
            Assert.Equal((uint)folder.Id, (uint)copy.ParentId);
            Assert.Equal("Failed to move published items: A folder cannot be moved into itself.", Refused($"Move-RASPubItem -Id {folder.Id} -ParentId {folder.Id}").Message);
        }

        [Fact]
        public void RulesOfAnItemAreAddedOrderedChangedAndRemovedWithTheirCriteria()
        {
            dynamic app = Assert.Single(Ok("New-RASPubRDSApp -Name ModRules -Target C:\\app.exe"));
            string item = $"-Id {app.Id} -ObjType PubItem", rule = item + " -RuleId 1";
            // The rules get RuleId 1 and 2 in the order they are added, which is the order Get
            // lists their names.
            Ok($"Add-RASRule {item} -RuleName First; Add-RASRule {item} -RuleName Second");
            Assert.Equal(new[] { "First", "Second" }, Ok($"Get-RASRule {item}").Select(r => (string)r.Name));
            Ok($"Set-RASRule {item} -RuleId 2 -Description changed -Priority Up");
            dynamic second = Assert.Single(Ok($"Get-RASRule {item} -RuleId 2"));
            Assert.Equal("changed", (string)second.Description);
            // Priority Up moves rule 2 to priority 0, ahead of rule 1.
            Assert.Equal(0u, (uint)second.Priority);

            // Each criteria kind is reached through the same rule selector: the item Id, ObjType
            // PubItem and RuleId 1.
            Ok($"Add-RASCriteriaIP {rule} -IP 192.0.2.1 -IPType Version4; Add-RASCriteriaHardwareID {rule} -HardwareID 00-AA; Set-RASCriteriaOS {rule} -AllowClientLinux $true");
            Assert.Equal("192.0.2.1", Assert.Single(Ok($"Get-RASCriteriaIP {rule}")).IPv4s[0].From.ToString());
            Assert.Equal("00-AA", (string)Assert.Single(Ok($"Get-RASCriteriaHardwareID {rule}")).HardwareID);
            Assert.True((bool)Assert.Single(Ok($"Get-RASCriteriaOS {rule}")).Linux);
            Ok($"Remove-RASCriteriaIP {rule} -IP 192.0.2.1 -IPType Version4; Remove-RASCriteriaHardwareID {rule} -HardwareID 00-AA");
            // A second removal of the same hardware ID is refused, since the entry is no longer in
            // the list.
            Assert.Equal("Entry not in list.", Refused($"Remove-RASCriteriaHardwareID {rule} -HardwareID 00-AA").Message);
            Ok($"Add-RASCriteriaDevice {rule} -ClientDeviceName ModDevice; Remove-RASCriteriaDevice {rule} -ClientDeviceName ModDevice");
            Assert.Empty(Ok($"Get-RASCriteriaDevice {rule}"));

            Ok($"Remove-RASRule {item} -RuleId 2");
            // Once rule 2 is removed, reading it by RuleId fails with "Object not found.".
            Assert.Equal("Object not found.", Refused($"Get-RASRule {item} -RuleId 2").Message);
        }

        // An icon file of 32-bit images of the sizes given, each a bitmap followed by its AND mask.
        internal static byte[] Ico(params int[] sizes)
        {
            // Each image is ten 32-bit header fields (40 bytes), with the height given as 2*s to
            // cover the mask, followed by s*s*4 colour bytes and then an AND mask whose rows are
            // padded to 32 bits. Every pixel and mask byte is 0x7F. For s=16 that is 40 + 1024 +
            // 64 = 1128 bytes, and for s=48 it is 40 + 9216 + 384 = 9640.
            var images = sizes.Select(s => new[] { 40, s, 2 * s, 0x200001, 0, 0, 0, 0, 0, 0 }.SelectMany(BitConverter.GetBytes)
                .Concat(Enumerable.Repeat((byte)0x7F, s * s * 4 + (s + 31) / 32 * 4 * s)).ToArray()).ToList();
            // The file header holds the image count in its fifth byte.
            var file = new List<byte> { 0, 0, 1, 0, (byte)sizes.Length, 0 };
            // Image data starts after the 6-byte header and a 16-byte directory entry for each
            // image. For Ico(16, 48) the first image starts at 38 and the second at 38 + 1128 =
            // 1166.
            int offset = 6 + 16 * sizes.Length;
            foreach (var image in images)
            {
                // Each entry takes its width and height from the low byte of the image's second
                // header field, which is s. It is followed by the image length and offset, each as
                // four little-endian bytes.
                file.AddRange(new byte[] { image[4], image[4], 0, 0, 1, 0, 32, 0 }.Concat(BitConverter.GetBytes(image.Length)).Concat(BitConverter.GetBytes(offset)));
                offset += image.Length;
            }
            return file.Concat(images.SelectMany(i => i)).ToArray();
        }

        [Fact]
        public void AnIconSetFromAFileIsWrittenBackAsIcoOrPng()
        {
            string dir = Directory.CreateTempSubdirectory("icons").FullName, ico = Path.Combine(dir, "app.ico"), text = Path.Combine(dir, "bad.ico");
            File.WriteAllBytes(ico, Ico(16, 48));
            File.WriteAllText(text, "no icon");
            dynamic app = Assert.Single(Ok("New-RASPubRDSApp -Name ModIcon -Target C:\\app.exe"));
            // Asking for the icon before any is set is refused with the item's Id in the message.
            Assert.Contains($"Published item {app.Id} has no icon", Refused($"Get-RASPubItemIcon -Id {app.Id} -DirPath {dir}").Message);

            Ok($"Set-RASPubRDSApp -Id {app.Id} -Icon {ico}");
            string both = Assert.Single(Ok($"Get-RASPubItemIcon -Id {app.Id} -DirPath {dir}")).ToString();
            // Writing the icon back without a format gives the same file byte for byte.
            Assert.Equal(File.ReadAllBytes(ico), File.ReadAllBytes(both));
            byte[] png = File.ReadAllBytes(Assert.Single(Ok($"Get-RASPubItemIcon -Id {app.Id} -DirPath {dir} -Format PNG -IconSize HighDefinition")).ToString());
            // This compares the PNG signature's first four bytes and bytes 16 to 19, which hold
            // the big-endian IHDR width. The width of 48 shows that HighDefinition picks the
            // larger of the two images.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 0, 0, 0, 48 }, png.Take(4).Concat(png.Skip(16).Take(4)));

            Assert.Equal($"Failed to set icon: {text} ({text} is not an icon (.ico) or PNG file.)", Refused($"Set-RASPubRDSApp -Id {app.Id} -Icon {text}").Message);
        }

        [Fact]
        public void ThemeImagesAndCustomImagesAreKeptWrittenBackAndRemovedWhenNoThemeShowsThem()
        {
            string dir = Directory.CreateTempSubdirectory("theme-images").FullName, jpg = Path.Combine(dir, "banner.jpg"), svg = Path.Combine(dir, "logo.svg");
            File.WriteAllBytes(jpg, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0, 0, 0x10, 0xFF, 0xD9 });
            File.WriteAllText(svg, "<svg xmlns='http://www.w3.org/2000/svg'/>");
            // The image added without -Name is named after its file's base name, "logo", as the
            // later check shows.
            Ok($"Add-RASThemeCustomImage -ImageFile {jpg} -Name ModBanner; Add-RASThemeCustomImage -ImageFile {svg}");
            Assert.Equal("An image named 'ModBanner' already exists.", Refused($"Add-RASThemeCustomImage -ImageFile {svg} -Name ModBanner").Message);
            File.Copy(jpg, Path.Combine(dir, "fake.png"));
            // Content that does not match the extension is refused, even though the same bytes are
            // accepted as a .jpg.
            Assert.EndsWith("fake.png is not a png image.", Refused($"Add-RASThemeCustomImage -ImageFile {dir}/fake.png").Message);

            var images = Ok("Get-RASThemeCustomImage");
            dynamic banner = images.Single(i => i.Name == "ModBanner");
            Assert.Contains(images, i => i.Name == "logo" && i.Format.ToString() == "svg");
            Ok($"Set-RASThemeCustomImage -Id {banner.Id} -NewName ModBanner2");
            string file = Assert.Single(Ok($"Get-RASThemeCustomImage -Id {banner.Id} -DirPath {dir}")).ToString();
            // The image is written under its new name with the extension of its stored format.
            Assert.Equal(Path.Combine(dir, "ModBanner2.jpg"), file);
            Assert.Equal(File.ReadAllBytes(jpg), File.ReadAllBytes(file));

            dynamic theme = Assert.Single(Ok("New-RASTheme -Name ModImages"));
            // Without -ImageType, every image of the new theme is written, and one of them is
            // workarea0.jpg.
            Assert.Contains(Path.Combine(dir, "workarea0.jpg"), Ok($"Get-RASThemeImage -Id {theme.Id} -DirPath {dir}").Select(p => p.ToString())); // all its images
            Assert.Equal(Path.Combine(dir, "workarea0.jpg"), Assert.Single(Ok($"Get-RASThemeImage -Id {theme.Id} -DirPath {dir} -ImageType WorkAreaImage")).ToString());
            Ok($"Set-RASTheme -Id {theme.Id} -CompanyLogoFile {jpg} -WorkAreaImage Custom -CustomWorkAreaImageId {banner.Id}");
            Assert.Equal(Path.Combine(dir, "company_logo.jpg"), Assert.Single(Ok($"Get-RASThemeImage -Id {theme.Id} -DirPath {dir} -ImageType CompanyLogo")).ToString());
            Assert.Equal(File.ReadAllBytes(jpg), File.ReadAllBytes(Path.Combine(dir, "company_logo.jpg")));
            // While the theme shows the banner as its work-area image, removing the banner is
            // refused with the count of themes that show it.
            Assert.Equal("The image is shown by 1 theme(s).", Refused($"Remove-RASThemeCustomImage -Id {banner.Id}").Message);

            // The theme is removed first, so that nothing shows the banner any longer when it is
            // removed.
            Ok($"Remove-RASTheme -Id {theme.Id}; Remove-RASThemeCustomImage -Id {banner.Id}");
            Assert.DoesNotContain(Ok("Get-RASThemeCustomImage"), i => i.Id == banner.Id);
            // A second removal is refused with the image's Id in the message.
            Assert.Equal($"Custom image {banner.Id} does not exist.", Refused($"Remove-RASThemeCustomImage -Id {banner.Id}").Message);
        }

        [Fact]
        public void TheEffectiveAccessOfAUserLeavesOutItemsItsFiltersOrFoldersDeny()
        {
            dynamic open = Assert.Single(Ok("New-RASPubRDSApp -Name ModOpen -Target C:\\open.exe"));
            dynamic denied = Assert.Single(Ok("New-RASPubRDSApp -Name ModDenied -Target C:\\denied.exe"));
            dynamic folder = Assert.Single(Ok("New-RASPubFolder -Name ModDeniedFolder"));
            dynamic inside = Assert.Single(Ok($"New-RASPubRDSApp -Name ModInside -Target C:\\inside.exe -ParentId {folder.Id}"));
            // The denied app and the folder both default to Deny, and the inside app has no filter
            // of its own.
            Ok($"Set-RASPubItemFilter -Id {denied.Id} -Default Deny; Set-RASPubItemFilter -Id {folder.Id} -Default Deny");

            // Each item is returned as a bare Id wrapped in a PSObject, so the BaseObject is cast
            // to uint.
            var ids = Ok("Get-RASPubEffectiveAccess -Username root -ClientDeviceOS Linux").Select(i => (uint)((PSObject)i).BaseObject).ToList();
            Assert.Contains((uint)open.Id, ids);
            Assert.DoesNotContain((uint)denied.Id, ids);
            // The inside app is left out only because its parent folder denies access.
            Assert.DoesNotContain((uint)inside.Id, ids);
        }
    }
}

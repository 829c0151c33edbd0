/*
 * Runs the farm and site settings cmdlets of the RASAdmin module through PowerShell and checks
 * what each change leaves behind. Run takes either a whole script or a command name with name and
 * value tuples, and exposes Output and Errors. One, Ok, Refused and Error come from ModuleSession
 * and give the single output object, all output, the refusal, and an error's message. Lists such
 * as logon hours, notifications, scripts, app packages, schedules and FSLogix lists are made,
 * read, changed and removed. Temporary sites are added with -NoInstall and removed, and the import
 * test logs back on, because import ends the session.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Net;
using RASAdminEngine.Core.Exceptions;
using Xunit;

namespace RASAdmin.Tests
{
    // The jobs of farm and site settings, licensing, logon hours and notifications, run as pwsh runs them:
    // the module imported from its built RASAdmin.dll, each cmdlet through the pipeline, after New-RASSession.
    // The farm lives in the test process and the module keeps one session, so this class shares SessionJobsTests' collection.
    [Collection("RASAdmin session")]
    public class FarmSettingsTests : ModuleSession
    {
        [Theory]
        [InlineData("FarmSettings", "NewName", "Farm 11", "Name")]
        [InlineData("MailboxSettings", "SMTPServer", "mail.farm.local", "SMTPServer")]
        [InlineData("SystemSettings", "ResetIdleSessionAfterMins", 15u, "ResetIdleSessionAfterMins")]
        [InlineData("PrintingSettings", "EmbedFonts", true, "EmbedFonts")]
        [InlineData("ReportingSettings", "Server", "reports.farm.local", "Server")]
        [InlineData("CPUOptimizationSettings", "StartUsage", 70u, "StartUsage")]
        [InlineData("LBSettings", "DeadTimeout", 30u, "DeadTimeout")]
        [InlineData("HelpdeskEmailSettings", "HelpdeskEmail", "help@farm.local", "HelpDeskEmail")]
        [InlineData("ClientSettings", "TokenValidationExpireMin", 5u, "TokenValidationExpireMin")]
        [InlineData("CostInsightsSettings", "Port", 8087u, "Port")]
        [InlineData("PerformanceMonitorSettings", "Port", 3001u, "Port")]
        [InlineData("AppPackageSettings", "Enabled", true, "Enabled")]
        [InlineData("OverwriteSupportActions", "URL", "https://support.farm.local", "URL")]
        [InlineData("FSLogixSettings", "InstallOnlineURL", "https://fslogix.farm.local", "InstallOnlineURL")]
        [InlineData("ProxySettings", "HttpProxyAddress", "proxy.farm.local", "HttpProxyAddress")]
        public void SetOfASettingIsShownByItsGet(string noun, string parameter, object value, string property)
        {
            One("Get-RAS" + noun);

            Assert.Empty(Run("Set-RAS" + noun, (parameter, value)).Errors);

            // The new value is read from the PSObject's named property.
            Assert.Equal(value, ((PSObject)One("Get-RAS" + noun)).Properties[property].Value);
        }

        // The farm keeps the mailbox's password encrypted; Get does not show it.
        [Fact]
        public void TheMailboxSettingsTakeAPassword()
        {
            // The password goes in as a SecureString built by Secure; only SMTPServer is read
            // back.
            Assert.Empty(Run("Set-RASMailboxSettings", ("Password", Secure("Mailpw1!")), ("SMTPServer", "smtp.farm.local")).Errors);

            Assert.Equal("smtp.farm.local", (string)One("Get-RASMailboxSettings").SMTPServer);
        }

        [Fact]
        public void LogonHoursAreMadeListedChangedAndRemoved()
        {
            dynamic first = One("New-RASLogonHours", ("Name", "Office hours 11"));
            dynamic second = One("New-RASLogonHours", ("Name", "Night hours 11"), ("Description", "night"));
            dynamic third = One("New-RASLogonHours", ("Name", "Late-hours-11"));
            Assert.NotEqual((uint)first.Id, (uint)second.Id);

            var names = Run("Get-RASLogonHours").Output.Select(o => (string)((dynamic)o).Name).ToList();
            Assert.Contains("Office hours 11", names);
            Assert.Contains("Night hours 11", names);
            Assert.Equal("night", One("Get-RASLogonHours", ("Id", (uint)second.Id)).Description);
            Assert.Equal((uint)first.Id, (uint)One("Get-RASLogonHours", ("Name", "Office hours 11")).Id);

            Assert.Empty(Run("Set-RASLogonHours", ("Name", "Office hours 11"), ("Description", "changed")).Errors);
            Assert.Equal("changed", One("Get-RASLogonHours", ("Name", "Office hours 11")).Description);

            // The hour plan is given as a list and read back joined with ", ".
            Assert.Empty(Run($"Set-RASDayPlan -Id {first.Id} -ObjType LogonHours -WeekDays Monday -HourPlan h09,h10").Errors);
            Assert.Equal("h09, h10", One($"Get-RASDayPlan -Id {first.Id} -ObjType LogonHours").Monday.ToString());

            Assert.Empty(Run("Remove-RASLogonHours", ("Id", (uint)second.Id)).Errors);
            // Get by id of a removed object fails with the not-found message instead of returning
            // nothing.
            Assert.Equal($"Object was not found: Logon Hours ({(uint)second.Id})", Error(Run("Get-RASLogonHours", ("Id", (uint)second.Id))));
            Assert.Empty(Run("Set-RASLogonHoursOrder", ("Id", (uint)third.Id), ("Direction", "Up")).Errors); // the place second left is closed
            // The orders were first, second, third. With second removed, third sits right after
            // first, so Up swaps them and third takes first's original order.
            Assert.Equal((uint)first.Order, (uint)One("Get-RASLogonHours", ("Id", (uint)third.Id)).Order);
            Assert.Empty(Run("Set-RASLogonHoursOrder", ("Name", "Late-hours-11"), ("Direction", "Down")).Errors);
            // Down by name moves the third object back, so first regains its original order.
            Assert.Equal((uint)first.Order, (uint)One("Get-RASLogonHours", ("Name", "Office hours 11")).Order);
            // The same move driven by piping first into the order cmdlet. After Down, third again
            // holds first's original order.
            Assert.Empty(Run("Get-RASLogonHours -Name 'Office hours 11' | Set-RASLogonHoursOrder -Direction Down").Errors);
            Assert.Equal((uint)first.Order, (uint)One("Get-RASLogonHours", ("Id", (uint)third.Id)).Order);
            Assert.Equal("Failed to add: Logon Hours (An object named 'Office hours 11' already exists.)", Error(Run("New-RASLogonHours", ("Name", "Office hours 11"))));
            // Up restores first to its original order; the duplicate-name refusal before it
            // changed nothing.
            Assert.Empty(Run("Set-RASLogonHoursOrder", ("Name", "Office hours 11"), ("Direction", "Up")).Errors);
            Assert.Equal((uint)first.Order, (uint)One("Get-RASLogonHours", ("Name", "Office hours 11")).Order);
        }

        [Fact]
        public void NotificationsAreMadeListedChangedAndRemoved()
        {
            dynamic cpu = One("New-RASNotification", ("Type", "CPU"), ("GracePeriod", 7u));
            dynamic memory = One("New-RASNotification", ("Type", "Memory"));
            // The type given as CPU or Memory comes back with an Event suffix.
            Assert.Equal("CPUEvent", cpu.Type.ToString());
            Assert.Equal("MemoryEvent", memory.Type.ToString());

            var ids = Run("Get-RASNotification").Output.Select(o => (uint)((dynamic)o).Id).ToList();
            Assert.Contains((uint)cpu.Id, ids);
            Assert.Contains((uint)memory.Id, ids);
            Assert.Equal(7u, (uint)One("Get-RASNotification", ("Id", (uint)cpu.Id)).GracePeriod);

            // Only GracePeriod changes here, read back as 9.
            Assert.Empty(Run("Set-RASNotification", ("Id", (uint)cpu.Id), ("GracePeriod", 9u)).Errors);
            Assert.Equal(9u, (uint)One("Get-RASNotification", ("Id", (uint)cpu.Id)).GracePeriod);

            Assert.Empty(Run("Remove-RASNotification", ("Id", (uint)memory.Id)).Errors);
            Assert.Equal($"Object was not found: RAS Notification ({(uint)memory.Id})", Error(Run("Get-RASNotification", ("Id", (uint)memory.Id))));
        }

        [Fact]
        public void NotificationScriptsAreMadeListedChangedAndRemoved()
        {
            // The argument keeps its variable token as written; the refusal case below shows an
            // unknown variable is refused.
            dynamic first = One("New-RASNotificationScript", ("Name", "Restart 11"), ("Command", "restart.cmd"), ("Arguments", "($SERVER-ADDRESS)"));
            dynamic second = One("New-RASNotificationScript", ("Name", "Alert 11"), ("Command", "alert.cmd"));

            Assert.Equal("($SERVER-ADDRESS)", One("Get-RASNotificationScript", ("Id", (uint)first.Id)).Arguments);
            Assert.Equal((uint)second.Id, (uint)One("Get-RASNotificationScript", ("Name", "Alert 11")).Id);
            // At least two, since other tests may also have added scripts to the shared farm.
            Assert.True(Run("Get-RASNotificationScript").Output.Count >= 2);

            Assert.Empty(Run("Set-RASNotificationScript", ("Name", "Alert 11"), ("Command", "page.cmd")).Errors);
            Assert.Equal("page.cmd", One("Get-RASNotificationScript", ("Name", "Alert 11")).Command);

            Assert.Empty(Run("Remove-RASNotificationScript", ("Id", (uint)second.Id)).Errors);
            // Unlike logon hours, Get by name of a removed script returns empty output instead of
            // an error.
            Assert.Empty(Run("Get-RASNotificationScript", ("Name", "Alert 11")).Output);
        }

        [Fact]
        public void TheDefaultImageOptimizationTakesAndDropsARegistryEntryAndTheAutoUpgradeItsSettings()
        {
            // The cast makes this tuple (string, object) like the others Run takes, and every call
            // below reuses it to select the RDS defaults.
            var site = ("DefObjType", (object)"RDSDef");
            Assert.Empty(Run("Add-RASImageOptimizationRegistry", site, ("RegistryName", "Wallpaper11"), ("Path", "Control Panel\\Desktop")).Errors);
            // The entry's id is looked up by name, since the Add call returns nothing to assert
            // on.
            dynamic entry = Run("Get-RASImageOptimizationRegistry", site).Output.Select(o => (dynamic)o).Single(r => r.RegistryName == "Wallpaper11");
            // A second add of the same name and path is refused.
            Assert.Equal("Registry is already in list.", Error(Run("Add-RASImageOptimizationRegistry", site, ("RegistryName", "Wallpaper11"), ("Path", "Control Panel\\Desktop"))));

            Assert.Empty(Run("Remove-RASImageOptimizationRegistry", site, ("RegistryId", (uint)entry.Id)).Errors);
            Assert.DoesNotContain(Run("Get-RASImageOptimizationRegistry", site).Output, o => (string)((dynamic)o).RegistryName == "Wallpaper11");

            Assert.Empty(Run("Set-RASAutoUpgrade", site, ("Enabled", true)).Errors);
            Assert.True((bool)One("Get-RASAutoUpgrade", site).Enabled);

            // The auto-upgrade of a second site's defaults, named by SiteId, changes there.
            dynamic second = One("New-RASSite -Name upgrade-site11 -Server 127.0.0.12 -NoInstall");
            // With -SiteId the change goes to the second site's defaults; the first site's setting
            // was made above.
            Ok($"Set-RASAutoUpgrade -DefObjType RDSDef -SiteId {second.Id} -Enabled $true");
            Assert.True((bool)One($"Get-RASAutoUpgrade -DefObjType RDSDef -SiteId {second.Id}").Enabled);
            Ok($"Remove-RASSite -Id {second.Id}");
        }

        [Fact]
        public void ExportedSettingsAreImportedBackAndTheImportLogsTheSessionOff()
        {
            // A GUID keeps the file name unique, and the .dat2 extension is one the export
            // accepts; the refusal case below rejects .txt.
            string file = Path.Combine(Path.GetTempPath(), $"settings-{Guid.NewGuid():N}.dat2");
            One("New-RASLogonHours -Name 'Exported 11'");
            Assert.Equal(file, One($"Invoke-RASExportSettings -FilePath '{file}'"));
            // The logon hours are removed after export, so only the import can bring them back.
            Assert.Empty(Run("Remove-RASLogonHours -Name 'Exported 11'").Errors);

            Assert.Empty(Run($"Invoke-RASImportSettings -FilePath '{file}'").Errors);

            // Import ends the session, so the next call fails until New-RASSession runs again.
            Assert.Equal("Session not connected.", Error(Run("Get-RASLogonHours")));
            Assert.Empty(Run("New-RASSession", ("Username", "administrator"), ("Password", new NetworkCredential("", "Passw0rd").SecurePassword), ("Server", "localhost")).Errors);
            Assert.Equal("Exported 11", (string)One("Get-RASLogonHours -Name 'Exported 11'").Name);
            File.Delete(file);
        }

        [Fact]
        public void ThePredefinedListsHoldWhatTheServerTypeOffers()
        {
            var rds = Ok("Get-RASImageOptimizationPredefined -Type RDSHost -WindowsComponent").Select(c => (string)c.Component).ToList();
            Assert.Contains("WorkFolders-Client", rds);
            // The RDSHost component list lacks MediaPlayback, which the VDI list below offers.
            Assert.DoesNotContain("MediaPlayback", rds);
            Assert.Contains(Ok("Get-RASImageOptimizationPredefined -Type VDI -WindowsComponent"), c => c.Component == "MediaPlayback");
            Assert.Contains(Ok("Get-RASImageOptimizationPredefined -Type VDI -WindowsService"), c => c.Service == "XblAuthManager");
            // Tasks are keyed by name so that Location can be looked up; MapsUpdateTask is absent
            // for RDSHost.
            var tasks = Ok("Get-RASImageOptimizationPredefined -Type RDSHost -WindowsScheduledTask").ToDictionary(t => (string)t.Task, t => (string)t.Location);
            Assert.Equal("\\Microsoft\\Windows\\Defrag\\", tasks["ScheduledDefrag"]);
            Assert.False(tasks.ContainsKey("MapsUpdateTask"));

            Assert.Empty(Run("Add-RASImageOptimizationWindowsComponent -DefObjType RDSDef -ComponentName Printing-XPSServices-Features").Errors);
            // The component is added by name alone, and its DisplayName is filled in from the
            // predefined list.
            Assert.Equal("XPS Services", (string)Ok("Get-RASImageOptimizationWindowsComponent -DefObjType RDSDef").Single(c => c.ComponentName == "Printing-XPSServices-Features").DisplayName);
        }

        // An MSIX image as this machine has it mounted: a folder holding a folder per package with its manifest.
        private static string MountedImage(params string[] packages)
        {
            // The path ends in .vhdx but is a directory, which the caller deletes recursively.
            string image = Path.Combine(Path.GetTempPath(), $"msix-{Guid.NewGuid():N}.vhdx");
            foreach (string package in packages)
            {
                Directory.CreateDirectory(Path.Combine(image, package + "_1.0.0.0_x64"));
                File.WriteAllText(Path.Combine(image, package + "_1.0.0.0_x64", "AppxManifest.xml"),
                    $"<Package xmlns='http://schemas.microsoft.com/appx/manifest/foundation/windows10'><Identity Name='{package}' Version='1.0.0.0' Publisher='CN=Contoso'/>" +
                    $"<Properties><DisplayName>{package} app</DisplayName></Properties><Applications><Application Id='App' Executable='app.exe'/></Applications></Package>");
            }
            return image;
        }

        [Fact]
        public void AppPackagesAreMadeFromAMountedImageListedChangedAndRemoved()
        {
            string image = MountedImage("Contoso.Notes", "Contoso.Paint");
            // The details list the packages in the order the image holds them.
            Assert.Equal(new[] { "Contoso.Notes", "Contoso.Paint" }, Ok($"Get-RASMSIXImageDetails -Path '{image}'").Select(p => (string)p.PackageName));

            dynamic notes = One($"New-RASAppPackage -PackageName Contoso.Notes -MSIXImagePath '{image}'");
            dynamic paint = One($"New-RASAppPackage -PackageName Contoso.Paint -MSIXImagePath '{image}' -DisplayName Paint");
            // Without -DisplayName the display name comes from the manifest; the second package's
            // -DisplayName overrides it.
            Assert.Equal("Contoso.Notes app", (string)notes.DisplayName);
            // The Type matches the image path's extension.
            Assert.Equal("vhdx", (string)notes.Type);
            Assert.Equal("App", One($"(Get-RASAppPackage -Id {notes.Id}).PackagedApps.Name").ToString());
            Assert.True(Ok("Get-RASAppPackage").Count >= 2);
            Assert.Equal("Paint", (string)One($"Get-RASAppPackage -Id {paint.Id}").DisplayName);
            Assert.Equal((uint)notes.Id, (uint)One("Get-RASAppPackage -Name Contoso.Notes").Id);
            Ok("Set-RASAppPackageSettingsTags -Id 1 -Name Prod");
            // Tag 1 is renamed Prod, and the three tags keep their order.
            Assert.Equal(new[] { "Prod", "Pre-production", "Custom" }, Ok("(Get-RASAppPackageSettings).Tags.Name").Select(t => (string)t.ToString()));
            // Available versions are the package's own version followed by the tag names; each
            // entry has either Version or TagName, hence the ??.
            Assert.Equal(new[] { "1.0.0.0", "Prod", "Pre-production", "Custom" }, Ok("Get-RASAppPackageAvailVersions -Name Contoso.Notes").Select(v => (string)(v.Version ?? v.TagName)));

            Assert.Empty(Run($"Set-RASAppPackage -Id {notes.Id} -Enabled $true").Errors);
            Assert.True((bool)One($"Get-RASAppPackage -Id {notes.Id}").Enabled);

            Assert.Empty(Run($"Remove-RASAppPackage -Id {paint.Id}").Errors);
            Assert.Equal($"Object was not found: Application Package ({paint.Id})", Refused($"Get-RASAppPackage -Id {paint.Id}").Message);
            Assert.Equal("Failed to add: Application Package (An object named 'Contoso.Notes' already exists.)", Refused($"New-RASAppPackage -PackageName Contoso.Notes -MSIXImagePath '{image}'").Message);
            // A package name that is not in the image is refused.
            Assert.Equal("No matching apppackages found from network share path.", Refused($"New-RASAppPackage -PackageName Contoso.Mail -MSIXImagePath '{image}'").Message);

            // The VDI and RDS default settings of the site that SiteId names take, change and drop an assigned package; the current site's keep none.
            dynamic site = One("New-RASSite -Name apps-site11 -Server 127.0.0.2 -NoInstall");
            Ok($"New-RASAppPackage -PackageName Contoso.Notes -MSIXImagePath '{image}' -SiteId {site.Id}");
            foreach (string defObjType in new[] { "VDIDef", "RDSDef" })
            {
                string siteDef = $"-DefObjType {defObjType} -SiteId {site.Id} -PackageName Contoso.Notes";
                Ok($"Add-RASAppPackageAssigned {siteDef} -Version 1.0.0.0; Set-RASAppPackageAssigned {siteDef} -Version Pre-production");
                // TagId 2 follows from the tag list above, where Pre-production is second.
                Assert.Equal(2u, (uint)One($"Get-RASAppPackageAssigned -DefObjType {defObjType} -SiteId {site.Id}").TagId); // Pre-production
                Assert.Empty(Ok($"Get-RASAppPackageAssigned -DefObjType {defObjType}"));
                Ok($"Remove-RASAppPackageAssigned {siteDef}");
                Assert.Empty(Ok($"Get-RASAppPackageAssigned -DefObjType {defObjType} -SiteId {site.Id}"));
            }
            Ok($"Remove-RASSite -Id {site.Id}");
            // Removing the image directory ends the test's file use.
            Directory.Delete(image, true);
        }

        [Fact]
        public void SchedulesOfAPoolAndAHostAreMadeListedChangedAndRemoved()
        {
            dynamic pool = One("New-RASRDSHostPool -Name 'Scheduled pool 11'");
            dynamic host = One("New-RASRDSHost -Server sched11-host -NoInstall");
            // The reboot targets the pool and repeats daily; the disable targets the host for 3600
            // seconds.
            dynamic reboot = One($"New-RASSchedule -Name 'Reboot 11' -ObjType RDS -Action Reboot -TargetType HostPool -TargetID {pool.Id} -Repeat EveryDay");
            dynamic disable = One($"New-RASSchedule -Name 'Disable 11' -ObjType RDS -Action Disable -TargetType Host -TargetID {host.Id} -DurationInSecs 3600");
            Assert.Equal("Reboot 11", (string)reboot.Name);
            // DurationInSecs is read as a double, so the expected value is 3600d.
            Assert.Equal(3600d, (double)disable.Trigger.DurationInSecs);

            var names = Ok("Get-RASSchedule -ObjType RDS").Select(s => (string)s.Name).ToList();
            Assert.Contains("Reboot 11", names);
            Assert.Contains("Disable 11", names);
            // The target list yields raw ids, so BaseObject is unwrapped and cast to uint.
            Assert.Equal(new uint[] { (uint)pool.Id }, Run($"Get-RASScheduleTarget -Id {reboot.Id} -ObjType RDS").Output.Select(t => (uint)t.BaseObject));
            Assert.Equal((uint)disable.Id, (uint)One("Get-RASSchedule -Name 'Disable 11' -ObjType RDS").Id);

            Assert.Empty(Run($"Set-RASSchedule -Id {reboot.Id} -ObjType RDS -Description nightly").Errors);
            Assert.Equal("nightly", (string)One($"Get-RASSchedule -Id {reboot.Id} -ObjType RDS").Description);
            Assert.Empty(Run($"Add-RASScheduleMessage -Id {reboot.Id} -ObjType RDS -MessageTitle Reboot -Message 'in 15 minutes'").Errors);
            Assert.Equal("in 15 minutes", (string)One($"Get-RASScheduleMessage -Id {reboot.Id} -ObjType RDS").Message);

            Assert.Empty(Run($"Remove-RASSchedule -Id {disable.Id} -ObjType RDS").Errors);
            Assert.Empty(Ok("Get-RASSchedule -ObjType RDS").Where(s => s.Name == "Disable 11"));
            // A schedule name already in use is refused even with different repeat settings.
            Assert.Equal("Failed to add: Schedule (An object named 'Reboot 11' already exists.)", Refused($"New-RASSchedule -Name 'Reboot 11' -ObjType RDS -Action Reboot -TargetType HostPool -TargetID {pool.Id}").Message);
        }

        [Fact]
        public void TheDefaultFSLogixProfileContainerKeepsItsFoldersUsersLocationsAndCloudCache()
        {
            // -DefObjType together with -ProfileContainer selects the Default-Profile parameter
            // set declared in BaseSetFSLogixProcModel.
            const string profile = "-DefObjType RDSDef -ProfileContainer";
            // Inclusion and exclusion are separate lists, each added to in the same script.
            Assert.Empty(Run($"Add-RASFSLogixFolder {profile} -FolderListType Inclusion -Folder Documents11; Add-RASFSLogixFolder {profile} -FolderListType Exclusion -Folder Downloads11").Errors);
            Assert.Empty(Run($"Add-RASFSLogixUser {profile} -UserListType Exclusion -Account administrator").Errors);
            Assert.Empty(Run($"Add-RASFSLogixVHDLocation {profile} -VHDLocation \\\\files\\vhd11; Add-RASFSLogixCCDLocation {profile} -CCDLocation 'type=smb,connectionString=\\\\files\\ccd11'").Errors);

            // The inclusion Get yields plain strings, read through BaseObject.
            Assert.Contains("Documents11", Run($"Get-RASFSLogixFolder {profile} -FolderListType Inclusion").Output.Select(f => (string)f.BaseObject));
            Assert.Contains(Ok($"Get-RASFSLogixFolder {profile} -FolderListType Exclusion"), f => f.Folder == "Downloads11");
            // The account is matched on its ending only, after the name given to Add.
            Assert.Contains(Ok($"Get-RASFSLogixUser {profile} -UserListType Exclusion"), u => ((string)u.Account).EndsWith("administrator"));
            Assert.Contains("\\\\files\\vhd11", Run($"Get-RASFSLogixVHDLocation {profile}").Output.Select(l => (string)l.BaseObject));
            Assert.Contains("type=smb,connectionString=\\\\files\\ccd11", Run($"Get-RASFSLogixCCDLocation {profile}").Output.Select(l => (string)l.BaseObject));

            // Only one folder and the VHD location are removed; the exclusion folder, user and CCD
            // location stay.
            Assert.Empty(Run($"Remove-RASFSLogixFolder {profile} -FolderListType Inclusion -Folder Documents11; Remove-RASFSLogixVHDLocation {profile} -VHDLocation \\\\files\\vhd11").Errors);
            Assert.DoesNotContain("Documents11", Run($"Get-RASFSLogixFolder {profile} -FolderListType Inclusion").Output.Select(f => (string)f.BaseObject));
            Assert.DoesNotContain("\\\\files\\vhd11", Run($"Get-RASFSLogixVHDLocation {profile}").Output.Select(l => (string)l.BaseObject));

            // A pool that inherits the default user profile settings takes the default container's cloud cache.
            Ok($"Set-RASFSLogix {profile} -UseMaxCacheSizeInMBs $true -MaxCacheSizeInMBs 4096");
            dynamic pool = One("New-RASRDSHostPool -Name 'FSLogix pool 11'");
            // The pool is made after the default change and reads 4096 from its own profile
            // container settings.
            Assert.Equal(4096u, (uint)One($"Get-RASFSLogix -Id {pool.Id} -ObjType RDSHostPool -ProfileContainer").CloudCache.MaxCacheSizeInMBs);

            // The profile container of a second site's defaults, named by SiteId, is enabled there.
            dynamic site = One("New-RASSite -Name fslogix-site11 -Server 127.0.0.13 -NoInstall");
            Ok($"Set-RASFSLogix {profile} -SiteId {site.Id} -ProfileContainerEnabled $true");
            // The second site's defaults report the container as enabled.
            Assert.True((bool)One($"Get-RASFSLogix -DefObjType RDSDef -SiteId {site.Id}").ProfileContainer.Enabled);
            Ok($"Remove-RASSite -Id {site.Id}");
        }

        // The mistakes the area's jobs check for, answered with the engine's error (or the farm's) and nothing changed.
        [Theory]
        [InlineData("Set-RASNotificationScript -Id (New-RASNotificationScript -Name 'Checked 11' -Command c.cmd).Id -Arguments '($NO-SUCH-VARIABLE)'", "Validation failed for parameter arguments. - (ErrorCode: PSInvalidArgument) Not a valid notif script argument.")]
        [InlineData("Invoke-RASExportSettings -FilePath settings.txt", "Validation failed for parameter filepath. - (ErrorCode: PSInvalidArgument) File extension not supported: .txt")]
        [InlineData("Invoke-RASImportSettings -FilePath /no/such/settings.dat2", "File path does not exist: /no/such/settings.dat2")]
        [InlineData("New-RASAppPackage -PackageName Contoso.Paint -MSIXImagePath \\\\files\\msix\\apps.vhdx", "No apppackages found from network share path: The farm on this machine cannot reach the share of \\\\files\\msix\\apps.vhdx.")]
        [InlineData("Add-RASFSLogixFolder -DefObjType RDSDef -ProfileContainer -FolderListType Inclusion -Folder Twice11; Add-RASFSLogixFolder -DefObjType RDSDef -ProfileContainer -FolderListType Inclusion -Folder Twice11", "Folder already in list.")]
        [InlineData("Send-RASSupportRequest -Type SupportRequest -Subject help -Message 'the farm stopped'", "Sett_SendSupportRequest is not available: the farm on this machine cannot reach the machine or service it needs.")]
        public void AMistakeIsRefusedWithTheEnginesError(string script, string message)
        {
            // Unlike the authentication refusals, these messages must match exactly.
            Assert.Equal(message, Refused(script).Message);
        }

        [Fact]
        public void TheLicenceIsNotActivatedAndActivationIsRefusedByTheLicensingServer()
        {
            dynamic details = One("Get-RASLicenseDetails");
            // A farm that was never activated has no first-active value.
            Assert.True(string.IsNullOrEmpty((string)details.LicenseFirstActive));

            var refused = Run("Invoke-RASLicenseActivate", ("Email", "admin@farm.local"), ("Password", new NetworkCredential("", "secret").SecurePassword));

            Assert.Equal("The licensing server refused the request: this farm cannot be activated or deactivated.", Error(refused));
            // The single error wraps a RASException, so the licensing refusal arrives as an engine
            // exception.
            Assert.IsAssignableFrom<RASException>(Assert.Single(refused.Errors).Exception);
        }
    }
}

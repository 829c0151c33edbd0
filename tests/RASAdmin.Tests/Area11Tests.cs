using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using RASAdminEngine.Core.Exceptions;
using Xunit;

namespace RASAdmin.Tests
{
    // The jobs of farm and site settings, licensing, logon hours and notifications (issue 11), run as pwsh runs them:
    // the module imported from its built RASAdmin.dll, each cmdlet through the pipeline, after New-RASSession.
    // The farm lives in the test process and the module keeps one session, so this class shares SessionJobsTests' collection.
    [Collection("RASAdmin session")]
    public class Area11Tests : IDisposable
    {
        private readonly Runspace runspace;

        public Area11Tests()
        {
            InitialSessionState state = InitialSessionState.CreateDefault2();
            state.ImportPSModule(Path.Combine(AppContext.BaseDirectory, "RASAdmin.dll"));
            runspace = RunspaceFactory.CreateRunspace(state);
            runspace.Open();
            Assert.Empty(Run("New-RASSession", ("Username", "administrator"), ("Password", new NetworkCredential("", "Passw0rd").SecurePassword), ("Server", "localhost")).Errors);
        }

        public void Dispose()
        {
            Run("Remove-RASSession");
            runspace.Dispose();
        }

        private (List<PSObject> Output, List<ErrorRecord> Errors) Run(string command, params (string Name, object Value)[] parameters)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                ps.AddCommand(command);
                foreach (var (name, value) in parameters)
                    ps.AddParameter(name, value);
                try
                {
                    return (ps.Invoke().ToList(), ps.Streams.Error.ToList());
                }
                catch (RuntimeException e)
                {
                    return (new List<PSObject>(), new List<ErrorRecord> { e.ErrorRecord });
                }
            }
        }

        private PSObject Single(string command, params (string Name, object Value)[] parameters)
        {
            var result = Run(command, parameters);
            Assert.Empty(result.Errors);
            return Assert.Single(result.Output);
        }

        private static string Error((List<PSObject> Output, List<ErrorRecord> Errors) result) => Assert.Single(result.Errors).Exception.Message;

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
        public void SetOfASettingIsShownByItsGet(string noun, string parameter, object value, string property)
        {
            Single("Get-RAS" + noun);

            Assert.Empty(Run("Set-RAS" + noun, (parameter, value)).Errors);

            Assert.Equal(value, Single("Get-RAS" + noun).Properties[property].Value);
        }

        [Fact]
        public void LogonHoursAreMadeListedChangedAndRemoved()
        {
            dynamic first = Single("New-RASLogonHours", ("Name", "Office hours 11"));
            dynamic second = Single("New-RASLogonHours", ("Name", "Night hours 11"), ("Description", "night"));
            Assert.NotEqual((uint)first.Id, (uint)second.Id);

            var names = Run("Get-RASLogonHours").Output.Select(o => (string)((dynamic)o).Name).ToList();
            Assert.Contains("Office hours 11", names);
            Assert.Contains("Night hours 11", names);
            Assert.Equal("night", ((dynamic)Single("Get-RASLogonHours", ("Id", (uint)second.Id))).Description);
            Assert.Equal((uint)first.Id, (uint)((dynamic)Single("Get-RASLogonHours", ("Name", "Office hours 11"))).Id);

            Assert.Empty(Run("Set-RASLogonHours", ("Name", "Office hours 11"), ("Description", "changed")).Errors);
            Assert.Equal("changed", ((dynamic)Single("Get-RASLogonHours", ("Name", "Office hours 11"))).Description);

            Assert.Empty(Run("Remove-RASLogonHours", ("Id", (uint)second.Id)).Errors);
            Assert.Equal($"Object was not found: Logon Hours ({(uint)second.Id})", Error(Run("Get-RASLogonHours", ("Id", (uint)second.Id))));
            Assert.Equal("Failed to add: Logon Hours (An object named 'Office hours 11' already exists.)", Error(Run("New-RASLogonHours", ("Name", "Office hours 11"))));
        }

        [Fact]
        public void NotificationsAreMadeListedChangedAndRemoved()
        {
            dynamic cpu = Single("New-RASNotification", ("Type", "CPU"), ("GracePeriod", 7u));
            dynamic memory = Single("New-RASNotification", ("Type", "Memory"));
            Assert.Equal("CPUEvent", cpu.Type.ToString());
            Assert.Equal("MemoryEvent", memory.Type.ToString());

            var ids = Run("Get-RASNotification").Output.Select(o => (uint)((dynamic)o).Id).ToList();
            Assert.Contains((uint)cpu.Id, ids);
            Assert.Contains((uint)memory.Id, ids);
            Assert.Equal(7u, (uint)((dynamic)Single("Get-RASNotification", ("Id", (uint)cpu.Id))).GracePeriod);

            Assert.Empty(Run("Set-RASNotification", ("Id", (uint)cpu.Id), ("GracePeriod", 9u)).Errors);
            Assert.Equal(9u, (uint)((dynamic)Single("Get-RASNotification", ("Id", (uint)cpu.Id))).GracePeriod);

            Assert.Empty(Run("Remove-RASNotification", ("Id", (uint)memory.Id)).Errors);
            Assert.Equal($"Object was not found: RAS Notification ({(uint)memory.Id})", Error(Run("Get-RASNotification", ("Id", (uint)memory.Id))));
        }

        [Fact]
        public void NotificationScriptsAreMadeListedChangedAndRemoved()
        {
            dynamic first = Single("New-RASNotificationScript", ("Name", "Restart 11"), ("Command", "restart.cmd"), ("Arguments", "($SERVER-ADDRESS)"));
            dynamic second = Single("New-RASNotificationScript", ("Name", "Alert 11"), ("Command", "alert.cmd"));

            Assert.Equal("($SERVER-ADDRESS)", ((dynamic)Single("Get-RASNotificationScript", ("Id", (uint)first.Id))).Arguments);
            Assert.Equal((uint)second.Id, (uint)((dynamic)Single("Get-RASNotificationScript", ("Name", "Alert 11"))).Id);
            Assert.True(Run("Get-RASNotificationScript").Output.Count >= 2);

            Assert.Empty(Run("Set-RASNotificationScript", ("Name", "Alert 11"), ("Command", "page.cmd")).Errors);
            Assert.Equal("page.cmd", ((dynamic)Single("Get-RASNotificationScript", ("Name", "Alert 11"))).Command);

            Assert.Empty(Run("Remove-RASNotificationScript", ("Id", (uint)second.Id)).Errors);
            Assert.Empty(Run("Get-RASNotificationScript", ("Name", "Alert 11")).Output);
        }

        [Fact]
        public void TheDefaultImageOptimizationTakesAndDropsARegistryEntryAndTheAutoUpgradeItsSettings()
        {
            var site = ("DefObjType", (object)"RDSDef");
            Assert.Empty(Run("Add-RASImageOptimizationRegistry", site, ("RegistryName", "Wallpaper11"), ("Path", "Control Panel\\Desktop")).Errors);
            dynamic entry = Run("Get-RASImageOptimizationRegistry", site).Output.Select(o => (dynamic)o).Single(r => r.RegistryName == "Wallpaper11");
            Assert.Equal("Registry is already in list.", Error(Run("Add-RASImageOptimizationRegistry", site, ("RegistryName", "Wallpaper11"), ("Path", "Control Panel\\Desktop"))));

            Assert.Empty(Run("Remove-RASImageOptimizationRegistry", site, ("RegistryId", (uint)entry.Id)).Errors);
            Assert.DoesNotContain(Run("Get-RASImageOptimizationRegistry", site).Output, o => (string)((dynamic)o).RegistryName == "Wallpaper11");

            Assert.Empty(Run("Set-RASAutoUpgrade", site, ("Enabled", true)).Errors);
            Assert.True((bool)((dynamic)Single("Get-RASAutoUpgrade", site)).Enabled);
        }

        // The mistakes the area's jobs check for, answered with the engine's error and nothing changed.
        [Theory]
        [InlineData("Set-RASNotificationScript", "Arguments", "($NO-SUCH-VARIABLE)", "Validation failed for parameter arguments. - (ErrorCode: PSInvalidArgument) Not a valid notif script argument.")]
        [InlineData("Remove-RASNotification", "Id", 999u, "Object was not found: RAS Notification (999)")]
        [InlineData("Remove-RASLogonHours", "Id", 999u, "Object was not found: Logon Hours (999)")]
        [InlineData("Invoke-RASExportSettings", "FilePath", "settings.txt", "Validation failed for parameter filepath. - (ErrorCode: PSInvalidArgument) File extension not supported: .txt")]
        public void AMistakeIsRefusedWithTheEnginesError(string command, string parameter, object value, string message)
        {
            var parameters = new List<(string, object)> { (parameter, value) };
            if (command == "Set-RASNotificationScript")
                parameters.Add(("Id", (uint)((dynamic)Single("New-RASNotificationScript", ("Name", "Checked 11"), ("Command", "c.cmd"))).Id));

            Assert.Equal(message, Error(Run(command, parameters.ToArray())));
        }

        [Fact]
        public void TheLicenceIsNotActivatedAndActivationIsRefusedByTheLicensingServer()
        {
            dynamic details = Single("Get-RASLicenseDetails");
            Assert.True(string.IsNullOrEmpty((string)details.LicenseFirstActive));

            var refused = Run("Invoke-RASLicenseActivate", ("Email", "admin@farm.local"), ("Password", new NetworkCredential("", "secret").SecurePassword));

            Assert.Equal("The licensing server refused the request: this farm cannot be activated or deactivated.", Error(refused));
            Assert.IsAssignableFrom<RASException>(Assert.Single(refused.Errors).Exception);
        }
    }
}

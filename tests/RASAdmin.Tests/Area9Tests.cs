using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using RASAdminEngine.Core.Exceptions;
using Xunit;

namespace RASAdmin.Tests
{
    // The publishing, client policy, theme, device group and URL redirection jobs through the imported module, logged on
    // as in the README; in the session tests' collection, since the module holds one session for the process.
    [Collection("RASAdmin session")]
    public class Area9Tests : IDisposable
    {
        private readonly Runspace runspace;

        public Area9Tests()
        {
            InitialSessionState state = InitialSessionState.CreateDefault2();
            state.ImportPSModule(Path.Combine(AppContext.BaseDirectory, "RASAdmin.dll"));
            runspace = RunspaceFactory.CreateRunspace(state);
            runspace.Open();
            Ok("New-RASSession -Username administrator -Password (ConvertTo-SecureString Passw0rd -AsPlainText -Force) -Server localhost");
        }

        public void Dispose()
        {
            Run("Remove-RASSession");
            runspace.Dispose();
        }

        private (List<PSObject> Output, List<ErrorRecord> Errors) Run(string script)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                List<PSObject> output = ps.AddScript(script).Invoke().ToList();
                return (output, ps.Streams.Error.ToList());
            }
        }

        private List<dynamic> Ok(string script)
        {
            var result = Run(script);
            Assert.True(result.Errors.Count == 0, string.Join("; ", result.Errors.Select(e => e.Exception.Message)));
            return result.Output.Cast<dynamic>().ToList();
        }

        private Exception Refused(string script) => Assert.Single(Run(script).Errors).Exception;

        [Theory]
        [InlineData("RDSApp", "-Target C:\\app.exe")]
        [InlineData("RDSDesktop", "")]
        [InlineData("VDIApp", "-Target C:\\app.exe -VDIHostPoolId 1")]
        [InlineData("VDIDesktop", "-VDIHostPoolId 1")]
        [InlineData("AVDApp", "-Target C:\\app.exe -AVDHostPoolID 1", "-AVDHostPoolID 1")]
        [InlineData("AVDDesktop", "-AVDHostPoolID 1", "-AVDHostPoolID 1")]
        [InlineData("LocalApp", "-WindowsTarget C:\\app.exe")]
        [InlineData("Folder", "")]
        public void PublishedItemsOfEachKindAreMadeListedChangedAndRemoved(string kind, string more, string setMore = "")
        {
            string a = "Mod" + kind + "A", b = "Mod" + kind + "B";
            dynamic first = Assert.Single(Ok($"New-RASPub{kind} -Name {a} {more}"));
            dynamic second = Assert.Single(Ok($"New-RASPub{kind} -Name {b} {more}"));

            var names = Ok($"Get-RASPub{kind}").Select(o => (string)o.Name).ToList();
            Assert.Contains(a, names);
            Assert.Contains(b, names);
            Assert.Equal(a, (string)Assert.Single(Ok($"Get-RASPub{kind} -Id {first.Id}")).Name);
            Assert.Equal((uint)second.Id, (uint)Assert.Single(Ok($"Get-RASPub{kind} -Name {b}")).Id);

            Ok($"Set-RASPub{kind} -Id {first.Id} -Description changed {setMore}");
            Assert.Equal("changed", (string)Assert.Single(Ok($"Get-RASPub{kind} -Id {first.Id}")).Description);

            Ok($"Remove-RASPub{kind} -Id {second.Id}");
            Assert.Equal($"Failed to retrieve published item with ID: {second.Id} (Published item {second.Id} does not exist.)", Refused($"Get-RASPub{kind} -Id {second.Id}").Message);
        }

        [Theory]
        [InlineData("ClientPolicy")]
        [InlineData("Theme")]
        [InlineData("WinDeviceGroup")]
        public void ObjectsOfEachKindAreMadeListedChangedAndRemovedAndNamedOnce(string kind)
        {
            string a = "Mod" + kind + "A", b = "Mod" + kind + "B";
            dynamic first = Assert.Single(Ok($"New-RAS{kind} -Name {a}"));
            Ok($"New-RAS{kind} -Name {b}");
            Assert.Contains($"An object named '{b}' already exists.", Refused($"New-RAS{kind} -Name {b}").Message);

            var names = Ok($"Get-RAS{kind}").Select(o => (string)o.Name).ToList();
            Assert.Contains(a, names);
            Assert.Contains(b, names);
            Assert.Equal(a, (string)Assert.Single(Ok($"Get-RAS{kind} -Id {first.Id}")).Name);
            dynamic byName = Assert.Single(Ok($"Get-RAS{kind} -Name {b}"));

            Ok($"Set-RAS{kind} -Name {a} -Description changed");
            Assert.Equal("changed", (string)Assert.Single(Ok($"Get-RAS{kind} -Name {a}")).Description);

            Ok($"Remove-RAS{kind} -Name {b}");
            var error = Assert.IsAssignableFrom<RASException>(Refused($"Get-RAS{kind} -Id {byName.Id}"));
            Assert.Equal(ErrorCode.AdminEngine_ObjectNotFound, error.ErrorCode);
        }

        [Fact]
        public void ClientPolicyConnectionsAreAddedListedAndRemovedOnce()
        {
            Ok("New-RASClientPolicy -Name ModConnections");

            Ok("Add-RASClientPolicyConnection -Name ModConnections -Mode GatewaySSLMode -Server gw.example -ServerPort 443");
            dynamic connection = Assert.Single(Ok("Get-RASClientPolicyConnection -Name ModConnections"));
            Assert.Equal("gw.example", (string)connection.Server);
            Assert.Equal(443u, (uint)connection.ServerPort);
            Assert.Equal("Secondary connection already in list.", Refused("Add-RASClientPolicyConnection -Name ModConnections -Mode GatewaySSLMode -Server gw.example -ServerPort 443").Message);

            Ok("Remove-RASClientPolicyConnection -Name ModConnections -Mode GatewaySSLMode -Server gw.example -ServerPort 443");
            Assert.Empty(Ok("Get-RASClientPolicyConnection -Name ModConnections"));
        }

        [Fact]
        public void SiteSettingsOfPublishingAndURLRedirectionAreReadAndChanged()
        {
            Ok("Set-RASPubDefaultSettings -StartPath Apps\\Mod");
            Assert.Equal("Apps\\Mod", (string)Assert.Single(Ok("Get-RASPubDefaultSettings")).StartPath);

            Ok("Set-RASURLRedirectionSettings -DefaultAction Redirect");
            Assert.Equal("Redirect", Assert.Single(Ok("Get-RASURLRedirectionSettings")).DefaultAction.ToString());

            Ok("Add-RASURLRedirectionEntry -URL http://mod.example -Action Redirect");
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

            Ok($"Move-RASPubItem -Id {b.Id} -ParentId {folder.Id}; Move-RASPubItem -Id {a.Id} -ParentId {folder.Id}");
            Ok($"Invoke-RASPubItemCmd -Id {folder.Id} -Command SortFolder");
            dynamic sorted = Assert.Single(Ok($"Get-RASPubRDSApp -Id {b.Id}"));
            Assert.Equal((uint)folder.Id, (uint)sorted.ParentId);
            Assert.Equal((uint)a.Id, (uint)sorted.PreviousId);

            dynamic copy = Assert.Single(Ok($"Copy-RASPubItem -Id {a.Id}"));
            Assert.Equal("ModSortA", (string)copy.Name);
            Assert.NotEqual((uint)a.Id, (uint)copy.Id);
            Assert.Equal((uint)folder.Id, (uint)copy.ParentId);
            Assert.Equal("Failed to move published items: A folder cannot be moved into itself.", Refused($"Move-RASPubItem -Id {folder.Id} -ParentId {folder.Id}").Message);
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using Xunit;

namespace RASAdmin.Tests
{
    // The VDI jobs of the module (providers, VDI host pools, VDI default settings) through Import-Module and the
    // pipeline, against the farm stand-in of this test process. The module has one session, so these tests run in
    // the session tests' collection, one after another.
    [Collection("RASAdmin session")]
    public class Area8Tests : IDisposable
    {
        private readonly Runspace runspace;

        public Area8Tests()
        {
            InitialSessionState state = InitialSessionState.CreateDefault2();
            state.ImportPSModule(Path.Combine(AppContext.BaseDirectory, "RASAdmin.dll"));
            runspace = RunspaceFactory.CreateRunspace(state);
            runspace.Open();
            Assert.Empty(Run("New-RASSession", ("Username", Environment.GetEnvironmentVariable("RAS_FARM_ADMIN") ?? "administrator"),
                ("Password", Secure(Environment.GetEnvironmentVariable("RAS_FARM_PASSWORD") ?? "Passw0rd")), ("Server", "localhost")).Errors);
        }

        public void Dispose()
        {
            Run("Remove-RASSession");
            runspace.Dispose();
        }

        private static System.Security.SecureString Secure(string text) => new NetworkCredential("", text).SecurePassword;

        private (List<PSObject> Output, List<ErrorRecord> Errors) Run(string command, params (string Name, object Value)[] parameters)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                ps.AddCommand(command);
                foreach (var (name, value) in parameters)
                    ps.AddParameter(name, value);
                List<PSObject> output = ps.Invoke().ToList();
                return (output, ps.Streams.Error.ToList());
            }
        }

        private dynamic One(string command, params (string Name, object Value)[] parameters)
        {
            var result = Run(command, parameters);
            Assert.Empty(result.Errors);
            return Assert.Single(result.Output);
        }

        private string Error(string command, params (string Name, object Value)[] parameters) =>
            Assert.Single(Run(command, parameters).Errors).Exception.Message;

        private dynamic Script(string script)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                var output = ps.AddScript(script).Invoke();
                Assert.Empty(ps.Streams.Error);
                return Assert.Single(output);
            }
        }

        private const string Password = "-ProviderUsername root -ProviderPassword (ConvertTo-SecureString pw -AsPlainText -Force) -NoInstall";

        [Fact]
        public void ProviderJobsAddListFindChangeAndRemoveProviders()
        {
            dynamic vcenter = Script("New-RASProvider -Server vc-a8.example.lan -VCenter -VCenterVersion v8_0 " + Password);
            Assert.Equal("vc-a8.example.lan", (string)vcenter.Name);
            Assert.Equal("VMwarevCenter", vcenter.Type.ToString());
            dynamic hyperV = Script("New-RASProvider -Server hv-a8.example.lan -HyperV -HyperVVersion Win2019Std " + Password);
            uint id = hyperV.Id;

            var names = Run("Get-RASProvider").Output.Select(p => (string)((dynamic)p).Name).ToList();
            Assert.Contains("vc-a8.example.lan", names);
            Assert.Contains("hv-a8.example.lan", names);
            Assert.Equal("hv-a8.example.lan", (string)One("Get-RASProvider", ("Id", id)).Name);
            Assert.Equal(id, (uint)One("Get-RASProvider", ("Name", "hv-a8.example.lan")).Id);

            Assert.Empty(Run("Set-RASProvider", ("Id", id), ("Description", "second"), ("Enabled", false)).Errors);
            dynamic changed = One("Get-RASProvider", ("Id", id));
            Assert.Equal("second", (string)changed.Description);
            Assert.False((bool)changed.Enabled);

            dynamic status = One("Get-RASProviderStatus", ("Id", (uint)vcenter.Id));
            Assert.Equal("vc-a8.example.lan", (string)status.FriendlyName);

            Assert.Empty(Run("Remove-RASProvider", ("Id", id)).Errors);
            Assert.Equal($"Object was not found: Provider ({id})", Error("Get-RASProvider", ("Id", id)));
        }

        [Fact]
        public void VDIHostPoolJobsAddListFindChangeAndRemovePools()
        {
            dynamic first = One("New-RASVDIHostPool", ("Name", "PoolA8"), ("ProvisioningType", "Standalone"));
            dynamic second = One("New-RASVDIHostPool", ("Name", "PoolA8-2"), ("ProvisioningType", "Standalone"), ("Description", "d2"));
            uint id = second.Id;

            var names = Run("Get-RASVDIHostPool").Output.Select(p => (string)((dynamic)p).Name).ToList();
            Assert.Contains("PoolA8", names);
            Assert.Contains("PoolA8-2", names);
            Assert.Equal("d2", (string)One("Get-RASVDIHostPool", ("Id", id)).Description);
            Assert.Equal(id, (uint)One("Get-RASVDIHostPool", ("Name", "PoolA8-2")).Id);

            Assert.Empty(Run("Set-RASVDIHostPool", ("Id", id), ("Description", "changed")).Errors);
            Assert.Equal("changed", (string)One("Get-RASVDIHostPool", ("Id", id)).Description);

            dynamic status = One("Get-RASVDIHostPoolStatus", ("Id", (uint)first.Id));
            Assert.Equal("PoolA8", (string)status.Name);
            Assert.Empty(Run("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id)).Output);
            uint provider = Script("New-RASProvider -Server vc-pool8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;
            Assert.Empty(Run("Add-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id), ("Type", "AllHostsInProvider"), ("Name", "all"),
                ("ProviderId", provider), ("NoInstall", true)).Errors);
            dynamic member = One("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id));
            Assert.Equal(provider, (uint)member.ProviderId);
            Assert.Empty(Run("Remove-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id), ("Id", (uint)member.Id)).Errors);
            Assert.Empty(Run("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id)).Output);

            Assert.Empty(Run("Remove-RASVDIHostPool", ("Id", id)).Errors);
            Assert.Equal($"Object was not found: VDI Host Pool ({id})", Error("Get-RASVDIHostPool", ("Id", id)));
        }

        [Fact]
        public void VMAndPersistentHostJobsAnswerWhatTheFarmHolds()
        {
            uint id = Script("New-RASProvider -Server vc-vm8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;

            // no provider agent reports to this farm, so its providers have no VM and no persistent host
            Assert.Empty(Run("Get-RASVM", ("ProviderId", id)).Output);
            Assert.Empty(Run("Get-RASVDIHost", ("ProviderId", id)).Output);
            Assert.Empty(Run("Get-RASVDIPersistentHost").Output);
            Assert.Equal("VM not found.", Error("Start-RASVM", ("ProviderId", id), ("Id", "vm-1")));
            Assert.Equal($"Failed to set VDI persistent host: Host vm-1 of provider {id} does not exist.",
                Error("Set-RASVDIPersistentHost", ("ProviderId", id), ("VDIHostId", "vm-1"), ("User", "bob")));
            Assert.Equal("Failed to load list of hosts - Provider 4242 does not exist.", Error("Get-RASVM", ("ProviderId", 4242u)));
        }

        [Fact]
        public void ProviderRemotePCsAndAdminCredentialsAreAddedAndListed()
        {
            uint id = Script("New-RASProvider -Server rpc8.example.lan -RemotePCStatic -RemotePCStaticVersion RemotePCStatic " + Password).Id;

            Assert.Empty(Run("Add-RASProviderRemotePCStatic", ("Id", id), ("RemotePCStaticName", "PC1"), ("MAC", "00-11-22-33-44-55")).Errors);
            Assert.Empty(Run("Add-RASProviderAdminCredentials", ("Id", id), ("Username", "u1"), ("Password", Secure("pw"))).Errors);

            Assert.Equal("00-11-22-33-44-55", (string)One("Get-RASProviderRemotePCStatic", ("Id", id)).MAC);
            Assert.Equal("u1", (string)One("Get-RASProviderAdminCredentials", ("Id", id)).Username);
        }

        [Fact]
        public void TemplateJobsAddListFindChangeAndRemoveTemplates()
        {
            // the engine's own integration-testing guest stands for a VM: this farm has no provider agent to report one
            uint provider = Script("New-RASProvider -Server vc-tpl8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;
            string New(string name) => $"New-RASTemplate -ObjType VDITemplate -ProviderId {provider} -VMId fake_guest_agent_for_integration_testing_{name} " +
                $"-Name {name} -Domain d.lan -DomainPassword (ConvertTo-SecureString pw -AsPlainText -Force) -Administrator adm -AdminPassword (ConvertTo-SecureString pw -AsPlainText -Force)";
            uint first = Script(New("FAKE-VDI-TEMPLATE-A8")).Id;
            uint id = Script(New("FAKE-VDI-TEMPLATE-A8-2")).Id;

            Assert.Contains(Run("Get-RASTemplate", ("ObjType", "VDITemplate")).Output, t => (uint)((dynamic)t).Id == first);
            Assert.Equal("FAKE-VDI-TEMPLATE-A8-2", (string)One("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)).Name);
            Assert.Equal(id, (uint)One("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Name", "FAKE-VDI-TEMPLATE-A8-2")).Id);

            Assert.Empty(Run("Set-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id), ("Description", "changed")).Errors);
            Assert.Equal("changed", (string)One("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)).Description);
            Assert.Empty(Run("Add-RASTemplateLicenseKey", ("ObjType", "VDITemplate"), ("Id", id), ("Key", "KEY-A8"), ("KeyLimit", 5u)).Errors);
            Assert.Equal("Key already in list: KEY-A8", Error("Add-RASTemplateLicenseKey", ("ObjType", "VDITemplate"), ("Id", id), ("Key", "KEY-A8"), ("KeyLimit", 5u)));
            Assert.Equal("KEY-A8", (string)((dynamic)One("Get-RASTemplateLicenseKey", ("ObjType", "VDITemplate"), ("Id", id)).Keys[0]).LicenseKey);
            Assert.Equal("FAKE-VDI-TEMPLATE-A8", (string)One("Get-RASTemplateStatus", ("ObjType", "VDITemplate"), ("Id", first)).Name);

            Assert.Empty(Run("Remove-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)).Errors);
            Assert.Equal($"Object was not found: RAS Template ({id})", Error("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)));
            Assert.Empty(Run("Get-RASTemplateVersionStatus", ("ObjType", "VDITemplate"), ("TemplateId", first)).Output);
            Assert.Empty(Run("Set-RASTemplateVersionSettingsTags", ("Id", 2u), ("Name", "Production")).Errors);
            Assert.Contains(((IEnumerable<object>)One("Get-RASTemplateVersionSettings").Tags).Cast<dynamic>(), t => (string)t.Name == "Production");
            Assert.Equal("Object not found.", Error("Remove-RASTemplateVersion", ("ObjType", "VDITemplate"), ("TemplateId", first), ("Id", 1u)));
            Assert.Equal("VM object was not found.", Error("New-RASTemplate", ("ObjType", "VDITemplate"), ("ProviderId", provider), ("VMId", "vm-1"), ("Name", "T1"),
                ("Domain", "d.lan"), ("DomainPassword", Secure("pw")), ("Administrator", "adm"), ("AdminPassword", Secure("pw"))));
        }

        [Fact]
        public void VDIDefaultSettingsAreReadAndChanged()
        {
            Assert.Empty(Run("Set-RASVDIDefaultSettings", ("AutoRemovePersIfNotUsedAfterSec", 7200u)).Errors);

            Assert.Equal(7200u, (uint)One("Get-RASVDIDefaultSettings").General.AutoRemovePersIfNotUsedAfterSec);
        }

        [Theory]
        [InlineData("New-RASVDIHostPool -Name DupA8 -ProvisioningType Standalone; New-RASVDIHostPool -Name DupA8 -ProvisioningType Standalone",
            "Failed to add: VDI Host Pool (An object named 'DupA8' already exists.)")]
        [InlineData("Get-RASProvider -Id 4242", "Object was not found: Provider (4242)")]
        [InlineData("Remove-RASVDIHostPool -Id 4242", "Object was not found: VDI Host Pool (4242)")]
        [InlineData("New-RASVDIHostPool -Name ('p' * 300) -ProvisioningType Standalone", "The text is 300 characters long")]
        [InlineData("Set-RASVDIDefaultSettings -AutoRemovePersIfNotUsedAfterSec 5", "The value must be between 3600 and 86313600.")]
        public void MistakesAreRefusedWithTheEnginesError(string script, string message)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                ps.AddScript(script).Invoke();
                Assert.Contains(message, Assert.Single(ps.Streams.Error).Exception.Message);
            }
        }
    }
}

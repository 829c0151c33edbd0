/*
 * Runs the module's provider, VDI host pool, template, template version, VM and AVD cmdlets end to
 * end, and checks what comes back. Each test builds either whole PowerShell script text or
 * name-value parameter pairs and hands them to the helpers inherited from ModuleSession. Those
 * helpers return the output objects, the error list, a single object or an error message, and the
 * tests compare these with exact values. Ids read from one cmdlet's output feed the next call, so
 * the steps inside a test must keep their order. Most tests create their own objects under names
 * the other tests do not use.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using Xunit;

namespace RASAdmin.Tests
{
    // The VDI jobs of the module (providers, VDI host pools, VDI default settings) through Import-Module and the
    // pipeline, against the farm stand-in of this test process. The module has one session, so these tests run in
    // the session tests' collection, one after another.
    [Collection("RASAdmin session")]
    public class VDITests : ModuleSession
    {
        /// <summary>
        /// Shared tail for the provider-creating scripts: the credentials are built with
        /// ConvertTo-SecureString inside the script text, and -NoInstall is included. Callers
        /// append it after a trailing space. The new modifier hides an inherited member of the same
        /// name, so uses of Password inside this class get this string.
        /// </summary>
        private new const string Password = "-ProviderUsername root -ProviderPassword (ConvertTo-SecureString pw -AsPlainText -Force) -NoInstall";

        [Fact]
        public void ProviderJobsAddListFindChangeAndRemoveProviders()
        {
            // Here the scripts are passed as whole text. Later calls pass name-value pairs
            // instead, which lets typed values such as uint ids and booleans reach the cmdlet
            // without being formatted into text first.
            dynamic vcenter = One("New-RASProvider -Server vc-a8.example.lan -VCenter -VCenterVersion v8_0 " + Password);
            Assert.Equal("vc-a8.example.lan", (string)vcenter.Name);
            // Type is compared through ToString, so the check holds whatever type the property
            // has, as long as its text matches.
            Assert.Equal("VMwarevCenter", vcenter.Type.ToString());
            dynamic hyperV = One("New-RASProvider -Server hv-a8.example.lan -HyperV -HyperVVersion Win2019Std " + Password);
            // The Hyper-V id is kept as a uint. It drives the lookups, the change and the removal
            // below, and it is echoed in the final not-found message.
            uint id = hyperV.Id;
            // This provider names itself with -Name and builds its credentials inline instead of
            // appending Password, so it is created without -NoInstall.
            dynamic dummy = One("New-RASProvider -Name dm-a8.example.lan -Server dm-a8.example.lan -Dummy -DummyVersion Dummy -ProviderUsername root -ProviderPassword (ConvertTo-SecureString pw -AsPlainText -Force)");
            Assert.Equal("Dummy", dummy.Type.ToString());

            // Only containment is checked, not a count, because other tests in the same session
            // add providers of their own.
            var names = Run("Get-RASProvider").Output.Select(p => (string)((dynamic)p).Name).ToList();
            Assert.Contains("vc-a8.example.lan", names);
            Assert.Contains("hv-a8.example.lan", names);
            Assert.Contains("dm-a8.example.lan", names);
            // The provider is looked up both ways, by Id and by Name, so each lookup has to lead
            // back to the other's value.
            Assert.Equal("hv-a8.example.lan", (string)One("Get-RASProvider", ("Id", id)).Name);
            Assert.Equal(id, (uint)One("Get-RASProvider", ("Name", "hv-a8.example.lan")).Id);

            // Two properties are changed in one call, and the re-read below confirms both of them.
            Assert.Empty(Run("Set-RASProvider", ("Id", id), ("Description", "second"), ("Enabled", false)).Errors);
            dynamic changed = One("Get-RASProvider", ("Id", id));
            Assert.Equal("second", (string)changed.Description);
            Assert.False((bool)changed.Enabled);
            // The provider object from Get-RASProvider is piped into Set-RASProvider, so the
            // target is bound from the pipeline instead of from an -Id parameter.
            Assert.Empty(Run($"Get-RASProvider -Id {dummy.Id} | Set-RASProvider -Description piped").Errors);
            // dummy.Id is dynamic, so it is cast to uint before it goes into the parameter pair.
            Assert.Equal("piped", (string)One("Get-RASProvider", ("Id", (uint)dummy.Id)).Description);

            // The vCenter provider was created without -Name, and its status reports the server
            // text as its friendly name.
            dynamic status = One("Get-RASProviderStatus", ("Id", (uint)vcenter.Id));
            Assert.Equal("vc-a8.example.lan", (string)status.FriendlyName);

            Assert.Empty(Run("Remove-RASProvider", ("Id", id)).Errors);
            // After removal, a lookup by the same id fails, and the message carries the id in
            // parentheses. For example, id 5 gives "Object was not found: Provider (5)".
            Assert.Equal($"Object was not found: Provider ({id})", Error("Get-RASProvider", ("Id", id)));

            // an AWS EC2 provider is changed without naming its location again
            uint aws = One("New-RASProvider -Name aws-a8 -AWSEC2 -AWSEC2Version AWSEC2 -AccessKeyID AKIAEXAMPLE -SecretAccessKey (ConvertTo-SecureString s -AsPlainText -Force)").Id;
            // Only the description is passed, with no location or keys, and the call must still
            // report no errors.
            Assert.Empty(Run("Set-RASProvider", ("Id", aws), ("Description", "aws changed")).Errors);
            Assert.Equal("aws changed", (string)One("Get-RASProvider", ("Id", aws)).Description);
        }

        [Fact]
        public void VDIHostPoolJobsAddListFindChangeAndRemovePools()
        {
            // first is kept for the status and member checks; second is the one changed and then
            // removed.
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
            // Two commands are joined by ';' in one script. The pool's inherit flag for
            // optimization is turned off in the same script that sets the pool's own image
            // optimization.
            Ok($"Set-RASVDIHostPool -Id {id} -InheritDefaultOptimizationSettings $false; Set-RASImageOptimization -Id {id} -ObjType VDIHostPool -EnableOptimization $true");
            // The doubled backslashes in the C# literal reach PowerShell as the UNC path
            // \\files\pool8.
            Ok($"Set-RASAutoUpgrade -Id {id} -ObjType VDIHostPool -Enabled $true; Add-RASFSLogixVHDLocation -Id {id} -ObjType VDIHostPool -ProfileContainer -VHDLocation \\\\files\\pool8");
            // Four values are joined into one string and compared at once: the inherit flag
            // (False), the optimization switch (True), auto-upgrade (True) and the FSLogix profile
            // container location. The last value is appended with +, which turns the dynamic
            // result into text.
            Assert.Equal("False True True \\\\files\\pool8", $"{One("Get-RASVDIHostPool", ("Id", id)).InheritDefaultOptimizationSettings} " +
                $"{One($"Get-RASImageOptimization -Id {id} -ObjType VDIHostPool").EnableOptimization} {One($"Get-RASAutoUpgrade -Id {id} -ObjType VDIHostPool").Enabled} " +
                One($"Get-RASFSLogixVHDLocation -Id {id} -ObjType VDIHostPool -ProfileContainer"));

            dynamic status = One("Get-RASVDIHostPoolStatus", ("Id", (uint)first.Id));
            Assert.Equal("PoolA8", (string)status.Name);
            // The new pool starts with no members, so the add below is the only one present when
            // it is read back.
            Assert.Empty(Run("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id)).Output);
            // A vCenter provider is made only to be the owner of the pool's members.
            uint provider = One("New-RASProvider -Server vc-pool8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;
            // NoInstall is passed as a boolean true in the pair form, standing for the switch.
            Assert.Empty(Run("Add-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id), ("Type", "AllHostsInProvider"), ("Name", "all"),
                ("ProviderId", provider), ("NoInstall", true)).Errors);
            // One expects exactly one member here, and that member's ProviderId must be the
            // provider just created.
            dynamic member = One("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id));
            Assert.Equal(provider, (uint)member.ProviderId);
            Assert.Empty(Run("Remove-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id), ("Id", (uint)member.Id)).Errors);
            // Removing the member leaves the list empty again, so the count below covers only the
            // loop's members.
            Assert.Empty(Run("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id)).Output);
            // members are numbered in hexadecimal: the tenth is kept like the first nine
            Ok($"1..10 | % {{ Add-RASVDIHostPoolMember -VDIHostPoolId {first.Id} -Type Host -Name h$_ -ProviderId {provider} -VMId vm-$_ -NoInstall }}");
            // The count must be exactly 10, which proves that the tenth member did not replace or
            // collide with an earlier one.
            Assert.Equal(10, Run("Get-RASVDIHostPoolMember", ("VDIHostPoolId", (uint)first.Id)).Output.Count);

            Assert.Empty(Run("Remove-RASVDIHostPool", ("Id", id)).Errors);
            Assert.Equal($"Object was not found: VDI Host Pool ({id})", Error("Get-RASVDIHostPool", ("Id", id)));
        }

        [Fact]
        public void VMAndPersistentHostJobsAnswerWhatTheFarmHolds()
        {
            // A fresh vCenter provider is created so the VM queries below have a valid provider
            // id.
            uint id = One("New-RASProvider -Server vc-vm8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;

            // no provider agent reports to this farm, so its providers have no VM and no persistent host
            Assert.Empty(Run("Get-RASVM", ("ProviderId", id)).Output);
            Assert.Empty(Run("Get-RASVDIHost", ("ProviderId", id)).Output);
            Assert.Empty(Run("Get-RASVDIPersistentHost").Output);
            // Starting a VM that no agent has reported fails with the engine's plain message.
            Assert.Equal("VM not found.", Error("Start-RASVM", ("ProviderId", id), ("Id", "vm-1")));
            // The refusal names both the host id and the provider id, so the expected text is
            // built from id.
            Assert.Equal($"Failed to set VDI persistent host: Host vm-1 of provider {id} does not exist.",
                Error("Set-RASVDIPersistentHost", ("ProviderId", id), ("VDIHostId", "vm-1"), ("User", "bob")));
            // 4242u is passed as a uint and is expected to match no provider; the message carries
            // it back.
            Assert.Equal("Failed to load list of hosts - Provider 4242 does not exist.", Error("Get-RASVM", ("ProviderId", 4242u)));
        }

        [Fact]
        public void ProviderRemotePCsAndAdminCredentialsAreAddedAndListed()
        {
            // The provider is created as the static Remote PC type, which is the target of the
            // Remote PC and admin-credential calls below.
            uint id = One("New-RASProvider -Server rpc8.example.lan -RemotePCStatic -RemotePCStaticVersion RemotePCStatic " + Password).Id;

            // The MAC text is stored as given and read back unchanged below.
            Assert.Empty(Run("Add-RASProviderRemotePCStatic", ("Id", id), ("RemotePCStaticName", "PC1"), ("MAC", "00-11-22-33-44-55")).Errors);
            // Secure builds the secure-string password for the pair form, in place of
            // ConvertTo-SecureString in script text.
            Assert.Empty(Run("Add-RASProviderAdminCredentials", ("Id", id), ("Username", "u1"), ("Password", Secure("pw"))).Errors);

            Assert.Equal("00-11-22-33-44-55", (string)One("Get-RASProviderRemotePCStatic", ("Id", id)).MAC);
            // Only the username is read back; the check does not cover the password.
            Assert.Equal("u1", (string)One("Get-RASProviderAdminCredentials", ("Id", id)).Username);
        }

        [Fact]
        public void TemplateJobsAddListFindChangeAndRemoveTemplates()
        {
            // the engine's own integration-testing guest stands for a VM: this farm has no provider agent to report one
            uint provider = One("New-RASProvider -Server vc-tpl8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;
            // A local function builds the creation script. The VM id is the integration-testing
            // prefix followed by the template name, so each template gets its own VM id. For
            // example, New("FAKE-VDI-TEMPLATE-A8") passes -VMId
            // fake_guest_agent_for_integration_testing_FAKE-VDI-TEMPLATE-A8.
            string New(string name) => $"New-RASTemplate -ObjType VDITemplate -ProviderId {provider} -VMId fake_guest_agent_for_integration_testing_{name} " +
                $"-Name {name} -Domain d.lan -DomainPassword (ConvertTo-SecureString pw -AsPlainText -Force) -Administrator adm -AdminPassword (ConvertTo-SecureString pw -AsPlainText -Force)";
            uint first = One(New("FAKE-VDI-TEMPLATE-A8")).Id;
            uint id = One(New("FAKE-VDI-TEMPLATE-A8-2")).Id;

            // The list is searched by Id with a predicate, because other tests may add templates
            // too.
            Assert.Contains(Run("Get-RASTemplate", ("ObjType", "VDITemplate")).Output, t => (uint)((dynamic)t).Id == first);
            Assert.Equal("FAKE-VDI-TEMPLATE-A8-2", (string)One("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)).Name);
            Assert.Equal(id, (uint)One("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Name", "FAKE-VDI-TEMPLATE-A8-2")).Id);

            Assert.Empty(Run("Set-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id), ("Description", "changed")).Errors);
            Assert.Equal("changed", (string)One("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)).Description);
            Ok($"Set-RASImageOptimization -Id {id} -ObjType VDITemplate -EnableOptimization $true");
            Assert.True((bool)One($"Get-RASImageOptimization -Id {id} -ObjType VDITemplate").EnableOptimization);
            // The first add of the key succeeds. The identical second add below is refused, so
            // duplicate keys are not stored twice.
            Assert.Empty(Run("Add-RASTemplateLicenseKey", ("ObjType", "VDITemplate"), ("Id", id), ("Key", "KEY-A8"), ("KeyLimit", 5u)).Errors);
            Assert.Equal("Key already in list: KEY-A8", Error("Add-RASTemplateLicenseKey", ("ObjType", "VDITemplate"), ("Id", id), ("Key", "KEY-A8"), ("KeyLimit", 5u)));
            // Keys is read through dynamic, and the first entry's LicenseKey must be the key just
            // added.
            Assert.Equal("KEY-A8", (string)((dynamic)One("Get-RASTemplateLicenseKey", ("ObjType", "VDITemplate"), ("Id", id)).Keys[0]).LicenseKey);
            // Status is asked for the first template, which is still present after the second one
            // is removed below.
            Assert.Equal("FAKE-VDI-TEMPLATE-A8", (string)One("Get-RASTemplateStatus", ("ObjType", "VDITemplate"), ("Id", first)).Name);

            Assert.Empty(Run("Remove-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)).Errors);
            Assert.Equal($"Object was not found: RAS Template ({id})", Error("Get-RASTemplate", ("ObjType", "VDITemplate"), ("Id", id)));
            // The first template never entered maintenance in this test, so it has no versions to
            // report.
            Assert.Empty(Run("Get-RASTemplateVersionStatus", ("ObjType", "VDITemplate"), ("TemplateId", first)).Output);
            // The version-settings tags are shared, not tied to a template. Tag 3 is named here
            // and then found by name in the list below.
            Assert.Empty(Run("Set-RASTemplateVersionSettingsTags", ("Id", 3u), ("Name", "Staging")).Errors);
            // Tags comes back as an untyped sequence, so it is cast to IEnumerable<object> and
            // then to dynamic to reach Name.
            Assert.Contains(((IEnumerable<object>)One("Get-RASTemplateVersionSettings").Tags).Cast<dynamic>(), t => (string)t.Name == "Staging");
            // The first template has no version 1, so removing it fails.
            Assert.Equal("Object not found.", Error("Remove-RASTemplateVersion", ("ObjType", "VDITemplate"), ("TemplateId", first), ("Id", 1u)));
            // vm-1 is not one of the integration-testing guest ids, so template creation is
            // refused because the VM is not found.
            Assert.Equal("VM object was not found.", Error("New-RASTemplate", ("ObjType", "VDITemplate"), ("ProviderId", provider), ("VMId", "vm-1"), ("Name", "T1"),
                ("Domain", "d.lan"), ("DomainPassword", Secure("pw")), ("Administrator", "adm"), ("AdminPassword", Secure("pw"))));
        }

        [Fact]
        public void TemplateVersionsComeFromMaintenanceAndAreListedFoundChangedAndRemoved()
        {
            uint provider = One("New-RASProvider -Server vc-ver8.example.lan -VCenter -VCenterVersion v8_0 " + Password).Id;
            uint id = One($"New-RASTemplate -ObjType VDITemplate -ProviderId {provider} -VMId fake_guest_agent_for_integration_testing_V8 -Name FAKE-VDI-TEMPLATE-V8 " +
                "-Domain d.lan -DomainPassword (ConvertTo-SecureString pw -AsPlainText -Force) -Administrator adm -AdminPassword (ConvertTo-SecureString pw -AsPlainText -Force)").Id;
            // Invoke prepends ObjType, Id and Command to any extra pairs and returns only the
            // error list. Of builds the version-scope parameters in the same way, so Of(("Id",
            // 2u)) gives ObjType VDITemplateVersion, TemplateId id and Id 2.
            List<ErrorRecord> Invoke(string command, params (string Name, object Value)[] more) =>
                Run("Invoke-RASTemplate", new (string Name, object Value)[] { ("ObjType", "VDITemplate"), ("Id", id), ("Command", command) }.Concat(more).ToArray()).Errors;
            (string Name, object Value)[] Of(params (string Name, object Value)[] more) =>
                new (string Name, object Value)[] { ("ObjType", "VDITemplateVersion"), ("TemplateId", id) }.Concat(more).ToArray();
            // State reads the template's status as text so it can be compared with Maintenance or
            // Created.
            string State() => One("Get-RASTemplateStatus", ("ObjType", "VDITemplate"), ("Id", id)).Status.ToString();

            // Leaving maintenance before entering it is refused, and Assert.Single requires
            // exactly one error record.
            Assert.Equal("Failed to toggle maintenance mode: RAS Template (The template is not in maintenance.)", Assert.Single(Invoke("ExitMaintenance")).Exception.Message);
            // The sequence is enter, then exit creating version 1, then enter from version 1, then
            // exit creating version 2. That leaves versions 1 and 2 and the state Created.
            Assert.Empty(Invoke("EnterMaintenance"));
            Assert.Equal("Maintenance", State());
            Assert.Empty(Invoke("ExitMaintenance", ("CreateTemplateVersion", true)));
            Assert.Empty(Invoke("EnterMaintenance", ("TemplateVersionId", 1u)));
            Assert.Empty(Invoke("ExitMaintenance", ("CreateTemplateVersion", true)));
            Assert.Equal("Created", State());
            // Entering from version 7 fails because only versions 1 and 2 exist, and the message
            // names the template id.
            Assert.Equal($"Failed to toggle maintenance mode: RAS Template (Version 7 of template {id} does not exist.)",
                Assert.Single(Invoke("EnterMaintenance", ("TemplateVersionId", 7u))).Exception.Message);

            // Assert.Equal compares the sequences in order, so the versions must be listed as 1
            // and then 2.
            Assert.Equal(new uint[] { 1, 2 }, Run("Get-RASTemplateVersion", Of()).Output.Select(v => (uint)((dynamic)v).Id));
            // A version's default name is the template name followed by " v" and its number.
            Assert.Equal("FAKE-VDI-TEMPLATE-V8 v2", (string)One("Get-RASTemplateVersion", Of(("Id", 2u))).Name);
            Assert.Equal(1u, (uint)One("Get-RASTemplateVersion", Of(("Name", "FAKE-VDI-TEMPLATE-V8 v1"))).Id);
            // NewName renames the version, and TagId1 true attaches tag 1 to it.
            Assert.Empty(Run("Set-RASTemplateVersion", Of(("Id", 2u), ("NewName", "Gold"), ("Description", "changed"), ("TagId1", true))).Errors);
            dynamic gold = One("Get-RASTemplateVersion", Of(("Id", 2u)));
            Assert.Equal("Gold changed", $"{gold.Name} {gold.Description}");
            // TagIds is cast to List<uint> so it can be compared with the expected array.
            Assert.Equal(new uint[] { 1 }, (List<uint>)gold.TagIds);
            Assert.Equal("OK", One("Get-RASTemplateVersionStatus", Of(("Id", 2u))).Status.ToString());
            // Setting TagId1 false on version 1 leaves version 2's tag in place, because tags are
            // held per version.
            Assert.Empty(Run("Set-RASTemplateVersion", Of(("Id", 1u), ("TagId1", false))).Errors);
            Assert.Equal(new uint[] { 1 }, (List<uint>)One("Get-RASTemplateVersion", Of(("Id", 2u))).TagIds);

            Assert.Empty(Run("Remove-RASTemplateVersion", Of(("Id", 1u))).Errors);
            // After version 1 is removed, only one version is left, so One succeeds and returns
            // the renamed version 2.
            Assert.Equal("Gold", (string)One("Get-RASTemplateVersion", Of()).Name);
        }

        [Fact]
        public void VDIDefaultSettingsAreReadAndChanged()
        {
            // 7200 lies within the accepted range of 3600 to 86313600 seconds that the theory
            // below checks with the value 5.
            Assert.Empty(Run("Set-RASVDIDefaultSettings", ("AutoRemovePersIfNotUsedAfterSec", 7200u), ("AssignmentType", "User")).Errors);
            Ok("Set-RASImageOptimization -DefObjType VDIDef -EnableOptimization $true; Set-RASAutoUpgrade -DefObjType VDIDef -Enabled $true");
            Ok("Add-RASFSLogixVHDLocation -DefObjType VDIDef -ProfileContainer -VHDLocation \\\\files\\vdi8");

            // The numeric and assignment defaults are read from the General part of the result.
            dynamic general = One("Get-RASVDIDefaultSettings").General;
            Assert.Equal("7200 User", $"{general.AutoRemovePersIfNotUsedAfterSec} {general.AssignmentType}");
            // Like the pool check above, three values are joined into one string and compared
            // together.
            Assert.Equal("True True \\\\files\\vdi8", $"{One("Get-RASImageOptimization -DefObjType VDIDef").EnableOptimization} {One("Get-RASAutoUpgrade -DefObjType VDIDef").Enabled} " +
                One("Get-RASFSLogixVHDLocation -DefObjType VDIDef -ProfileContainer"));
            // Only the absence of errors is checked for the marketplace settings; nothing is read
            // back.
            Assert.Empty(Run("Set-RASAzureMarketplaceDeploymentSettings", ("SubscriptionID", "s"), ("TenantID", "t"), ("CustomerUsageAttributionID", "c"),
                ("ManagedAppResourceUsageID", "m")).Errors);
        }

        /// <summary>
        /// Creates an AVD provider with the given name and returns its id; it is used by both AVD
        /// tests below.
        /// </summary>
        private uint NewAVDProvider(string name) =>
            One($"New-RASProvider -AVD -AVDVersion AVD -Name {name} -ProviderUsername app -ProviderPassword (ConvertTo-SecureString pw -AsPlainText -Force) -TenantID t -SubscriptionID s -NoInstall").Id;

        [Fact]
        public void AVDWorkspaceJobsAddListFindChangeAndRemoveWorkspaces()
        {
            uint provider = NewAVDProvider("AVD-ws8");
            // The first workspace's id is not kept, because it is only checked for in the name
            // list.
            One("New-RASAVDWorkspace", ("Name", "WS-A8"), ("ProviderId", provider), ("ResourceGroup", "rg"), ("Location", "westeurope"));
            uint id = One("New-RASAVDWorkspace", ("Name", "WS-A8-2"), ("ProviderId", provider), ("ResourceGroup", "rg"), ("Location", "westeurope"), ("Description", "d2")).Id;

            var names = Run("Get-RASAVDWorkspace").Output.Select(w => (string)((dynamic)w).Name).ToList();
            Assert.Contains("WS-A8", names);
            Assert.Contains("WS-A8-2", names);
            Assert.Equal("d2", (string)One("Get-RASAVDWorkspace", ("Id", id)).Description);
            Assert.Equal(id, (uint)One("Get-RASAVDWorkspace", ("Name", "WS-A8-2")).Id);

            Assert.Empty(Run("Set-RASAVDWorkspace", ("Id", id), ("Description", "changed")).Errors);
            Assert.Equal("changed", (string)One("Get-RASAVDWorkspace", ("Id", id)).Description);
            dynamic status = One("Get-RASAVDWorkspaceStatus", ("Id", id));
            // The status reports both the name and the resource group given at creation.
            Assert.Equal("WS-A8-2 rg", $"{status.Name} {status.ResourceGroup}");

            Assert.Empty(Run("Remove-RASAVDWorkspace", ("Id", id)).Errors);
            Assert.Equal($"Object was not found: AVD Workspace ({id})", Error("Get-RASAVDWorkspace", ("Id", id)));
        }

        [Fact]
        public void AVDHostPoolJobsAddListFindChangeAndRemovePoolsAndTheirAssignments()
        {
            uint workspace = One("New-RASAVDWorkspace", ("Name", "WS-HP-A8"), ("ProviderId", NewAVDProvider("AVD-hp8")), ("ResourceGroup", "rg"), ("Location", "westeurope")).Id;
            // A local function builds the creation script, and the load balancer type follows the
            // pool type: Personal gets Persistent and anything else gets BreadthFirst. For
            // example, New("HP-A8", "Pooled") passes -LoadBalancerType BreadthFirst.
            string New(string name, string type) => $"New-RASAVDHostPool -Name {name} -WorkspaceId {workspace} -ResourceGroup rg -Location westeurope " +
                $"-PoolType {type} -PublishingType Desktop -LoadBalancerType {(type == "Personal" ? "Persistent" : "BreadthFirst")} -ProvisioningType Standalone";
            uint first = One(New("HP-A8", "Pooled")).Id;
            uint id = One(New("HP-A8-2", "Personal")).Id;

            var names = Run("Get-RASAVDHostPool").Output.Select(p => (string)((dynamic)p).Name).ToList();
            Assert.Contains("HP-A8", names);
            Assert.Contains("HP-A8-2", names);
            Assert.Equal(workspace, (uint)One("Get-RASAVDHostPool", ("Id", id)).WorkspaceId);
            Assert.Equal(id, (uint)One("Get-RASAVDHostPool", ("Name", "HP-A8-2")).Id);

            // The inherit flag for the agent settings is turned off in the same call that sets
            // AllowRemoteExec, and the value is read back under Agent.
            Assert.Empty(Run("Set-RASAVDHostPool", ("Id", id), ("Description", "changed"), ("InheritDefaultAgentSettings", false), ("AllowRemoteExec", true)).Errors);
            dynamic changed = One("Get-RASAVDHostPool", ("Id", id));
            Assert.Equal("changed", (string)changed.Description);
            Assert.True((bool)changed.Agent.AllowRemoteExec);
            // The pool stops inheriting the default user profile settings in the same script that
            // adds its own FSLogix location.
            Ok($"Set-RASAVDHostPool -Id {id} -InheritDefaultUserProfileSettings $false; Add-RASFSLogixVHDLocation -Id {id} -ObjType AVDHostPool -ProfileContainer -VHDLocation \\\\files\\avd8");
            Assert.Equal("\\\\files\\avd8", One($"Get-RASFSLogixVHDLocation -Id {id} -ObjType AVDHostPool -ProfileContainer").ToString());
            Assert.Equal("HP-A8", (string)One("Get-RASAVDHostPoolStatus", ("Id", first)).Name);

            Assert.Empty(Run("Add-RASAVDHostPoolAssignment", ("Id", id), ("Account", "administrator")).Errors);
            // Only a fragment of the message is checked, so assigning the same account twice must
            // be refused.
            Assert.Contains("administrator is already assigned", Error("Add-RASAVDHostPoolAssignment", ("Id", id), ("Account", "administrator")));
            Assert.Equal("administrator", (string)One("Get-RASAVDHostPoolAssignment", ("Id", id)).Account);
            Assert.Empty(Run("Remove-RASAVDHostPoolAssignment", ("Id", id), ("Account", "administrator")).Errors);
            // After the assignment is removed, the list is empty again.
            Assert.Empty(Run("Get-RASAVDHostPoolAssignment", ("Id", id)).Output);

            // hosts are made in Azure, which this farm cannot reach: refused with the engine's error
            Assert.StartsWith("Failed to create new AVD Host.", Error("New-RASAVDHost", ("HostPoolId", first), ("NumberOfHosts", 1u)));
            // Because host creation failed, no AVD host is listed.
            Assert.Empty(Run("Get-RASAVDHost").Output);

            Assert.Empty(Run("Remove-RASAVDHostPool", ("Id", id)).Errors);
            Assert.Equal($"Object was not found: AVD Host Pool ({id})", Error("Get-RASAVDHostPool", ("Id", id)));
        }

        [Fact]
        public void AVDDefaultSettingsAndSiteSettingsAreReadAndChanged()
        {
            // Multi-session default settings are changed through their agent values.
            Assert.Empty(Run("Set-RASAVDDefaultSettings", ("DefObjType", "AVDMultiSessionDefaultSettings"), ("AllowRemoteExec", true), ("DisconnectActiveSessionAfter", 120u)).Errors);
            dynamic multi = One("Get-RASAVDDefaultSettings", ("DefObjType", "AVDMultiSessionDefaultSettings"));
            Assert.Equal("True 120", $"{multi.Agent.AllowRemoteExec} {multi.Agent.DisconnectActiveSessionAfter}");
            // The multi-session settings object carries no Action part.
            Assert.Null(multi.Action);

            // Single-session default settings carry the Action part, so the action and its delay
            // are set and read back.
            Assert.Empty(Run("Set-RASAVDDefaultSettings", ("DefObjType", "AVDSingleSessionDefaultSettings"), ("PerformAction", "Shutdown"), ("PerformActionAfterSec", 60u)).Errors);
            dynamic single = One("Get-RASAVDDefaultSettings", ("DefObjType", "AVDSingleSessionDefaultSettings"));
            Assert.Equal("Shutdown 60", $"{single.Action.PerformAction} {single.Action.PerformActionAfterSec}");
            // Auto-upgrade is set for multi-session and image optimization for single-session, so
            // each is read back from its own scope below.
            Ok("Set-RASAutoUpgrade -DefObjType AVDMultiSessionDefaultSettings -Enabled $true; Set-RASImageOptimization -DefObjType AVDSingleSessionDefaultSettings -EnableOptimization $true");
            Ok("Add-RASFSLogixVHDLocation -DefObjType AVDSingleSessionDefaultSettings -ProfileContainer -VHDLocation \\\\files\\avd8");
            Assert.Equal("True True \\\\files\\avd8", $"{One("Get-RASAutoUpgrade -DefObjType AVDMultiSessionDefaultSettings").Enabled} " +
                $"{One("Get-RASImageOptimization -DefObjType AVDSingleSessionDefaultSettings").EnableOptimization} " +
                One("Get-RASFSLogixVHDLocation -DefObjType AVDSingleSessionDefaultSettings -ProfileContainer"));

            // Site-level AVD settings are changed, separately from the default settings above.
            Assert.Empty(Run("Set-RASAVDSettings", ("Enabled", true), ("ClientFeatureSet", "Advanced")).Errors);
            dynamic settings = One("Get-RASAVDSettings");
            Assert.Equal("True Advanced", $"{settings.Enabled} {settings.ClientFeatureSet}");
        }

        /// <summary>
        /// Each row pairs a script with a fragment of the expected refusal. ('p' * 300) is
        /// PowerShell string repetition, giving a 300-character name, and 5 is below the 3600 lower
        /// bound.
        /// </summary>
        [Theory]
        [InlineData("New-RASVDIHostPool -Name ('p' * 300) -ProvisioningType Standalone", "The text is 300 characters long")]
        [InlineData("Set-RASVDIDefaultSettings -AutoRemovePersIfNotUsedAfterSec 5", "The value must be between 3600 and 86313600.")]
        [InlineData("Invoke-RASTemplate -ObjType VDITemplate -Id 4242 -Command EnterMaintenance -CreateTemplateVersion", "Invalid parameters create template version.")]
        [InlineData("Set-RASAVDDefaultSettings -DefObjType AVDMultiSessionDefaultSettings -Technology UPD", "UPD invalid technology for AVD.")]
        [InlineData("Get-RASAVDVersion -ProviderId 4242 -Location l -Publisher p -Offer o -SKU s -RequestType Latest", "Failed to retrieve the list of AVD Version")]
        public void MistakesAreRefusedWithTheEnginesError(string script, string message)
        {
            // Refused runs the script and returns the failure, and its message must contain the
            // row's fragment.
            Assert.Contains(message, Refused(script).Message);
        }
    }
}

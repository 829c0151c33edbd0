/*
 * Drives the RASAdmin PowerShell module end to end for MFA, SAML IdP, tenant, account, permission
 * and site authentication cmdlets. Each test builds a script string, then checks the objects Ok
 * returns or the Message of what Refused returns. Objects get fixed names that differ between
 * tests, because some objects are left in the farm that the collection shares. Some tests read
 * /etc/passwd and /etc/group for real account and group names, so they need a host that has those
 * files.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace RASAdmin.Tests
{
    // The MFA, SAML IdP, tenant, authentication settings, administrator and permission jobs through the imported module,
    // logged on as in the README; in the session tests' collection, since the module holds one session for the process.
    [Collection("RASAdmin session")]
    public class AuthenticationTests : ModuleSession
    {
        // New of two objects, the list, one by id and by name, Set by id and by name and Get, Remove and Get: the object kinds with a table.
        [Theory]
        [InlineData("MFA", "-EmailOTP -DisplayName Code", "-EmailOTP", "Multi Factor Authentication")]
        [InlineData("SAMLIDP", "-Host gw.example.test", "", "ID Provider")]
        [InlineData("Tenant", "", "", "Tenant")]
        public void ObjectsAreMadeListedChangedAndRemoved(string noun, string more, string set, string kind)
        {
            // Names come from the noun: MFA gives ModMFAA and ModMFAB, so the three data rows
            // never touch each other's objects.
            string a = "Mod" + noun + "A", b = "Mod" + noun + "B";
            // more holds the extra arguments New needs for that kind. MFA takes an OTP type and
            // display name, SAMLIDP a host, and Tenant nothing.
            dynamic first = Assert.Single(Ok($"New-RAS{noun} -Name {a} {more}"));
            dynamic second = Assert.Single(Ok($"New-RAS{noun} -Name {b} {more}"));

            var names = Ok($"Get-RAS{noun}").Select(o => (string)o.Name).ToList();
            Assert.Contains(a, names);
            Assert.Contains(b, names);
            Assert.Equal(a, (string)Assert.Single(Ok($"Get-RAS{noun} -Id {first.Id}")).Name);
            // Ids come back as dynamic, so both sides are cast to uint before comparing; lookup by
            // name must reach the second object's id.
            Assert.Equal((uint)second.Id, (uint)Assert.Single(Ok($"Get-RAS{noun} -Name {b}")).Id);

            // set carries what that noun's Set needs: only MFA repeats its -EmailOTP type.
            Ok($"Set-RAS{noun} -Id {first.Id} {set} -Description changed");
            Assert.Equal("changed", (string)Assert.Single(Ok($"Get-RAS{noun} -Id {first.Id}")).Description);
            // This second change selects by name but is read back by id, which shows both
            // selectors reach the same object.
            Ok($"Set-RAS{noun} -Name {a} {set} -Description renamed");
            Assert.Equal("renamed", (string)Assert.Single(Ok($"Get-RAS{noun} -Id {first.Id}")).Description);

            Ok($"Remove-RAS{noun} -Name {b}");
            Assert.DoesNotContain(b, Ok($"Get-RAS{noun}").Select(o => (string)o.Name));
            // kind is the display name the engine uses in messages, for example "ID Provider" for
            // SAMLIDP.
            Assert.Equal($"Object was not found: {kind} ({second.Id})", Refused($"Remove-RAS{noun} -Id {second.Id}").Message);
            // The trailing ")" shows that the duplicate-name reason is wrapped inside a longer
            // failure message, so only the end is compared.
            Assert.EndsWith($"An object named '{a}' already exists.)", Refused($"New-RAS{noun} -Name {a} {more}").Message);
        }

        [Fact]
        public void RadiusProvidersKeepTheirAutomationsAndOtherTypesRefuseThem()
        {
            // The RADIUS secret is passed as a SecureString built in the script.
            dynamic radius = Assert.Single(Ok("New-RASMFA -Name ModRadius -Radius -RadiusServer 127.0.0.1 -RadiusPort 1812 -Retries 3 -Timeout 10 -DisplayName Radius -SecretKey (ConvertTo-SecureString s3cret -AsPlainText -Force)"));
            Ok($"Add-RASMFARadiusAuto -Id {radius.Id} -Command push -Title Push");
            dynamic auto = Assert.Single(Ok($"Get-RASMFARadiusAuto -Id {radius.Id}"));
            Assert.Equal("push", (string)auto.Command);
            // The automation is changed through the provider's name and the automation's
            // RadiusAutoId, not the provider id.
            Ok($"Set-RASMFARadiusAuto -Name ModRadius -RadiusAutoId {auto.Id} -NewTitle Pushed");
            Assert.Equal("Pushed", (string)Assert.Single(Ok($"Get-RASMFARadiusAuto -Id {radius.Id}")).Title);
            // Piping the provider into the condition cmdlet binds it as the target. Condition 0 is
            // the default, which gets the new automation's id.
            Ok($"Get-RASMFA -Id {radius.Id} | Set-RASMFARadiusAutoCondition -AutoConditionId 0 -AutoIds {auto.Id}");
            Assert.Equal($"{auto.Id}", (string)Assert.Single(Ok($"(Get-RASMFARadiusAutoCondition -Id {radius.Id}).Default.AutoIds")).ToString());
            string conditions = $"(Get-RASMFARadiusAutoCondition -Id {radius.Id}).AutoConditionsList";
            Ok($"Add-RASMFARadiusAutoCondition -Id {radius.Id} -Patterns p1 -AutoIds 1");
            Assert.Equal("1", One(conditions + ".Id").ToString()); // 0 is the Default condition's
            Ok($"Set-RASMFARadiusAutoCondition -Id {radius.Id} -AutoConditionId 1 -Patterns p2");
            Assert.Equal("p2", One(conditions + ".Patterns").ToString());
            Ok($"Remove-RASMFARadiusAutoCondition -Id {radius.Id} -AutoConditionId 1");
            // AutoConditionsList holds only added conditions: once condition 1 is removed it is
            // empty, while the default stays apart under .Default.
            Assert.Empty(Ok(conditions));

            dynamic totp = Assert.Single(Ok("New-RASMFA -Name ModTotpForRadius -TOTP -DisplayName Code"));
            // Radius automations are refused on a TOTP provider.
            Assert.Equal("Wrong MFA type.", Refused($"Add-RASMFARadiusAuto -Id {totp.Id} -Command push -Title Push").Message);

            // The two Set calls run in order as one script, so the second one sees Enabled already
            // false.
            Ok($"Set-RASMFARadiusAuto -Name ModRadius -RadiusAutoId {auto.Id} -Enabled $false; Set-RASMFARadiusAuto -Name ModRadius -RadiusAutoId {auto.Id} -NewTitle Paused");
            Assert.False((bool)Assert.Single(Ok($"Get-RASMFARadiusAuto -Id {radius.Id}")).Enabled); // a change that leaves Enabled out keeps it
            Ok($"Add-RASMFARadiusAttr -Id {radius.Id} -AttributeType IP -VendorID 0 -AttributeID 8 -Value 192.168.1.10 -RadiusAttrName Framed-IP-Address -Vendor IETF");
            Assert.Equal("192.168.1.10", (string)Assert.Single(Ok($"Get-RASMFARadiusAttr -Id {radius.Id}")).Value);
        }

        [Fact]
        public void ASAMLIdPIsMadeFromItsMetadataFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "saml-idp.xml");
            // A minimal metadata document: one EntityDescriptor with an entityID and one
            // SingleSignOnService Location.
            File.WriteAllText(file, "<EntityDescriptor xmlns=\"urn:oasis:names:tc:SAML:2.0:metadata\" entityID=\"https://idp.example.test/saml\"><IDPSSODescriptor>"
                + "<SingleSignOnService Location=\"https://idp.example.test/sso\"/></IDPSSODescriptor></EntityDescriptor>");

            dynamic idp = Assert.Single(Ok($"New-RASSAMLIDP -Name ModIdpFromFile -Host gw.example.test -MetadataFile {file}"));

            // The IdP's entity id comes from the entityID attribute, and its logon URL from the
            // SingleSignOnService Location.
            Assert.Equal("https://idp.example.test/saml", (string)idp.IDPEntityID);
            Assert.Equal("https://idp.example.test/sso", (string)idp.LogonURL);
        }

        [Fact]
        public void MFAUsersAreImportedFoundAndReset()
        {
            string csv = Path.Combine(Path.GetTempPath(), "mfa-users.csv");
            // Two CSV lines of user and value; only the first field is asserted on later, as the
            // user name.
            File.WriteAllText(csv, "alice,one\nbob,two\n");
            Ok($"Add-RASMFAUsers -FilePath {csv}");

            // The -Like pattern filters by user name, so a* matches only the first user.
            Assert.Equal(new[] { "alice" }, Ok("Find-RASMFAUsers -Like a*").Select(u => u.ToString()));
            Ok("Reset-RASMFAUsers -Users alice");
            Assert.Equal(new[] { "bob" }, Ok("Find-RASMFAUsers -Like *").Select(u => u.ToString()));
            // Resetting a user that is no longer enrolled is refused.
            Assert.EndsWith("The user alice is not enrolled.", Refused("Reset-RASMFAUsers -Users alice").Message);
            // -AllUsers clears whoever is left, so the final search returns nothing.
            Ok("Reset-RASMFAUsers -AllUsers");
            Assert.Empty(Ok("Find-RASMFAUsers -Like *"));
        }

        [Fact]
        public void AdminAccountsAreMadeListedChangedAndRemovedButNotTheFarmAdministrator()
        {
            // The account is the first entry of /etc/passwd and the group is the first name
            // Groups() yields, so both exist on the machine the farm's directory reads.
            string user = File.ReadAllLines("/etc/passwd")[0].Split(':')[0], group = Groups()[0];
            dynamic made = Assert.Single(Ok($"New-RASAdminAccount -Name {user} -Email {user}@example.test"));
            dynamic madeGroup = Assert.Single(Ok($"New-RASAdminAccount -Name {group} -Permissions PowerAdmin"));
            Assert.Equal("User", made.Type.ToString());
            // A group given -Permissions PowerAdmin reports type Group and those permissions.
            Assert.Equal("Group PowerAdmin", $"{madeGroup.Type} {madeGroup.Permissions}");

            var accounts = Ok("Get-RASAdminAccount");
            // Exactly one listed account is named administrator, and it has full permissions.
            Assert.True((bool)Assert.Single(accounts, a => (string)a.Name == "administrator").FullPermissions);
            Assert.Contains(accounts, a => (uint)a.Id == (uint)madeGroup.Id);
            Assert.Equal((uint)made.Id, (uint)Assert.Single(Ok($"Get-RASAdminAccount -Name {user}")).Id);

            Ok($"Set-RASAdminAccount -Id {made.Id} -Mobile 5551234");
            dynamic changed = Assert.Single(Ok($"Get-RASAdminAccount -Id {made.Id}"));
            // Changing only Mobile keeps the Email given at creation.
            Assert.Equal($"5551234 {user}@example.test", $"{changed.Mobile} {changed.Email}");

            Ok($"Remove-RASAdminAccount -Name {group}");
            Assert.Equal($"RAS Admin Account with ID {madeGroup.Id} was not found.", Refused($"Get-RASAdminAccount -Id {madeGroup.Id}").Message);
            Assert.EndsWith("already exists.)", Refused($"New-RASAdminAccount -Name {user}").Message);
            // Email and mobile are refused for a group account.
            Assert.Equal("Group email and mobile cannot be added.", Refused($"New-RASAdminAccount -Name {group} -Mobile 5551234").Message);
            Assert.EndsWith("(The administrator of the current session cannot be removed.)", Refused("Remove-RASAdminAccount -Name administrator").Message);
            // The user account is removed last, after its refusal checks.
            Ok($"Remove-RASAdminAccount -Id {made.Id}");
        }

        [Fact]
        public void ADIntegrationSettingsAreReadAndChanged()
        {
            // The access key and NLA password go in as SecureString; only the plain fields are
            // read back below.
            Ok("Set-RASADIntegrationSettings -CAType AWSPrivateCA -Region eu-west-1 -AccessKeyId AKIAEXAMPLE -SecretAccessKey (ConvertTo-SecureString s3cret -AsPlainText -Force) "
                + "-NLAUsername nla -NLAPassword (ConvertTo-SecureString s3cret -AsPlainText -Force)");
            dynamic settings = Assert.Single(Ok("Get-RASADIntegrationSettings"));
            Assert.Equal("nla", (string)settings.NLAUsername);
            Assert.Equal("AWSPrivateCA eu-west-1 AKIAEXAMPLE", $"{settings.CASettings.CAType} {settings.CASettings.Region} {settings.CASettings.AccessKeyId}");
        }

        [Fact]
        public void CustomPermissionsAreKeptPerSiteAndType()
        {
            Ok("Set-RASCustomPermission -AdminId 100 -SiteId 1 -ObjectType Publishing -Permissions Add");
            // Without -SiteId the Monitoring permission is stored among the global permissions.
            Ok("Set-RASCustomPermission -AdminId 100 -ObjectType Monitoring -Permissions View");

            dynamic permission = Assert.Single(Ok("Get-RASCustomPermission -AdminId 100"));
            // adding lets the administrator view and modify too
            Assert.Equal("View, Modify, Add", permission.SitePermissions[0].Publishing.SitePermission.Permissions.ToString());
            Assert.Equal("View", permission.GlobalPermissions.Monitoring.Permissions.ToString());

            // the same type on a second site is that site's own: the first site's permission stays
            uint site = One("New-RASSite -Name a-perm-site2 -Server 127.0.0.31 -NoInstall").Id;
            Ok($"Set-RASCustomPermission -AdminId 100 -SiteId {site} -ObjectType Publishing -Permissions View");
            // Picks one site's Publishing permissions out of SitePermissions by matching SiteId.
            string Publishing(uint id) => One($"((Get-RASCustomPermission -AdminId 100).SitePermissions | Where-Object SiteId -eq {id}).Publishing.SitePermission.Permissions").ToString();
            Assert.Equal("View, Modify, Add", Publishing(1));
            Assert.Equal("View", Publishing(site));
            // The temporary site is removed so that later tests see only the first site.
            Ok($"Remove-RASSite -Id {site}");
        }

        [Fact]
        public void MFACriteriaAreChangedOnAProviderAndOnTheSiteDefaults()
        {
            dynamic mfa = Assert.Single(Ok("New-RASMFA -Name ModMFACriteria -TOTP -DisplayName Code"));
            // The provider stops inheriting the default criteria before its own criteria are set.
            Ok($"Set-RASMFA -Id {mfa.Id} -TOTP -InheritDefaultCriteriaSettings $false");
            // -ObjType MFA makes Set-RASCriteria target this provider.
            Ok($"Set-RASCriteria -Id {mfa.Id} -ObjType MFA -Access DenyCriteriaWhen -GatewaysEnabled $true");
            Ok($"Add-RASCriteriaGatewayIP -Id {mfa.Id} -ObjType MFA -IP 192.0.2.7");

            dynamic criteria = Assert.Single(Ok("Get-RASMFACriteria -Name ModMFACriteria"));
            Assert.Equal("DenyCriteriaWhen", criteria.Access.ToString());
            Assert.Equal("192.0.2.7", (string)Assert.Single(Ok($"Get-RASCriteriaGatewayIP -Id {mfa.Id} -ObjType MFA")).GatewayIP);

            // -DefObjType MFA changes the site's MFA defaults instead of a single provider, so the
            // change is read through Get-RASMFADefaultSettings.
            Ok("Set-RASCriteria -DefObjType MFA -HardwareIDsEnabled $true");
            Assert.True((bool)Assert.Single(Ok("Get-RASMFADefaultSettings")).Criteria.HardwareIDs.Enabled);
        }

        [Fact]
        public void InvitationEmailSettingsAreReadAndChanged()
        {
            // The gateway is given as address:port:port; the refusal case below shows a host name
            // without this form is refused.
            Ok("Set-RASInvitationEmailSettings -PubGatewayIP 192.0.2.10:80:443 -ConnMode GatewaySSL -TargetDevice WebClient,Windows -SSOEnabled $true -SSO sso -Email 'Hello %RECIPIENT%'");

            dynamic settings = Assert.Single(Ok("Get-RASInvitationEmailSettings"));
            Assert.Equal("192.0.2.10:80:443", (string)settings.PubGatewayIP);
            Assert.Equal("GatewaySSL", settings.ConnMode.ToString());
            Assert.Equal("Hello %RECIPIENT%", (string)settings.Email);
            Assert.True((bool)settings.SSOEnabled);
            // With WebClient among the target devices set above, a change of ConnMode to Gateway
            // is refused with this message.
            Assert.Equal("Webclient set connection.", Refused("Set-RASInvitationEmailSettings -ConnMode Gateway").Message);
        }

        [Theory]
        [InlineData("Set-RASCustomPermission -AdminId 100 -SiteId 1 -ObjectType Monitoring -Permissions View", "Siteid not required when setting monitoring reporting licensing and costinsights.")]
        [InlineData("Set-RASCustomPermission -AdminId 100 -SiteId 1 -ObjectType Themes -Permissions ManageSessions", "Invalid permissions assigned.")]
        [InlineData("Set-RASCustomPermission -AdminId 100 -ObjectType Publishing -Permissions View", "Siteid is required.")]
        [InlineData("Get-RASCustomPermission -AdminId 99999", "Failed to retrieve CustomPermissions 99999: No administrator has id 99999.")]
        [InlineData("Set-RASAuthSettings -AuthType 0", "Auth type cannot be set to 0.")]
        [InlineData("Remove-RASExcludeADGroup -Account nosuchgroup", "List already empty.")]
        [InlineData("Set-RASInvitationEmailSettings -PubGatewayIP gw.example.test", "Invalid public gateway IP format.")]
        [InlineData("Get-RASMFACriteria -Name NoSuchMFA", "Object byname was not found: Multi Factor Authentication (NoSuchMFA)")]
        [InlineData("New-RASAdminAccount -Name nosuchaccount", "Failed to translate account.")]
        [InlineData("New-RASAdminAccount -SID S-1-5-21-1", "Failed to translate account.")]
        [InlineData("Set-RASADIntegrationSettings -SiteId 77 -NLAUsername nla", "Failed to retrieve defaults for: AD Integration Settings (Site 77 does not exist.)")]
        [InlineData("Invoke-RASADIntegrationSettings -Validate -EnrollmentServerId 99999", "Failed to validate AD settings error: Sett_VerifyADSettings is not available")]
        [InlineData("Invoke-RASMFA -ValidateADAccess -ADCustomAttribute mail -UserPrincipalName user@example.test", "Sett_ValidateMFAADAccess is not available")]
        [InlineData("Invoke-RASMFA -CheckConnection -Server radius.example.test -Port 1812", "Sett_CheckConnectionMFA is not available")]
        public void MistakesAreRefusedWithTheEnginesError(string script, string message)
        {
            // StartsWith lets the engine append detail after each expected text. The Sett_ rows
            // are calls the farm in the test process does not offer.
            Assert.StartsWith(message, Refused(script).Message);
        }

        [Fact]
        public void SiteSettingsAreReadAndChanged()
        {
            Ok("Set-RASAuthSettings -AllTrustedDomains $false -Domain example.test");
            dynamic auth = Assert.Single(Ok("Get-RASAuthSettings"));
            Assert.Equal("example.test", (string)auth.Domain);
            Assert.False((bool)auth.AllTrustedDomains);

            Ok("Set-RASTenantBrokerSettings -TenantDomain example.test");
            Assert.Equal("example.test", (string)Assert.Single(Ok("Get-RASTenantBrokerSettings")).TenantDomain);
            string secret = Assert.Single(Ok("Invoke-RASTenantBrokerSettings -Command GenerateHash")).ToString();
            // GenerateHash returns the new key, and the same value is then stored as
            // TenantBrokerSecretKey.
            Assert.Equal(secret, (string)Assert.Single(Ok("Get-RASTenantBrokerSettings")).TenantBrokerSecretKey);

            Assert.False((bool)Assert.Single(Ok("Get-RASMFADefaultSettings")).Criteria.SecurityPrincipals.Enabled);
        }

        // Two of this machine's groups, which the farm's directory holds (a group named like a user is that user's own).
        private static string[] Groups() => File.ReadAllLines("/etc/group").Select(l => l.Split(':')[0])
            .Except(File.ReadAllLines("/etc/passwd").Select(l => l.Split(':')[0])).Take(2).ToArray();

        [Fact]
        public void ExcludedADGroupsAreAddedListedAndRemoved()
        {
            string[] groups = Groups();
            Ok($"Add-RASExcludeADGroup -Account {groups[0]}; Add-RASExcludeADGroup -Account {groups[1]}");
            // ExcludeADGroups is read through IEnumerable<object> so Count works on the dynamic
            // value.
            Assert.Equal(2, ((IEnumerable<object>)Assert.Single(Ok("Get-RASExcludeADGroup")).ExcludeADGroups).Count());
            // The same group a second time is refused.
            Assert.Equal("Not allowed to add duplicates.", Refused($"Add-RASExcludeADGroup -Account {groups[0]}").Message);

            Ok($"Remove-RASExcludeADGroup -Account {groups[0]}; Remove-RASExcludeADGroup -Account {groups[1]}");
            // Removing both groups leaves the list empty, not absent.
            Assert.Empty((IEnumerable<object>)Assert.Single(Ok("Get-RASExcludeADGroup")).ExcludeADGroups);
        }

        [Fact]
        public void TenantsGetARegistrationHash()
        {
            dynamic tenant = Assert.Single(Ok("New-RASTenant -Name ModTenantHash"));
            string hash = Assert.Single(Ok($"Invoke-RASTenant -Id {tenant.Id} -Command GenerateHash")).ToString();
            // Only the length, 64 characters, and that the tenant keeps it as HashKey are checked.
            Assert.Equal(64, hash.Length);
            Assert.Equal(hash, (string)Assert.Single(Ok($"Get-RASTenant -Id {tenant.Id}")).HashKey);
        }
    }
}

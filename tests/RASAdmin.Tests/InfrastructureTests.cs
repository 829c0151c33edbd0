using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Xunit;

// The module keeps one session for the process (CurrentPSSession), so its test classes take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RASAdmin.Tests
{
    // The jobs of RD session hosts and pools, gateways, brokers, enrollment servers, HALB, custom routes, tunneling
    // policies and sites, run as pwsh runs them: the module imported from its built RASAdmin.dll, logged on to the
    // RemoteSettings stand-in's farm (one per test process, shared with the other classes: names here are their own).
    public class InfrastructureTests : ModuleSession
    {
        // New of two, Get of the list, by id and by name, Set of a property and a Get showing it, Remove and a Get showing it gone.
        [Theory]
        [InlineData("RDSHost", "Server", "a7-rds1", "a7-rds2", "-NoInstall", "-InheritDefaultOptimizationSettings $false", "InheritDefaultOptimizationSettings", false)]
        [InlineData("RDSHostPool", "Name", "a7-pool1", "a7-pool2", "", "-Description described", "Description", "described")]
        [InlineData("Gateway", "Server", "127.0.0.2", "127.0.0.3", "-NoInstall", "-Description described", "Description", "described")]
        [InlineData("ConnectionBroker", "Server", "127.0.0.2", "127.0.0.3", "-NoInstall", "-Description described", "Description", "described")]
        [InlineData("EnrollmentServer", "Server", "127.0.0.2", "127.0.0.3", "-NoInstall", "-Description described", "Description", "described")]
        [InlineData("CustomRoute", "Name", "a7-route1", "a7-route2", "-PublicAddress ras.example.com", "-Port 8080", "Port", 8080u)]
        [InlineData("HALB", "Name", "a7-halb1", "a7-halb2", "-IPVersion Version4 -VirtualIPv4 127.0.0.9 -SubnetMask 255.0.0.0 -EnableGatewayPayload $true -LBGateways ((Get-RASGateway -Server 127.0.0.7 -ErrorAction Ignore) ?? (New-RASGateway -Server 127.0.0.7 -NoInstall)).Server", "-Description described -VRRPAuthenticationPassword (ConvertTo-SecureString s3cret -AsPlainText -Force)", "Description", "described")]
        [InlineData("TunnelingPolicy", "IP", "10.7.0.1", "10.7.0.2", "", "-NewIP 10.7.0.3", "IP", "10.7.0.3")]
        [InlineData("Site", "Name", "a7-site1", "a7-site2", "-Server 127.0.0.2 -NoInstall", "-NewName a7-site3", "Name", "a7-site3")]
        [InlineData("Certificate", "Name", "a7-cert1", "a7-cert2", "-Email a7@example.com -CommonName a7.example.com -CountryCode US -KeySize KeySize1024", "-Description described", "Description", "described")]
        public void ObjectKindWalksNewGetSetRemove(string noun, string nameParam, string first, string second, string newArgs, string setArgs, string property, object expected)
        {
            dynamic a = One($"New-RAS{noun} -{nameParam} {first} {newArgs}");
            dynamic b = One($"New-RAS{noun} -{nameParam} {second} {newArgs}");
            // Values are compared as text, so an address property matches the string it was made
            // from.
            string Name(dynamic o) => ((PSObject)o).Properties[nameParam].Value.ToString();
            Assert.Equal(second, Name(b));

            var all = Run($"Get-RAS{noun}").Output;
            Assert.Contains(all, o => Name(o) == first);
            Assert.Contains(all, o => Name(o) == second);
            Assert.Equal(second, Name(One($"Get-RAS{noun} -Id {b.Id}")));
            // The lookup by name must return the same object as the lookup by id.
            Assert.Equal((uint)b.Id, (uint)One($"Get-RAS{noun} -{nameParam} {second}").Id);

            Assert.Empty(Run($"Set-RAS{noun} -Id {a.Id} {setArgs}").Errors);
            // Assert.Equal on object uses Equals, so the expected value must have the property's
            // exact type: 8080u matches a uint 8080 but an int 8080 would not.
            Assert.Equal(expected, ((PSObject)One($"Get-RAS{noun} -Id {a.Id}")).Properties[property].Value);

            Assert.Empty(Run($"Remove-RAS{noun} -Id {b.Id}").Errors);
            Assert.DoesNotContain(Run($"Get-RAS{noun}").Output, o => Name(o) == second);
            // A removed id is reported as an error, not as empty output.
            Assert.NotEmpty(Run($"Get-RAS{noun} -Id {b.Id}").Errors);
            // a is removed last, so the Set above was checked on an object that still exists.
            Assert.Empty(Run($"Remove-RAS{noun} -Id {a.Id}").Errors);
        }

        // The Get-*Status jobs read what the farm reports for each server: its own broker answers, the others' agents cannot be reached here.
        // A status is found by its object's server, or a site's by its name; a disabled HALB reports itself disabled.
        [Theory]
        [InlineData("New-RASRDSHost -Server a7-status -NoInstall", "RDSHostStatus", "ConnectionFailed", "Server")]
        [InlineData("New-RASGateway -Server 127.0.0.5 -NoInstall", "GatewayStatus", "ConnectionFailed", "Server")]
        [InlineData("New-RASEnrollmentServer -Server 127.0.0.5 -NoInstall", "EnrollmentServerStatus", "ConnectionFailed", "Server")]
        [InlineData("Get-RASConnectionBroker | Select-Object -First 1", "ConnectionBrokerStatus", "OK", "Server")]
        [InlineData("Get-RASSite | Select-Object -First 1", "SiteStatus", "OK", "Name")]
        [InlineData("New-RASHALB -Name a7-halb-status -IPVersion Version4 -VirtualIPv4 127.0.0.10 -SubnetMask 255.0.0.0 -EnableGatewayPayload $true -LBGateways ((Get-RASGateway -Server 127.0.0.7 -ErrorAction Ignore) ?? (New-RASGateway -Server 127.0.0.7 -NoInstall)).Server", "HALBStatus", "NoDevices", "Name", "Set-RASHALB -Enabled $false")]
        public void StatusJobReportsTheAgentStateOfTheObject(string newObject, string statusNoun, string state, string nameParam, string disable = null)
        {
            // newObject either makes an object or picks the farm's first broker or site.
            dynamic obj = Run(newObject).Output.First();
            if (disable != null)
                Assert.Empty(Run($"{disable} -Id {obj.Id}").Errors);

            dynamic status = One($"Get-RAS{statusNoun} -Id {obj.Id}");

            // Ids are compared as text, so the object's and the status's Id need not share a type.
            Assert.Equal(obj.Id.ToString(), status.Id.ToString());
            Assert.Equal(state, status.AgentState.ToString());
            if (disable != null)
                Assert.False((bool)status.Enabled);
            Assert.Contains(Run($"Get-RAS{statusNoun}").Output.Cast<dynamic>(), s => s.Id.ToString() == obj.Id.ToString());
            // The name here is the object's Server, or a site's Name.
            Assert.Equal(obj.Id.ToString(), One($"Get-RAS{statusNoun} -{nameParam} {((PSObject)obj).Properties[nameParam].Value}").Id.ToString());
        }

        [Theory]
        [InlineData("RDSDefaultSettings", "-MaxSessions 120", "MaxSessions", 120u)]
        [InlineData("GatewayDefaultSettings", "-GatewayPort 8081", "GatewayPort", 8081u)]
        public void DefaultSettingsAreSetAndReadBack(string noun, string setArgs, string property, object expected)
        {
            // These settings are farm-wide, and the change stays for the rest of the process.
            Assert.Empty(Run($"Set-RAS{noun} {setArgs}").Errors);

            Assert.Equal(expected, ((PSObject)One($"Get-RAS{noun}")).Properties[property].Value);
        }

        // Harmless mistakes the jobs check for, answered with the engine's error and no object made or changed.
        [Theory]
        [InlineData("New-RASGateway -Server a7-unknown-host.invalid -NoInstall", "Failed to obtain IP")]
        [InlineData("Remove-RASConnectionBroker -Id 1", "Cannot delete primary connection broker.")]
        [InlineData("Get-RASCertificate -Id 7777", "Certificate 7777 does not exist.")]
        [InlineData("Set-RASConnectionBrokerPriority -Id 1 -Direction Down", "Cannot change priority of RAS connection broker.")]
        [InlineData("$s = New-RASSite -Name a7-promote -Server 127.0.0.23 -NoInstall; Invoke-RASSitePromoteToLicensing -Name a7-promote -Email a7@example.com -Password (ConvertTo-SecureString x -AsPlainText -Force) -Key A7; Remove-RASSite -Id $s.Id", "The licensing server refused the request")]
        public void MistakeIsRefusedWithTheEnginesError(string script, string message)
        {
            var result = Run(script);

            // The error must be the only one. In the licensing case the site's New and Remove
            // around the refused call must therefore run without error.
            Assert.Contains(message, Assert.Single(result.Errors).Exception.Message);
        }

        // A request's key stays in the farm: the certificate a CA signs for it makes it an imported one; a PEM pair is imported as it is.
        // The farm records who made a certificate and when, and who changed it last and when.
        [Fact]
        public void CertificateRequestIsSignedAndPemFilesImported()
        {
            string dir = Directory.CreateTempSubdirectory("a7").FullName, csr = Path.Combine(dir, "a7.csr"), signed = Path.Combine(dir, "signed.pem");
            dynamic request = One($"New-RASCertificate -Name a7-req -Email a7@example.com -CommonName a7-req.example.com -CountryCode US -KeySize KeySize1024 -RequestFile {csr}");
            Assert.Equal("Request", request.Type.ToString());
            Assert.Equal(Admin, (string)request.AdminCreate);
            // TimeCreate is in local time, within the last minute.
            Assert.InRange((DateTime)request.TimeCreate, DateTime.Now.AddMinutes(-1), DateTime.Now);
            Assert.Empty(Run($"Set-RASCertificate -Id {request.Id} -Description requested").Errors);
            // Changing the Description must leave the stored request text as it was made.
            Assert.Equal((string)request.Request, (string)One($"Get-RASCertificate -Id {request.Id}").Request);
            using RSA caKey = RSA.Create(2048);
            using X509Certificate2 ca = new CertificateRequest("CN=a7 CA", caKey, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1).CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(30));
            var toSign = CertificateRequest.LoadSigningRequestPem(File.ReadAllText(csr), HashAlgorithmName.SHA256, CertificateRequestLoadOptions.Default, RSASignaturePadding.Pkcs1);
            // The signed certificate keeps the request's subject, so its CommonName is the
            // request's, not the CA's.
            using (X509Certificate2 cert = toSign.Create(ca.SubjectName, X509SignatureGenerator.CreateForRSA(caKey, RSASignaturePadding.Pkcs1), DateTimeOffset.Now, DateTimeOffset.Now.AddDays(10), new byte[] { 7, 7 }))
                File.WriteAllText(signed, cert.ExportCertificatePem());

            // The request object keeps the stamps read at creation; the sleep ensures the upload
            // below lands in a later whole second than the creation, even though the Description
            // change above came in between.
            System.Threading.Thread.Sleep(1100); // the farm counts whole seconds
            Assert.Empty(Run($"Set-RASCertificate -Id {request.Id} -PublicKeyFile {signed}").Errors);
            dynamic issued = One($"Get-RASCertificate -Id {request.Id}");
            Assert.Equal(Admin, (string)issued.AdminLastMod);
            // This compares against the creation stamp held in request, not the Description
            // change, so it only holds because the sleep moved the clock past that second.
            Assert.True((DateTime)issued.TimeLastMod > (DateTime)request.TimeLastMod);
            Assert.Equal("Imported", issued.Type.ToString());
            Assert.Equal("a7-req.example.com", issued.CommonName);

            File.WriteAllText(Path.Combine(dir, "ca.pem"), ca.ExportCertificatePem());
            File.WriteAllText(Path.Combine(dir, "ca.key.pem"), caKey.ExportPkcs8PrivateKeyPem());
            // The CA's own certificate and key are imported as a pair, so its CommonName comes
            // from "CN=a7 CA".
            dynamic imported = One($"New-RASCertificate -Name a7-imp -PrivateKeyFile {dir}/ca.key.pem -CertificateFile {dir}/ca.pem");
            Assert.Equal("a7 CA", imported.CommonName);
            // A public key file is accepted only for a certificate that began as a request; this
            // one was imported.
            Assert.Contains("only supported with a request", Assert.Single(Run($"Set-RASCertificate -Id {imported.Id} -PublicKeyFile {signed}").Errors).Exception.Message);
            // Errors here are not checked, so cleanup does not decide the outcome.
            Run($"Remove-RASCertificate -Id {request.Id}; Remove-RASCertificate -Id {imported.Id}");
        }

        // A broker trades places with the one above it, and its status shows it disabled; the farm's agents (its broker, the hosts it cannot reach) are listed.
        [Fact]
        public void BrokerMovesUpAndAgentsAreListed()
        {
            dynamic a = One("New-RASConnectionBroker -Server 127.0.0.21 -NoInstall"), b = One("New-RASConnectionBroker -Server 127.0.0.22 -NoInstall");

            Assert.Empty(Run($"Set-RASConnectionBrokerPriority -Id {b.Id} -Direction Up").Errors);

            // a and b hold the priorities read at creation, so after b moves up the two have
            // swapped.
            Assert.Equal((uint)a.Priority, (uint)One($"Get-RASConnectionBroker -Id {b.Id}").Priority);
            Assert.Equal((uint)b.Priority, (uint)One($"Get-RASConnectionBroker -Id {a.Id}").Priority);
            Assert.Empty(Run($"Set-RASConnectionBroker -Id {a.Id} -Enabled $false").Errors);
            Assert.False((bool)One($"Get-RASConnectionBrokerStatus -Id {a.Id}").Enabled);
            // Errors here are not checked, so cleanup does not decide the outcome.
            Run($"Remove-RASConnectionBroker -Id {a.Id}; Remove-RASConnectionBroker -Id {b.Id}");
            One("New-RASRDSHost -Server a7-agent -NoInstall");
            var agents = Run("Get-RASAgent").Output.Cast<dynamic>();
            // The farm's own broker answers; the new host's agent cannot be reached.
            Assert.Contains(agents, o => o.ServerType.ToString() == "Broker" && o.AgentState.ToString() == "OK");
            Assert.Contains(agents, o => o.Server == "a7-agent" && o.AgentState.ToString() == "ConnectionFailed");
        }

        // The farm's own broker keeps a log: its level is set (and its agent shows it), it is cleared and retrieved as a zip archive holding what it did
        // since; its diagnostic reports it; a broker of another machine is passed over with the engine's warning.
        [Fact]
        public void OwnBrokerLogIsSetClearedAndRetrievedAsZip()
        {
            string zip = Path.Combine(Directory.CreateTempSubdirectory("a7").FullName, "broker.zip");
            // 3>&1 merges warnings into the output, so an empty Output means neither job warned.
            Assert.Empty(Run("& { Set-RASAgentLogLevel -ServerType Broker -LogLevel Extended -DurationInSec 3600; Invoke-RASClearAgentLogs -ServerType Broker } 3>&1").Output);
            Assert.Empty(Run($"Invoke-RASRetrieveAgentLogs -ServerType Broker -FilePath {zip} 3>&1").Errors);

            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                string log = new StreamReader(Assert.Single(archive.Entries).Open()).ReadToEnd();
                Assert.Contains("Log file cleared", log);
                // The level was set before the clear, so its entry is gone and only what happened
                // since remains.
                Assert.DoesNotContain("Log level set", log);
            }
            // The Extended level set above shows on the agent of the first listed broker.
            Assert.Equal("Extended", One("Get-RASAgent -Server (Get-RASConnectionBroker | Select-Object -First 1).Server").LogLevel.ToString());
            Assert.Equal("InUse", One("Get-RASAgentDiagnostic -Server localhost -AgentDiagnosticType Broker").State.ToString());
            dynamic other = One("New-RASConnectionBroker -Server 127.0.0.24 -NoInstall");
            // Only the warning is merged into Output: the other machine's broker is skipped with a
            // warning, not an error.
            Assert.Contains("'127.0.0.24' [Broker] failed", Assert.Single(Run("Set-RASAgentLogLevel -Server 127.0.0.24 -LogLevel Verbose 3>&1").Output).ToString());
            Run($"Remove-RASConnectionBroker -Id {other.Id}");
        }

        // The performance monitor's address comes from its settings.
        [Fact]
        public void PerformanceMonitorUrlFollowsItsSettings()
        {
            Assert.Empty(Run("Set-RASPerformanceMonitorSettings -Enabled $true -Server 127.0.0.1 -Port 3000").Errors);

            // -IsLightTheme adds the theme query to the address built from the settings.
            Assert.Equal("http://127.0.0.1:3000/?theme=light", One("Invoke-RASPerformanceMonitor -RetrieveURL -IsLightTheme"));
        }

        // A host moved into a pool is listed among its members; moved into another pool, it leaves the first one and stands
        // beside that pool's members, in the order of their ids (moving it again changes nothing); a removed host leaves its pool.
        [Fact]
        public void HostMovedIntoPoolIsItsMember()
        {
            dynamic pool = One("New-RASRDSHostPool -Name a7-members"), host = One("New-RASRDSHost -Server a7-member -NoInstall");
            dynamic other = One("New-RASRDSHost -Server a7-member2 -NoInstall");
            One($"New-RASRDSHostPool -Name a7-members2 -RDSIds {other.Id}");
            uint[] Members(string name) => Ok($"Get-RASRDSHostPoolMember -HostPoolName {name}").Select(m => (uint)m.Id).ToArray();

            Assert.Empty(Run($"Move-RASRDSHostPoolMember -HostPoolId {pool.Id} -RDSIds {host.Id}").Errors);

            Assert.Equal((uint)host.Id, (uint)One($"Get-RASRDSHostPoolMember -HostPoolName a7-members").Id);
            // The same move runs twice, so the second run is a move into the pool the host is
            // already in.
            for (int i = 0; i < 2; i++)
            {
                Assert.Empty(Run("Move-RASRDSHostPoolMember -HostPoolName a7-members2 -RDSServer a7-member").Errors);
                Assert.Empty(Members("a7-members"));
                // Members come in id order, not joining order: host joined after other yet comes
                // first. The second pass shows a repeated move changes nothing.
                Assert.Equal(new[] { (uint)host.Id, (uint)other.Id }, Members("a7-members2"));
            }
            // -NoUninstall removes the host from the farm only; it also leaves its pool.
            Assert.Empty(Run($"Remove-RASRDSHost -Id {other.Id} -NoUninstall").Errors);
            Assert.Equal(new[] { (uint)host.Id }, Members("a7-members2"));
            // Moving by server name sends the host back into the first pool.
            Assert.Empty(Run($"Move-RASRDSHostPoolMember -HostPoolId {pool.Id} -RDSServer a7-member").Errors);
            Assert.Equal(new[] { (uint)host.Id }, Members("a7-members"));
        }

        // A pool that does not inherit the site's auto-upgrade keeps its own, with its messages.
        [Fact]
        public void PoolKeepsItsOwnAutoUpgradeAndItsMessages()
        {
            // The pool stops inheriting first, so the auto-upgrade settings below are its own.
            Ok("New-RASRDSHostPool -Name a7-upgrade; Set-RASRDSHostPool -Name a7-upgrade -InheritDefaultAutoUpgradeSettings $false");

            Ok("Set-RASAutoUpgrade -Name a7-upgrade -ObjType RDSHostPool -Enabled $true; " +
                "Add-RASAutoUpgradeMessage -Name a7-upgrade -ObjType RDSHostPool -Enabled $true -Message m7 -MessageTitle t7 -SendMsgSecs 60");

            // Enabled and the message titles are joined into one string.
            Assert.Equal("True t7", One("Get-RASAutoUpgrade -Name a7-upgrade -ObjType RDSHostPool | % { \"$($_.Enabled) $($_.Messages.MessageTitle)\" }").ToString());
        }

        // Commands go to the host's agent, which the farm here cannot reach: the farm's refusal comes back as the engine's error.
        [Fact]
        public void HostCommandIsSentToTheFarmAndItsRefusalComesBack()
        {
            dynamic host = One("New-RASRDSHost -Server a7-cmd -NoInstall");

            var result = Run($"Invoke-RASRDSHostCmd -Id {host.Id} -Command Drain");

            Assert.Contains("Failed to send RDS host command: Drain", Assert.Single(result.Errors).Exception.Message);
            // The refused Drain leaves no session behind.
            Assert.Empty(Run("Get-RASRDSession").Output);
            // A host piped in is handled as with -Id and is refused the same way.
            Assert.Contains("Failed to send RDS host command: Drain", Assert.Single(Run($"Get-RASRDSHost -Id {host.Id} | Invoke-RASRDSHostCmd -Command Drain").Errors).Exception.Message);
        }
    }
}

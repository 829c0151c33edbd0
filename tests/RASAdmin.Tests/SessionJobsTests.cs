using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using Xunit;

namespace RASAdmin.Tests
{
    // The session jobs of the RASAdmin module, run as pwsh runs them: the module imported from its built RASAdmin.dll
    // into an in-process PowerShell, each cmdlet through the pipeline, against the RemoteSettings stand-in beside it
    // (its farm lives in this test process). The tests share the module's one session, so they stay in this one class.
    [Collection("RASAdmin session")]
    public class SessionJobsTests : ModuleSession
    {
        /// <summary>
        /// No logon in the base constructor: each test here logs on itself, or checks what happens
        /// without a session.
        /// </summary>
        public SessionJobsTests() : base(logOn: false) { }

        [Fact]
        public void NewSessionLogsOnAndReturnsTheConnectionOnlyWhenAskedForDetails()
        {
            var plain = LogOn(Password);
            Assert.Empty(plain.Errors);
            // Without -Details a logon writes nothing to the pipeline.
            Assert.Empty(plain.Output);

            var details = LogOn(Password, ("Details", true));
            Assert.Empty(details.Errors);
            dynamic session = Assert.Single(details.Output);
            Assert.Equal("localhost", (string)session.ConnectedServer);
            Assert.Equal(1u, (uint)session.ConnectedSiteId);
        }

        [Fact]
        public void NewSessionWithAWrongPasswordIsRefusedWithTheFarmsErrorAndLeavesNoSession()
        {
            // The prefix makes the password wrong while keeping it built from the configured one.
            var result = LogOn("wrong" + Password);

            ErrorRecord error = Assert.Single(result.Errors);
            Assert.Equal("Logon failed: the user name or password is incorrect.", error.Exception.Message);
            Assert.Equal(ErrorCode.RemoteSett_Logon, Assert.IsAssignableFrom<RASException>(error.Exception).ErrorCode);
            // A failed logon leaves no session behind, so the next cmdlet finds none.
            Assert.Equal("Session not connected.", Assert.Single(Run("Get-RASAdminSession").Errors).Exception.Message);
        }

        [Fact]
        public void GetVersionAnswersWithoutASessionAndGivesItsPartsOnRequest()
        {
            // This test never logs on, so the version is read without a session.
            var plain = Run("Get-RASVersion");
            Assert.Empty(plain.Errors);
            // Without -Details the output is a bare string, which the detailed form must match.
            string version = Assert.IsType<string>(Assert.Single(plain.Output).BaseObject);

            dynamic details = Assert.Single(Run("Get-RASVersion", ("Details", true)).Output);
            Assert.Equal(version, (string)details.RASVersion);
            Assert.StartsWith($"{details.Major}.{details.Minor}", version);
            // the module's own version (21.2) names no API version, so it keeps its default
            Assert.Equal(APIVersion.v20, (APIVersion)details.APIVersion);
        }

        [Fact]
        public void InvokeApplyAppliesTheSettingsOfTheSession()
        {
            Assert.Empty(LogOn(Password).Errors);

            var result = Run("Invoke-RASApply");

            Assert.Empty(result.Errors);
            // Applying writes nothing to the pipeline.
            Assert.Empty(result.Output);
        }

        [Fact]
        public void GetAdminSessionListsTheSessionOfThisAdministrator()
        {
            Assert.Empty(LogOn(Password).Errors);

            var result = Run("Get-RASAdminSession");

            Assert.Empty(result.Errors);
            dynamic session = Assert.Single(result.Output);
            Assert.Equal("Connected", session.State.ToString());
            Assert.Equal("127.0.0.1", session.IP.ToString());
        }

        [Fact]
        public void RemoveSessionLogsOffOnTheFarm()
        {
            Assert.Empty(LogOn(Password).Errors);

            Assert.Empty(Run("Remove-RASSession").Errors);

            // After logging off, the session is gone, yet logging on again works and lists one
            // session.
            Assert.Equal("Session not connected.", Assert.Single(Run("Get-RASAdminSession").Errors).Exception.Message);
            Assert.Empty(LogOn(Password).Errors);
            Assert.Single(Run("Get-RASAdminSession").Output);
        }
    }
}

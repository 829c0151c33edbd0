/*
 * Each test class derives from ModuleSession, and xUnit makes one instance per test, so each test
 * gets its own runspace from the constructor and loses it in Dispose. Every Run, by script or by
 * command with named parameters, goes through Invoke against that one runspace, so all runs of a
 * test share the session the constructor opened. Ok, One, Refused and Error are thin assertions
 * over the (Output, Errors) pair that Invoke returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using System.Management.Automation.Runspaces;
using System.Net;
using System.Security;
using Xunit;

namespace RASAdmin.Tests
{
    // The base of the module's test classes: a runspace with the module imported from its built RASAdmin.dll, logged on as
    // in the README (RAS_FARM_ADMIN / RAS_FARM_PASSWORD, else administrator / Passw0rd) unless a class logs on in its own
    // tests, logged off and closed after each test; and the helpers that run a script or a cmdlet through the pipeline.
    public abstract class ModuleSession : IDisposable
    {
        protected static readonly string Admin = Environment.GetEnvironmentVariable("RAS_FARM_ADMIN") ?? "administrator";
        protected static readonly string Password = Environment.GetEnvironmentVariable("RAS_FARM_PASSWORD") ?? "Passw0rd";

        private readonly Runspace runspace;

        /// <summary>
        /// The logon must come back with no errors, so a farm that refuses the credentials fails
        /// the test in its constructor, before the test body runs.
        /// </summary>
        protected ModuleSession(bool logOn = true)
        {
            InitialSessionState state = InitialSessionState.CreateDefault2();
            state.ImportPSModule(Path.Combine(AppContext.BaseDirectory, "RASAdmin.dll"));
            runspace = RunspaceFactory.CreateRunspace(state);
            runspace.Open();
            if (logOn)
                Assert.Empty(LogOn(Password).Errors);
        }

        public void Dispose()
        {
            // Runs before the runspace is disposed because it needs it; its result is ignored, so
            // a class that never logged on still disposes without failing.
            Run("Remove-RASSession");
            runspace.Dispose();
        }

        /// <summary>
        /// NetworkCredential turns the plain text into the SecureString that New-RASSession's
        /// Password parameter takes.
        /// </summary>
        protected static SecureString Secure(string text) => new NetworkCredential("", text).SecurePassword;

        /// <summary>
        /// The three logon parameters come first and any extra pairs are appended after them, so a
        /// caller can add switches but not replace these three.
        /// </summary>
        protected (List<PSObject> Output, List<ErrorRecord> Errors) LogOn(string password, params (string Name, object Value)[] more) =>
            Run("New-RASSession", new (string Name, object Value)[] { ("Username", Admin), ("Password", Secure(password)), ("Server", "localhost") }.Concat(more).ToArray());

        protected (List<PSObject> Output, List<ErrorRecord> Errors) Run(string script) => Invoke(ps => ps.AddScript(script));

        protected (List<PSObject> Output, List<ErrorRecord> Errors) Run(string command, params (string Name, object Value)[] parameters) => Invoke(ps =>
        {
            ps.AddCommand(command);
            foreach (var (name, value) in parameters)
                ps.AddParameter(name, value);
        });

        /// <summary>
        /// Non-terminating errors are read from the Error stream after Invoke returns; a
        /// terminating error throws RuntimeException instead, and is turned into a single error
        /// record with empty output, so callers check both kinds the same way.
        /// </summary>
        private (List<PSObject> Output, List<ErrorRecord> Errors) Invoke(Action<PowerShell> add)
        {
            using (PowerShell ps = PowerShell.Create())
            {
                ps.Runspace = runspace;
                add(ps);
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

        protected List<dynamic> Ok(string script) => Ok(Run(script));

        private static List<dynamic> Ok((List<PSObject> Output, List<ErrorRecord> Errors) result)
        {
            // The failure message joins the engine's error texts, so a failed Ok shows why the
            // farm refused.
            Assert.True(result.Errors.Count == 0, string.Join("; ", result.Errors.Select(e => e.Exception.Message)));
            return result.Output.Cast<dynamic>().ToList();
        }

        /// <summary>
        /// Passes only when the run had no errors and produced exactly one output object.
        /// </summary>
        protected dynamic One(string script) => Assert.Single(Ok(script));

        protected dynamic One(string command, params (string Name, object Value)[] parameters) => Assert.Single(Ok(Run(command, parameters)));

        /// <summary>
        /// Needs exactly one error record; returns its exception so tests can check its message or
        /// its type.
        /// </summary>
        protected Exception Refused(string script) => Assert.Single(Run(script).Errors).Exception;

        protected string Error(string command, params (string Name, object Value)[] parameters) => Error(Run(command, parameters));

        protected static string Error((List<PSObject> Output, List<ErrorRecord> Errors) result) => Assert.Single(result.Errors).Exception.Message;
    }
}

/*
 * Invoke command for DNS resolution of a server. The model takes an optional site ID, a mandatory
 * server at position 0 and an IP version at position 1 that defaults to Version4. BeginProcess
 * passes all three to AdminRuntimeProcessHelpers.ResolveDNS and returns its result unchanged.
 */
using System;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace ResolveDNSProc
    {
        public class ResolveDNSProcModel : BaseInputModel
        {
            [Parameter(
                Mandatory = false)]
            [ValidateRange]
            [RASOptions(ObjectSelector = true)]
            public uint SiteId { get; set; }

            [Parameter(
                Mandatory = true,
                Position = 0)]
            [ValidateServer]
            public string Server { get; set; }

            /// <summary>
            /// Omitting the second positional argument resolves with Version4.
            /// </summary>
            [Parameter(
                Mandatory = false,
                Position = 1)]
            public IPVersion Version { get; set; } = IPVersion.Version4;
        }

        [SignalRCommand(Verb.Invoke, Nouns.ResolveDNS, typeof(InvokeResolveDNSProc), typeof(ResolveDNSProcModel), APIVersion.v5)]
        public class InvokeResolveDNSProc : BaseProcess<ResolveDNSProcModel>
        {
            private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

            public InvokeResolveDNSProc(Context context) : base(context)
            {
                adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession);
            }

            protected override Object BeginProcess()
            {
                // Site, server and version are passed in that order, with no checks here beyond
                // the model attributes.
                return adminRuntimeProcessHelpers.ResolveDNS(InputModel.SiteId, InputModel.Server, InputModel.Version);
            }
        }
    }
}

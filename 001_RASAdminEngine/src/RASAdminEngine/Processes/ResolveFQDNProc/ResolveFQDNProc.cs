/*
 * Invoke command for FQDN resolution of a server. The model takes an optional site ID and a
 * mandatory server at position 0. BeginProcess passes both to
 * AdminRuntimeProcessHelpers.ResolveFQDN and returns its result unchanged.
 */
using System;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace ResolveFQDNProc
    {
        public class ResolveFQDNProcModel : BaseInputModel
        {
            /// <summary>
            /// Defaults to 0 when omitted and is forwarded as is.
            /// </summary>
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
        }

        [SignalRCommand(Verb.Invoke, Nouns.ResolveFQDN, typeof(InvokeResolveFQDNProc), typeof(ResolveFQDNProcModel), APIVersion.v5)]
        public class InvokeResolveFQDNProc : BaseProcess<ResolveFQDNProcModel>
        {
            private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

            public InvokeResolveFQDNProc(Context context) : base(context)
            {
                adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession);
            }

            protected override Object BeginProcess()
            {
                // The helper result is returned as the command output without any transformation.
                return adminRuntimeProcessHelpers.ResolveFQDN(InputModel.SiteId, InputModel.Server);
            }
        }
    }
}

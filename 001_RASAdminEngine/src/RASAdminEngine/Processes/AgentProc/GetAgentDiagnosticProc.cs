/*
 * Get command for agent diagnostics. The model takes a mandatory server, an optional site ID and a
 * mandatory diagnostic type. The constructor builds AdminRuntimeProcessHelpers from the current
 * session, and BeginProcess passes the three values to its GetAgentDiagnostic method, returning
 * the result unchanged.
 */
using System;
using System.Management.Automation;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using AgentDiagnostic = RASAdminEngine.Core.OutputModels.AgentDiagnostic;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes
{
    namespace AgentProc
    {
        public class GetAgentDiagnosticProcModel : BaseInputModel
        {
            [Parameter(
                Mandatory = true)]
            [ValidateServer]
            public string Server { get; set; }

            /// <summary>
            /// Defaults to 0 when omitted and is passed to the helper as is, with no site lookup in
            /// this process.
            /// </summary>
            [Parameter(
                Mandatory = false)]
            [ValidateRange]
            [RASOptions(ObjectSelector = true)]
            public uint SiteId { get; set; }

            /// <summary>
            /// The type is resolved through the AgentDiagnostic alias declared in the using
            /// directives, which points at the OutputModels type of that name.
            /// </summary>
            [Parameter(
                Mandatory = true)]
            public AgentDiagnostic.RASAgentDiagnosticType AgentDiagnosticType { get; set; }
        }

        [SignalRCommand(Verb.Get, Nouns.AgentDiagnostic, typeof(GetAgentDiagnosticProc), typeof(GetAgentDiagnosticProcModel), APIVersion.v5)]
        public class GetAgentDiagnosticProc : BaseProcess<GetAgentDiagnosticProcModel>
        {
            private readonly AdminRuntimeProcessHelpers AdminRuntimeProcessHelper;

            public GetAgentDiagnosticProc(RASAdminEngine.Core.Context context) : base(context)
            {
                AdminRuntimeProcessHelper = new AdminRuntimeProcessHelpers(CurrentSession);
            }

            protected override Object BeginProcess()
            {
                // The argument order is site, server, then diagnostic type. This differs from the
                // model's declaration order, so keep it matched to the helper signature.
                return AdminRuntimeProcessHelper.GetAgentDiagnostic(InputModel.SiteId, InputModel.Server, InputModel.AgentDiagnosticType);
            }
        }
    }
}

/*
 * Removes one static remote PC, selected by its ID, from a RemotePCStaticProvider. UpdateObject
 * resolves the provider through GetProviderObject and scans RemotePCs for an ID match. The match
 * is case-insensitive under the current culture. It removes the first matching entry and returns
 * at once, and throws not-found when nothing matches.
 */
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class RemoveProviderRemotePCStaticProcModel : BaseSetProviderRemotePCStaticProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string RemotePCStaticId { get; set; }

        public override bool UpdateObject(Provider model)
        {
            if (model == null)
            {
                return false;
            }

            var provider = GetProviderObject(model);

            foreach (var pc in provider.RemotePCs)
            {
                // IDs compare case-insensitively, so "pc-a" matches a stored "PC-A".
                if (pc.Id.Equals(RemotePCStaticId, StringComparison.CurrentCultureIgnoreCase))
                {
                    provider.RemotePCs.Remove(pc);
                    // Returning right after Remove ends the loop, so enumeration never continues
                    // over the collection it just changed, and later duplicates remain.
                    return true;
                }
            }
            // Reached only when no ID matched. It throws ObjectNotFound and leaves RemotePCs
            // unchanged.
            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
        }
    }

    [RASAdminEngine.Core.Attributes.SignalRCommand("Remove", "ProviderRemotePCStatic", typeof(RemoveProviderRemotePCStaticProc), typeof(RemoveProviderRemotePCStaticProcModel), RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class RemoveProviderRemotePCStaticProc : BaseSetProviderProc<RemoveProviderRemotePCStaticProcModel, RemotePCStaticProvider>
    {
        public RemoveProviderRemotePCStaticProc(RASAdminEngine.Core.Context context) : base(context) { }
    }
}

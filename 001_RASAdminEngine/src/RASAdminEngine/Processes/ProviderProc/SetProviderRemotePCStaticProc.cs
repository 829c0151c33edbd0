/*
 * Edits one remote PC entry of a provider; the process class adds nothing to its generic base. The
 * mandatory RemotePCStaticId selects the entry, and the optional name, MAC and subnet give new
 * values. UpdateObject obtains the provider through GetProviderObject and scans its RemotePCs for
 * the first Id matching case-insensitively under the current culture. On that entry it overwrites
 * only the fields passed as non-empty, then returns true. A null model returns false, and a
 * missing entry throws an object-not-found error.
 */
using RASAdminEngine.Core.Attributes;
using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class SetProviderRemotePCStaticProcModel : BaseSetProviderRemotePCStaticProcModel
    {
        [System.Management.Automation.Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string RemotePCStaticId { get; set; }

        /// <summary>
        /// New name for the RemotePCStatic
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateLength]
        public string RemotePCStaticName { get; set; }

        /// <summary>
        /// New MAC for the RemotePCStatic
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateMAC]
        public string MAC { get; set; }

        /// <summary>
        /// New Subnet for the RemotePCStatic
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = false)]
        [ValidateLength]
        public string Subnet { get; set; }

        #region Create output model

        /// <summary>
        /// Example: for entries "pc1" and "PC2", a RemotePCStaticId of "pc2" edits the second
        /// entry. If RemotePCStaticName is empty, the existing name is kept. The early return means
        /// only the first matching entry is changed.
        /// </summary>
        public override bool UpdateObject(Provider model)
        {
            if (model == null)
                return false;
            var provider = GetProviderObject(model);

            foreach (RemotePCStatic remote in provider.RemotePCs)
            {
                if (remote.Id.Equals(this.RemotePCStaticId, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (!string.IsNullOrEmpty(this.RemotePCStaticName))
                        remote.Name = this.RemotePCStaticName;

                    if (!string.IsNullOrEmpty(this.MAC))
                        remote.MAC = this.MAC;

                    if (!string.IsNullOrEmpty(this.Subnet))
                        remote.Subnet = this.Subnet;

                    return true;
                }
            }

            // Reached only when no entry matches, which includes a provider with no remote PCs.
            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
        }

        #endregion Create output model
    }

    /// <summary>
    /// Set-RASProviderRemotePCStatic
    /// Modifies the information about a remote PC static
    /// </summary>
    [SignalRCommand(Verbs.Set, Nouns.ProviderRemotePCStatic, typeof(SetProviderRemotePCStaticProc), typeof(SetProviderRemotePCStaticProcModel), APIVersion.v5)]
    public class SetProviderRemotePCStaticProc : BaseSetProviderRemotePCStaticProc<SetProviderRemotePCStaticProcModel>
    {
        public SetProviderRemotePCStaticProc(Context context) : base(context)
        {
        }
    }
}

/*
 * Adds a static remote PC entry, made of a name, MAC address and subnet, to a RemotePCStatic
 * provider. When no MAC is given, it tries to resolve one for the PC name through the lists helper
 * before adding. A name already in the provider's list is rejected, ignoring case. Provider
 * selection by server or Id comes from BaseSetProviderRemotePCStaticProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class AddProviderRemotePCStaticProcModel : BaseSetProviderRemotePCStaticProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string RemotePCStaticName { set; get; }

        [Parameter(Mandatory = false)]
        [ValidateMAC]
        public string MAC { set; get; }

        /// <summary>
        /// Used as-is when the caller gives no subnet.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Subnet { get; set; } = "0.0.0.0";

        public override bool UpdateObject(Provider model)
        {
            if (model == null)
                return false;

            // Throws unless the loaded provider is a RemotePCStaticProvider.
            RemotePCStaticProvider remotePCStatic = GetProviderObject(model);

            ListsProcessHelper listsProcessHelper = new ListsProcessHelper(ParentProcess.GetSession());
            string macAddress = string.Empty;
            // The lookup runs only for an empty MAC; when it returns false, MAC stays empty and
            // the entry is still added.
            if (string.IsNullOrEmpty(MAC) && listsProcessHelper.GetMACAddress(RemotePCStaticName, null, ref macAddress))
                MAC = macAddress;

            // The duplicate check runs after the MAC lookup, so a lookup happens even for a name
            // that is then refused.
            foreach (var remotePC in remotePCStatic.RemotePCs)
            {
                if (remotePC.Name.Equals(RemotePCStaticName, System.StringComparison.CurrentCultureIgnoreCase))
                    throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_REMOTE_PC_STATIC_ALREADY_IN_LIST);
            }

            remotePCStatic.RemotePCs.Add(new RemotePCStatic(RemotePCStaticName, MAC, Subnet));
            return true;
        }
    }

    [SignalRCommand("Add", "ProviderRemotePCStatic", typeof(AddProviderRemotePCStaticProc), typeof(AddProviderRemotePCStaticProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddProviderRemotePCStaticProc : BaseSetProviderRemotePCStaticProc<AddProviderRemotePCStaticProcModel>
    {
        public AddProviderRemotePCStaticProc(Context context) : base(context) { }
    }
}

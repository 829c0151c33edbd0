/*
 * Sets a provider through the generic list-object set process, but first guards automatic
 * preferred-broker selection. Automatic selection means PreferredConnectionBrokerId is 0 or the
 * auto switch is present. If the site has fewer than three connection brokers in that case, it
 * throws instead of updating. The non-generic class fixes the type to Provider.
 */
using System.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class SetProviderProc : SetProviderProc<Provider>
    {
        public SetProviderProc(Context context) : base(context)
        {
        }
    }

    public class SetProviderProc<T> : SetListObjProc<SetProviderProcModel<T>, T> where T : Provider
    {
        public SetProviderProc(Context context) : base(context, RASObject.Provider)
        {
        }

        /// <summary>
        /// process
        /// </summary>
        protected override object BeginProcess()
        {
            // Example: a site with two brokers and PreferredConnectionBrokerId 0 throws here. With
            // three brokers the check passes and base.BeginProcess runs the update.
            if ((InputModel.PreferredConnectionBrokerId == 0 || InputModel.AutoPreferredConnectionBroker.IsPresent) &&
                ListsProcessHelper
                .GetListOfListObj(RASObject.ConnectionBroker, InputModel.SiteId).Count < 3)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SPECIFY_AUTOMATIC_PREFERRED_CONNECTION_BROKER);
            base.BeginProcess();

            // Return nothing, as the caller could decide to display a result
            return null;
        }
    }
}

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubLocalAppProc
{
    /// <summary>
    /// PowerShell commandlet to remove a local application publishing item
    /// </summary>
    [SignalRCommand("Remove", "PubLocalApp", typeof(RemovePubLocalAppProc), typeof(RemovePubLocalAppProcModel), Core.Interfaces.APIVersion.v5)]
    public sealed class RemovePubLocalAppProc : BasePubItemRemoveProc
    {
        /// <summary>
        /// Parameter set name used to select the item by Id.
        /// </summary>
        public const string ParameterSetName_Id = "Id";
        public RemovePubLocalAppProc(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// Limits removal to local application items, so an Id that belongs to another publishing
        /// type is not treated as a local app.
        /// </summary>
        protected override void PreProcess()
        {
            //Assign the type to the input model
            InputModel.PubType = RASPubObject.LocalApp;
        }

    }

    /// <summary>
    /// Input Model of PowerShell commandlet to remove a local application publishing item
    /// </summary>
    public class RemovePubLocalAppProcModel : PubItemRemoveProcModel
    {

    }

}

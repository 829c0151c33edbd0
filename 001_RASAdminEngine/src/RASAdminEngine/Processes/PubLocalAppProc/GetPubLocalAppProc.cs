using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;

namespace RASAdminEngine.Processes.PubLocalAppProc
{
    /// <summary>
    /// PowerShell commandlet to get a local application publishing item
    /// </summary>
    [SignalRCommand("Get", "PubLocalApp", typeof(GetPubLocalAppProc), typeof(GetPubLocalAppProcModel), Core.Interfaces.APIVersion.v5)]
    public sealed class GetPubLocalAppProc : BasePubItemGetUpdateProc<PubItemGetProcModel>
    {
        public GetPubLocalAppProc(Context context)
            : base(context, false)
        {
        }


        /// <summary>
        /// Narrows the shared publishing-item get model to local applications on every run, so
        /// other item kinds are not returned.
        /// </summary>
        protected override void PreProcess()
        {
            //Assign the type to the input model
            InputModel.PubType = RASPubObject.LocalApp;
        }
    }

    /// <summary>
    /// Input Model of PowerShell commandlet to get a local application publishing item
    /// </summary>
    public class GetPubLocalAppProcModel : PubItemGetProcModel
    {

    }

}

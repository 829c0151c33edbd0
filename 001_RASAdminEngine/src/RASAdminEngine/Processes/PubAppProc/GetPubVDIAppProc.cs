using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Process to get  VDIApps
    /// </summary>
    [SignalRCommand("Get", "PubVDIApp", typeof(GetPubVDIAppProc), typeof(PubItemGetProcModel),
        APIVersion.v5)]
    public sealed class GetPubVDIAppProc : BasePubItemGetUpdateProc<PubItemGetProcModel>
    {
        #region Constructor / Destructor

        /// <summary> 
        /// Constructor of the process class
        /// </summary> 
        /// <param name="context">
        /// The context of the process.
        /// </param>
        public GetPubVDIAppProc(Context context) : base(context, false) { }

        #endregion

        /// <summary>
        /// This overwrites any PubType sent by the caller, so this command only ever queries VDI
        /// applications.
        /// </summary>
        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.VDIApp;

        }
    }
}

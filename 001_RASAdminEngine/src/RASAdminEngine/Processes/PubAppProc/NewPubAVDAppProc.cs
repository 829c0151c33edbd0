using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// Base model for publishing application classes
    /// </summary>
    public class NewPubAVDAppProcModel : BaseNewPubAppProcModel
    {
        [Parameter(Mandatory = true)]
        public uint AVDHostPoolID { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;

            // The host pool ID is set only after the base update succeeds; a false from the base
            // leaves the item without it.
            if (!base.UpdateObject(model)) return false;

            var iPubObj = (PubAVDApp)model;
            iPubObj.AVDHostPoolID = AVDHostPoolID;

            return true;
        }
    }
    /// <summary>
    /// New-PubAVDApp process class
    /// </summary>
    [SignalRCommand("New", "PubAVDApp", typeof(NewPubAVDAppProc), typeof(NewPubAVDAppProcModel),
        APIVersion.v5)]
    public sealed class NewPubAVDAppProc : BasePubItemNewProc<NewPubAVDAppProcModel>
    {
        #region Constructor / Destructor

        /// <summary> 
        /// Constructor of the process class
        /// </summary> 
        /// <param name="context">
        /// The context of the process.
        /// </param>
        public NewPubAVDAppProc(Context context) : base(context)
        {
            // Fixes the published type this process creates. The input model has no type parameter
            // to override it.
            PubObjectType = RASPubObject.AVDApp;
        }



        #endregion
    }
}

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.PubAppProc
{
    /// <summary>
    /// ProcModel for Add-PubRDSAppServerAttr
    /// </summary>
    public class AddPubRDSAppServerAttrProcModel : BaseSetPubItemProcModel
    {
        /// <summary>
        /// Gets or sets the ID of the RDS Server.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASAdminEngine.Core.Attributes.ValidateRange(0, uint.MaxValue)]
        public uint ServerID { get; set; }

        /// <summary>
        /// Gets or sets the path of the application to run.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(0, 255)]
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets the path in which to start application.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(0, 255)]
        public string StartIn { get; set; }

        /// <summary>
        /// Gets or sets the application parameters. Repressented by a string with both white space and double-quote
        /// characters escaped.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASAdminEngine.Core.Attributes.ValidateLength(0, 255)]
        public string Parameters { get; set; }

        /// <summary>
        /// Adds one per-server attribute entry for ServerID. A null or empty Target, StartIn or
        /// Parameters is not assigned, so that field keeps the PubAppAttr default. Returns false
        /// only for a null item.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;

            var pubApp = (PubRDSApp)model;
            var attr = new PubAppAttr { ServerId = ServerID };
            if (!string.IsNullOrEmpty(Target)) attr.Target = Target;
            if (!string.IsNullOrEmpty(StartIn)) attr.StartIn = StartIn;
            if (!string.IsNullOrEmpty(Parameters)) attr.Parameters = Parameters;

            pubApp.AddServerAttributes(attr);

            return true;
        }

        public override bool ValidateInputModel()
        {
            // At least one of Target, StartIn or Parameters must be non-empty. A request that
            // gives only a server ID is rejected before the base validation runs.
            if (string.IsNullOrEmpty(Target) && string.IsNullOrEmpty(StartIn) && string.IsNullOrEmpty(Parameters))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_PARAMETERS);

            return base.ValidateInputModel();
        }
    }


    /// <summary>
    /// Add-PubRDSAppServerAttr process class
    /// </summary>
    [SignalRCommand("Add", "PubRDSAppServerAttr", typeof(AddPubRDSAppServerAttrProc), typeof(AddPubRDSAppServerAttrProcModel),
        APIVersion.v5)]
    public class AddPubRDSAppServerAttrProc : BaseSetPubItemProc<AddPubRDSAppServerAttrProcModel>
    {
        /// <summary>
        /// Constructor of the process class
        /// </summary> 
        /// <param name="context">
        /// The context of the process.
        /// </param>
        public AddPubRDSAppServerAttrProc(Context context) : base(context) { }
    }
}

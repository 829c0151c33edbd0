/*
 * Creation commands for published RDS and VDI applications, each registered as a SignalR command
 * for API v5. Both processes leave the shared work to the generic BasePubItemNewProc and only set
 * PubObjectType. The VDI input model carries host pool and template parameters. Its
 * ValidateInputModel requires a host pool when ConnectTo is AnyGuest. Its UpdateObject lets the
 * base model fill the common fields first, then copies the VDI-specific settings onto the
 * PubVDIApp.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("New", "PubRDSApp", typeof(NewPubRDSAppProc), typeof(NewPubRDSAppProcModel), APIVersion.v5)]
    public sealed class NewPubRDSAppProc : BasePubItemNewProc<NewPubRDSAppProcModel>
    {
        public NewPubRDSAppProc(Context context) : base(context)
        {
        }

        /// <summary>
        /// The RDS variant sets the object type in the PreProcess hook.
        /// </summary>
        protected override void PreProcess()
        {
            PubObjectType = RASPubObject.RDSApp;
        }
    }

    [SignalRCommand("New", "PubVDIApp", typeof(NewPubVDIAppProc), typeof(NewPubVDIAppProcModel), APIVersion.v5)]
    public sealed class NewPubVDIAppProc : BasePubItemNewProc<NewPubVDIAppProcModel>
    {
        public NewPubVDIAppProc(Context context) : base(context)
        {
            // The VDI variant sets the object type in its constructor instead of in PreProcess.
            PubObjectType = RASPubObject.VDIApp;
        }
    }

    public class NewPubVDIAppProcModel : BaseNewPubAppProcModel
    {
        [Parameter(Mandatory = false)]
        public uint? VDIHostPoolId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public VDIHostPool VDIHostPool { get; set; }

        [Parameter(Mandatory = false)]
        public uint? VDITemplateId { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Template VDITemplate { get; set; }

        /// <summary>
        /// Defaults to true when the caller omits it. API v4 callers can also pass it under the
        /// alias "Persistent".
        /// </summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("Persistent", APIVersion.v4)]
        public bool EnableStaticAssignmentToHost { get; set; } = true;

        /// <summary>
        /// Defaults to AnyGuest, which is also the only value UpdateObject accepts.
        /// </summary>
        [Parameter(Mandatory = false)]
        public VDIMatchingMode ConnectTo { get; set; } = VDIMatchingMode.AnyGuest;

        /// <summary>
        /// Returns false for a null model or when the base update fails. Otherwise the model is
        /// cast to PubVDIApp, so it must be a VDI application.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
            {
                return false;
            }
            if (base.UpdateObject(model))
            {
                var ph = new ListsProcessHelper(ParentProcess.GetSession());
                PubVDIApp typeObj = (PubVDIApp)model;
                typeObj.EnableStaticAssignmentToHost = EnableStaticAssignmentToHost;
                typeObj.ConnectTo = ConnectTo;
                switch (typeObj.ConnectTo)
                {
                    case VDIMatchingMode.AnyGuest:
                        // A supplied host pool object overrides the id. For example, VDIHostPoolId
                        // 3 with VDIHostPool.Id 7 stores 7.
                        if (VDIHostPool != null)
                            VDIHostPoolId = VDIHostPool.Id;
                        // If neither a pool id nor a pool object was given, 0 is stored here.
                        // ValidateInputModel rejects that combination for AnyGuest.
                        typeObj.VDIHostPoolId = VDIHostPoolId.GetValueOrDefault();
                        break;
                    // By the time this throws, the base fields, EnableStaticAssignmentToHost and
                    // ConnectTo have already been written to the model.
                    default: throw new RASOperationException(ErrorCode.AdminRuntime_InvalidServerObjType, ResourceName.IDS_INVALID_VDI_CONNECTTO_OPTION_SELECTED);
                }
                return true;
            }
            return false;
        }
        public override bool ValidateInputModel()
        {
            // Either the id or the object is enough. Only AnyGuest needs a pool here.
            if (ConnectTo == VDIMatchingMode.AnyGuest && !VDIHostPoolId.HasValue && VDIHostPool == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_VDI_HOST_POOL_ID_OR_OBJECT);
            }
            return base.ValidateInputModel();
        }
    }
}

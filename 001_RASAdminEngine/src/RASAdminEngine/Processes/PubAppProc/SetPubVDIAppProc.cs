/*
 * Updates a published VDI application. ValidateInputModel checks the template type and requires a
 * host pool when AnyGuest is requested. UpdateObject first runs the shared published-item update.
 * It then applies the static-assignment flag and connection mode and resolves the host pool. The
 * process marks the published type as VDI app before the base process runs, and its SubProcess
 * applies the model and then saves the item.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Processes.PublishingProc;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    public class SetPubVDIAppProcModel : BaseSetPubAppProcModel
    {
        /// <summary>
        /// Nullable so that leaving it out keeps the stored setting; also accepted under the older
        /// name "Persistent".
        /// </summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("Persistent", APIVersion.v4)]
        public bool? EnableStaticAssignmentToHost { get; set; }

        [Parameter(Mandatory = false)]
        public VDIMatchingMode? ConnectTo { get; set; }

        [Parameter(Mandatory = false)]
        public uint? VDIHostPoolId { get; set; }

        /// <summary>
        /// A pool object supplies its Id, which takes precedence over VDIHostPoolId.
        /// </summary>
        [Parameter(Mandatory = false)]
        public VDIHostPool VDIHostPool { get; set; }

        [Parameter(Mandatory = false)]
        public Template VDITemplate { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Returns false when the model is null or the base update fails, and in that case no VDI
        /// fields are changed.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
                return false;

            if (base.UpdateObject(model) == false)
                return false;

            var pubVDIApp = (PubVDIApp)model;

            if (EnableStaticAssignmentToHost != null) pubVDIApp.EnableStaticAssignmentToHost = EnableStaticAssignmentToHost.GetValueOrDefault();
            if (ConnectTo != null) pubVDIApp.ConnectTo = ConnectTo.GetValueOrDefault();

            // The switch uses the stored mode after any change, so AnyGuest is required whether it
            // was sent now or set before.
            switch (pubVDIApp.ConnectTo)
            {
                case VDIMatchingMode.AnyGuest:
                    if (VDIHostPool != null) VDIHostPoolId = VDIHostPool.Id;
                    // Example: with a VDIHostPool of Id 7 and VDIHostPoolId 3, the app gets 7.
                    if (VDIHostPoolId != null) pubVDIApp.VDIHostPoolId = VDIHostPoolId.GetValueOrDefault();

                    // If neither input was given and the stored pool Id is 0, there is no pool to
                    // connect to, so the update is refused.
                    if (pubVDIApp.VDIHostPoolId == 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_VDIHOSTPOOL_OR_VDIHOSTPOOLID_MUST_BE_SPECIFIED);
                    break;

                default:
                    // Any other stored mode makes the update fail.
                    throw new RASOperationException(ErrorCode.AdminRuntime_InvalidServerObjType, ResourceName.IDS_INVALID_VDI_CONNECTTO_OPTION_SELECTED);
            }

            return true;
        }

        /// <summary>
        /// Runs before UpdateObject and checks only the inputs, not the stored item.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (VDITemplate != null)
            {
                if(VDITemplate.ObjType != TemplateObjType.VDITemplate)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_TEMPLATE_OBJTYPE, TemplateObjType.VDITemplate);
            }

            // Catches an AnyGuest request that has no pool at all; when ConnectTo is left out, the
            // same gap is caught later by the zero-Id check in UpdateObject.
            if(ConnectTo == VDIMatchingMode.AnyGuest && VDIHostPoolId == null && VDIHostPool == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound,ResourceName.IDS_MISSING_VDI_HOST_POOL_ID_OR_OBJECT);
            }

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Set", "PubVDIApp", typeof(SetPubVDIAppProc), typeof(SetPubVDIAppProcModel), APIVersion.v5)]
    public sealed class SetPubVDIAppProc : BasePubItemUpdateProc<SetPubVDIAppProcModel>
    {
        public SetPubVDIAppProc(Context context) : base(context, true) { }

        /// <summary>
        /// Sets the type before the base process runs, so the item is handled as a VDI application.
        /// </summary>
        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.VDIApp;
        }

        /// <summary>
        /// The model is changed before SetPubObj saves it, so the saved object holds the new
        /// values; APLock comes from the base process.
        /// </summary>
        protected override void SubProcess(PubItem model, bool APLock)
        {
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }
}

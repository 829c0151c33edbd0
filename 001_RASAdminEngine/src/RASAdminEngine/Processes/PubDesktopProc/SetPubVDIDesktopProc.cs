/*
 * Handles the Set-PubVDIDesktop command, which updates a published VDI desktop. ValidateInputModel
 * checks the parameters first, PreProcess limits the lookup to VDI desktops, and SubProcess
 * applies UpdateObject and saves the item. UpdateObject applies the shared desktop settings, then
 * static assignment and the connect mode, and requires AnyGuest with a non-zero host pool id.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Processes.PublishingProc;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubDesktopProc
{
    public class SetPubVDIDesktopProcModel : BaseSetPubDesktopProcModel
    {
        /// <summary>
        /// Also accepted under the name Persistent for APIVersion.v4.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("Persistent", APIVersion.v4)]
        public bool? EnableStaticAssignmentToHost { get; set; }

        [Parameter(Mandatory = false)]
        public VDIMatchingMode? ConnectTo { get; set; }

        [Parameter(Mandatory = false)] public uint? VDIHostPoolId { get; set; }

        [Parameter(Mandatory = false)]
        // WARNING: Optimization for performance, ONLY to be used for API calls!
        // HIDE from Powershell Commands!!!! Must be called from same version!
        [RASOptions(HiddenInREST = true)]
        public VDIHostPool VDIHostPool { get; set; }

        [Parameter(Mandatory = false)]
        // WARNING: Optimization for performance, ONLY to be used for API calls!
        // HIDE from Powershell Commands!!!! Must be called from same version!
        [RASOptions(HiddenInREST = true)]
        public Template VDITemplate { get; set; }

        /// <summary>
        /// Tells the parameter binding to use "Id" as the default parameter set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }


        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;
            // Stops early when the base desktop update reports failure; nothing VDI-specific is
            // applied then.
            if (!base.UpdateObject(model)) return false;
            var vdiDesktop = (PubVDIDesktop)model;
            if (EnableStaticAssignmentToHost != null)
                vdiDesktop.EnableStaticAssignmentToHost = (bool)EnableStaticAssignmentToHost;
            if (ConnectTo != null)
                vdiDesktop.ConnectTo = (VDIMatchingMode)ConnectTo;
            // The switch tests the desktop's resulting mode, not the input, so a stored
            // non-AnyGuest mode also fails when ConnectTo is omitted.
            switch (vdiDesktop.ConnectTo)
            {
                case VDIMatchingMode.AnyGuest:
                    // A supplied VDIHostPool object wins: its Id overwrites any VDIHostPoolId
                    // given alongside it.
                    if (VDIHostPool != null)
                        VDIHostPoolId = VDIHostPool.Id;

                    if (VDIHostPoolId != null)
                        vdiDesktop.VDIHostPoolId = (uint)VDIHostPoolId;
                    // An id of zero counts as unset. Example: a desktop stored with pool 0,
                    // updated without a pool id or object, throws here.
                    if (vdiDesktop.VDIHostPoolId == 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_VDIHOSTPOOL_OR_VDIHOSTPOOLID_MUST_BE_SPECIFIED);

                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminRuntime_InvalidServerObjType, ResourceName.IDS_INVALID_VDI_CONNECTTO_OPTION_SELECTED);
            }
            return true;
        }

        public override bool ValidateInputModel()
        {
            // Catches AnyGuest sent with neither a pool id nor a pool object before any lookup,
            // and reports it as object-not-found.
            if (ConnectTo == VDIMatchingMode.AnyGuest && VDIHostPoolId == null && VDIHostPool == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_MISSING_VDI_HOST_POOL_ID_OR_OBJECT);

            return base.ValidateInputModel();
        }
    }


    /// <summary>
    /// Updates the properties of an existing Broker VDI desktop.
    /// </summary>
    [SignalRCommand("Set", "PubVDIDesktop", typeof(SetPubVDIDesktopProc), typeof(SetPubVDIDesktopProcModel),
        APIVersion.v5)]
    public sealed class SetPubVDIDesktopProc : BasePubItemUpdateProc<SetPubVDIDesktopProcModel>
    {
        public SetPubVDIDesktopProc(Context context) : base(context, true) { }

        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.VDIDesktop;

        }

        protected override void SubProcess(PubItem model, bool APLock)
        {
            // Applies the changes to the fetched item first so that SetPubObj saves the updated
            // desktop under APLock.
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);

        }
    }
}

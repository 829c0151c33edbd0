/*
 * Defines the Set command for one preferred route inside a publishing item, and its input model.
 * The model picks the route by PreferredRouteId from the item's PreferredRoutes list and
 * overwrites only the fields the caller supplied. ValidateInputModel rejects a ReferenceType
 * passed without a ReferenceId before the shared checks run, and UpdateObject runs the base update
 * before touching the route.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubPreferredRouteProc
{
    /// <summary>
    /// PowerShell commandlet to set a preferred route publishing item
    /// </summary>
    [SignalRCommand("Set", "PubItemPreferredRoute", typeof(SetPubItemPreferredRouteProc), typeof(SetPubItemPreferredRouteProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetPubItemPreferredRouteProc : BaseSetPubItemPreferredRouteProc
    {
        public const string ParameterSet_Id = "Id";
        public SetPubItemPreferredRouteProc(Context context)
                : base(context)
        {
        }
    }

    public class SetPubItemPreferredRouteProcModel : BaseSetPubItemPreferredRouteProcModel
    {

        /// <summary>
        /// Preferred Route ID
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public uint PreferredRouteId { get; set; }

        /// <summary>
        /// Preferred Route Name
        /// </summary>
        [Parameter()]
        [ValidateLength]
        public string Name { get; set; }

        /// <summary>
        /// Preferred Route Description
        /// </summary>
        [Parameter()]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Preferred Route Status
        /// </summary>
        [Parameter()]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Preferred Route Reference Type
        /// </summary>
        [Parameter()]
        public RoutingType? ReferenceType { get; set; }

        /// <summary>
        /// Preferred Route Reference
        /// </summary>
        [Parameter()]
        [ValidateRange]
        public uint? ReferenceId { get; set; }

        /// <summary>
        /// Preferred Route Priority
        /// </summary>
        [Parameter()]
        public MoveDirection? Priority { get; set; }

        /// <summary>
        /// The base update runs first, so its changes are already on the model if the route lookup
        /// below throws.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null) return false;
            if (!base.UpdateObject(model)) return false;

            // The route is matched by Id against the item's own list, and the first match wins. If
            // nothing matches, the method throws ObjectNotFound instead of returning false, so a
            // wrong id stops the whole command.
            var preferredRoute = model.PreferredRoutes.Find(tmpPreferredRoute => tmpPreferredRoute.Id == PreferredRouteId);
            if (preferredRoute == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound,
                    ResourceName.IDS_ENTRY_NOT_IN_LIST);
            // An empty Name is ignored and keeps the current name, while Description is applied
            // whenever it is non-null, so passing "" clears the description.
            if (!string.IsNullOrEmpty(Name)) preferredRoute.Name = Name;
            if (Description != null) preferredRoute.Description = Description;
            // GetValueOrDefault with the current value as fallback keeps the stored setting when
            // the parameter was omitted. For example, Enabled = null leaves a disabled route
            // disabled.
            preferredRoute.Enabled = Enabled.GetValueOrDefault(preferredRoute.Enabled);
            preferredRoute.ReferenceType = ReferenceType.GetValueOrDefault(preferredRoute.ReferenceType);
            // ReferenceId is written only when supplied. ValidateInputModel guarantees it is
            // present whenever ReferenceType changes.
            if (ReferenceId.HasValue) preferredRoute.ReferenceId = ReferenceId.GetValueOrDefault();
            // The move runs last and gets the whole PreferredRoutes list along with the direction,
            // so it sees the route with its other fields already updated.
            if (Priority.HasValue) preferredRoute.ChangePriority(model.PreferredRoutes, Priority.GetValueOrDefault());
            return true;
        }

        /// <summary>
        /// Validate the input model before processing
        /// </summary>
        public override bool ValidateInputModel()
        {
            // Only the pairing of ReferenceType without ReferenceId is rejected, with
            // InvalidArgument. A ReferenceId on its own is allowed and keeps the existing type.
            if (ReferenceType.HasValue && !ReferenceId.HasValue)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_REFERENCEID_MUST_BE_PASSED);
            return base.ValidateInputModel();
        }
    }
}

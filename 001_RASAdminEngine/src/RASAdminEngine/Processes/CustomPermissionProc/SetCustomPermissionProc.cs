/*
 * Sets one custom permission entry for an administrator. The input model first validates the
 * combination of object type, site and object id. UpdateObject then writes a single entry into the
 * matching list of a CustomPermissions object: an object permission when ObjId is given, otherwise
 * a global permission keyed by the object type. The process loads the administrator, warns when
 * that account is not a custom admin, and passes the model to PermProcessHelper.UpdatePermObj for
 * that admin id.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.ConnectionBrokerProc;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.CustomPermissionProc
{
    public class SetCustomPermissionProcModel : BaseInputModel<CustomPermissions>
    {
        [Parameter(Mandatory = true, Position = 0)]
        [ValidateRange(100, uint.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint AdminId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Null selects a global (administration) permission. Any value makes the entry
        /// object-specific.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ObjId { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateRange]
        public PermissionObjectType ObjectType { get; set; }

        /// <summary>
        /// Only the unsigned 32-bit range is checked here. Whether the flags suit the object type
        /// is checked by ValidatePerm.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateRange(0, uint.MaxValue)]
        public PermissionFlags Permissions { get; set; }

        public override string DefaultParameterSetName()
        {
            return ModelParamSetConstants.GLOBAL_PARAM_SET;
        }

        public override bool UpdateObject(CustomPermissions model)
        {
            if (model == null) return false;

            //object specific
            if (ObjId != null)
            {
                // Built with Id 0. It is only added to a list when no existing entry has the same
                // admin, site and target; otherwise only its Permissions are copied onto the
                // existing entry.
                var newPublPerm = new ObjectPermission
                {
                    Id = 0,
                    AdminId = AdminId,
                    SiteId = SiteId,
                    Permissions = Permissions,
                    LinkTarget = (uint)ObjId
                };

                // Only these five object types have object lists. Any other type throws an
                // invalid-type error.
                switch (ObjectType)
                {
                    case PermissionObjectType.Publishing:
                        UpdateList(model.PublObjAccounts, newPublPerm); break;
                    case PermissionObjectType.RDSHostPools:
                        UpdateList(model.RDSHostPoolAccounts, newPublPerm); break;
                    case PermissionObjectType.RemotePCs:
                        UpdateList(model.RemotePCsAccounts, newPublPerm); break;
                    case PermissionObjectType.Themes:
                        UpdateList(model.ThemesAccounts, newPublPerm); break;
                    case PermissionObjectType.WinDevices:
                        UpdateList(model.WinDeviceGroupAccounts, newPublPerm); break;
                    default:
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_PERMISSION_TYPE_PASSED);
                }
            }
            //administration
            else {
                // For global entries the object type itself, cast to uint, is the link target. A
                // second call with the same type, admin and site therefore replaces the
                // permissions instead of adding an entry.
                var newGlobalPerm = new GlobalPermission
                {
                    Id = 0,
                    AdminId = AdminId,
                    SiteId = this.SiteId,
                    Permissions = this.Permissions,
                    LinkTarget = (uint)ObjectType
                };

                UpdateList(model.GlobalPermissions, newGlobalPerm);
            }

            return true;
        }

        /// <summary>
        /// Searches the list in order for an entry with the same AdminId, SiteId and LinkTarget. On
        /// the first match only Permissions is overwritten and the method returns; otherwise
        /// newPerm is appended. Example: with an entry (admin 100, site 1, target 5) in the list, a
        /// new (100, 1, 5) replaces its flags, while (100, 2, 5) is appended as a second entry.
        /// </summary>
        internal void UpdateList<T>(List<T> permList, T newPerm) where T : GlobalPermission
        {
            foreach (var perm in permList)
            {
                //if the perm already exists and matches the type, replace it
                //otherwise it will still be added at the end of the function
                if (perm.AdminId.Equals(newPerm.AdminId) && perm.SiteId.Equals(newPerm.SiteId) && perm.LinkTarget.Equals(newPerm.LinkTarget))
                {
                    perm.Permissions = newPerm.Permissions;
                    return;
                }
            }
            permList.Add(newPerm);
        }


        /// <summary>
        /// Monitoring, Reporting, License and CostInsights accept neither SiteId nor ObjId. Every
        /// other type needs a SiteId for a global entry, and Publishing also needs one for an
        /// object entry. ValidatePerm then checks the flags against the type. If it returns false,
        /// the method returns false without running the base validation.
        /// </summary>
        public override bool ValidateInputModel()
        {
            //check that siteid is passed in for types that don't accept it
            if(ObjectType.Equals(PermissionObjectType.Monitoring) ||
               ObjectType.Equals(PermissionObjectType.Reporting) ||
               ObjectType.Equals(PermissionObjectType.License) ||
               ObjectType.Equals(PermissionObjectType.CostInsights))
            {
                if (SiteId != 0) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SITEID_NOT_REQUIRED_WHEN_SETTING_MONITORING_REPORTING_LICENSING_AND_COSTINSIGHTS);
                // ObjId is nullable, so a null ObjId compares as false here and passes; only a
                // value above 0 throws.
                if(ObjId > 0)   throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SITEID_NOT_REQUIRED_WHEN_SETTING_MONITORING_REPORTING_LICENSING_AND_COSTINSIGHTS);
            }
            else {
                //siteids mandatory for admin and object
                if (ObjId == null && SiteId == 0) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_SITEID_IS_REQUIRED);
                if (ObjId != null && ObjectType.Equals(PermissionObjectType.Publishing) && SiteId == 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_SITEID_IS_REQUIRED_TO_SET_PERMISSIONS_FOR_PUBLISHING);
            }



            //validate perm match the type
            var permProcHelper = new PermProcessHelper(GetParentProcess().GetSession());
            if (!permProcHelper.ValidatePerm(ObjectType, Permissions, (ObjId != null))) return false;

            //all good
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand(Constants.SET, Constants.CUSTOM_PERMISSION, typeof(SetCustomPermissionProc),
        typeof(SetCustomPermissionProcModel), APIVersion.v5)]
    public class SetCustomPermissionProc : BaseProcess<SetCustomPermissionProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;
        private readonly PermProcessHelper PermProcessHelper;

        public SetCustomPermissionProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
            PermProcessHelper = new PermProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var admin = new AdminAccount();
            AdminProcessHelper.GetAdminObjByID(admin, InputModel.AdminId, false, false);
            // A non-custom administrator only produces a warning, and the update still goes ahead.
            if (admin.Permissions != PermissionType.CustomAdmin)
            {
                var msg = $"The modified administrator is a {admin.Permissions.ToString()}.";
                CurrentSession.Log(msg, LogLevel.Warning);
            }

            PermProcessHelper.UpdatePermObj(InputModel, typeof(CustomPermissions), InputModel.AdminId);
            return null;
        }
    }
}

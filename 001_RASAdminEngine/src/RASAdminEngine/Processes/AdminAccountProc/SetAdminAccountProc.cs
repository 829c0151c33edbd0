/*
 * Handles a Set AdminAccount command. The target account is selected by name, by id, or by a piped
 * AdminAccount. BeginProcess routes by parameter set to the helper's name or id update, passing
 * the model itself, and UpdateObject copies only the fields the caller supplied onto the loaded
 * account. After the update, the process logs a warning when a user-group account is enabled, then
 * returns null.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AdminAccountProc
{
    public class SetAdminAccountProcModel : BaseInputModel<AdminAccount>
    {
        [Parameter(Position = 0, ParameterSetName = "Name")]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(100, UInt32.MaxValue)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// A piped account contributes only its Id, which BeginProcess uses in place of the Id
        /// parameter.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public AdminAccount InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateEmail(1, Min = 0)]
        public string Email { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 50)]
        public string Mobile{ get; set; }

        /// <summary>
        /// The nullable types let UpdateObject tell an omitted value from false, so an omitted
        /// Enabled leaves the stored flag unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public AdminNotify? Notify { get; set; }

        [Parameter(Mandatory = false)]
        public PermissionType? Permissions { get; set; }

        public UInt32[] AllowInSiteIds { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        /// <summary>
        /// Returns false only for a null model. Otherwise it mutates the model in place and returns
        /// true, keeping every field whose input was left null.
        /// </summary>
        public override bool UpdateObject(AdminAccount model)
        {
            if (model == null)
                return false;

            if (Enabled.HasValue)
                model.Enabled = Enabled.GetValueOrDefault();
            if(Notify.HasValue)
                model.Notify = Notify.GetValueOrDefault();
            // Group accounts cannot take an email or mobile. Passing either one, even as an empty
            // string, throws, while null leaves the account untouched.
            if (model.Type != AdminType.Group)
            {
                if (Email != null)
                    model.Email = Email;
                if (Mobile != null)
                    model.Mobile = Mobile;
            }
            else if (Mobile != null || Email != null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_GROUPEMAIL_AND_MOBILE_CANNOT_BE_UPDATED);

            // UserGroup accounts keep their permissions. For other accounts, a supplied
            // Permissions value is written first, so the root check below sees it.
            if (model.Type != AdminType.UserGroup)
            {
                if (Permissions.HasValue)
                {
                    model.Permissions = Permissions.Value;
                }
                // This check follows the assignment, so an account that is already RootAdmin gets
                // every allow flag and all-sites forced true on any update, such as a Set that
                // only changes Mobile.
                if (model.Permissions == PermissionType.RootAdmin)
                {
                    model.m_AllowSiteChanges = model.m_AllowPublishingChanges = model.m_AllowConnectionChanges =
                    model.m_AllowViewingReportingInfo = model.m_AllowViewingSiteInfo = model.m_AllowViewingPolicyInfo
                        = model.m_AllowSessionManagement = model.m_AllowDeviceManagementChanges = model.m_AllowPolicyChanges
                        = model.m_AllowAllSites = true;
                }
            }

            return true;
        }
    }

    [SignalRCommand("Set", "AdminAccount", typeof(SetAdminAccountProc), typeof(SetAdminAccountProcModel), APIVersion.v5)]
    public class SetAdminAccountProc : BaseProcess<SetAdminAccountProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;

        public SetAdminAccountProc(Context context) : base(context) { AdminProcessHelper = new AdminProcessHelper(CurrentSession); }

        protected override object BeginProcess()
        {
            AdminAccount admin = new AdminAccount();
            uint adminId;
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // The helper's return value is not kept here, unlike in the id path, so the
                    // warning check below reads admin as passed in.
                    AdminProcessHelper.UpdateAdminObjByName(InputModel, admin, InputModel.Name);
                    break;

                case "Id":
                case "InputObject":
                    // Both sets share the by-id update. In the Id set, InputObject is null, so Id
                    // is used. When an account is piped, its own Id wins.
                    adminId = InputModel.InputObject != null ? InputModel.InputObject.Id : InputModel.Id;
                    admin = (AdminAccount)AdminProcessHelper.UpdateAdminObjByID(InputModel, admin, adminId);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // The ?? false treats an omitted Enabled like false, so only an explicit enable on a
            // UserGroup account logs the warning.
            if((admin.Type == AdminType.UserGroup) && (InputModel.Enabled ?? false))
            {
                CurrentSession.Log("Although this Admin has been enabled, this setting is dependent on its parent group.", LogLevel.Warning);
            }

            // A successful update returns null rather than the updated account.
            return null;
        }
    }
}

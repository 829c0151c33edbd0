/*
 * Serves a New command that creates an admin account from either a Name or a SID, chosen by
 * parameter set. NewAdminAccountProc passes the model, the name and the SID to
 * AdminProcessHelper.AddAdminObj. The model's UpdateObject is how the model's values are copied
 * onto the AdminAccount it is given. UpdateObject applies enabled state, notification, contact
 * details and permissions. It rejects contact details for group accounts and grants every allow
 * flag to root admins.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AdminAccountProc
{
    public class NewAdminAccountProcModel : BaseInputModel<AdminAccount>
    {
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Name")]
        [ValidateLength]
        public string Name { get; set; }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "SID")]
        [ValidateLength]
        public string SID { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateEmail(1)]
        public string Email { get; set; }

        /// <summary>
        /// Mobile is limited to 1 to 50 characters whenever it is supplied.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 50)]
        public string Mobile{ get; set; }

        /// <summary>
        /// Enabled and Notify have defaults, so UpdateObject always writes them, even when the
        /// caller left them out.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool Enabled { get; set; } = true;

        [Parameter(Mandatory = false)]
        public AdminNotify Notify { get; set; } = AdminNotify.Email;

        [Parameter(Mandatory = false)]
        public PermissionType? Permissions { get; set; }

        /// <summary>
        /// UpdateObject returns false only for a null account. Otherwise it changes the account in
        /// place and returns true, or throws for a group given contact details.
        /// </summary>
        public override bool UpdateObject(AdminAccount model)
        {
            if (model == null)
                return false;

            model.Enabled = Enabled;
            model.Notify = Notify;
            // Email and Mobile are copied only for non-group accounts, and only when non-empty. An
            // empty value leaves the existing value as it is.
            if (model.Type != AdminType.Group)
            {
                if (!String.IsNullOrEmpty(Email))
                    model.Email = Email;
                if (!String.IsNullOrEmpty(Mobile))
                    model.Mobile = Mobile;
            }
            else if (!String.IsNullOrEmpty(Mobile) || !String.IsNullOrEmpty(Email))
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_GROUP_EMAIL_AND_MOBILE_CANNOT_BE_ADDED);

            // When Permissions is null, the account keeps its current permissions. For example,
            // null with existing Custom stays Custom.
            model.Permissions = Permissions.GetValueOrDefault(model.Permissions);
            // A root admin gets every allow flag, including m_AllowAllSites, set to true in one
            // chained assignment, whatever the flags were before.
            if (model.Permissions == PermissionType.RootAdmin)
            {
                model.m_AllowSiteChanges = model.m_AllowPublishingChanges = model.m_AllowConnectionChanges =
                model.m_AllowViewingReportingInfo = model.m_AllowViewingSiteInfo = model.m_AllowViewingPolicyInfo
                    = model.m_AllowSessionManagement = model.m_AllowDeviceManagementChanges = model.m_AllowPolicyChanges
                    = model.m_AllowAllSites = true;
            }
            return true;
        }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    [SignalRCommand("New", "AdminAccount", typeof(NewAdminAccountProc), typeof(NewAdminAccountProcModel), APIVersion.v5)]
    public class NewAdminAccountProc : BaseProcess<NewAdminAccountProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;

        public NewAdminAccountProc(Context context) : base(context) { AdminProcessHelper = new AdminProcessHelper(CurrentSession); }

        protected override object BeginProcess()
        {
            // Both Name and SID are passed, and only the one from the active parameter set will be
            // set. AddAdminObj decides which one to use.
            return AdminProcessHelper.AddAdminObj(InputModel, InputModel.Name, InputModel.SID);
        }
    }
}

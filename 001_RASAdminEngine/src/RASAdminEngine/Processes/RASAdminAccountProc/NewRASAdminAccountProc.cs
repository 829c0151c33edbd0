/*
 * Creates a new administrator account from command parameters. The input model carries the
 * defaults: enabled, email notification, full permissions, and every hidden per-area permission
 * flag set to true. BeginProcess passes the model, RASObjects.Admin and the name to
 * AdminProcessHelper.AddAdminObj. UpdateObject writes the model's values onto a RASAdminAccount
 * whose Type is already set. Group accounts must not receive contact details. A RootAdmin
 * permission level overrides every individual permission switch.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASAdminAccountProc
{
    public class NewRASAdminAccountProcModel : BaseInputModel<RASAdminAccount>
    {
        [Parameter(Position = 0, Mandatory = true)]
        [ValidateLength(1,255)]
        public string Name
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Email
        {
            get;
            set;
        }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 50)]
        public string Mobile
        {
            get;
            set;
        }

        /// <summary>
        /// A plain bool defaulting to true, so omitting the parameter creates an enabled account.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool Enabled
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false)]
        [Alias("AdminNotification")]
        public AdminNotify Notify
        {
            get;
            set;
        } = AdminNotify.Email;

        /// <summary>
        /// Consulted only when Permissions is not supplied, and then becomes PermissionType value 1
        /// for true or 0 for false. Its default of true yields 1 when the caller sets neither
        /// parameter.
        /// </summary>
        [Obsolete("Use '-Permissions' instead.")]
        [Parameter(Mandatory = false)]
        public bool FullPermissions
        {
            get;
            set;
        } = true;

        /// <summary>
        /// This flag and the other hidden Allow flags below default to true and are copied to the
        /// account only when the resulting permission level is not RootAdmin.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowSiteChanges
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowPublishingChanges
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowConnectionChanges
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowViewReporting")]
        public bool AllowViewingReportingInfo
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowViewSiteInfo")]
        public bool AllowViewingSiteInfo
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowViewPolicyInfo")]
        public bool AllowViewingPolicyInfo
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowSessionManagement
        {
            get;
            set;
        } = true;

        /// <summary>
        /// Nullable so that absence can be detected; when supplied it takes precedence over
        /// FullPermissions.
        /// </summary>
        [Parameter(Mandatory = false)]
        public PermissionType? Permissions
        {
            get;
            set;
        }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowClientManagementChanges
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowPolicyChanges
        {
            get;
            set;
        } = true;

        [Parameter(Mandatory = false, DontShow = true)]
        public bool AllowAllSites
        {
            get;
            set;
        } = true;

        /// <summary>
        /// Used only when AllowAllSites is false. Each site's Id is copied into the account's site
        /// list.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowInSite")]
        public Site[] AllowInSites
        {
            get;
            set;
        }

        /// <summary>
        /// Returning AllParameterSets means the model has no separate sets, so every parameter can
        /// be combined in one call.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Throws RASOperationException for invalid combinations instead of returning false, and
        /// returns true otherwise.
        /// </summary>
        public override bool UpdateObject(RASAdminAccount model)
        {
            model.Enabled = Enabled;
            model.Notify = Notify;

            switch (model.Type)
            {
                // Group accounts reject any non-empty Email or Mobile; the exception is raised
                // before any permission is applied.
                case AdminType.Group:
                    if (!String.IsNullOrEmpty(Mobile) ||
                        !String.IsNullOrEmpty(Email)) 
                        throw new RASOperationException("Group Email and Mobile cannot be added!", RASErrorCategory.InvalidOperation);

                    break;
                default:
                    // Empty or null strings leave the account's existing contact values untouched.
                    if (!String.IsNullOrEmpty(Email))
                        model.Email = Email;

                    if (!String.IsNullOrEmpty(Mobile))
                        model.Mobile = Mobile;
                    break;
            }
            
            // Example: with Permissions omitted and FullPermissions left at its default of true,
            // the account receives PermissionType 1.
            if (Permissions != null)
            {
                model.Permissions = (PermissionType)Permissions;
            }
            else
            {
                model.Permissions = (PermissionType) (FullPermissions ? 0x01 : 0x00);
            }

            // RootAdmin forces all ten flags to true regardless of the individual switches, and
            // m_AllowInSiteIds is not touched on this path.
            if (model.Permissions == PermissionType.RootAdmin)
            {
                model.m_AllowSiteChanges = true;
                model.m_AllowPublishingChanges = true;
                model.m_AllowConnectionChanges = true;
                model.m_AllowViewingReportingInfo = true;
                model.m_AllowViewingSiteInfo = true;
                model.m_AllowViewingPolicyInfo = true;
                model.m_AllowSessionManagement = true;
                model.m_AllowClientManagementChanges = true;
                model.m_AllowPolicyChanges = true;
                model.m_AllowAllSites = true;
            }
            else
            {
                model.m_AllowSiteChanges = AllowSiteChanges;
                model.m_AllowPublishingChanges = AllowPublishingChanges;
                model.m_AllowConnectionChanges = AllowConnectionChanges;
                model.m_AllowViewingReportingInfo = AllowViewingReportingInfo;
                model.m_AllowViewingSiteInfo = AllowViewingSiteInfo;
                model.m_AllowViewingPolicyInfo = AllowViewingPolicyInfo;
                model.m_AllowSessionManagement = AllowSessionManagement;
                model.m_AllowClientManagementChanges = AllowClientManagementChanges;
                model.m_AllowPolicyChanges = AllowPolicyChanges;
                model.m_AllowAllSites = AllowAllSites;

                // The site list is replaced only when both conditions hold; if AllowInSites is
                // null the account's current m_AllowInSiteIds is kept. An empty array clears the
                // list, leaves the count at 0, and throws.
                if (!AllowAllSites && AllowInSites != null)
                {
                    model.m_AllowInSiteIds.Clear();
                    foreach (Site site in AllowInSites)
                        model.m_AllowInSiteIds.Add(site.Id);

                    if (model.m_AllowInSiteIds.Count == 0)
                        throw new RASOperationException("An administrator must have permissions on one or more sites.", RASErrorCategory.InvalidOperation);
                }
            }
            
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class NewRASAdminAccountProc : BaseProcess<NewRASAdminAccountProcModel>
    {
        private AdminProcessHelper AdminProcessHelper;

        public NewRASAdminAccountProc(Context context)
            : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override dynamic BeginProcess()
        {
            // The name doubles as the identifying argument to AddAdminObj; the method returns the
            // helper's result unchanged.
            return AdminProcessHelper.AddAdminObj(InputModel, RASObjects.Admin, InputModel.Name);
        }
    }
}

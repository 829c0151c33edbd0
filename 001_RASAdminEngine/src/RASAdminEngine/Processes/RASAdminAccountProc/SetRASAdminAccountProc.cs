/*
 * Updates an existing administrator account, changing only the settings the caller supplied. Every
 * setting is nullable or a string, so null or empty means "keep the stored value", and Validate
 * rejects a call that supplies nothing. BeginProcess selects the account by name, by ID, or by the
 * ID of a piped object, and passes the model and an empty RASAdminAccount to AdminProcessHelper's
 * update methods. UpdateObject carries the merge rules: contact details are blocked for groups,
 * permission flags are blocked for user groups, and a RootAdmin level forces every flag on.
 * Enabling a UserGroup-type account logs a warning afterwards.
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

    public class SetRASAdminAccountProcModel : BaseInputModel<RASAdminAccount>
    {
        /// <summary>
        /// Optional although "Name" is the default set, so a bare call binds here with Name null.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Position = 0, Mandatory = false)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Name { get; set; }

        /// <summary>
        /// Mandatory within its own set, and IDs below 100 are rejected at binding.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(100, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        /// <summary>
        /// Only this object's Id is used; its other property values are not copied by BeginProcess.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Position = 0, Mandatory = true, ValueFromPipeline = true)]
        public RASAdminAccount InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Email { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 50)]
        public string Mobile { get; set; }

        /// <summary>
        /// Nullable so that "not supplied" differs from false; the same pattern holds for the
        /// settings below.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("AdminNotification")]
        public AdminNotify? Notify { get; set; }

        [Parameter(Mandatory = false)]
        public PermissionType? Permissions { get; set; }

        /// <summary>
        /// Applied only when Permissions is null: true becomes PermissionType 1 and false becomes
        /// 0.
        /// </summary>
        [Obsolete("Use '-Permissions' instead.")]
        [Parameter(Mandatory = false)]
        public bool? FullPermissions { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowSiteChanges { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowPublishingChanges { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowConnectionChanges { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowViewReporting")]
        public bool? AllowViewingReportingInfo { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowViewSiteInfo")]
        public bool? AllowViewingSiteInfo { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowViewPolicyInfo")]
        public bool? AllowViewingPolicyInfo { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowSessionManagement { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowClientManagementChanges { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowPolicyChanges { get; set; }

        [Parameter(Mandatory = false, DontShow = true)]
        public bool? AllowAllSites { get; set; }

        /// <summary>
        /// Hidden from REST; it takes precedence over AllowInSiteIds when both are given.
        /// </summary>
        [Parameter(Mandatory = false, DontShow = true)]
        [Alias("AllowInSite")]
        [HiddenInREST]
        public Site[] AllowInSites { get; set; }

        /// <summary>
        /// A plain list of site IDs with no Parameter attribute, read as an alternative to
        /// AllowInSites. A null or empty list counts as not supplied.
        /// </summary>
        public System.Collections.Generic.List<uint> AllowInSiteIds { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        /// <summary>
        /// Every assignment is guarded by a null or empty check, so omitted values keep what the
        /// account already holds. Invalid combinations throw RASOperationException.
        /// </summary>
        public override bool UpdateObject(RASAdminAccount model)
        {
            if (Enabled != null)
                model.Enabled = (bool) Enabled;

            if (Notify != null)
                model.Notify = (AdminNotify) Notify;

            // Group accounts throw if Email or Mobile is non-empty, before any permission change
            // is applied.
            switch (model.Type)
            {
                case AdminType.Group:
                    if (!String.IsNullOrEmpty(Mobile) ||
                        !String.IsNullOrEmpty(Email))
                        throw new RASOperationException("Group Email and Mobile cannot be updated!", RASErrorCategory.InvalidOperation);

                    break;
                default:
                    if (!String.IsNullOrEmpty(Email))
                        model.Email = Email;

                    if (!String.IsNullOrEmpty(Mobile))
                        model.Mobile = Mobile;
                    break;
            }

            // This is a second, independent switch on Type. UserGroup accounts throw when
            // FullPermissions or any of the per-area Allow flags is supplied.
            switch (model.Type)
            {
                case AdminType.UserGroup:
                    if ((FullPermissions != null) || (AllowSiteChanges != null) || (AllowPublishingChanges != null)
                        || (AllowConnectionChanges != null) || (AllowViewingReportingInfo != null) || (AllowViewingSiteInfo != null)
                        || (AllowViewingPolicyInfo != null) || (AllowSessionManagement != null) || (AllowClientManagementChanges != null)
                        || (AllowPolicyChanges != null) || (AllowAllSites != null))
                        throw new RASOperationException("UserGroup Permissions cannot be updated!", RASErrorCategory.InvalidOperation);
                    break;
                default:
                    // Permissions wins over FullPermissions. When neither is given, the stored
                    // permission level is kept.
                    if (Permissions != null)
                    {
                        model.Permissions = (PermissionType)Permissions;
                    }
                    else if(FullPermissions != null)
                    {
                        model.Permissions = (PermissionType)(FullPermissions == true ? 0x01 : 0x00);
                    }

                    // This also triggers when the account was already RootAdmin and no permission
                    // parameter was passed, so individual Allow flags are overridden to true in
                    // that case.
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
                        // Each flag is overwritten only when supplied; for example, passing only
                        // AllowPolicyChanges=false changes that one flag.
                        if (AllowSiteChanges != null)
                            model.m_AllowSiteChanges = (bool)AllowSiteChanges;
                        if (AllowPublishingChanges != null)
                            model.m_AllowPublishingChanges = (bool)AllowPublishingChanges;
                        if (AllowConnectionChanges != null)
                            model.m_AllowConnectionChanges = (bool)AllowConnectionChanges;
                        if (AllowViewingReportingInfo != null)
                            model.m_AllowViewingReportingInfo = (bool)AllowViewingReportingInfo;
                        if (AllowViewingSiteInfo != null)
                            model.m_AllowViewingSiteInfo = (bool)AllowViewingSiteInfo;
                        if (AllowViewingPolicyInfo != null)
                            model.m_AllowViewingPolicyInfo = (bool)AllowViewingPolicyInfo;
                        if (AllowSessionManagement != null)
                            model.m_AllowSessionManagement = (bool)AllowSessionManagement;
                        if (AllowClientManagementChanges != null)
                            model.m_AllowClientManagementChanges = (bool)AllowClientManagementChanges;
                        if (AllowPolicyChanges != null)
                            model.m_AllowPolicyChanges = (bool)AllowPolicyChanges;
                        if (AllowAllSites != null)
                            model.m_AllowAllSites = (bool)AllowAllSites;

                        // Tests the account's AllowAllSites after the update above, so the stored
                        // value counts when AllowAllSites was not supplied. Example: with the
                        // stored value false and AllowInSiteIds [5, 7], the site list is cleared
                        // and becomes 5, 7.
                        if ((!model.m_AllowAllSites) && ((AllowInSites != null) || (AllowInSiteIds != null && AllowInSiteIds.Count != 0)))
                        {
                            model.m_AllowInSiteIds.Clear();
                            if (AllowInSites != null)
                            {
                                foreach (Site site in AllowInSites)
                                    model.m_AllowInSiteIds.Add(site.Id);
                            }
                            else if (AllowInSiteIds != null && AllowInSiteIds.Count != 0)
                            {
                                foreach (uint id in AllowInSiteIds)
                                    model.m_AllowInSiteIds.Add(id);
                            }

                            // Reached, for example, with an empty AllowInSites array: the list is
                            // cleared, the count stays 0, and the call throws.
                            if (model.m_AllowInSiteIds.Count == 0)
                                throw new RASOperationException("An administrator must have permissions on one or more sites.", RASErrorCategory.InvalidOperation);
                        }
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Throws "Missing parameters" when none of the settings is given. Empty Email and Mobile
        /// strings and an empty AllowInSiteIds list count as missing. The selectors Name, Id and
        /// InputObject are not checked here.
        /// </summary>
        public override bool Validate()
        {
            if ((Enabled == null) && (Notify == null) &&
                (FullPermissions == null) && (AllowSiteChanges == null) &&
                (AllowPublishingChanges == null) && (AllowConnectionChanges == null) &&
                (AllowViewingReportingInfo == null) && (AllowViewingSiteInfo == null) &&
                (AllowViewingPolicyInfo == null) && (AllowSessionManagement == null) &&
                (Permissions == null) && (AllowClientManagementChanges == null) &&
                (AllowPolicyChanges == null) && (AllowAllSites == null) &&
                (AllowInSites == null) && (AllowInSiteIds == null || AllowInSiteIds.Count == 0) &&
                String.IsNullOrEmpty(Mobile) && String.IsNullOrEmpty(Email)
                )
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class SetRASAdminAccountProc : BaseProcess<SetRASAdminAccountProcModel>
    {
        private AdminProcessHelper AdminProcessHelper;

        public SetRASAdminAccountProc(Context context)
            : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override dynamic BeginProcess()
        {
            // Passed into the update calls; its Type is read afterwards to decide on the warning.
            RASAdminAccount outAdmin = new RASAdminAccount();
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    AdminProcessHelper.UpdateAdminObjByName(InputModel, outAdmin, InputModel.Name, true);
                    break;
                case "Id":
                    AdminProcessHelper.UpdateAdminObjByID(InputModel, outAdmin, InputModel.Id, true);
                    break;
                case "InputObject":
                    // Looks up the account by the piped object's Id, following the same path as
                    // the "Id" set.
                    AdminProcessHelper.UpdateAdminObjByID(InputModel, outAdmin, InputModel.InputObject.Id, true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // The update has already been made; this only logs a warning when a UserGroup-type
            // account is set to enabled.
            if ((outAdmin.Type == AdminType.UserGroup) && (InputModel.Enabled == true))
            {
                CurrentSession.Log("Although this Admin has been enabled, this setting is dependent on its parent group.", LogLevel.Warning);
            }

            // Returns null even on success; the updated account is not returned.
            return null;
        }
    }
}

using System;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using AliasAttribute = System.Management.Automation.AliasAttribute;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.RASPowerPermissionProc
{
    /// <summary>
    /// Every permission switch is nullable so that only the switches supplied change. Any switch
    /// left out keeps the administrator's current value.
    /// </summary>
    public class SetRASPowerPermissionProcModel : BaseInputModel<RASPowerPermission>
    {
        /// <summary>
        /// Admin ID to set permissions for
        /// </summary>
        [Parameter(
            Mandatory = true,
            Position = 0)]
        [ValidateRange(100, uint.MaxValue)]
        [HiddenInREST]
        public uint AdminId { get; set; }

        /// <summary>
        /// Grant permission to modify site settings.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowSiteChanges { get; set; }

        /// <summary>
        /// Grant permission to modify application publishing settings.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowPublishingChanges { get; set; }

        /// <summary>
        /// Grant permission to modify connection settings.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowConnectionChanges { get; set; }

        /// <summary>
        /// Grant permission to view the reporting information.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [Alias("AllowViewReporting")]
        public bool? AllowViewingReportingInfo { get; set; }

        /// <summary>
        /// Grant permission to view the site information.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [Alias("AllowViewSiteInfo")]
        public bool? AllowViewingSiteInfo { get; set; }

        /// <summary>
        /// Grant permission to view the policy information.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [Alias("AllowViewPolicyInfo")]
        public bool? AllowViewingPolicyInfo { get; set; }

        /// <summary>
        /// Grant permission to manage user sessions.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowSessionManagement { get; set; }

        /// <summary>
        /// Grant permission to change client management settings.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowClientManagementChanges { get; set; }

        /// <summary>
        /// Grant permission to modify policies.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowPolicyChanges { get; set; }

        /// <summary>
        /// If enabled, the administrator has permission to view and
        /// modify settings on all sites.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public bool? AllowAllSites { get; set; }

        /// <summary>
        /// Represent which sites admin would have permissions to.
        /// Is an array of site objects.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        [HiddenInREST]
        public Site[] AllowInSites { get; set; }

        /// <summary>
        /// Represent which sites admin would have permissions to.
        /// </summary>
        [Parameter(
            Mandatory = false)]
        public System.Collections.Generic.List<uint> AllowInSiteIds { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Copies the supplied switches onto the model and leaves the rest untouched.
        /// </summary>
        public override bool UpdateObject(RASPowerPermission model)
        {
            if (AllowSiteChanges != null)
                model.AllowSiteChanges = AllowSiteChanges ?? false;

            if (AllowPublishingChanges != null)
                model.AllowPublishingChanges = AllowPublishingChanges ?? false;

            if (AllowConnectionChanges != null)
                model.AllowConnectionChanges = AllowConnectionChanges ?? false;

            if (AllowViewingReportingInfo != null)
                model.AllowViewingReportingInfo = AllowViewingReportingInfo ?? false;

            if (AllowViewingSiteInfo != null)
                model.AllowViewingSiteInfo = AllowViewingSiteInfo ?? false;

            if (AllowViewingPolicyInfo != null)
                model.AllowViewingPolicyInfo = AllowViewingPolicyInfo ?? false;

            if (AllowSessionManagement != null)
                model.AllowSessionManagement = AllowSessionManagement ?? false;

            if (AllowClientManagementChanges != null)
                model.AllowClientManagementChanges = AllowClientManagementChanges ?? false;

            if (AllowPolicyChanges != null)
                model.AllowPolicyChanges = AllowPolicyChanges ?? false;

            if (AllowAllSites != null)
                model.AllowAllSites = AllowAllSites ?? false;

            // Clear current sites list, adjusting to current list is a complex process
            if ((AllowInSites != null && AllowInSites.Length > 0) || (AllowInSiteIds != null && AllowInSiteIds.Count > 0))
            {
                // The site list is replaced as a whole, never merged, so existing entries are
                // cleared first. For example, current sites {1, 2} with input {3} end up as {3}.
                model.m_AllowInSiteIds.Clear();
                // When both are given, AllowInSites wins and AllowInSiteIds is ignored. Only each
                // Site's Id is kept.
                if (AllowInSites != null)
                {
                    foreach (Site site in AllowInSites)
                        model.m_AllowInSiteIds.Add(site.Id);
                }
                else if (AllowInSiteIds != null)
                {
                    foreach (uint siteId in AllowInSiteIds)
                        model.m_AllowInSiteIds.Add(siteId);
                }

                // An administrator left with no sites is rejected with an exception instead of
                // being saved.
                if (model.AllowInSiteIds.Count == 0)
                    throw new RASOperationException("An administrator must have permissions on one or more sites.", RASErrorCategory.InvalidOperation);
            }

            return true;
        }

        public override bool Validate()
        {
            // At least one parameter must be given. A null or empty site array or list counts as
            // not given, so a call with only an empty AllowInSiteIds fails here.
            if (AllowSiteChanges == null && AllowPublishingChanges == null && AllowConnectionChanges == null
                && AllowViewingReportingInfo == null && AllowViewingSiteInfo == null && AllowViewingPolicyInfo == null
                && AllowSessionManagement == null && AllowClientManagementChanges == null && AllowPolicyChanges == null
                && AllowAllSites == null && (AllowInSites == null || AllowInSites.Length == 0) && (AllowInSiteIds == null || AllowInSiteIds.Count == 0))
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class
        SetRASPowerPermissionProc : BaseProcess<SetRASPowerPermissionProcModel>
    {
        private AdminProcessHelper AdminProcessHelper;

        public SetRASPowerPermissionProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RASPowerPermission powerPermissionsSettings = new RASPowerPermission();

            // Applies the input model to the administrator identified by AdminId. The check below
            // reads the object passed in after this call.
            AdminProcessHelper.UpdateAdminObjByID(InputModel, powerPermissionsSettings, InputModel.AdminId, true);

            // Any permission type other than Custom only logs a warning naming that type. The
            // update has already been sent, and no exception is raised.
            if (powerPermissionsSettings.m_Permissions != RASPowerPermission.Type.Custom)
                CurrentSession.Log("The modified administrator is a " + powerPermissionsSettings.m_Permissions.ToString() + ".", LogLevel.Warning);

            // No output object is returned on success.
            return null;
        }
    }
}

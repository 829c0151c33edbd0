/*
 * Changes the power-permission settings of one administrator. SetPowerPermissionProcModel holds
 * optional flags, and its UpdateObject copies only the supplied ones onto a RASPowerPermission.
 * SetPowerPermissionProc passes that input model, a fresh RASPowerPermission and AdminId to
 * AdminProcessHelper.UpdateAdminObjByID. It then logs a warning when the resulting m_Permissions
 * is non-zero, and it returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using System.Linq;

namespace RASAdminEngine.Processes.PowerPermissionProc
{
    public class SetPowerPermissionProcModel : BaseInputModel<RASPowerPermission>
    {
        // Administrator security ID.
        [System.Management.Automation.Parameter(Mandatory = true, Position = 0)]
        [ValidateRange(100, 4294967295)]
        [RASOptions(ObjectSelector = true)]
        public uint AdminId { get; set; }

        /// <summary>
        /// Every flag is nullable so that an omitted parameter leaves the stored value alone;
        /// UpdateObject writes a flag only when HasValue is true.
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowSiteChanges { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowPublishingChanges { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowConnectionChanges { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowViewingReportingInfo { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowViewingMonitoringInfo { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowViewingLicenseInfo { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowViewingSiteInfo { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowViewingPolicyInfo { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowViewingCostInsights { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowSessionManagement { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowDeviceManagementChanges { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowPolicyChanges { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public bool? AllowAllSites { get; set; }

        /// <summary>
        /// Hidden in REST, so REST callers pass plain IDs through AllowInSiteIds. When this array
        /// is non-null, UpdateObject reads it and ignores AllowInSiteIds.
        /// </summary>
        [System.Management.Automation.Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public RASAdminEngine.Core.OutputModels.Site[] AllowInSites { get; set; }

        [System.Management.Automation.Parameter(Mandatory = false)]
        public System.UInt32[] AllowInSiteIds { get; set; }

        /// <summary>
        /// Returns false only for a null model. Otherwise it returns true after applying the
        /// supplied values, or throws when the site list ends up empty.
        /// </summary>
        public override bool UpdateObject(RASPowerPermission model)
        {
            if (model == null)
                return false;

            // Fill model from this set code

            if (this.AllowPublishingChanges.HasValue)
                model.AllowPublishingChanges = this.AllowPublishingChanges.GetValueOrDefault();

            if (this.AllowConnectionChanges.HasValue)
                model.AllowConnectionChanges = this.AllowConnectionChanges.GetValueOrDefault();

            if (this.AllowViewingReportingInfo.HasValue)
                model.AllowViewingReportingInfo = this.AllowViewingReportingInfo.GetValueOrDefault();

            if (this.AllowViewingMonitoringInfo.HasValue)
                model.AllowViewingMonitoringInfo = this.AllowViewingMonitoringInfo.GetValueOrDefault();

            if (this.AllowViewingLicenseInfo.HasValue)
                model.AllowViewingLicenseInfo = this.AllowViewingLicenseInfo.GetValueOrDefault();

            if (this.AllowViewingSiteInfo.HasValue)
                model.AllowViewingSiteInfo = this.AllowViewingSiteInfo.GetValueOrDefault();

            if (this.AllowViewingPolicyInfo.HasValue)
                model.AllowViewingPolicyInfo = this.AllowViewingPolicyInfo.GetValueOrDefault();

            if (this.AllowViewingCostInsights.HasValue)
                model.AllowViewingCostInsights = this.AllowViewingCostInsights.GetValueOrDefault();

            if (this.AllowDeviceManagementChanges.HasValue)
                model.AllowDeviceManagementChanges = this.AllowDeviceManagementChanges.GetValueOrDefault();

            if (this.AllowPolicyChanges.HasValue)
                model.AllowPolicyChanges = this.AllowPolicyChanges.GetValueOrDefault();

            if (this.AllowAllSites.HasValue)
                model.AllowAllSites = this.AllowAllSites.GetValueOrDefault();

            // Fill model from this set code
            // These would fail if AllowViewingSiteInfo is false (admin tool properly initializes it to false) 
            // Keep the validations as they are so GUI and powershell match

            // if you can't view site info we don't attempt to process your request in AllowSiteChanges or AllowSessionMgmt 
            if (!model.AllowViewingSiteInfo)
            {
                // The test reads the model's value after the assignments above, so it uses either
                // the value sent in this request or the one already stored. For example,
                // AllowViewingSiteInfo=false with AllowSiteChanges=true still leaves
                // AllowSiteChanges false, and AllowSessionManagement is forced false as well.
                model.AllowSiteChanges = false;
                model.AllowSessionManagement = false;
            }
            else
            {
                // This is reached only when site info can be viewed. Here the two flags follow the
                // same rule as the others: an omitted flag keeps its value.
                if (this.AllowSiteChanges.HasValue)
                    model.AllowSiteChanges = this.AllowSiteChanges.GetValueOrDefault();

                if (this.AllowSessionManagement.HasValue)
                    model.AllowSessionManagement = this.AllowSessionManagement.GetValueOrDefault();
            }

            // The site list is touched only when at least one array is non-empty. Null or empty
            // arrays on both keep the stored list.
            if ((null != AllowInSites && AllowInSites.Any()) || (null != AllowInSiteIds && AllowInSiteIds.Any()))
            {
                // Clearing first replaces the list instead of merging into it. With stored sites
                // {1, 2} and AllowInSiteIds {3}, the result is {3}. The count check after the
                // loops throws a permission-denied RASOperationException when no site remains.
                model.m_AllowInSiteIds.Clear();

                if (null != AllowInSites)
                {
                    // Only each Site's Id is stored; the other Site fields are not used.
                    foreach (var csite in AllowInSites)
                        model.m_AllowInSiteIds.Add(csite.Id);
                }
                else if (null != AllowInSiteIds)
                {
                    foreach (var id in AllowInSiteIds)
                        model.m_AllowInSiteIds.Add(id);
                }
                //validate
                if (model.AllowInSiteIds.Count == 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_PermissionDenied, ResourceName.IDS_ADMIN_MUST_HAVE_PERMISSION);
            }

            return true;
        }
    }

    [SignalRCommand(Verbs.Set, Nouns.PowerPermission, typeof(SetPowerPermissionProc), typeof(SetPowerPermissionProcModel), APIVersion.v5)]
    public class SetPowerPermissionProc : BaseProcess<SetPowerPermissionProcModel>
    {
        private readonly AdminProcessHelper AdminProcessHelper;

        public SetPowerPermissionProc(IContext context) : base(context)
        {
            AdminProcessHelper = new AdminProcessHelper(this.CurrentSession);
        }

        protected override object BeginProcess()
        {
            var model = new RASPowerPermission();

            // A new empty model is passed in, and the object returned by the helper replaces it,
            // cast to RASPowerPermission.
            model = (RASPowerPermission)AdminProcessHelper.UpdateAdminObjByID(InputModel, model, InputModel.AdminId);

            // A non-zero m_Permissions produces a warning in the session log whose text is the
            // value's ToString form. It does not stop the update.
            if(model.m_Permissions != 0)
            {
                var tooltip = "The modified administrator is a " + model.m_Permissions.ToString() + ".";
                CurrentSession.Log(tooltip, LogLevel.Warning);
            }

            // Returns null rather than the updated model, so no permission object is produced by
            // this command.
            return null;
        }
    }
}

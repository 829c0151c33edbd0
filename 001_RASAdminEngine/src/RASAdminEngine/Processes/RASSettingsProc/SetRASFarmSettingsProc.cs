/*
 * Updates a site's farm settings with only the values the caller supplied. Validate rejects a call
 * that supplies nothing to change. BeginProcess resolves the site id, reads RASFarmSettings and
 * lets UpdateObject copy the supplied values onto them. It then saves the settings back. If the
 * update or the save fails, BeginProcess calls UnlockTable and rethrows the error as
 * InvalidOperation.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class SetRASFarmSettingsProcModel : BaseInputModel<RASFarmSettings>
    {
        [Parameter(Mandatory = false, Position = 0)]
        [ValidateLength(0, 255)]
        public string Name { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string ExcludeDirectRDP { get; set; }

        [Parameter(Mandatory = false)]
        public string[] URLBlackList { get; set; }

        [Parameter(Mandatory = false)]
        public bool? SendHDIcons { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateSendHDIcons { get; set; }
        [Parameter(Mandatory = false)]
        public bool? EnableOverlayIcons { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ShowPasswordExpiry { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateURLRedirection { get; set; }

        /// <summary>
        /// The range check allows 1 to 1440 * 3, which is 1 to 4320.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 1440 * 3)]
        public uint? TokenValidationTime { get; set; }

        /// <summary>
        /// A SiteId of 0 means none was given, because the range check forbids an explicit 0;
        /// BeginProcess then uses the session's current site.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Each setting is overwritten only when supplied. Null nullable values, empty strings and
        /// empty arrays all count as not supplied, so this command cannot clear Name,
        /// ExcludeDirectRDP or the URL list. A non-empty URLBlackList replaces the stored list as a
        /// whole rather than adding to it.
        /// </summary>
        public override bool UpdateObject(RASFarmSettings model)
        {
            if (!string.IsNullOrEmpty(this.Name))
                model.Name = this.Name;
            if (!string.IsNullOrEmpty(this.ExcludeDirectRDP))
                model.ExcludeDirectRDP = this.ExcludeDirectRDP;
            if ((this.URLBlackList != null) && (this.URLBlackList.Length > 0))
                model.URLBlackList = this.URLBlackList.ToList();
            if (this.SendHDIcons != null)
                model.SendHDIcons = this.SendHDIcons.Value;
            if (this.ReplicateSendHDIcons != null)
                model.ReplicateSendHDIcons = this.ReplicateSendHDIcons.Value;
            if (this.EnableOverlayIcons != null)
                model.EnableOverlayIcons = this.EnableOverlayIcons.Value;
            if (this.ShowPasswordExpiry != null)
                model.ShowPasswordExpiry = this.ShowPasswordExpiry.Value;
            if (this.ReplicateURLRedirection != null)
                model.ReplicateURLRedirection = this.ReplicateURLRedirection.Value;
            if (this.TokenValidationTime != null)
                model.TokenValidationTime = this.TokenValidationTime.Value;
            return true;
        }

        /// <summary>
        /// Requires at least one of the settable values, using the same "supplied" rules as
        /// UpdateObject. SiteId alone does not count, so passing only -SiteId fails with "Missing
        /// parameters".
        /// </summary>
        public override bool Validate()
        {
            if (String.IsNullOrEmpty(this.Name) && String.IsNullOrEmpty(this.ExcludeDirectRDP) && ((this.URLBlackList == null) || (this.URLBlackList.Length == 0)) &&
                (this.SendHDIcons == null) && (this.ReplicateSendHDIcons == null) && (this.EnableOverlayIcons == null) && (this.ShowPasswordExpiry == null) && (this.ReplicateURLRedirection == null) &&
                (this.TokenValidationTime == null))
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }
            return true;
        }
    }

    public class SetRASFarmSettingsProc : BaseProcess<SetRASFarmSettingsProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public SetRASFarmSettingsProc(Context context) : base(context)
        {
            this.GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The settings are fetched for the resolved site id, so SiteId must be filled in
            // before this call.
            RASFarmSettings farmSettings = (RASFarmSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASFarmSettings), InputModel.SiteId, true);
            if (farmSettings == null)
                throw new RASOperationException("RAS Farm settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                InputModel.UpdateObject(farmSettings);
                GenericProcessHelper.SetGenObjSettings(farmSettings, InputModel.SiteId);
                CurrentSession.Log("RAS Farm Settings updated.", LogLevel.Verbose);

            }
            catch (Exception ex)
            {
                // A failure in either UpdateObject or SetGenObjSettings calls UnlockTable before
                // rethrowing. The original exception is kept as the inner exception.
                GenericProcessHelper.UnlockTable(farmSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}

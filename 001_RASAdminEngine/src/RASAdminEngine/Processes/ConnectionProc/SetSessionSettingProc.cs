/*
 * Updates a site's remote session settings from optional parameters. Range attributes bound each
 * timeout, and ValidateInputModel narrows the logoff idle timeout further. UpdateObject copies
 * only supplied values onto a RASSessionSetting. The process resolves the site, passes the model,
 * a new RASSessionSetting and the APLock flag to ListsProcessHelper.UpdateDefaultListObject, then
 * logs and returns nothing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionProc
{
    /// <summary>
    /// Input Model for SetSessionSetting Command
    /// </summary>
    public class SetSessionSettingProcModel : BaseInputModel<RASSessionSetting>
    {
        /// <summary>
        /// Accepted range is 60 to 86400.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(60, 86400)]
        public uint? RemoteIdleSessionTimeout { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// The attribute allows 0 to 86400, but ValidateInputModel also rejects 1 to 59, so
        /// accepted values are 0 or 60 to 86400.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 86400)]
        public uint? LogoffIdleSessionTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public IdleMode? LogoffSessionIdleMode { get; set; }

        /// <summary>
        /// Accepted range is 60 to 259200.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false)]
        [ValidateRange(60, 259200)]
        public uint? CachedSessionTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public FIPSModeSett? FIPSMode { get; set; }

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false)]
        public bool? ReplicateSettings { get; set; }

        /// <summary>
        /// Returns false only for a null model; unsupplied parameters leave the model's values
        /// unchanged.
        /// </summary>
        public override bool UpdateObject(RASSessionSetting model)
        {
            if (null == model) { return false; }

            if (RemoteIdleSessionTimeout.HasValue)
            {
                model.RemoteIdleSessionTimeout = RemoteIdleSessionTimeout.Value;
            }

            if (CachedSessionTimeout.HasValue)
            {
                model.CachedSessionTimeout = CachedSessionTimeout.Value;
            }

            if (LogoffIdleSessionTimeout.HasValue)
            {
                model.LogoffIdleSessionTimeout = LogoffIdleSessionTimeout.Value;
            }

            if (LogoffSessionIdleMode.HasValue)
            {
                model.LogoffSessionIdleMode = LogoffSessionIdleMode.Value;
            }

            if (ReplicateSettings.HasValue)
            {
                model.ReplicateSettings = ReplicateSettings.Value;
            }

            if (FIPSMode.HasValue)
            {
                model.FIPSMode = FIPSMode.Value;
            }

            return true;
        }

        public override bool ValidateInputModel()
        {
            // This is a lifted comparison on uint?: when the parameter is omitted both tests are
            // false and nothing is thrown. Example: 30 throws, while 0 and 60 pass.
            if(LogoffIdleSessionTimeout < 60 && LogoffIdleSessionTimeout != 0)
            {
                throw new Core.Exceptions.RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ENTER_A_VALUE_BETWEEN_60_86400);
            }

            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// SetSessionSetting Command Class
    /// </summary>
    [SignalRCommand("Set", "SessionSetting", typeof(SetSessionSettingProc), typeof(SetSessionSettingProcModel), APIVersion.v5)]
    public class SetSessionSettingProc : BaseProcess<SetSessionSettingProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetSessionSettingProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0, the default when omitted, selects the session's current site.
            if (InputModel.SiteId == 0)
            {
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }

            // A new, empty settings object is the starting object; the supplied values travel in
            // InputModel.
            var initialSessionSetting = new RASSessionSetting();

            ListsProcessHelper.UpdateDefaultListObject(InputModel, initialSessionSetting, InputModel.SiteId, InputModel.APLock);

            CurrentSession.Log("[Connection Setting] RAS Remote Session settings updated.", LogLevel.Verbose);

            return null;
        }
    }
}

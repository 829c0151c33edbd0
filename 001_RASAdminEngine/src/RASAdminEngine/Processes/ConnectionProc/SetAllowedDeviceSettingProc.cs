/*
 * Updates a site's allowed client device settings through an input model whose fields are all
 * optional. UpdateObject copies only the values the caller supplied onto a
 * RASAllowedDevicesSetting and leaves the rest as they were. The process resolves the site, then
 * passes the input model, a new RASAllowedDevicesSetting and the APLock flag to
 * ListsProcessHelper.UpdateDefaultListObject. It logs at verbose level and returns no output.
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
    /// Input Model for SetAllowedDeviceSetting Command
    /// </summary>
    public class SetAllowedDeviceSettingProcModel : BaseInputModel<RASAllowedDevicesSetting>
    {
        /// <summary>
        /// Defaults to 0 when omitted; BeginProcess replaces 0 with the session's current site.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Nullable so that an omitted parameter can be told apart from an explicit false.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllowClientWithSecurityPatchesOnly { get; set; }

        /// <summary>
        /// Nullable enum; like the flags, it is applied only when given.
        /// </summary>
        [Parameter(Mandatory = false)]
        public AllowClientMode? AllowClientMode { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientAndroid { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWeb { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientIOS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientLinux { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientMAC { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWindows { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWyse { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? ReplicateSettings { get; set; }

        /// <summary>
        /// The minimum build values have no range check in this model, so any uint is copied as
        /// given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildAndroid { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWeb { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildIOS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildLinux { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildMAC { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWindows { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWyse { get; set; }

        /// <summary>
        /// Returns false only for a null model, and true otherwise, even when no parameter was
        /// supplied. Example: if only AllowClientWeb = false and MinBuildWindows = 5 are given,
        /// those two properties change and every other property keeps its existing value.
        /// </summary>
        public override bool UpdateObject(RASAllowedDevicesSetting model)
        {
            if (null == model) { return false; }

            // Each HasValue test keeps an unsupplied parameter from overwriting the stored value
            // with its type's default.
            if (AllowClientWithSecurityPatchesOnly.HasValue) { model.AllowClientWithSecurityPatchesOnly = AllowClientWithSecurityPatchesOnly.Value;}

            if (AllowClientAndroid.HasValue) { model.AllowClientAndroid = AllowClientAndroid.Value; }

            if (AllowClientWeb.HasValue) { model.AllowClientWeb = AllowClientWeb.Value; }

            if (AllowClientIOS.HasValue) { model.AllowClientIOS = AllowClientIOS.Value; }

            if (AllowClientLinux.HasValue) { model.AllowClientLinux = AllowClientLinux.Value; }

            if (AllowClientMAC.HasValue) { model.AllowClientMAC = AllowClientMAC.Value; }

            if (AllowClientWindows.HasValue) { model.AllowClientWindows = AllowClientWindows.Value; }

            if (AllowClientWyse.HasValue) { model.AllowClientWyse = AllowClientWyse.Value; }

            if (AllowClientMode.HasValue)
            {
                model.AllowClientMode = AllowClientMode.Value;
            }

            if (ReplicateSettings.HasValue) { model.ReplicateSettings = ReplicateSettings.Value; }

            if (MinBuildAndroid.HasValue) { model.MinBuildAndroid = MinBuildAndroid.Value; }

            if (MinBuildWeb.HasValue) { model.MinBuildWeb = MinBuildWeb.Value; }

            if (MinBuildIOS.HasValue) { model.MinBuildIOS = MinBuildIOS.Value; }

            if (MinBuildLinux.HasValue) { model.MinBuildLinux = MinBuildLinux.Value; }

            if (MinBuildMAC.HasValue) { model.MinBuildMAC = MinBuildMAC.Value; }

            if (MinBuildWindows.HasValue) { model.MinBuildWindows = MinBuildWindows.Value; }

            if (MinBuildWyse.HasValue) { model.MinBuildWyse = MinBuildWyse.Value; }

            
            return true;
        }
    }

    /// <summary>
    /// SetAllowedDeviceSetting Command Class
    /// </summary>
    [SignalRCommand("Set", "AllowedDeviceSetting", typeof(SetAllowedDeviceSettingProc), typeof(SetAllowedDeviceSettingProcModel), APIVersion.v5)]
    public class SetAllowedDeviceSettingProc : BaseProcess<SetAllowedDeviceSettingProcModel>
    {
        /// <summary>
        /// Created once per process instance from CurrentSession in the constructor.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetAllowedDeviceSettingProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The site is resolved before the helper call, so the update targets the current site
            // when no site was given.
            if(InputModel.SiteId == 0)
            {
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }

            // A new, empty settings object is passed as the starting object; the caller's values
            // travel in InputModel, not in this object.
            var initialAllowedDeviceSettings = new RASAllowedDevicesSetting();

            // APLock comes from the base input model and is passed straight through.
            ListsProcessHelper.UpdateDefaultListObject(InputModel, initialAllowedDeviceSettings, InputModel.SiteId, InputModel.APLock);

            CurrentSession.Log("[Connection Setting] RAS Allowed Devices settings updated.", LogLevel.Verbose);

            return null;
        }
    }
}

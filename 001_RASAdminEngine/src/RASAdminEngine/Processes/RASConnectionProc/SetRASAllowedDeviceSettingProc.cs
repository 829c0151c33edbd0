/*
 * Updates a site's allowed client device settings: which client platforms may connect and the
 * minimum build each must have. BeginProcess turns a zero SiteId into the session's current site
 * and fetches the settings through the generic helper. It lets the input model copy only the
 * values the caller supplied onto that object, then saves it back. If updating or saving throws,
 * it calls UnlockTable on the object and rethrows the error wrapped as a RASOperationException.
 * The model's Validate rejects a call that supplies no setting at all.
 */
using System;
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    public class SetRASAllowedDeviceSettingProc : BaseProcess<SetRASAllowedDeviceSettingProcModel>
      {
        /// <summary>
        /// Used for the fetch, the save, and the unlock on failure.
        /// </summary>
        Core.Process.GenericProcessHelper GenericProcessHelper;

        public SetRASAllowedDeviceSettingProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // ValidateRange forbids an explicit 0, so 0 only means SiteId was omitted.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            // The fetch passes true as its third argument, unlike the read-only lookups in this
            // document.
            RASAllowedDevicesSetting rASAllowedDeviceSettings = (RASAllowedDevicesSetting)GenericProcessHelper.GetGenObjSettings(typeof(RASAllowedDevicesSetting), InputModel.SiteId, true);
            // This throw happens before the try block, so UnlockTable is not called on this path.
            if (rASAllowedDeviceSettings == null)
                throw new RASOperationException("RAS allowed device settings not found", RASErrorCategory.ObjectNotFound);
            try
            {
                // UpdateObject's return value is ignored; it always returns true.
                InputModel.UpdateObject (rASAllowedDeviceSettings);
                GenericProcessHelper.SetGenObjSettings(rASAllowedDeviceSettings, InputModel.SiteId);
                CurrentSession.Log("[Connection Setting] RAS Allowed Devices settings updated.", LogLevel.Verbose);
            }
            catch (RASOperationException ex)
            {
                // Called before rethrowing so the failure path releases the table for this object.
                GenericProcessHelper.UnlockTable(rASAllowedDeviceSettings);
                // Keeps the original error category and passes the original exception as the inner
                // one, with a generic message.
                throw new RASOperationException("Error occured", ex.ErrorCategory, ex);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(rASAllowedDeviceSettings);
                // Any other exception type is reported as InvalidOperation. This catch must follow
                // the RASOperationException one, which is more specific.
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            // Returns null, so the caller does not get the updated settings back.
            return null;
        }
    }

    /// <summary>
    /// Every settable property is nullable, so "not supplied" (null) is distinct from false or 0.
    /// UpdateObject and Validate both depend on that difference.
    /// </summary>
    public class SetRASAllowedDeviceSettingProcModel : BaseInputModel<RASAllowedDevicesSetting>
    {
        /// <summary>
        /// 4294967295 is uint.MaxValue, so any nonzero id passes.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 4294967295)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        /// <summary>
        /// Unlike the flags below, this one and AllowClientMode carry no ValidateNotNullOrEmpty.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllowClientWithSecurityPatchesOnly { get; set; }

        [Parameter(Mandatory = false)]
        public AllowClientMode? AllowClientMode { get; set; }

        /// <summary>
        /// On a nullable value, ValidateNotNullOrEmpty rejects an explicit $null argument, while
        /// omitting the parameter still leaves null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClient2XOS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientBlackberry { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientChromeApp { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientAndroid { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientHTML5 { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientIOS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientJava { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientLinux { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientMAC { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWebPortal { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWindows { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWinPhone { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? AllowClientWyse { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? ReplicateSettings { get; set; }

        /// <summary>
        /// The MinBuild values have no range check, so 0 is accepted and written like any other
        /// build number.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuild2XOS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildBlackberry { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildChromeApp { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildAndroid { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildHTML5 { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildIOS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildJava { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildLinux { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildMAC { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWebPortal { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWindows { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWinPhone { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public uint? MinBuildWyse { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Each non-null property overwrites its field on the fetched object, and null ones keep
        /// the stored value. Example: supplying only AllowClientIOS=false and MinBuildIOS=1200
        /// changes exactly those two fields.
        /// </summary>
        public override bool UpdateObject(RASAllowedDevicesSetting model)
        {
            if (AllowClientWithSecurityPatchesOnly != null)
                model.AllowClientWithSecurityPatchesOnly = (bool)AllowClientWithSecurityPatchesOnly;

            if (AllowClient2XOS != null)
                model.AllowClient2XOS = (bool)AllowClient2XOS;

            if (AllowClientBlackberry != null)
                model.AllowClientBlackberry = (bool)AllowClientBlackberry;

            if (AllowClientChromeApp != null)
                model.AllowClientChromeApp = (bool)AllowClientChromeApp;

            if (AllowClientAndroid != null)
                model.AllowClientAndroid = (bool)AllowClientAndroid;

            if (AllowClientHTML5 != null)
                model.AllowClientHTML5 = (bool)AllowClientHTML5;

            if (AllowClientIOS != null)
                model.AllowClientIOS = (bool)AllowClientIOS;

            if (AllowClientJava != null)
                model.AllowClientJava = (bool)AllowClientJava;

            if (AllowClientLinux != null)
                model.AllowClientLinux = (bool)AllowClientLinux;

            if (AllowClientMAC != null)
                model.AllowClientMAC = (bool)AllowClientMAC;

            if (AllowClientWebPortal != null)
                model.AllowClientWebPortal = (bool)AllowClientWebPortal;

            if (AllowClientWindows != null)
                model.AllowClientWindows = (bool)AllowClientWindows;

            if (AllowClientWinPhone != null)
                model.AllowClientWinPhone = (bool)AllowClientWinPhone;

            if (AllowClientWyse != null)
                model.AllowClientWyse = (bool)AllowClientWyse;

            // In the cast, AllowClientMode names the enum type, and the operand is the property of
            // the same name.
            if (AllowClientMode != null)
                model.AllowClientMode = (AllowClientMode)AllowClientMode;

            // ReplicateSettings is copied like the device flags and is part of the same saved
            // object.
            if (ReplicateSettings != null)
                model.ReplicateSettings = (bool)ReplicateSettings;

            // The casts unwrap the nullable value, which the null check above guarantees is
            // present.
            if (MinBuild2XOS != null)
                model.MinBuild2XOS = (uint)MinBuild2XOS;

            if (MinBuildBlackberry != null)
                model.MinBuildBlackberry = (uint)MinBuildBlackberry;

            if (MinBuildChromeApp != null)
                model.MinBuildChromeApp = (uint)MinBuildChromeApp;

            if (MinBuildAndroid != null)
                model.MinBuildAndroid = (uint)MinBuildAndroid;

            if (MinBuildHTML5 != null)
                model.MinBuildHTML5 = (uint)MinBuildHTML5;

            if (MinBuildIOS != null)
                model.MinBuildIOS = (uint)MinBuildIOS;

            if (MinBuildJava != null)
                model.MinBuildJava = (uint)MinBuildJava;

            if (MinBuildLinux != null)
                model.MinBuildLinux = (uint)MinBuildLinux;

            if (MinBuildMAC != null)
                model.MinBuildMAC = (uint)MinBuildMAC;

            if (MinBuildWebPortal != null)
                model.MinBuildWebPortal = (uint)MinBuildWebPortal;

            if (MinBuildWindows != null)
                model.MinBuildWindows = (uint)MinBuildWindows;

            if (MinBuildWinPhone != null)
                model.MinBuildWinPhone = (uint)MinBuildWinPhone;

            if (MinBuildWyse != null)
                model.MinBuildWyse = (uint)MinBuildWyse;

            return true;
        }

        /// <summary>
        /// Throws instead of returning false. SiteId is not counted, so a call with only SiteId
        /// fails with "Missing parameters".
        /// </summary>
        public override bool Validate()
        {
            // This checks the same properties UpdateObject copies; a property added to one list
            // needs adding to the other.
            if (this.AllowClientWithSecurityPatchesOnly == null &&
                this.AllowClient2XOS == null &&
                this.AllowClientBlackberry == null &&
                this.AllowClientChromeApp == null &&
                this.AllowClientAndroid == null &&
                this.AllowClientHTML5 == null &&
                this.AllowClientIOS == null &&
                this.AllowClientJava == null &&
                this.AllowClientLinux == null &&
                this.AllowClientMAC == null &&
                this.AllowClientMode == null &&
                this.AllowClientWebPortal == null &&
                this.AllowClientWindows == null &&
                this.AllowClientWinPhone == null &&
                this.AllowClientWyse == null &&
                this.ReplicateSettings == null &&
                this.MinBuild2XOS == null &&
                this.MinBuildBlackberry == null &&
                this.MinBuildChromeApp == null &&
                this.MinBuildAndroid == null &&
                this.MinBuildHTML5 == null &&
                this.MinBuildIOS == null &&
                this.MinBuildJava == null &&
                this.MinBuildLinux == null &&
                this.MinBuildMAC == null &&
                this.MinBuildWebPortal == null &&
                this.MinBuildWindows == null &&
                this.MinBuildWinPhone == null &&
                this.MinBuildWyse == null
                )
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // Reached once at least one setting is supplied.
            return true;
        }
    }
}

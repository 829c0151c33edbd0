using System;
using Parameter = System.Management.Automation.ParameterAttribute;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.RASConnectionProc
{
    /// <summary>
    /// Applies the changed session timeout, FIPS and replication options to one site's session
    /// settings.
    /// </summary>
    public class SetRASSessionSettingProc : BaseProcess<SetRASSessionSettingProcModel>
    {
        GenericProcessHelper GenericProcessHelper;
        
        public SetRASSessionSettingProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // 0 means no SiteId was supplied, so the current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            RASSessionSetting rasSessionSettings =(RASSessionSetting)GenericProcessHelper.GetGenObjSettings(typeof(RASSessionSetting), InputModel.SiteId, true);

            if (rasSessionSettings == null)
                throw new RASOperationException("RAS session settings not found", RASErrorCategory.ObjectNotFound);

            // On failure the table is unlocked before rethrowing. Non-RAS exceptions are reported
            // as InvalidOperation.
            try
            {
                InputModel.UpdateObject (rasSessionSettings);
                GenericProcessHelper.SetGenObjSettings(rasSessionSettings, InputModel.SiteId);

                CurrentSession.Log("[Connection Setting] RAS Remote Session settings updated.", LogLevel.Verbose);
            }
            catch (RASOperationException ex)
            {
                GenericProcessHelper.UnlockTable(rasSessionSettings);
                throw new RASOperationException("Error occured", ex.ErrorCategory, ex);
            }
            catch (Exception ex)
            {
                GenericProcessHelper.UnlockTable(rasSessionSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }

    public class SetRASSessionSettingProcModel : BaseInputModel<RASSessionSetting>
    {
        /// <summary>
        /// Seconds, from 60 up to 86400 (24 hours).
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(60, 86400)]
        public uint? RemoteIdleSessionTimeout { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 4294967295)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        /// <summary>
        /// The attribute allows 0 to 86400, but Validate also rejects 1 to 59.
        /// </summary>
        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 86400)]
        public uint? LogoffIdleSessionTimeout { get; set; }

        /// <summary>
        /// Seconds, from 60 up to 259200 (72 hours).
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

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Only non-null inputs overwrite the stored values.
        /// </summary>
        public override bool UpdateObject(RASSessionSetting model)
        {
            if (RemoteIdleSessionTimeout != null)
                model.RemoteIdleSessionTimeout = (uint)RemoteIdleSessionTimeout;

            if (CachedSessionTimeout != null)
                model.CachedSessionTimeout = (uint)CachedSessionTimeout;

            if (LogoffIdleSessionTimeout != null)
                model.LogoffIdleSessionTimeout = (uint)LogoffIdleSessionTimeout;

            if (ReplicateSettings != null)
                model.ReplicateSettings = (bool)ReplicateSettings;

            if (FIPSMode != null)
                model.FIPSMode = (FIPSModeSett)FIPSMode;

            return true;
        }

        public override bool Validate()
        {
            // At least one setting must be supplied. SiteId alone is not enough.
            if (this.RemoteIdleSessionTimeout == null
                && this.LogoffIdleSessionTimeout == null
                && this.CachedSessionTimeout == null
                && this.ReplicateSettings == null
                && this.FIPSMode == null
                )
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // 0 means never log off. Otherwise the value must be at least 60. Example: 30 is
            // rejected, while 0 and 60 pass.
            if ((this.LogoffIdleSessionTimeout >= 0 && this.LogoffIdleSessionTimeout < 60) && this.LogoffIdleSessionTimeout != 0)
                throw new RASOperationException("LogoffIdleSessionTimeout is invalid. Enter a value between '60 - 86400' (seconds) or '0' for Never", RASErrorCategory.InvalidOperation);

            return true;
        }
    }
}

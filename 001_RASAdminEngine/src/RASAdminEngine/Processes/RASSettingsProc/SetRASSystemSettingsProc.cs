namespace RASAdminEngine.Processes.RASSettingsProc
{
    using System;

    using RASAdminEngine.Core;
    using RASAdminEngine.Core.Attributes;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;

    using System.Management.Automation;

    /// <summary>
    /// Input model for SetRASSystemSettings
    /// </summary>
    public class SetRASSystemSettingsProcModel : BaseInputModel<RASSystemSettings>
    {
        /// <summary>
        /// If HelpDesk mail generation is enable (true) or disabled (false)
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("HelpdeskEnable")]
        public bool? HelpdeskEnabled { get; set; }

        /// <summary>
        /// The Email address to use for help desk mail generation
        /// </summary>
        [Parameter(Mandatory = false)]
        public string HelpdeskEmail { get; set; }

        /// <summary>
        /// If CEP is enabled (true) or disabled (false)
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("CEPEnable")]
        public bool? CEPEnabled { get; set; }

        /// <summary>
        /// Set http proxy mode
        /// </summary>
        [Parameter(Mandatory = false)]
        public ProxyMode? HTTPProxyMode { get; set; }

        /// <summary>
        /// HTTP proxy address
        /// </summary>
        [Parameter(Mandatory = false)]
        public string HttpProxyAddress { get; set; }

        /// <summary>
        /// Port
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public uint? HttpProxyPort { get; set; }

        /// <summary>
        /// Password if required by proxy
        /// </summary>
        [Parameter(Mandatory = false)]
        public string HttpProxyPwd { get; set; }

        /// <summary>
        /// User id if required by proxy
        /// </summary>
        [Parameter(Mandatory = false)]
        public string HttpProxyUser { get; set; }

        /// <summary>
        /// Set the duration(in minutes) after which idle session will be reset
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 10080)]
        public uint? ResetIdleSessionAfterMins { get; set; }

        /// <summary>
        /// Set the default param set name
        /// </summary>
        /// <returns>The param set name</returns>
        public override string DefaultParameterSetName()
        {
            // No parameter set is preferred; every setting is optional on its own.
            return AllParameterSets;
        }

        /// <summary>
        /// Implementation of UpdateObject
        /// </summary>
        /// <param name="model">RASSystemSetting output object</param>
        /// <returns>True if update is sucessful</returns>
        public override bool UpdateObject(RASSystemSettings model)
        {
            // Each setting is copied only when supplied: a null nullable, or a null or empty
            // string, leaves the stored value as it is. An empty string therefore cannot clear a
            // text setting.
            if (this.HelpdeskEnabled.HasValue)
            {
                model.HelpDeskEnabled = this.HelpdeskEnabled.Value;
            }

            if (!string.IsNullOrEmpty(this.HelpdeskEmail))
            {
                model.HelpDeskEmail = this.HelpdeskEmail;
            }

            if (this.CEPEnabled.HasValue)
            {
                model.CEPEnabled = this.CEPEnabled.Value;
            }

            if (this.HTTPProxyMode.HasValue)
            {
                model.HttpProxyMode = this.HTTPProxyMode.Value;
            }

            if (!string.IsNullOrEmpty(this.HttpProxyAddress))
            {
                model.HttpProxyAddress = this.HttpProxyAddress;
            }

            if (this.HttpProxyPort.HasValue)
            {
                // ValidateRange has already limited the port to 0 to 65535.
                model.HttpProxyPort = this.HttpProxyPort.Value;
            }

            if (!string.IsNullOrEmpty(this.HttpProxyUser))
            {
                model.HttpProxyUser = this.HttpProxyUser;
            }

            if (!string.IsNullOrEmpty(this.HttpProxyPwd))
            {
                // An empty password counts as not supplied, like the other strings.
                model.HttpProxyPwd = this.HttpProxyPwd;
            }

            if (this.ResetIdleSessionAfterMins.HasValue)
            {
                // Validate lets through 0 or 15 to 10080 minutes; 10080 is 7 days (7 x 24 x 60).
                model.ResetIdleSessionAfterMins = this.ResetIdleSessionAfterMins.Value;
            }

            // Returns true on every path; nothing here rejects a value.
            return true;
        }

        /// <summary>
        /// Implementation of Validate
        /// </summary>
        /// <returns>True if validation is successful</returns>
        public override bool Validate()
        {
            // Validate and throw exception for missing required parameters
            if (!this.HelpdeskEnabled.HasValue &&
                string.IsNullOrEmpty(this.HelpdeskEmail) &&
                !this.CEPEnabled.HasValue &&
                !this.HTTPProxyMode.HasValue &&
                !this.ResetIdleSessionAfterMins.HasValue &&
                string.IsNullOrEmpty(this.HttpProxyAddress) &&
                string.IsNullOrEmpty(this.HttpProxyUser) &&
                string.IsNullOrEmpty(this.HttpProxyPwd) &&
                !this.HttpProxyPort.HasValue)
            {
                // Throw exception for missing params
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }

            // Throw exception when invalid value is passed for 'ResetIdleSessionAfterMins'.
            if (this.ResetIdleSessionAfterMins > 0 && this.ResetIdleSessionAfterMins < 15)
            {
                // Rejects 1 to 14. A null value compares false here and skips the check; 0 passes,
                // and values above 10080 are already refused by ValidateRange.
                throw new RASOperationException("Invalid 'ResetIdleSessionAfterMins' value: Please enter a time between 15 minutes and 7 days (in minutes).", RASErrorCategory.InvalidOperation);
            }

            // At least one setting was supplied and the idle reset, if given, is 0 or at least 15.
            return true;
        }
    }

    /// <summary>
    /// Process to set RAS system settings
    /// </summary>
    public class SetRASSystemSettingsProc : BaseProcess<SetRASSystemSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        /// <summary>
        /// Initializes a new instance of the SetRASSystemSettings process
        /// </summary>
        /// <param name="context">Context object</param>
        public SetRASSystemSettingsProc(Context context)
            : base(context)
        {
            // The helper is bound to the session current when the process is built.
            this.GenericProcessHelper = new GenericProcessHelper(this.CurrentSession);
        }

        /// <summary>
        /// Begin the process intialization
        /// </summary>
        /// <returns>The process output</returns>
        protected override object BeginProcess()
        {
            // Settings are read as the single object with id 0, the same id the write below uses.
            var model = (RASSystemSettings)this.GenericProcessHelper.GetGenObjSettings(typeof(RASSystemSettings), 0, true, new object[] { });
            if (model == null)
            {
                // A missing object throws before UpdateObject runs, so nothing is written.
                throw new RASOperationException("RAS system settings not found", RASErrorCategory.ObjectNotFound);
            }

            // UpdateObject and SetGenObjSettings share one try so UnlockTable runs whichever of
            // them throws.
            try
            {
                // Set params in the RASSystemSettings obj
                this.InputModel.UpdateObject(model);

                // Set the sub object
                this.GenericProcessHelper.SetGenObjSettings(model, 0);

                // Logged only after the write returned without throwing.
                this.CurrentSession.Log("RAS system settings updated.", LogLevel.Verbose);
            }
            catch (Exception ex)
            {
                // In case we haven't already unlocked
                this.GenericProcessHelper.UnlockTable(model);
                // Every failure is rewrapped as InvalidOperation, keeping the original as inner
                // exception.
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            // Success produces no output object.
            return null;
        }
    }
}

namespace RASAdminEngine.Processes.RASSettingsProc
{
    using System;

    using RASAdminEngine.Core;
    using RASAdminEngine.Core.Exceptions;
    using RASAdminEngine.Core.OutputModels;
    using RASAdminEngine.Core.Process;

    using System.Management.Automation;

    /// <summary>
    /// Input model for SetRASTurboSettings
    /// </summary>
    public class SetRASTurboSettingsProcModel : BaseInputModel<RASTurboSettings>
    {
        /// <summary>
        /// Is Turbo Enabled ?
        /// </summary>
        [Parameter(Mandatory = false)]
        [Alias("Enable")]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Set the default param set name
        /// </summary>
        /// <returns>The param set name</returns>
        public override string DefaultParameterSetName()
        {
            // No parameter set is preferred.
            return AllParameterSets;
        }

        /// <summary>
        /// Implementation of UpdateObject
        /// </summary>
        /// <param name="model">RASTurboSetting output object</param>
        /// <returns>True if update is sucessful</returns>
        public override bool UpdateObject(RASTurboSettings model)
        {
            if (this.Enabled.HasValue)
            {
                // Validate requires Enabled, so by this point it always has a value and is always
                // written.
                model.Enabled = this.Enabled.Value;
            }

            // Returns true on every path.
            return true;
        }

        /// <summary>
        /// Implementation of Validate
        /// </summary>
        /// <returns>True if validation is successful</returns>
        public override bool Validate()
        {
            // Validate and throw exception for missing required parameters
            if (!this.Enabled.HasValue)
            {
                // Throw exception for missing required parameters (~properties which don't have a default value)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }

            // Enabled is the only setting and it is required; a call without it throws "Missing
            // parameters".
            return true;
        }
    }

    /// <summary>
    /// Process to set RAS turbo settings
    /// </summary>
    public class SetRASTurboSettingsProc : BaseProcess<SetRASTurboSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;

        /// <summary>
        /// Initializes a new instance of the SetRASTurboSettings process
        /// </summary>
        /// <param name="context">Context object</param>
        public SetRASTurboSettingsProc(Context context)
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
            var model = (RASTurboSettings)this.GenericProcessHelper.GetGenObjSettings(typeof(RASTurboSettings), 0, true, new object[] { });
            if (model == null)
            {
                // A missing object throws before UpdateObject runs, so nothing is written.
                throw new RASOperationException("RAS Turbo settings not found", RASErrorCategory.ObjectNotFound);
            }

            // UpdateObject and SetGenObjSettings share one try so UnlockTable runs whichever of
            // them throws.
            try
            {
                // Set params in the RASTurboSettings obj
                this.InputModel.UpdateObject(model);

                // Set the sub object
                this.GenericProcessHelper.SetGenObjSettings(model, 0);

                // Logged only after the write returned without throwing.
                this.CurrentSession.Log("Turbo Settings updated.", LogLevel.Verbose);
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

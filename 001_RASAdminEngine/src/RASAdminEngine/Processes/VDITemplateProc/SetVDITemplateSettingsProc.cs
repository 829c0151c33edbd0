/*
 * Changes the VDI template settings for a site: whether they replicate between sites, and the
 * template fail duration. The model checks the input and converts hours to seconds. The process
 * fetches the settings object for SiteId, applies the model's UpdateObject and saves the result
 * with SetGenObjSettings. If any step inside the try throws, it calls UnlockTable before
 * rethrowing.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDITemplateProc
{
    public class SetVDITemplateSettingsProcModel : BaseInputModel<VDITemplateSettings>
    {
        /// <summary>
        /// When omitted, SiteId stays 0, and that value is passed to the settings lookup.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// Site Id
        /// </summary>
        public UInt32 SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [Alias("ReplicateSettings")]
        /// <summary>
        /// Replicate VDITemplate settings between sites, or disable replication
        /// </summary>
        public Nullable<bool> ReplicateVDITemplateSettings { get; set; }

        /// <summary>
        /// Given in whole hours. 0 means never; any other value must lie within the
        /// FAIL_TIME_DURATION_MIN and FAIL_TIME_DURATION_MAX constants, as checked in Validate.
        /// </summary>
        [Parameter(Mandatory = false)]
        /// <summary>
        /// Template fail duration time (in hours), 0 for Never
        /// </summary>
        public Nullable<UInt32> FailTime { get; set; }



        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(VDITemplateSettings model)
        {
            if (this.ReplicateVDITemplateSettings.HasValue)
                model.ReplicateVDITemplateSettings = (bool)this.ReplicateVDITemplateSettings;
            if (this.FailTime.HasValue)
            {
                // Hours become seconds: 4 hours gives 14,400 and 24 hours gives 86,400.
                UInt32 timeInSec = ((uint) FailTime * 60 * 60);
                model.FailTime = timeInSec;
            }

            return true;
        }

        public override bool Validate()
        {
            if (!this.ReplicateVDITemplateSettings.HasValue && !this.FailTime.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            // FAIL_TIME_DURATION_NEVER is accepted as is. Every other value must fall inclusively
            // between the min and max constants.
            if (this.FailTime.HasValue && this.FailTime.Value != VDITemplateSettings.FAIL_TIME_DURATION_NEVER &&
                    (this.FailTime.Value < VDITemplateSettings.FAIL_TIME_DURATION_MIN || this.FailTime.Value > VDITemplateSettings.FAIL_TIME_DURATION_MAX))
                throw new RASOperationException("Invalid Template fail duration time - Only valid between 4 hour and 30 days (in hours) or 0 for Never", RASErrorCategory.InvalidOperation);


            return true;
        }
    }

    public class SetVDITemplateSettingsProc : BaseProcess<SetVDITemplateSettingsProcModel>
    {
        private VDIProcessHelper VDIProcessHelper;

        public SetVDITemplateSettingsProc(Context context) : base(context)
        {
            VDIProcessHelper = new VDIProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            VDITemplateSettings Settings = (VDITemplateSettings) VDIProcessHelper.GetGenObjSettings(typeof(VDITemplateSettings), this.InputModel.SiteId, true);
            // Missing settings are reported as ObjectNotFound before any change is attempted.
            if (Settings == null)
                throw new RASOperationException("VDI Template settings not found", RASErrorCategory.ObjectNotFound);
            try
            {
                this.InputModel.UpdateObject(Settings);
                // The save happens only after the in-memory update has succeeded.
                VDIProcessHelper.SetGenObjSettings(Settings);

                CurrentSession.Log("VDI Template Settings updated.", LogLevel.Verbose);
            }
            catch (Exception e)
            {
                // Unlock the table
                VDIProcessHelper.UnlockTable(Settings);

                // Any failure in the update, the save or the log call is rethrown as
                // InvalidOperation after UnlockTable has run, with the original exception kept as
                // the inner exception.
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, e);
            }

            return null;
        }
    }
}

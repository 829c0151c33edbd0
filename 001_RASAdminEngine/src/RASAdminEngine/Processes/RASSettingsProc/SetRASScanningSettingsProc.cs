/*
 * Updates a site's Universal Scanning settings: the TWAIN and WIA device name patterns and their
 * replicate flags. Validate requires at least one value and checks each supplied pattern against
 * its scan type. UpdateObject copies the supplied values onto the stored RASScanningSettings.
 * BeginProcess resolves the site id and saves the result. On failure it calls UnlockTable and
 * rethrows, keeping the category of a RASOperationException and mapping any other exception to
 * InvalidOperation.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASSettingsProc
{
    public class SetRASScanningSettingsProcModel : BaseInputModel<RASScanningSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string TWAINNamePattern { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string WIANamePattern { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateTWAINPattern { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateWIAPattern { get; set; }

        /// <summary>
        /// A SiteId of 0 means none was given, because the range check forbids an explicit 0;
        /// BeginProcess then uses the session's current site.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Empty patterns count as not supplied, so a pattern can be changed here but never
        /// cleared. Replicate flags are applied whenever given, including false.
        /// </summary>
        public override bool UpdateObject(RASScanningSettings model)
        {
            if (!string.IsNullOrEmpty(this.TWAINNamePattern))
                model.TWAINNamePattern = this.TWAINNamePattern;
            if (!string.IsNullOrEmpty(this.WIANamePattern))
                model.WIANamePattern = this.WIANamePattern;
            if (this.ReplicateTWAINPattern != null)
                model.ReplicateTWAINPattern = this.ReplicateTWAINPattern.Value;
            if (this.ReplicateWIAPattern != null)
                model.ReplicateWIAPattern = this.ReplicateWIAPattern.Value;
            return true;
        }

        public override bool Validate()
        {
            // Passing only -SiteId fails with "Missing parameters", since SiteId is not one of the
            // values checked.
            if (String.IsNullOrEmpty(this.TWAINNamePattern) && String.IsNullOrEmpty(this.WIANamePattern)
                && this.ReplicateTWAINPattern == null && this.ReplicateWIAPattern == null)
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }

            // The WIA pattern is checked before the TWAIN pattern, so if both are invalid only the
            // WIA error is reported. Only the TWAIN message also accepts the fixed universal
            // scanner name.
            if (!string.IsNullOrEmpty(this.WIANamePattern) && !RASScanningSettings.VerifyNamePattern(this.WIANamePattern, ScanType.WIA))
                throw new RASOperationException("Invalid WIA scanner name pattern - Pattern should contain the variables %SCANNERNAME% and %USERNAME% or %CLIENTNAME%.", RASErrorCategory.InvalidOperation);

            if (!string.IsNullOrEmpty(this.TWAINNamePattern) && !RASScanningSettings.VerifyNamePattern(this.TWAINNamePattern, ScanType.TWAIN))
            {
                throw new RASOperationException("Invalid TWAIN scanner name pattern - Pattern should contain the variables %SCANNERNAME% and %USERNAME% or %CLIENTNAME%, or specify '2X Universal Scanner'.", RASErrorCategory.InvalidOperation);
            }

            return true;
        }
    }

    public class SetRASScanningSettingsProc : BaseProcess<SetRASScanningSettingsProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public SetRASScanningSettingsProc(Context context) : base(context)
        {
            this.GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The site id is resolved here because the fetch and the save both need it.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            RASScanningSettings scanningSettings = (RASScanningSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASScanningSettings),
                InputModel.SiteId, true);
            // A missing settings object throws before the try block, so UnlockTable is not called
            // for it.
            if (scanningSettings == null)
                throw new RASOperationException("RAS Universal Scanning settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                InputModel.UpdateObject(scanningSettings);
                GenericProcessHelper.SetGenObjSettings(scanningSettings, InputModel.SiteId);
                CurrentSession.Log("RAS Universal Scanning Settings updated.", LogLevel.Verbose);

            }
            catch (RASOperationException ex)
            {
                GenericProcessHelper.UnlockTable(scanningSettings);
                throw new RASOperationException("Error occured", ex.ErrorCategory, ex);
            }
            catch (Exception ex)
            {
                // Any other exception is unlocked and reported as InvalidOperation, with the
                // original exception kept as the inner exception.
                GenericProcessHelper.UnlockTable(scanningSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}

/*
 * Updates a site's Universal Printing settings. The obsolete comma-separated PrinterDrivers and
 * ExcludedFonts strings are still accepted alongside their array replacements. Validate requires
 * at least one value and checks the printer name pattern. UpdateObject turns the legacy strings
 * into arrays and copies the supplied values onto the stored RASPrintingSettings. BeginProcess
 * resolves the site, saves the result, and on failure calls UnlockTable before rethrowing. A
 * RASOperationException keeps its error category, and any other exception becomes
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
    public class SetRASPrintingSettingsProcModel : BaseInputModel<RASPrintingSettings>
    {
        /// <summary>
        /// This legacy parameter is hidden from REST, and PrinterDriversArray takes precedence over
        /// it.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        [Obsolete]
        [HiddenInREST]
        public string PrinterDrivers { get; set; }

        [Parameter(Mandatory = false)]
        public string[] PrinterDriversArray { get; set; }

        [Parameter(Mandatory = false)]
        [Obsolete]
        [HiddenInREST]
        public string ExcludedFonts { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExcludedFontsArray { get; set; }


        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string PrinterNamePattern { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EmbedFonts { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicatePrinterFont { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicatePrinterPattern { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicatePrinterDrivers { get; set; }

        [Parameter(Mandatory = false)]
        public PrnDriverAllowMode? DriverAllowMode { get; set; }
        [Parameter(Mandatory = false)]
        public PrinterRetentionMode? PrinterRetention { get; set; }

        /// <summary>
        /// A SiteId of 0 means none was given, because the range check forbids an explicit 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; } = 0;

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool UpdateObject(RASPrintingSettings model)
        {
            // The legacy string is used only when no array was passed. It is split on commas,
            // empty pieces are dropped, and exact duplicates are removed, but entries are not
            // trimmed. For example, "A,,B,A" becomes ["A","B"], while "A, B" gives "A" and " B".
            // The result is written back into the input model's own array property.
            if ((PrinterDriversArray == null) && (!string.IsNullOrEmpty(this.PrinterDrivers)))
            {
                PrinterDriversArray = PrinterDrivers.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray();
            }
            // A non-empty array replaces the stored driver list as a whole. An array passed
            // directly is not de-duplicated.
            if ((this.PrinterDriversArray != null) && (this.PrinterDriversArray.Length > 0))
                model.PrinterDriversArray = this.PrinterDriversArray.ToList();

            // This applies the same precedence and splitting rules as for printer drivers, this
            // time to the excluded fonts.
            if ((ExcludedFontsArray == null) && (!string.IsNullOrEmpty(this.ExcludedFonts)))
            {
                ExcludedFontsArray = ExcludedFonts.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Distinct().ToArray();
            }
            if ((this.ExcludedFontsArray != null) && (this.ExcludedFontsArray.Length > 0))
                model.ExcludedFontsArray = this.ExcludedFontsArray.ToList();

            // An empty pattern counts as not supplied, so the stored pattern cannot be cleared
            // here.
            if (!string.IsNullOrEmpty(this.PrinterNamePattern))
                model.PrinterNamePattern = this.PrinterNamePattern;
            if (this.EmbedFonts != null)
                model.EmbedFonts = this.EmbedFonts.Value;
            if (this.ReplicatePrinterDrivers != null)
                model.ReplicatePrinterDrivers = this.ReplicatePrinterDrivers.Value;
            if (this.ReplicatePrinterFont != null)
                model.ReplicatePrinterFont = this.ReplicatePrinterFont.Value;
            if (this.ReplicatePrinterPattern != null)
                model.ReplicatePrinterPattern = this.ReplicatePrinterPattern.Value;
            if (this.DriverAllowMode != null)
                model.DriverAllowMode = this.DriverAllowMode.Value;
            if (this.PrinterRetention != null)
                model.PrinterRetention = this.PrinterRetention.Value;
            return true;
        }

        public override bool Validate()
        {
            // The legacy strings count as supplied values too, so passing only -ExcludedFonts
            // passes this check.
            if (String.IsNullOrEmpty(this.PrinterDrivers)
                && (this.PrinterDriversArray == null || this.PrinterDriversArray.Length == 0)
                && String.IsNullOrEmpty(this.ExcludedFonts)
                && (this.ExcludedFontsArray == null || this.ExcludedFontsArray.Length == 0)
                && String.IsNullOrEmpty(this.PrinterNamePattern) && (this.EmbedFonts == null)
                && (this.ReplicatePrinterDrivers == null) && (this.ReplicatePrinterFont == null) && (this.ReplicatePrinterPattern == null) &&
                 (this.DriverAllowMode == null) && (this.PrinterRetention == null))
            {
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);
            }

            // The pattern is checked here, before anything is fetched, so an invalid pattern never
            // calls UnlockTable.
            if (!string.IsNullOrEmpty(this.PrinterNamePattern) && !RASPrintingSettings.VerifyNamePattern(this.PrinterNamePattern))
            {
                throw new RASOperationException("Invalid printer name pattern - Pattern should contain the variables %PRINTERNAME% and %USERNAME% or %CLIENTNAME%, or specify '2X Universal Printer'.", RASErrorCategory.InvalidOperation);
            }

            return true;
        }
    }

    public class SetRASPrintingSettingsProc : BaseProcess<SetRASPrintingSettingsProcModel>
    {
        GenericProcessHelper GenericProcessHelper;

        public SetRASPrintingSettingsProc(Context context) : base(context)
        {
            this.GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The site id must be resolved before the fetch and the save, which both use it.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            RASPrintingSettings printingSettings = (RASPrintingSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASPrintingSettings),
                InputModel.SiteId, true);
            if (printingSettings == null)
                throw new RASOperationException("RAS Universal Printing settings not found", RASErrorCategory.ObjectNotFound);

            try
            {
                InputModel.UpdateObject(printingSettings);

                GenericProcessHelper.SetGenObjSettings(printingSettings, InputModel.SiteId);
                CurrentSession.Log("RAS Universal Printing Settings updated.", LogLevel.Verbose);
            }
            catch (RASOperationException ex)
            {
                GenericProcessHelper.UnlockTable(printingSettings);
                throw new RASOperationException("Error occured", ex.ErrorCategory, ex);
            }
            catch (Exception ex)
            {
                // Any other exception is unlocked and reported as InvalidOperation, with the
                // original exception kept as the inner exception.
                GenericProcessHelper.UnlockTable(printingSettings);
                throw new RASOperationException("Error occured", RASErrorCategory.InvalidOperation, ex);
            }

            return null;
        }
    }
}

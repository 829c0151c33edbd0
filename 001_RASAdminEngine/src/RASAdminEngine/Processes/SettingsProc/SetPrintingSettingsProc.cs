/*
 * Updates printing settings from optional parameters. SetPrintingSettingsProcModel.UpdateObject
 * copies only the values the caller supplied onto an existing PrintingSettings and leaves the rest
 * untouched. ValidateInputModel rejects a non-empty printer name pattern that
 * PrintingSettings.VerifyNamePattern refuses, before base validation runs. SetPrintingSettingsProc
 * binds this model to the generic SetPrintingSettingsProc<T>, which RemovePrintingFontProc also
 * builds on.
 */
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ResourceName = RASAdminEngine.Core.ResourceName;

namespace RASAdminEngine.Processes.SettingsProc
{
    public class SetPrintingSettingsProcModel : BasePrintingSettingsProcModel
    {
        /// <summary>
        /// When supplied, the array replaces the whole stored list; an empty array clears it, and
        /// null leaves it as is.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string[] PrinterDriversArray { get; set; }

        [Parameter(Mandatory = false)]
        public string[] ExcludedFontsArray { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string PrinterNamePattern { get; set; }

        /// <summary>
        /// The nullable flags tell "not supplied" (null, no change) apart from an explicit false.
        /// </summary>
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

        public override bool UpdateObject(PrintingSettings model)
        {
            if (model == null)
                return false;

            // ToList makes a new list from the caller's array.
            if (PrinterDriversArray != null)
                model.PrinterDriversArray = PrinterDriversArray.ToList();

            // Replaces all exclusions at once, unlike AddPrintingFontProc which appends a single
            // name.
            if (ExcludedFontsArray != null)
                model.ExcludedFontsArray = ExcludedFontsArray.ToList();

            // An empty string counts as not supplied, so this path cannot clear an existing
            // pattern.
            if (!string.IsNullOrEmpty(PrinterNamePattern))
                model.PrinterNamePattern = PrinterNamePattern;

            if (EmbedFonts.HasValue)
                model.EmbedFonts = EmbedFonts.Value;

            if (ReplicatePrinterDrivers.HasValue)
                model.ReplicatePrinterDrivers = ReplicatePrinterDrivers.Value;

            if (ReplicatePrinterFont.HasValue)
                model.ReplicatePrinterFont = ReplicatePrinterFont.Value;

            if (ReplicatePrinterPattern.HasValue)
                model.ReplicatePrinterPattern = ReplicatePrinterPattern.Value;

            if (DriverAllowMode.HasValue)
                model.DriverAllowMode = DriverAllowMode.Value;

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Only a non-empty pattern is checked, matching the update rule above; a refused one
            // fails with InvalidData before any settings change.
            if (!string.IsNullOrEmpty(PrinterNamePattern) && !PrintingSettings.VerifyNamePattern(PrinterNamePattern))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PRINTER_NAME_PATTERN);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Set", "PrintingSettings", typeof(SetPrintingSettingsProc), typeof(SetPrintingSettingsProcModel), APIVersion.v5)]
    public class SetPrintingSettingsProc : SetPrintingSettingsProc<SetPrintingSettingsProcModel>
    {
        public SetPrintingSettingsProc(Context context) : base(context) { }
    }
}

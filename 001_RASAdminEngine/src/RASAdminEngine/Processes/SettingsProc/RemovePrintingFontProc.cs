/*
 * Removes a font from the auto-install list of printing settings. RemovePrintingFontProc runs the
 * inherited SetPrintingSettingsProc<T> processing with RemovePrintingFontProcModel as its input,
 * then logs a verbose message. The model's UpdateObject deletes every entry matching FontName,
 * ignoring case, and throws ObjectNotFound when none match.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SettingsProc
{
    public class RemovePrintingFontProcModel : BasePrintingSettingsProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength(0, 255)]
        public string FontName { get; set; }

        public override bool UpdateObject(PrintingSettings model)
        {
            if (model == null)
                return false;

            // RemoveAll returns how many entries went, e.g. ["MyFont.ttf", "myfont.TTF"] with
            // FontName "MYFONT.TTF" removes both and returns 2; a count of 0 means nothing matched
            // and raises ObjectNotFound with the name.
            if (model.AutoInstallFonts.RemoveAll(x => x.Equals(FontName, System.StringComparison.OrdinalIgnoreCase)) == 0)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_AUTO_INSTALL_FONT_WAS_NOT_FOUND, FontName);

            return true;
        }
    }

    [SignalRCommand("Remove", "PrintingFont", typeof(RemovePrintingFontProc), typeof(RemovePrintingFontProcModel), APIVersion.v5)]
    public class RemovePrintingFontProc : SetPrintingSettingsProc<RemovePrintingFontProcModel>
    {
        public RemovePrintingFontProc(Context context) : base(context) { }

        protected override object BeginProcess()
        {
            // If the base processing throws, the log line below is never written.
            object result = base.BeginProcess();

            CurrentSession.Log("RAS Universal Printing Auto Install Fonts Settings updated.", LogLevel.Verbose);

            return result;
        }
    }
}

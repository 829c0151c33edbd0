/*
 * Reads printing settings through one generic process: GetPrintingSettingsProc<T> fills a new
 * PrintingSettings for the model's SiteId via ListsProcessHelper.GetDefaultListObject and returns
 * it. GetPrintingSettingsProc returns that object whole, while GetPrintingFontProc calls the same
 * base and returns only its AutoInstallFonts list. BasePrintingSettingsProcModel supplies the
 * SiteId shared by these and by the Set and Remove printing models.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SettingsProc
{
    public class BasePrintingSettingsProcModel : BaseInputModel<PrintingSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    public class GetPrintingFontProcModel : BasePrintingSettingsProcModel { }

    [SignalRCommand("Get", "PrintingFont", typeof(GetPrintingFontProc), typeof(GetPrintingFontProcModel), APIVersion.v5)]
    public class GetPrintingFontProc : GetPrintingSettingsProc<GetPrintingFontProcModel>
    {
        public GetPrintingFontProc(Context context) : base(context) { }

        protected override object BeginProcess()
        {
            // The base returns the PrintingSettings it created, so the cast matches that type.
            PrintingSettings settingsObj = (PrintingSettings)base.BeginProcess();

            // Only the auto-install font list is returned, not the rest of the settings.
            return settingsObj.AutoInstallFonts;
        }
    }

    public class GetPrintingSettingsProcModel : BasePrintingSettingsProcModel { }

    [SignalRCommand("Get", "PrintingSettings", typeof(GetPrintingSettingsProc), typeof(GetPrintingSettingsProcModel), APIVersion.v5)]
    public class GetPrintingSettingsProc : GetPrintingSettingsProc<GetPrintingSettingsProcModel>
    {
        public GetPrintingSettingsProc(Context context) : base(context) { }
    }

    /// <summary>
    /// T must derive from BasePrintingSettingsProcModel so InputModel.SiteId is available here.
    /// </summary>
    public class GetPrintingSettingsProc<T> : BaseProcess<T> where T : BasePrintingSettingsProcModel
    {
        readonly ListsProcessHelper ListsProcessHelper;

        public GetPrintingSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            PrintingSettings settingsObj = new PrintingSettings();

            // SiteId is passed as given, 0 included; unlike the Add process, no current-site
            // substitution happens here.
            ListsProcessHelper.GetDefaultListObject(settingsObj, InputModel.SiteId, InputModel.APLock, false);

            return settingsObj;
        }
    }
}

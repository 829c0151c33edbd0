/*
 * Returns the current reporting settings. The processor reads them as one generic settings object
 * through GenericProcessHelper and casts the result to ReportingSettings.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.ReportingSettingsProc
{
    /// <summary>
    /// No own parameters; only inputs inherited from BaseInputModel, such as APLock, are available.
    /// </summary>
    public class GetReportingSettingsProcModel : BaseInputModel
    {
    }

    /// <summary>
    /// Processor class to retrieve current <see cref="ReportingSettings"/>
    /// </summary>
    [SignalRCommand("Get", "ReportingSettings", typeof(GetReportingSettingsProc), typeof(GetReportingSettingsProcModel), v5)]
    public class GetReportingSettingsProc : BaseProcess<GetReportingSettingsProcModel>
    {
        readonly GenericProcessHelper GenericProcessHelper;

        public GetReportingSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Uses object id 0, the same id the Set and Invoke reporting processors write to, so
            // all three act on one settings object.
            return (ReportingSettings)GenericProcessHelper.GetGenObjSettings(typeof(ReportingSettings), 0, InputModel.APLock);
        }
    }
}

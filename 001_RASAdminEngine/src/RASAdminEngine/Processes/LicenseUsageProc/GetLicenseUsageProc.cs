/*
 * Reports license usage through a Get command that takes no parameters and returns whatever the
 * common helper's GetLicenseUsage gives for the current session.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.LicenseUsageProc
{
    public class GetLicenseUsageProcModel : BaseInputModel
    {
    }

    /// <summary>
    /// This registration also names LicenseUsage as the output type.
    /// </summary>
    [SignalRCommand("Get", "LicenseUsage", typeof(GetLicenseUsageProc), typeof(GetLicenseUsageProcModel), typeof(LicenseUsage), APIVersion.v5)]
    public class GetLicenseUsageProc : BaseProcess<GetLicenseUsageProcModel>
    {
        readonly CommonProcessHelper CommonProcessHelper;
        public GetLicenseUsageProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return CommonProcessHelper.GetLicenseUsage();
        }
    }
}

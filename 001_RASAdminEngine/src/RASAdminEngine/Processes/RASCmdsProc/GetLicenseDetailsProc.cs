/*
 * Serves the Get-LicenseDetails command: the constructor builds a CommonProcessHelper tied to the
 * current session, and BeginProcess returns whatever that helper's GetLicenseDetailsObj produces,
 * unchanged, as the command result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RASCmdsProc
{
    [SignalRCommand("Get", "LicenseDetails", typeof(GetLicenseDetailsProc))]
    public class GetLicenseDetailsProc : BaseProcess
    {
        private CommonProcessHelper CommonProcessHelper;

        public GetLicenseDetailsProc(Context context) : base(context)
        {
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override dynamic BeginProcess()
        {
            return CommonProcessHelper.GetLicenseDetailsObj();
        }
    } //End class GetLicenseDetailsProc
} //End namespace

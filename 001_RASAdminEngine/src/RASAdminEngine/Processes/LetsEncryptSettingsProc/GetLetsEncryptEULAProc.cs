/*
 * Returns the Let's Encrypt end-user license agreement through a Get command registered for API
 * v5. The input model adds no parameters, and the process hands the whole request to a certificate
 * helper tied to the current session.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LetsEncryptSettingsProc
{
    public class GetLetsEncryptEULAProcModel : BaseInputModel
    {
    }

    [SignalRCommand("Get", "LetsEncryptEULA", typeof(GetLetsEncryptEULAProc), typeof(GetLetsEncryptEULAProcModel), APIVersion.v5)]
    public class GetLetsEncryptEULAProc : BaseProcess<GetLetsEncryptEULAProcModel>
    {
        readonly CertificateProcessHelper CertificateProcessHelper;
        public GetLetsEncryptEULAProc(Context context) : base(context)
        {
            // The helper is created once per process instance and keeps the session it was built
            // with.
            CertificateProcessHelper = new CertificateProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return CertificateProcessHelper.GetLetsEncryptEULA();
        }
    }
}

/*
 * Defines the Get AVDPredefinedImages command. It takes no parameters beyond the base model and
 * returns whatever the common helper reports for the current session.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDPredefinedImageProc
{
    public class GetAVDPredefinedImagesProcModel : BaseInputModel
    {
    }

    [SignalRCommand("Get", "AVDPredefinedImages", typeof(GetAVDPredefinedImagesProc), typeof(GetAVDPredefinedImagesProcModel), APIVersion.v5)]
    public class GetAVDPredefinedImagesProc : BaseProcess
    {
        private readonly CommonProcessHelper CommonProcessHelper;
        public GetAVDPredefinedImagesProc(IContext context) : base(context)
        {
            // The helper is built once per process instance from CurrentSession, so every
            // BeginProcess call on this instance uses that session.
            CommonProcessHelper = new CommonProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return CommonProcessHelper.GetAVDPredefinedImages();
        }
    }
}

/*
 * Returns the Windows service entries of an object's image optimization settings. The base lookup
 * result is cast to ImageOptimization, and its WindowsServices list is returned unchanged, with no
 * catalog lookup.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class GetImageOptimizationWindowsServiceProcModel : BaseGetImageOptimizationProcModel { }

    [SignalRCommand("Get", "ImageOptimizationService", typeof(GetImageOptimizationWindowsServiceProc), typeof(GetImageOptimizationWindowsServiceProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetImageOptimizationWindowsServiceProc : BaseGetImageOptimizationProc<GetImageOptimizationWindowsServiceProcModel>
    {
        public GetImageOptimizationWindowsServiceProc(Core.Interfaces.IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            var imageOptimizationSettings = (ImageOptimization)base.BeginProcess();
            return imageOptimizationSettings.WindowsServices.WindowsServicesList;
        }
    }
}

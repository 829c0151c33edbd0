/*
 * Returns only the registry entries of an object's image optimization settings. The base lookup
 * result is cast to ImageOptimization, and the Registry.RegistryList read from it becomes the
 * command's output. No filtering or lookup against a catalog file is done.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class GetImageOptimizationRegistryProcModel : BaseGetImageOptimizationProcModel { }

    [SignalRCommand("Get", "ImageOptimizationRegistry", typeof(GetImageOptimizationRegistryProc), typeof(GetImageOptimizationRegistryProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetImageOptimizationRegistryProc : BaseGetImageOptimizationProc<GetImageOptimizationRegistryProcModel>
    {
        public GetImageOptimizationRegistryProc(Core.Interfaces.IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            var imageOptimizationSettings = (ImageOptimization)base.BeginProcess();
            return imageOptimizationSettings.Registry.RegistryList;
        }
    }
}

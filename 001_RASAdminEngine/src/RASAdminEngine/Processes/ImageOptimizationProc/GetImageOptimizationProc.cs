/*
 * Returns the full image optimization settings for the object chosen by the base get model. It
 * adds nothing to the base lookup except casting the result to ImageOptimization, so a result of
 * any other type fails here with an invalid cast.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class GetImageOptimizationProcModel : BaseGetImageOptimizationProcModel {}

    [SignalRCommand("Get", "ImageOptimization", typeof(GetImageOptimizationProc), typeof(GetImageOptimizationProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetImageOptimizationProc : BaseGetImageOptimizationProc<GetImageOptimizationProcModel>
    {
        public GetImageOptimizationProc(Core.Interfaces.IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            return (ImageOptimization)base.BeginProcess();
        }
    }
}

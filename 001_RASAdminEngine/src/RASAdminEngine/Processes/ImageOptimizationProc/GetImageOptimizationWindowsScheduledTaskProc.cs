/*
 * Returns the scheduled task entries of an object's image optimization settings. The base lookup
 * result is cast to ImageOptimization, and its WindowsScheduledTasks list is returned. No
 * filtering is applied, and no catalog display names are filled in as the component command does.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class GetImageOptimizationWindowsScheduledTaskProcModel : BaseGetImageOptimizationProcModel {}

    [SignalRCommand("Get", "ImageOptimizationWindowsScheduledTask", typeof(GetImageOptimizationWindowsScheduledTaskProc), typeof(GetImageOptimizationWindowsScheduledTaskProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetImageOptimizationWindowsScheduledTaskProc : BaseGetImageOptimizationProc<GetImageOptimizationWindowsScheduledTaskProcModel>
    {
        public GetImageOptimizationWindowsScheduledTaskProc(Core.Interfaces.IContext context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            var imageOptimizationSettings = (ImageOptimization)base.BeginProcess();
            return imageOptimizationSettings.WindowsScheduledTasks.WindowsScheduledTasksList;
        }
    }
}

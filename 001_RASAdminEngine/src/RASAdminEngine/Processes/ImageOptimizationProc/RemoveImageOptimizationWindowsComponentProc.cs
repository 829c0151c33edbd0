using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    /// <summary>
    /// Remove windows component process
    /// </summary>
    [SignalRCommand("Remove", "ImageOptimizationWindowsComponent", typeof(RemoveImageOptimizationWindowsComponentProc), typeof(RemoveImageOptimizationWindowsComponentProcModel), APIVersion.v5)]
    public class RemoveImageOptimizationWindowsComponentProc : BaseSetImageOptimizationProc<RemoveImageOptimizationWindowsComponentProcModel>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="context"></param>
        public RemoveImageOptimizationWindowsComponentProc(Context context) : base(context)
        {
        }
    }
}

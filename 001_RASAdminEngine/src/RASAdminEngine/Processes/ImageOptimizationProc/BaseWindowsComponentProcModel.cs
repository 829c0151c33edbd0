/*
 * Shared input model for Windows component commands. It adds optional alias, display name and
 * component name strings to the base image optimization model, and each string is limited to 0 to
 * 255 characters.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.ImagesOptimization;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class BaseWindowsComponentProcModel : BaseSetImageOptimizationProcModel
    {
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string Aliases { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string DisplayName { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string ComponentName { get; set; }
    }
}

/*
 * Shared input model for Windows service commands. It adds optional alias, display name and
 * service name strings, each limited to 0 to 255 characters.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ImageOptimizationProc
{
    public class BaseWindowsServicesProcModel : BaseSetImageOptimizationProcModel
    {
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string Aliases { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string DisplayName { get; set; }

        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        public string ServiceName { get; set; }
    }
}

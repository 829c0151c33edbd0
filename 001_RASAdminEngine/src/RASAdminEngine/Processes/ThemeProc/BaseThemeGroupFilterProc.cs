/*
 * Parameters shared by the theme group filter commands, which identify a group by name, by SID, or
 * by both.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class BaseThemeGroupFilterProcModel : BaseSetThemeProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string GroupName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string GroupSID { get; set; }

        public override bool ValidateInputModel()
        {
            // Each parameter is optional on its own, so this check requires at least one of them
            // to be non-empty. It runs before base validation, so this invalid-argument error is
            // reported first.
            if (string.IsNullOrEmpty(GroupName) && string.IsNullOrEmpty(GroupSID))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_FOR_SID_OR_ACCOUNT);

            return base.ValidateInputModel();
        }
    }
}

/*
 * Parameters shared by the theme footer link commands: a mandatory URL checked by ValidateURL,
 * mandatory display text, and an optional tooltip of 0 to 255 characters, so an empty tooltip
 * passes validation.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Themes;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class BaseThemeFooterURLProcModel : BaseSetThemeProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateURL]
        public string URL { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Text { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(0, 255)]
        public string Tooltip { get; set; }
    }
}

/*
 * Adds a footer link to a theme. The command reuses SetThemeProc for the whole load-and-save flow,
 * and only the model's UpdateObject differs: it passes the URL, text and tooltip to the theme's
 * TryAddFooter and then runs the base update.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Themes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class AddThemeFooterURLProcModel : BaseThemeFooterURLProcModel
    {
        public override bool UpdateObject(Theme model)
        {
            if (model == null)
                return false;

            // The TryAddFooter result is not checked, and the base update runs either way.
            model.TryAddFooter(URL, Text, Tooltip);

            return base.UpdateObject(model);
        }
    }

	[SignalRCommand("Add", "ThemeFooterURL", typeof(AddThemeFooterURLProc), typeof(AddThemeFooterURLProcModel), APIVersion.v5)]
	public class AddThemeFooterURLProc : SetThemeProc
	{
		public AddThemeFooterURLProc(Context context) : base(context)
		{
		}
	}
}

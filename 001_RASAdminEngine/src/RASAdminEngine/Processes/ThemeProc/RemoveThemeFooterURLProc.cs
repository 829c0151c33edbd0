/*
 * Remove-ThemeFooterURL runs through SetThemeProc's flow. Only the model differs: its UpdateObject
 * removes one footer entry from the selected theme.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class RemoveThemeFooterURLProcModel : BaseThemeFooterURLProcModel
    {
        public override bool UpdateObject(Theme model)
        {
            if (model == null)
                return false;

            // The footer is matched on URL, Text and Tooltip, with a null Tooltip treated as
            // empty. The result of TryRemoveFooter is ignored, so the base UpdateObject decides
            // the return value.
            model.TryRemoveFooter(URL, Text, Tooltip ?? string.Empty);
            return base.UpdateObject(model);
        }
    }

    [SignalRCommand("Remove", "ThemeFooterURL", typeof(RemoveThemeFooterURLProc), typeof(RemoveThemeFooterURLProcModel), APIVersion.v5)]
    public class RemoveThemeFooterURLProc : SetThemeProc
    {
        public RemoveThemeFooterURLProc(Context context)
            : base(context)
        {
        }
    }
}

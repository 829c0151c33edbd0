/*
 * Edits a theme through the shared list-object Set process bound to the Theme table, with
 * BaseSetThemeProcModel as its input type; the class adds no logic of its own.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.ThemeProc
{
    [SignalRCommand("Set", "Theme", typeof(SetThemeProc), typeof(SetThemeProcModel), APIVersion.v5)]
    public class SetThemeProc : SetListObjProc<BaseSetThemeProcModel, Theme>
    {
        #region ctor
        public SetThemeProc(Core.Context context)
            : base(context, Core.RASObject.Theme)
        { }
        #endregion
    }
}

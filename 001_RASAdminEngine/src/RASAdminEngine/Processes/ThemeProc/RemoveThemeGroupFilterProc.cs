/*
 * Remove-ThemeGroupFilter runs through SetThemeProc's flow. Its model's UpdateObject removes a
 * group filter from the selected theme.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class RemoveThemeGroupFilterProcModel : BaseThemeGroupFilterProcModel
    {
        public override bool UpdateObject(Theme model)
        {
            if (model == null)
                return false;

            // The return value is RemoveGroupFilter's result on the theme's GroupFilters list,
            // called with the parent process's session, GroupName and GroupSID; the base
            // UpdateObject is not called.
            return GroupFilter.RemoveGroupFilter(ParentProcess.GetSession(), model.GroupFilters, GroupName, GroupSID);
        }
    }

    [SignalRCommand("Remove", "ThemeGroupFilter", typeof(RemoveThemeGroupFilterProc), typeof(RemoveThemeGroupFilterProcModel), APIVersion.v5)]
    public class RemoveThemeGroupFilterProc : SetThemeProc
    {
        public RemoveThemeGroupFilterProc(Context context)
            : base(context)
        {
        }
    }
}

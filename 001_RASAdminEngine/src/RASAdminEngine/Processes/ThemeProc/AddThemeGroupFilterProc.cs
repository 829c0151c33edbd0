/*
 * Adds a group filter to a theme through the SetThemeProc flow, where only UpdateObject is
 * specialised. It builds a GroupFilter from the parent process's session and the given name or
 * SID. It throws if an equal filter is already in the list and otherwise appends the new one.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Themes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class AddThemeGroupFilterProcModel : BaseThemeGroupFilterProcModel
    {
        public override bool UpdateObject(Theme model)
        {
            if (model == null)
                return false;

            GroupFilter gf = new GroupFilter(ParentProcess.GetSession(), GroupName, GroupSID);

            // IndexOf uses GroupFilter's own equality, so that equality decides what counts as a
            // duplicate. The error message shows the filter's translated account.
            if (model.GroupFilters.IndexOf(gf) != -1)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_ACCOUNT_IS_ALREADY_IN_GROUP_LIST, new object[] { gf.GetTranslatedAccount() });

            model.GroupFilters.Add(gf);

            // Unlike the footer model, this returns true directly and does not call
            // base.UpdateObject.
            return true;
        }
    }

	[SignalRCommand("Add", "ThemeGroupFilter", typeof(AddThemeGroupFilterProc), typeof(AddThemeGroupFilterProcModel), APIVersion.v5)]
	public class AddThemeGroupFilterProc : SetThemeProc
	{
		public AddThemeGroupFilterProc(Context context) : base(context)
		{
		}
	}
}

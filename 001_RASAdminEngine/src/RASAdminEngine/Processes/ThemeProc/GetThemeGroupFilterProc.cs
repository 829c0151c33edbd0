/*
 * Get-ThemeGroupFilter command: selects one theme by Name or by Id (Id by default) and returns the
 * theme's group filters. GetListObjProc, bound to RASObject.Theme, performs the lookup, and
 * BeginProcess narrows its result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class GetThemeGroupFilterProcModel : ListObjInputModel<Theme>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }
        [Parameter(Position = 0, ParameterSetName = "Id", Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Get", "ThemeGroupFilter", typeof(GetThemeGroupFilterProc), typeof(GetThemeGroupFilterProcModel), APIVersion.v5)]
    public class GetThemeGroupFilterProc : GetListObjProc<GetThemeGroupFilterProcModel, Theme>
    {
        public GetThemeGroupFilterProc(Context context)
            : base (context, RASObject.Theme)
        {
        }

        protected override object BeginProcess()
        {
            Theme theme = (Theme)base.BeginProcess();
            // The cast relies on the base lookup yielding one Theme. Only its GroupFilters member
            // goes back to the caller, not the rest of the theme.
            return theme.GroupFilters;
        }
    }
}

/*
 * Remove-Theme command: the model selects a theme by Name or by Id (Id by default), and
 * RemoveListObjProc, bound to RASObject.Theme, does the removal. SubProcess inspects each theme
 * object it receives and throws an invalid-operation error for the theme named "<Default>".
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ThemeProc
{
    public class RemoveThemeProcModel : ListObjInputModel<Theme>
    {
        public RemoveThemeProcModel()
        {
            // Clears the inherited m_Uninstall flag for every removal request.
            m_Uninstall = false;
        }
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

    [SignalRCommand("Remove", "Theme", typeof(RemoveThemeProc), typeof(RemoveThemeProcModel), APIVersion.v5)]
    public class RemoveThemeProc : RemoveListObjProc<RemoveThemeProcModel, Theme>
    {
        public RemoveThemeProc(Context context)
            : base(context, RASObject.Theme)
        {
        }

        protected override void SubProcess(RASListObj obj)
        {
            // A null object is skipped without an error.
            if (obj == null)
                return;
            Theme theme = (Theme)obj;
            // The comparison uses the current culture and ignores case, so "<default>" or
            // "<DEFAULT>" is refused as well; any other name passes.
            if (string.Compare("<Default>", theme.Name, StringComparison.CurrentCultureIgnoreCase) == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation,
                    ResourceName.IDS_DEFAULT_THEME_NAME_CANNOT_BE_REMOVED);
        }

    }
}

/*
 * Adds a theme, by its ID, to a criteria object's theme-ID list. The theme is resolved through
 * ListsProcessHelper either by ThemeId or by ThemeName within SiteId, and an ID already present
 * throws ResourceExists. ValidateInputModel raises the theme-list flag before base validation. The
 * proc class registers the model as the "Add CriteriaTheme" command.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class AddCriteriaThemeProcModel : BaseSetCriteriaProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ThemeName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint? ThemeId { get; set; }

        /// <summary>
        /// The helper is built through this virtual method so that a derived class can supply a
        /// different ListsProcessHelper.
        /// </summary>
        protected virtual ListsProcessHelper GetListsProcessHelper()
        {
            return new ListsProcessHelper(ParentProcess.GetSession());
        }

        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
            {
                return false;
            }

            ListsProcessHelper listProc = GetListsProcessHelper();
            // ThemeId takes precedence; ThemeName is used only when ThemeId is null, and that
            // lookup is limited to SiteId.
            Theme theme = ThemeId != null ? (Theme)listProc.GetListObjByID(RASObject.Theme, ThemeId.Value, false, false, 0, false) :
                                            (Theme)listProc.GetListObjByName(RASObject.Theme, SiteId, ThemeName, false);

            // Only the resolved theme's Id is stored, so adding the same theme by name and then by
            // ID counts as a duplicate.
            if (model.m_Themes.Ids.Contains(theme.Id))
                throw new RASOperationException(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_NOT_ALLOWED_TO_ADD_DUPLICATES);

            model.m_Themes.Ids.Add(theme.Id);

            return true;
        }

        public override bool ValidateInputModel()
        {
            // Setting the theme flag before base validation matches the device proc's flag
            // handling.
            m_ThemesHasValue = true;
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Add", "CriteriaTheme", typeof(AddCriteriaThemeProc), typeof(AddCriteriaThemeProcModel), APIVersion.v5)]
    public class AddCriteriaThemeProc : BaseSetCriteriaProc<AddCriteriaThemeProcModel>
    {
        public AddCriteriaThemeProc(Context context) : base(context)
        {
        }
    }
}

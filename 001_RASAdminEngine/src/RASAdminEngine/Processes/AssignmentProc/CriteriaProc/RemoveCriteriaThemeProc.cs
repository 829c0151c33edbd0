/*
 * Removes one theme id from the theme list of an assignment criteria object and throws
 * ObjectNotFound when the id is not there. RemoveCriteriaThemeProc only binds this model to
 * BaseSetCriteriaProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Assignment.Criteria;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class RemoveCriteriaThemeProcModel : BaseSetCriteriaProcModel
    {
        #region Params
        [Parameter(Mandatory = true)]
        [ValidateRange]
        public uint? ThemeId { get; set; }
        #endregion

        #region Overridden Methods
        /// <summary>
        /// ThemeId.Value throws InvalidOperationException if ThemeId is null. The Contains check
        /// turns a missing id into IDS_ENTRY_NOT_IN_LIST before Remove runs.
        /// </summary>
        public override bool UpdateObject(BaseCriteria model)
        {
            if (model == null)
                return false;
           
            if (!model.m_Themes.Ids.Contains(ThemeId.Value))
                throw new RASOperationException(Core.Exceptions.ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
            model.m_Themes.Ids.Remove(ThemeId.Value);
            return true;
        }

        /// <summary>
        /// Sets the base flag m_ThemesHasValue to true before base validation runs, since every
        /// successful call edits the theme list.
        /// </summary>
        public override bool ValidateInputModel()
        {
            m_ThemesHasValue = true;
            return base.ValidateInputModel();
        }
        #endregion
    }

    #region Main Process
    [SignalRCommand("Remove", "CriteriaTheme", typeof(RemoveCriteriaThemeProc), typeof(RemoveCriteriaThemeProcModel), APIVersion.v5)]
    public class RemoveCriteriaThemeProc : BaseSetCriteriaProc<RemoveCriteriaThemeProcModel>
    {
        #region Constructor
        public RemoveCriteriaThemeProc(Context context)
            : base(context)
        {
        }
        #endregion
    }
    #endregion
}

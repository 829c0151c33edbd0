/*
 * Defines the Get Criteria command with no GetObject override or extra validation, so its output
 * is what BaseGetCriteriaProc produces by default.
 */
#nullable enable annotations
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.AssignmentProc.CriteriaProc
{
    public class GetCriteriaProcModel : BaseGetCriteriaProcModel
    {

    }

    [SignalRCommand("Get", "Criteria",
        typeof(GetCriteriaProc),
        typeof(GetCriteriaProcModel),
        APIVersion.v5)]
    public class GetCriteriaProc : BaseGetCriteriaProc<GetCriteriaProcModel>
    {
        #region constructor
        public GetCriteriaProc(IContext context) : base(context) { }
        #endregion
    }
}

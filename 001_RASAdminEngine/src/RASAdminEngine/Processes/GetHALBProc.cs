/*
 * Fetches HALB settings; all query logic is inherited from GetListObjProc, and this class only
 * binds it to the HALB table and registers it as the Get HALB command.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;

namespace RASAdminEngine.Processes
{
    [SignalRCommand("Get", "HALB", typeof(GetHALBProc), typeof(GetHALBProcModel), APIVersion.v5)]
    public class GetHALBProc : GetListObjProc<GetHALBProcModel, HALBSettings>
    {
        #region construction
        public GetHALBProc(IContext context) : base(context, RASObject.HALB)
        {
        }
        #endregion
    }
}

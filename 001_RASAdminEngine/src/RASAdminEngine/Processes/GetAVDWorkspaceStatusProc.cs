/*
 * Turns the result of the inherited workspace query into status objects: each workspace the base
 * process returns is fetched again by its Id through ListsProcessHelper, and the fetched object is
 * wrapped in an AVDWorkspaceStatus.
 */
using System.Collections;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc;

namespace RASAdminEngine.Processes
{
    [SignalRCommand("Get", "AVDWorkspaceStatus", typeof(GetAVDWorkspaceStatusProc), typeof(GetAVDWorkspaceStatusProcModel), APIVersion.v5)]
    public class GetAVDWorkspaceStatusProc : GetAVDWorkspaceProc
    {
        public GetAVDWorkspaceStatusProc(Context context) : base(context)
        {
            // Assigns a ListsProcessHelper bound to CurrentSession, which both lookups below use.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            object result = base.BeginProcess();

            AVDWorkspace fullWS;
            // The result counts as a list when it implements IList and its generic type definition
            // is assignable from List<>; three workspaces in become three AVDWorkspaceStatus
            // objects out, in the same order.
            if (result is IList && result.GetType().IsGenericType
                && result.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>)))
            {
                //this is a list
                List<AVDWorkspaceStatus> returnList = new List<AVDWorkspaceStatus>(); 

                foreach(AVDWorkspace ws in (IList)result)
                {
                    fullWS = (AVDWorkspace)(this.ListsProcessHelper.GetListObjByID(RASObject.AVDWorkspace, ws.Id, false, false, 0u, true));
                    returnList.Add(new AVDWorkspaceStatus(fullWS));
                }

                return returnList; //returning AVDWorkspaceStatus
            }
            
            // Any other result is cast to a single AVDWorkspace, so a result of another type
            // throws an InvalidCastException.
            fullWS = (AVDWorkspace)(this.ListsProcessHelper.GetListObjByID(RASObject.AVDWorkspace, ((AVDWorkspace)result).Id, false, false, 0u, true));
            return new AVDWorkspaceStatus(fullWS);
        }
    }
}

/*
 * Deletes an RDS group chosen by name, by id or by a passed group object. Name and id are first
 * resolved through the list helper; when nothing matches, the call returns without deleting or
 * reporting anything. A passed object is deleted by its own name and id without any lookup.
 */
using System;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class RemoveRDSGroupProc:BaseProcess<RemoveRDSGroupProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public RemoveRDSGroupProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                // The name lookup is scoped to SiteId, which is 0 when the caller gives none.
                var SearchResult = (RDSGroup) ListsProcessHelper.GetListObjByName(RASObjects.RDSGroup, InputModel.SiteId,
                    InputModel.Name,false);

                if(SearchResult!=null)
                    ListsProcessHelper.DelListObj(RASObjects.RDSGroup, SearchResult.Name, SearchResult.Id,
                        RASAgentOSType.Win32, false, "", "");
                break;
                case "Id":
                    var SearchResult2 = (RDSGroup) ListsProcessHelper.GetListObjByID(RASObjects.RDSGroup, InputModel.Id,false);

                    if (SearchResult2 != null)
                        ListsProcessHelper.DelListObj(RASObjects.RDSGroup, SearchResult2.Name, SearchResult2.Id,
                            RASAgentOSType.Win32, false, "", "");
                break;
                case "InputObject":
                    // The object's Name and Id are used as given, with no check that the group
                    // still exists.
                    ListsProcessHelper.DelListObj(RASObjects.RDSGroup, InputModel.InputObject.Name, InputModel.InputObject.Id,
                        RASAgentOSType.Win32, false, "", "");
                break;
            default:
                    throw new RASOperationException("Bad ParameterSet Name",RASErrorCategory.InvalidArgument);
            }
            return null;
        }

    }
}

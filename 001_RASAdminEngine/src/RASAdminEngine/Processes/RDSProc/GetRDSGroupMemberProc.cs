/*
 * Resolves one RDS group, by name within a site, from a passed group object or by numeric id
 * depending on the input's parameter set, then looks up each member server by id and returns them
 * as a list. Every lookup goes through the ListsProcessHelper that the constructor builds from the
 * current session. A group that is not found yields null rather than an empty list, and an
 * unrecognised parameter set throws.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;

namespace RASAdminEngine.Processes.RDSProc
{
    [SignalRCommand("Get", "RDSGroupMember", typeof(GetRDSGroupMemberProc), typeof(GetRDSGroupMemberProcModel))]
    public class GetRDSGroupMemberProc : BaseProcess<GetRDSGroupMemberProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public GetRDSGroupMemberProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RDSGroup rdsGroup = null;

            switch (InputModel.ParameterSetName)
            {
                case "GroupName":
                    rdsGroup = (RDSGroup)ListsProcessHelper.GetListObjByName(RASObjects.RDSGroup, InputModel.SiteId, InputModel.GroupName, false);
                    break;
                case "GroupObject":
                    // Only the Id of the passed group is read; the group itself is fetched again
                    // by that id.
                    rdsGroup = (RDSGroup)ListsProcessHelper.GetListObjByID(RASObjects.RDSGroup, InputModel.GroupObject.Id, false);
                    break;
                case "GroupId":
                    rdsGroup = (RDSGroup)ListsProcessHelper.GetListObjByID(RASObjects.RDSGroup, InputModel.GroupId, false);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            if (rdsGroup == null) return null;

            List<RDS> result = new List<RDS>();
            foreach (var id in rdsGroup.RDSIds)
            {
                // Members keep the order of RDSIds, and whatever the helper returns for an id is
                // cast and added with no filtering here.
                result.Add((RDS)ListsProcessHelper.GetListObjByID(RASObjects.RDS, id, false));
            }

            return result;
        }
    }
}

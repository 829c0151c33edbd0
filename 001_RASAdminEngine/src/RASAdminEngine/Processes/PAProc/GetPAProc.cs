/*
 * Returns PA list records for the Get command: in the Server set, the whole PA list of the site
 * given by SiteId, or the single PA whose name matches Server; in the Id set, the PA with that Id.
 * Any other set name throws an invalid-argument error.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PAProc
{
    [SignalRCommand("Get", "PA", typeof(GetPAProc), typeof(GetPAProcModel))]
    public class GetPAProc : BaseProcess<GetPAProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public GetPAProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // A null Server means no name filter, so the whole site list is returned.
                    if (InputModel.Server == null)
                        return ListsProcessHelper.GetListOfListObj(RASObjects.PA, InputModel.SiteId);
                    else
                        return ListsProcessHelper.GetListObjByName(RASObjects.PA, InputModel.SiteId, InputModel.Server, false);
                case "Id":
                    return ListsProcessHelper.GetListObjByID(RASObjects.PA, InputModel.Id, false);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}

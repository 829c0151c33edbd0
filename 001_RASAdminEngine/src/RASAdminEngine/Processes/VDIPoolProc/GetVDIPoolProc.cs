/*
 * Reads VDI pools. Under the "Name" parameter set it lists every pool of a site when no name is
 * given, or fetches one pool by name. Under "Id" it fetches one pool by Id. Results come straight
 * from the lists helper without further shaping.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class GetVDIPoolProc : BaseProcess<GetVDIPoolProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public GetVDIPoolProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region Methods
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // Name is optional in this set, so a call with no arguments lands here and
                    // returns the full list for SiteId.
                    if (InputModel.Name == null)
                    {
                        return ListsProcessHelper.GetListOfListObj(RASObjects.VDIPool, InputModel.SiteId);
                    }
                    else
                    {
                        return ListsProcessHelper.GetListObjByName(RASObjects.VDIPool, InputModel.SiteId, InputModel.Name, false);
                    }
                case "Id":
                    return ListsProcessHelper.GetListObjByID(RASObjects.VDIPool, InputModel.Id, false);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
        #endregion
    }
}

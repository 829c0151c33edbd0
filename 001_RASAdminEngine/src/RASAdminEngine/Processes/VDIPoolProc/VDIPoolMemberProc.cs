/*
 * Base process for VDI pool member operations. The non-generic class closes the generic one over
 * VDIPoolMemberProcModel. The generic class, constrained to that model or a subclass, locates the
 * pool by name within SiteId or by Id, then passes the input model to the lists helper's update,
 * so a derived model's UpdateObject carries the specific member change. Subclasses may instead
 * override BeginProcess, as the member reader does.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interface;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class VDIPoolMemberProc : VDIPoolMemberProc<VDIPoolMemberProcModel>
    {
        public VDIPoolMemberProc(Context context) : base(context)
        { }
    }
    public class VDIPoolMemberProc<T> : BaseProcess<T> where T : VDIPoolMemberProcModel
    {
        ListsProcessHelper ListsProcessHelper;
        public VDIPoolMemberProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region BeginProcess
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.VDIPool, InputModel.SiteId, InputModel.VDIPoolName,true);
                    break;
                case "Id":
                case "InputObject":
                    uint l_VDIPoolId;
                    // A piped pool object's Id takes priority over VDIPoolId.
                    if (InputModel.InputObject != null)
                        l_VDIPoolId = InputModel.InputObject.Id;
                    else
                        l_VDIPoolId = InputModel.VDIPoolId;
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDIPool, l_VDIPoolId,true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            return null;
        }
        #endregion
    }
}

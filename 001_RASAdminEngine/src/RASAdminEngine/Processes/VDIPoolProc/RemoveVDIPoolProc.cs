/*
 * Deletes a VDI pool. For the "Name" and "Id" parameter sets the pool is looked up first and
 * deleted only if found, so an unknown pool leads to no deletion and no error from this code. For
 * "InputObject" the piped pool's own Name and Id go straight to the delete call without a lookup.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class RemoveVDIPoolProc : BaseProcess<RemoveVDIPoolProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public RemoveVDIPoolProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region BeginProcess
        protected override object BeginProcess()
        {
            VDIPool l_VDIPool;

            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    //Get the VDI Pool using name
                    l_VDIPool = (VDIPool)ListsProcessHelper.GetListObjByName(RASObjects.VDIPool, InputModel.SiteId, InputModel.Name,false);
                    //Delete the VDI Pool
                    if (l_VDIPool != null)
                        ListsProcessHelper.DelListObj(RASObjects.VDIPool, l_VDIPool.Name, l_VDIPool.Id, RASAgentOSType.Win32,false);
                    break;
                case "Id":
                    l_VDIPool = (VDIPool)ListsProcessHelper.GetListObjByID(RASObjects.VDIPool, InputModel.Id,false);

                    if (l_VDIPool != null)
                        ListsProcessHelper.DelListObj(RASObjects.VDIPool, l_VDIPool.Name, l_VDIPool.Id, RASAgentOSType.Win32,false);
                    break;
                case "InputObject":
                    ListsProcessHelper.DelListObj(RASObjects.VDIPool, InputModel.InputObject.Name, InputModel.InputObject.Id, RASAgentOSType.Win32, false);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            // Nothing is returned, whichever branch ran.
            return null;
        }
        #endregion

    }
}

/*
 * Applies changes to an existing VDI pool. The pool is located by name within SiteId or by Id. The
 * input model, whose UpdateObject holds the field changes, is then handed to the lists helper's
 * name-based or Id-based update.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class SetVDIPoolProc : BaseProcess<SetVDIPoolProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public SetVDIPoolProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region Methods
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // Name here only finds the pool; renaming is done through NewName in the
                    // model.
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.VDIPool, InputModel.SiteId, InputModel.Name,true);
                    break;
                case "Id":
                case "InputObject":
                    uint l_VDIPoolId;
                    // A piped pool object's Id takes priority; otherwise the Id parameter is used.
                    if (InputModel.InputObject != null)
                        l_VDIPoolId = InputModel.InputObject.Id;
                    else
                        l_VDIPoolId = InputModel.Id;
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.VDIPool, l_VDIPoolId, true);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }
        #endregion
    }
}

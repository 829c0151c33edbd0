/*
 * Updates one gateway object. It finds the gateway by server name within a site, by numeric id, or
 * by the id of a passed-in object, depending on which parameter set the input model used. It then
 * returns null.
 */
#region Using Directives

using RASAdminEngine.Core.Process;
using RASAdminEngine.Core;

#endregion Using Directives

namespace RASAdminEngine.Processes.GWProc
{
    public class SetGWProc : BaseProcess<SetGWProcModel>
    {
        /// <summary>
        /// Created once in the constructor and bound to the context's current session.
        /// </summary>
        private ListsProcessHelper ListsProcessHelper;

        public SetGWProc(Core.Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.GW, InputModel.SiteId, InputModel.Server, true, 0u);
                    break;

                case "Id":
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.GW, InputModel.Id, true, 0u);
                    break;

                case "InputObject":
                    // Uses only the passed object's Id, so the object is looked up again rather
                    // than used directly.
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.GW, InputModel.InputObject.Id, true, 0u);
                    break;

                default:
                    // Any other parameter set name is rejected as an invalid argument before
                    // anything is updated.
                    throw new Core.Exceptions.RASOperationException("Bad ParameterSet Name", Core.Exceptions.RASErrorCategory.InvalidArgument);
            }

            return null;
        }
    }
}

/*
 * Deletes one GW object, optionally with its agent uninstalled, using the parameters bound in
 * RemoveGWProcModel. The GW is found by server name within a site, by numeric ID, or taken
 * straight from a piped object, depending on the parameter set. In every case the delete goes
 * through a ListsProcessHelper built on the current session.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation.Runspaces;

namespace RASAdminEngine.Processes.GWProc
{
    public class RemoveGWProc : BaseProcess<RemoveGWProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public RemoveGWProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Stays null when no password or an empty one was given, so DelListObj then receives
            // null credentials.
            string passwordstring = null;
            if (InputModel.Password != null && InputModel.Password.Length > 0)
                passwordstring = ProcessHelpers.SecureStringToString(InputModel.Password);

            switch (InputModel.ParameterSetName)
            {
                case "Server":
                case "ServerWithCreds":
                    // A lookup that returns null skips the delete without raising an error, so an
                    // unknown server name is silently ignored.
                    GW gw = (GW)ListsProcessHelper.GetListObjByName(RASObjects.GW, InputModel.SiteId, InputModel.Server, false);

                    if (gw != null)
                        ListsProcessHelper.DelListObj(RASObjects.GW, gw.Server, gw.Id, RASAgentOSType.Win32, !InputModel.NoUninstall, InputModel.Username, passwordstring);
                    break;
                case "Id":
                case "IdWithCreds":
                    GW gw0 = (GW)ListsProcessHelper.GetListObjByID(RASObjects.GW, InputModel.Id, false);

                    if (gw0 != null)
                        ListsProcessHelper.DelListObj(RASObjects.GW, gw0.Server, gw0.Id, RASAgentOSType.Win32, !InputModel.NoUninstall , InputModel.Username, passwordstring);
                    break;
                case "InputObject":
                case "InputObjectWithCreds":
                    // No lookup happens here: the piped object's Server and Id are passed directly
                    // to the delete.
                    ListsProcessHelper.DelListObj(RASObjects.GW, InputModel.InputObject.Server, InputModel.InputObject.Id, RASAgentOSType.Win32, !InputModel.NoUninstall, InputModel.Username, passwordstring);
                    break;
                default:
                    // Any parameter set name not handled above is rejected as an invalid argument.
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            // The cmdlet produces no output object.
            return null;
        }
    }
}

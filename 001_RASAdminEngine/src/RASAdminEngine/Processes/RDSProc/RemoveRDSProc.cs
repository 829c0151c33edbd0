/*
 * Deletes an RDS server found by name, by id or by a passed object, optionally with credentials.
 * The password is turned into a plain string once, before the switch. It is then passed with the
 * user name and an uninstall flag to the delete call. Name and id lookups that find nothing end
 * the call without deleting or reporting anything.
 */
using System;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class RemoveRDSProc:BaseProcess<RemoveRDSProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public RemoveRDSProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            Object res = false;
            String StringPass = null;

            // Without credentials, StringPass stays null and Username is null as well, since
            // neither parameter exists outside the sets ending in WithCreds.
            if(InputModel.Password != null && InputModel.Password.Length > 0)
                StringPass = ProcessHelpers.SecureStringToString(InputModel.Password);

            switch (InputModel.ParameterSetName)
            {
                case "Server":
                case "ServerWithCreds":
                    var SearchResult = (RDS) ListsProcessHelper.GetListObjByName(RASObjects.RDS, InputModel.SiteId,
                        InputModel.Server,false);
                    if (SearchResult != null)
                        ListsProcessHelper.DelListObj(RASObjects.RDS, SearchResult.Server, SearchResult.Id,
                            RASAgentOSType.Win32, !InputModel.NoUninstall, InputModel.Username, StringPass);

                break;

                case "Id":
                case "IdWithCreds":
                    var SearchResult2 = (RDS) ListsProcessHelper.GetListObjByID(RASObjects.RDS, InputModel.Id,false);
                    if (SearchResult2 != null)
                        ListsProcessHelper.DelListObj(RASObjects.RDS, SearchResult2.Server, SearchResult2.Id,
                            RASAgentOSType.Win32, !InputModel.NoUninstall, InputModel.Username,StringPass);
                break;

                case "InputObject":
                case "InputObjectWithCreds":
                        // The passed object's own Server and Id are used as given, with no check
                        // that the server still exists.
                        ListsProcessHelper.DelListObj(RASObjects.RDS, InputModel.InputObject.Server,
                            InputModel.InputObject.Id, RASAgentOSType.Win32, !InputModel.NoUninstall, InputModel.Username,StringPass);

                break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name",RASErrorCategory.InvalidArgument);
            }
            return null;
        }

    }
}

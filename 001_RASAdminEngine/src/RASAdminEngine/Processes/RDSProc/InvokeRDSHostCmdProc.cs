/*
 * Runs an RDS host command on one host, picked by server name with a site, by id, or by a piped
 * host object. BeginProcess branches on the parameter set and resolves the host through a
 * ListsProcessHelper built on the current session. It then passes the host's id, site id and the
 * command to ExecuteRDSCmd, and it returns null in every branch that does not throw.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.RDSProc
{
    [SignalRCommand("Invoke", "RDSHostCmd", typeof(InvokeRDSHostCmdProc), typeof(InvokeRDSHostCmdProcModel), APIVersion.v5)]
    public class InvokeRDSHostCmdProc : BaseProcess<InvokeRDSHostCmdProcModel>
    {
        public const string ParameterSet_Id = "Id";
        /// <summary>
        /// Created once in the constructor from CurrentSession; every lookup and command send in
        /// this process goes through it.
        /// </summary>
        private readonly ListsProcessHelper ListsProcessHelper;

        public InvokeRDSHostCmdProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Server:
                    {
                        RDSHost RDSHostObj = (RDSHost)ListsProcessHelper.GetListObjByName(
                            RASObject.RDSHost, InputModel.SiteId, InputModel.RDSServer);
                        // A name that resolves to nothing is skipped without an error, so the call
                        // ends quietly with nothing run.
                        if (RDSHostObj != null)
                            ListsProcessHelper.ExecuteRDSCmd(RDSHostObj.Id, RDSHostObj.SiteId, InputModel.Command);
                    }
                    break;

                case ParameterSet.Id:
                    {
                        // The lookup by id passes false as its third argument; a null result skips
                        // the command in the same quiet way as the name branch.
                        RDSHost RDSHostObj = (RDSHost)ListsProcessHelper.GetListObjByID(RASObject.RDSHost, InputModel.Id, false);
                        if (RDSHostObj != null)
                            ListsProcessHelper.ExecuteRDSCmd(RDSHostObj.Id, RDSHostObj.SiteId, InputModel.Command);
                    }
                    break;

                case ParameterSet.InputObject:
                    // The piped object's own Id and SiteId go straight to the command, with no
                    // second lookup.
                    ListsProcessHelper.ExecuteRDSCmd(InputModel.InputObject.Id, InputModel.InputObject.SiteId, InputModel.Command);
                    break;

                default:
                    // Any other parameter set name fails with an invalid-argument error.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }
}

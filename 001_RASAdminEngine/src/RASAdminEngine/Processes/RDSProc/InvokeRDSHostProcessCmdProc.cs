/*
 * Sends a command to a single process running on an RDS host. The host is chosen by server name
 * with an optional site or by RDSId (the default set), and in both sets Id names the target
 * process. A piped ServerAppInfo can instead supply the server id and PID together. BeginProcess
 * resolves the host where needed, then forwards the command as a uint with the process id to
 * ExecuteRDSCmd and returns null.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;


namespace RASAdminEngine.Processes.RDSProc
{
    public class InvokeRDSHostProcessProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSet.RDSServer, Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string RDSServer { set; get; }

        [Parameter(ParameterSetName = ParameterSet.RDSServer, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { set; get; }

        [Parameter(ParameterSetName = ParameterSet.RDSId, Mandatory = true, Position = 0)]
        [ValidateRange]
        public uint RDSId { set; get; }

        /// <summary>
        /// Id is mandatory in both the RDSServer and RDSId sets and is sent as the target process
        /// id, not as a host id.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.RDSServer, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.RDSId, Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { set; get; }

        /// <summary>
        /// The piped object carries its own server id and PID, so RDSServer, RDSId and Id are not
        /// part of this set.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public ServerAppInfo InputObject { set; get; }

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public RDSProcessCmd Command { set; get; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.RDSId;
        }
    }

    [SignalRCommand("Invoke", "RDSHostProcessCmd", typeof(InvokeRDSHostProcessCmdProc), typeof(InvokeRDSHostProcessProcModel), APIVersion.v5)]
    public class InvokeRDSHostProcessCmdProc : BaseProcess<InvokeRDSHostProcessProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public InvokeRDSHostProcessCmdProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.RDSServer:
                    {
                        RDSHost RDSHostObj = (RDSHost)ListsProcessHelper.GetListObjByName(RASObject.RDSHost, InputModel.SiteId, InputModel.RDSServer);
                        // An unresolved host is skipped without an error. The two trailing empty
                        // strings fill the slots that the session command uses for its message and
                        // title.
                        if (RDSHostObj != null)
                            ListsProcessHelper.ExecuteRDSCmd(RDSHostObj.Id, RDSHostObj.SiteId, (uint)InputModel.Command, InputModel.Id, "", "");
                    }
                    break;

                case ParameterSet.RDSId:
                    {
                        // The host is looked up even when its id is given, so the command goes out
                        // with the site id stored on the host.
                        RDSHost RDSHostObj = (RDSHost)ListsProcessHelper.GetListObjByID(RASObject.RDSHost, InputModel.RDSId);
                        if (RDSHostObj != null)
                            ListsProcessHelper.ExecuteRDSCmd(RDSHostObj.Id, RDSHostObj.SiteId, (uint)InputModel.Command, InputModel.Id, "", "");
                    }
                    break;

                case ParameterSet.InputObject:
                    // No lookup happens here: the object's ServerID is used as the host, and 0 is
                    // passed as the site id.
                    ListsProcessHelper.ExecuteRDSCmd(InputModel.InputObject.ServerID, 0, (uint)InputModel.Command, InputModel.InputObject.PID, "", "");
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }
}

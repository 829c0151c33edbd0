/*
 * Runs a command on a user session on an RDS host, with optional message text for SendMsg. The
 * host is chosen by server name with an optional site, by RDSId (the default set), or through a
 * piped RDPSession, and in the first two sets Id is the session id. ValidateInputModel enforces
 * the message rules before base validation runs. BeginProcess then sends the command as a uint
 * with the session id, Message and MsgTitle. The process is registered under two SignalR names
 * that both map to the same process and model.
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
    public class InvokeRDSHostSessionCmdProcModel : BaseInputModel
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
        [RASOptions(HiddenInREST = true)]
        public uint RDSId { set; get; }

        /// <summary>
        /// Id is the target session id in both sets where it appears.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.RDSServer, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.RDSId, Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { set; get; }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDPSession InputObject { set; get; }

        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public RDSSessionCmd Command { set; get; }

        /// <summary>
        /// MsgTitle and Message apply to every set, and ValidateNotNullOrEmpty rejects an empty
        /// string only when a value is bound.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string MsgTitle { set; get; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string Message { set; get; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.RDSId;
        }

        public override bool ValidateInputModel()
        {
            // SendMsg requires Message, while MsgTitle stays optional; for example, Command =
            // SendMsg with Message null fails with an invalid-data error.
            if (Command == RDSSessionCmd.SendMsg && string.IsNullOrEmpty(Message))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_MESSAGE_PARAMETER);
            // Any other command fails if either text is set; for example, a non-SendMsg command
            // with only MsgTitle given is rejected with an invalid-argument error.
            if (Command != RDSSessionCmd.SendMsg && (!string.IsNullOrEmpty(Message) || !string.IsNullOrEmpty(MsgTitle)))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_PARAMETERS_MSGTITLE_AND_MESSAGE);
            // Base validation runs only after both message checks pass.
            return base.ValidateInputModel();
        }

    }

    [SignalRCommand("Invoke", "RDSSessionCmd", typeof(InvokeRDSHostSessionCmdProc), typeof(InvokeRDSHostSessionCmdProcModel), APIVersion.v5)]
    [SignalRCommand("Invoke", "RDSHostSessionCmd", typeof(InvokeRDSHostSessionCmdProc), typeof(InvokeRDSHostSessionCmdProcModel), APIVersion.v5)]
    public class InvokeRDSHostSessionCmdProc : BaseProcess<InvokeRDSHostSessionCmdProcModel>
    {
        public const string ParameterSet_RDSId = "RDSId";
        private readonly ListsProcessHelper ListsProcessHelper;

        public InvokeRDSHostSessionCmdProc(Context context) : base(context)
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
                        // An unresolved server name is skipped without an error.
                        if (RDSHostObj != null) ListsProcessHelper.ExecuteRDSCmd(RDSHostObj.Id, RDSHostObj.SiteId, (uint)InputModel.Command, InputModel.Id, InputModel.Message, InputModel.MsgTitle);
                    }
                    break;

                case ParameterSet.RDSId:
                    // Unlike the process command, this set does no host lookup: RDSId is passed
                    // directly, with 0 as the site id.
                    ListsProcessHelper.ExecuteRDSCmd(InputModel.RDSId, 0, (uint)InputModel.Command, InputModel.Id, InputModel.Message, InputModel.MsgTitle);
                    break;

                case ParameterSet.InputObject:
                    // The piped session supplies both the host (ServerID) and the session
                    // (SessionID); the site id is passed as 0.
                    ListsProcessHelper.ExecuteRDSCmd(InputModel.InputObject.ServerID, 0, (uint)InputModel.Command, InputModel.InputObject.SessionID, InputModel.Message, InputModel.MsgTitle);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }
    }
}

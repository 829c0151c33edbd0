/*
 * Runs a session command, such as sending a message, against a session on an RDS server. The
 * target server comes from a name within a site, from a server id, or from a piped RDPSession that
 * also carries the session id. The first two resolve the RDS through StatusProcessHelper and do
 * nothing if it is not found. Validate ties the message parameters to the SendMsg command, Message
 * and MsgTitle are forwarded to ExecuteRDSSessionCmd as given, and the process returns null in
 * every handled case.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class InvokeRDSSessionProcModel : BaseInputModel
    {
        /// <summary>
        /// All parameters except MsgTitle and Message carry HiddenInREST.
        /// </summary>
        [Parameter(ParameterSetName = "RDSServer", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public String RDSServer { get; set; }

        [Parameter(ParameterSetName = "RDSServer", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "RDSId", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 RDSId { get; set; }

        /// <summary>
        /// Passed in the argument slot that the InputObject branch fills with the session's
        /// SessionID.
        /// </summary>
        [Parameter(ParameterSetName = "RDSServer", Mandatory = true)]
        [Parameter(ParameterSetName = "RDSId", Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public UInt32 Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [HiddenInREST]
        public RDPSession InputObject { get; set; }

        [Parameter(Mandatory = true)]
        [HiddenInREST]
        public RDSSessionCmd Command { get; set; }

        /// <summary>
        /// Optional even for SendMsg; only Message is required there.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public String MsgTitle { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        public String Message { get; set; }        

        public override string DefaultParameterSetName()
        {
            return "RDSId";
        }

        /// <summary>
        /// Examples: SendMsg with Message null or "" throws the missing-message error; any other
        /// command with MsgTitle "Hi" throws, even when Message is empty; SendMsg with Message "Hi"
        /// and no title passes.
        /// </summary>
        public override bool Validate()
        {
            if (Command == RDSSessionCmd.SendMsg && string.IsNullOrEmpty(Message))
                throw new RASOperationException("Missing 'message' parameter", RASErrorCategory.InvalidOperation);

            if (Command != RDSSessionCmd.SendMsg && (!string.IsNullOrEmpty(Message) || !string.IsNullOrEmpty(MsgTitle)))
                throw new RASOperationException("Invalid parameters - 'MsgTitle' & 'Message' parameters should only be used with 'SendMsg' command", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    [SignalRCommand("Invoke", "RDSSessionCmd", typeof(InvokeRDSSessionProc), typeof(InvokeRDSSessionProcModel))]
    public class InvokeRDSSessionProc : BaseProcess<InvokeRDSSessionProcModel>
    {
        private StatusProcessHelper StatusProcessHelper;

        public InvokeRDSSessionProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "RDSServer":
                    {
                        RDS rds = (RDS)StatusProcessHelper.GetListObjByName(RASObjects.RDS, InputModel.SiteId, InputModel.RDSServer, false);
                        // MsgTitle can still be null here when not supplied, since Validate does
                        // not require it.
                        if (rds != null)
                            StatusProcessHelper.ExecuteRDSSessionCmd(rds.Id, rds.SiteId, (uint)InputModel.Command, InputModel.Id, InputModel.Message, InputModel.MsgTitle);
                    }
                    break;
                case "RDSId":
                    {
                        RDS rds = (RDS)StatusProcessHelper.GetListObjByID(RASObjects.RDS, InputModel.RDSId, false);
                        if (rds != null)
                            StatusProcessHelper.ExecuteRDSSessionCmd(rds.Id, rds.SiteId, (uint)InputModel.Command, InputModel.Id, InputModel.Message, InputModel.MsgTitle);
                    }
                    break;
                case "InputObject":
                    // Like the process command, the piped branch uses the object's ServerID
                    // directly and passes 0 for the site.
                    StatusProcessHelper.ExecuteRDSSessionCmd(InputModel.InputObject.ServerID, 0, (uint)InputModel.Command, InputModel.InputObject.SessionID, InputModel.Message, InputModel.MsgTitle);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
            return null;
        }

    }
}

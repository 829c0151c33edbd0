/*
 * Input model for the VDI session command, with the same three parameter sets as the process
 * command model: ProviderServer (server name, optional SiteId and host Id), ProviderId (provider
 * Id and host Id) and InputObject (a piped VDIRDPSession). Command is mandatory in all sets, while
 * Message and MsgTitle are optional. ValidateInputModel ties the message fields to the command:
 * SendMsg needs a message, every other command must have neither field set, and only then does
 * base validation run.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{

    /// <summary>
    /// Object that describes the parameters for invoking a VDI session command.
    /// </summary>
    public class InvokeVDISessionCmdProcModel : BaseInputModel
    {
        ///<inheritdoc cref="VDIRDPSession.ServerID" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderServer", Position = 0)]
        [ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string VDIServer { get; set; }

        ///<inheritdoc cref="Service.SiteId" />
        [Parameter(Mandatory = false, ParameterSetName = "ProviderServer", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        ///<inheritdoc cref="Service.Id" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderId", Position = 0)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint ProviderId { get; set; }

        ///<inheritdoc cref="VDIRDPSession.VDIHostId" />
        [Parameter(Mandatory = true, ParameterSetName = "ProviderServer")]
        [Parameter(Mandatory = true, ParameterSetName = "ProviderId")]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        public string VDIHostId { get; set; }

        ///<inheritdoc cref="VDIRDPSession" />
        [Parameter(Mandatory = true, ParameterSetName = "InputObject", ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public VDIRDPSession InputObject { get; set; }

        ///<inheritdoc cref="VDIRDPSession.SessionCommand" />
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public VDISessionCmd Command { get; set; }

        ///<inheritdoc cref="VDIRDPSession.MsgTitle" />
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MsgTitle { get; set; }

        ///<inheritdoc cref="VDIRDPSession.Message" />
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Message { get; set; }

        /// <summary>
        /// DefaultParameterSetName
        /// </summary>
        public override string DefaultParameterSetName()
        {
            // Names ProviderId as the default set, which is the branch in InvokeVDISessionCmdProc
            // that passes the Id on without a lookup.
            return "ProviderId";
        }

        /// <summary>
        /// Validates the message parameters against the command.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // SendMsg without a Message fails even when MsgTitle is set, while a Message without a
            // title passes.
            if (Command == VDISessionCmd.SendMsg &&
                string.IsNullOrEmpty(Message))
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_MISSING_MESSAGE_PARAMETER);
            // For example, any command other than SendMsg with MsgTitle set to "Hi" throws, even
            // when Message is empty.
            if (Command != VDISessionCmd.SendMsg &&
                (!string.IsNullOrEmpty(Message) || !string.IsNullOrEmpty(MsgTitle)))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_INVALID_PARAMETERS_MSGTITLE_AND_MESSAGE);
            // Base validation runs only after both message checks pass.
            return base.ValidateInputModel();
        }
    }

}

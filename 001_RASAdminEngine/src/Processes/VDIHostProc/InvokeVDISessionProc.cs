using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIHostProc
{
    public class InvokeVDISessionProcModel : BaseInputModel
    {

        [Parameter(ParameterSetName = "VDIServer", Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// VDI Server Name
        /// </summary>
        public string VDIServer { get; set; }

        /// <summary>
        /// The site only narrows a lookup by server name; the VDIId set has no SiteId.
        /// </summary>
        [Parameter(ParameterSetName = "VDIServer", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// Site Id if looking for VDIServer
        /// </summary>
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "VDIId", Mandatory = true, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        /// <summary>
        /// VDI Server Id
        /// </summary>
        public UInt32 VDIHostId { get; set; }

        /// <summary>
        /// The guest id is required in both the server-name and host-id sets, but not with
        /// InputObject, which carries its own guest.
        /// </summary>
        [Parameter(ParameterSetName = "VDIServer", Mandatory = true)]
        [Parameter(ParameterSetName = "VDIId", Mandatory = true)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Linked Guest Id
        /// </summary>
        public string VDIGuestId { get; set; }


        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        /// <summary>
        /// Session to execute commend on - Should contain linked guest and VDIServer information
        /// </summary>
        public VDIRDPSession InputObject { get; set; }


        /// <summary>
        /// Command and the message parameters have no set name, so they apply to all three sets.
        /// </summary>
        [Parameter(Mandatory = true)]
        /// <summary>
        /// Command to send to Guest
        /// </summary>
        public VDISessionCmd Command { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Title of the message (shorter then message)
        /// </summary>
        public string MsgTitle { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 255)]
        /// <summary>
        /// Message to send
        /// </summary>
        public String Message { get; set; }

        public override string DefaultParameterSetName()
        {
            // VDIId is used when PowerShell cannot tell the parameter sets apart.
            return "VDIId";
        }

        public override bool Validate()
        {
            // SendMsg needs a Message, but MsgTitle stays optional here.
            if (Command == VDISessionCmd.SendMsg && String.IsNullOrEmpty(Message))
                throw new RASOperationException("Missing 'message' parameter", RASErrorCategory.InvalidOperation);
            // Message and MsgTitle belong only to SendMsg, so any other command given either of
            // them is rejected rather than silently ignoring the text.
            if (Command != VDISessionCmd.SendMsg && (!String.IsNullOrEmpty(Message) || !String.IsNullOrEmpty(MsgTitle)))
                throw new RASOperationException("Invalid parameters - 'MsgTitle' & 'Message' parameters should only be used with 'SendMsg' command", RASErrorCategory.InvalidOperation);
            return true;
        }

    }

}

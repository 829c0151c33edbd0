/*
 * Defines the input model for a lookup either by server name with an optional site ID or by
 * numeric Id, defaulting to the "Server" set. Every parameter is optional, and Validate accepts
 * any combination.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.PAProc
{
    public class GetPAProcModel : BaseInputModel
    {
        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = false)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        /// <summary>
        /// Position 1 lets the site ID follow the server name positionally; it is 0 when omitted.
        /// </summary>
        [Parameter(Position = 1, ParameterSetName = "Server", Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint SiteId { get; set; }

        /// <summary>
        /// The Id set allows any ID from 1 upwards.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint Id { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        public override bool Validate()
        {
            return true;
        }
    }
}

using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using SessionState = RASAdminEngine.Core.SessionState;

namespace RASAdminEngine.Processes.RDSessionProc
{
    /// <summary>
    /// Filter model for session queries. Unset ids stay at uint.MaxValue and unset enums stay at
    /// All, and ValidateInputModel relies on these defaults.
    /// </summary>
    public class GetRDSessionProcModel : BaseInputModel
    {
        /// <summary>
        /// The site to get all or selected RDSessions on.
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;

        /// <summary>
        /// The source of the RDS session (eg. RDS, I2S, or All)...
        /// </summary>
        [Parameter(ParameterSetName = "Source", Mandatory = false)]
        [Parameter(ParameterSetName = "ServerName", Mandatory = true)]
        [Parameter(ParameterSetName = "ServerId", Mandatory = true)]
        public RDSessionSource Source { get; set; } = RDSessionSource.All;

        /// <summary>
        /// The name of the server the session is on
        /// </summary>
        [Parameter(ParameterSetName = "ServerName", Mandatory = true)]
        [ValidateServer]
        public string Server { get; set; }

        /// <summary>
        /// The id of the server the session is on
        /// </summary>
        [Parameter(ParameterSetName = "ServerId", Mandatory = true)]
        [Core.Attributes.ValidateRange]
        public uint ServerId { get; set; } = uint.MaxValue;

        /// <summary>
        /// The state of the RDS session (eg. Active, Connected, Disconnected, or all)
        /// </summary>
        [Parameter(Mandatory = false)]
        public SessionState State { get; set; } = SessionState.All;

        /// <summary>
        /// The theme id of the desired RDS session
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint ThemeId { get; set; } = uint.MaxValue;

        /// <summary>
        /// The group id of the desired RDS session
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint GroupId { get; set; } = uint.MaxValue;


        /// <summary>
        /// The name of the client (RDS client hostname)
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNull]
        public string HostName { get; set; }

        /// <summary>
        /// The user of the session
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string User { get; set; }

        /// <summary>
        /// The IP Address of the client of the session
        /// </summary>
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateLength(0, 255)]
        [Core.Attributes.ValidateNotNullOrEmpty]
        public string IP { get; set; }

        /// <summary>
        /// Runs before the base validation. Each rule throws instead of returning false.
        /// </summary>
        public override bool ValidateInputModel()
        {
            // A server filter, given by name or by id, needs a concrete source. Example: Server
            // set while Source is left at All is rejected, because ServerId counts as given
            // whenever it differs from uint.MaxValue.
            if ((!string.IsNullOrEmpty(Server) || ServerId != uint.MaxValue) &&
                    Source == RDSessionSource.All)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, 
                    ResourceName.IDS_SOURCE_IS_INVALID);
            }

            // A group id is only accepted with the RDS source. Because Source defaults to All,
            // passing GroupId alone is rejected too.
            if (this.GroupId != uint.MaxValue &&
                Source != RDSessionSource.RDS)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, 
                    ResourceName.IDS_SOURCE_NEEDS_TO_BE_SET_TO_RDS);
            }

            // Reached only when both rules above pass.
            return base.ValidateInputModel();
        }
    }
}

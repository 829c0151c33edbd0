using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    /// <summary>
    /// AVD Workspace status class
    /// </summary>
    public class AVDWorkspaceStatus : RASAgentInfo
    {
        /// <summary>
        /// Default constructor. Not recommended for use.
        /// </summary>
        public AVDWorkspaceStatus() : base()
        {
            // The server type is set in both constructors, so the status type never depends on
            // which constructor built it.
            ServerType = RASServerType.AVDWorkspace;
            AVDInternalStatus = new AVDInternalStatus();
        }

        /// <summary>
        /// AVD Workspace status object
        /// </summary>
        /// <param name="AVDWorkspace">AVD Workspace status</param>
        public AVDWorkspaceStatus(AVDWorkspace AVDWorkspace) : base()
        {
            ServerType = RASServerType.AVDWorkspace;
            AVDInternalStatus = AVDWorkspace.AVDInternalStatus;
            // Id, site and name are copied from the workspace into the agent-info fields of the
            // base class.
            m_IdInt = AVDWorkspace.Id;
            m_SiteId = AVDWorkspace.GetObjectSiteId();
            // Name reads and writes this same field, so the workspace name shows as both Name and
            // the server name.
            m_ServerName = AVDWorkspace.Name;

            ProviderId = AVDWorkspace.ProviderId;
            ResourceGroup = AVDWorkspace.ResourceGroup;
            Location = AVDWorkspace.Location;
        }

        /// <summary>
        /// Reflects Workspace name
        /// </summary>
        [FormatTableView(4, 18)]
        public string Name
        {
            get { return m_ServerName; }
            internal set { m_ServerName = value; }
        }

        /// <summary>
        /// Reflects Provider Id for Workspace object
        /// </summary>
        [FormatTableView(5, 18)]
        public uint ProviderId { get; internal set; }

        /// <summary>
        /// What resource group this workspace is assigned to
        /// </summary>
        public string ResourceGroup { get; internal set; }

        /// <summary>
        /// What region/location this workspace is assigned to
        /// </summary>
        public string Location { get; internal set; }

        /// <summary>
        /// Reflects current RAS Agent state described in <see cref="AgentState"/>
        /// </summary>
        [FormatTableView(3, 10)]
        public AgentState AgentState
        {
            // State is always read from AVDInternalStatus at call time and is not cached here.
            get { return AVDInternalStatus.Status; }
        }

        /// <summary>
        /// If Agent state is described as Broken, this reflects the reason why. 
        /// </summary>
        [FormatTableView(6, 30)]
        public AVDBrokenReason? BrokenReason
        {
            // A reason is reported only when the state is Broken. For every other state this
            // returns null, even if the internal status holds a reason.
            get { return AVDInternalStatus.Status != AgentState.Broken ? null : (AVDBrokenReason?)AVDInternalStatus.BrokenReason; }
        }

        internal AVDInternalStatus AVDInternalStatus { get; set; }

        internal override uint GetStatusObjType()
        {
            return 64;
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Workspace Status Information";
        }
    }
}

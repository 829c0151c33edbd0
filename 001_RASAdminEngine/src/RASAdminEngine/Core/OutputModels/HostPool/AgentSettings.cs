using System;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// Holds host pool agent settings
    /// </summary>
    public class AgentSettings : RASBaseGenericObj
    {
        /// <summary>
        /// Duration to keep active sessions connected before disconnecting them. Zero means to never disconnect
        /// </summary>
        public uint DisconnectActiveSessionAfter { get; internal set; }

        /// <summary>
        /// Duration of disconnected session before logging them off. Zero means to never logoff
        /// </summary>
        public uint LogoffDisconnectedSessionAfter { get; internal set; }

        /// <summary>
        /// Duration RAS session agent waits for session readiness before timing out
        /// </summary>
        public uint SessionReadinessTimeout { get; internal set; }

        /// <summary>
        /// Controls URL and mail redirection to the client
        /// </summary>
        public AllowURLAndMailRedirection AllowURLAndMailRedirection { get; internal set; }

        /// <summary>
        /// 'True' if Shell URL and NameSpace objects are supported, 'false' otherwise
        /// </summary>
        public Boolean SupportShellURLNamespaceObjects { get; internal set; }

        /// <summary>
        /// Drag and drop mode support
        /// </summary>
        public DragAndDropModeValue DragAndDropMode { get; internal set; }

        /// <summary>
        /// 'True' if a remote execution is allowed on a client, 'false' otherwise
        /// </summary>
        public Boolean AllowRemoteExec { get; internal set; }

        /// <summary>
        /// RDP Transport protocol management
        /// </summary>
        public ManageRDPTransportProtocol ManageRDPTransportProtocol { get; internal set; }

        /// <summary>
        /// File transfer mode
        /// </summary>
        public FileTransferControlMode FileTransferMode { get; internal set; }

        /// <summary>
        /// File transfer location
        /// </summary>
        public String FileTransferLocation { get; internal set; }

        /// <summary>
        /// 'True' if file transfer location is locked, 'false' otherwise
        /// </summary>
        public Boolean FileTransferLockLocation { get; internal set; }

        /// <summary>
        /// 'True' if file transfer suppress prompt for upload files is locked, 'false' otherwise
        /// </summary>
        public Boolean FileTransferSuppressPromptForUploadFiles { get; internal set; }

        /// <summary>
        /// Implements the file transfer action when from-local-to-remote file exists
        /// </summary>
        public FileTransferExistingFileMode FileTransferExistingFileMode { get; internal set; }

        /// <summary>
        /// 'True' if the file transfer window will automatically close on completion, 'false' otherwise
        /// </summary>
        public Boolean FileTransferAutoCloseWindow { get; internal set; }

        /// <summary>
        /// Specifies whether enable or disable RDP Disk redirection cache
        /// </summary>
        public Boolean EnableDriveRedirectionCache { get; internal set; }

        /// <summary>
        /// Specifies whether enable or disable RDP bring-to-client behavior
        /// </summary>
        public Boolean EnableZOrder { get; internal set; }

        /// <summary>
        /// Is the RAS Pool a VDI type?
        /// </summary>
        internal Boolean m_isVDI { get; set; }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="isVDI">Does the host pool refer to a VDI pool</param>
        public AgentSettings(Boolean isVDI = false)
        {
            // Fixed at construction. It picks the XML key for the logoff timeout, so it must be
            // set before Serialize runs, and CopyFrom never changes it.
            m_isVDI = isVDI;
        }


        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Host Pool Agent Settings";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(Boolean bLoad, ref XmlNode parentNode)
        {
            // Key names must match the stored XML text exactly, including odd casing such as
            // URLREdirEnabled, because XML names are case sensitive.
            this.DisconnectActiveSessionAfter = RASSerialize.Property(this.DisconnectActiveSessionAfter, bLoad, ref parentNode, "SessionTimeout", true);
            // VDI pools store this timeout under VDISessionResetTimeout, other pools under
            // SessionLogoffTimeout. The property maps to only one of the two keys, chosen by
            // m_isVDI.
            this.LogoffDisconnectedSessionAfter = RASSerialize.Property(this.LogoffDisconnectedSessionAfter, bLoad, ref parentNode, (m_isVDI ? "VDISessionResetTimeout" : "SessionLogoffTimeout"), true);
            this.SessionReadinessTimeout = RASSerialize.Property(this.SessionReadinessTimeout, bLoad, ref parentNode, "ConnectionTimeout", false);

            this.AllowURLAndMailRedirection = RASSerialize.Property(this.AllowURLAndMailRedirection, bLoad, ref parentNode, "URLREdirEnabled", true);
            this.SupportShellURLNamespaceObjects = RASSerialize.Property(this.SupportShellURLNamespaceObjects, bLoad, ref parentNode, "ShellURLNamespace", true);

            this.DragAndDropMode = RASSerialize.Property(this.DragAndDropMode, bLoad, ref parentNode, "AllowDragAndDrop", true);
            this.AllowRemoteExec = RASSerialize.Property(this.AllowRemoteExec, bLoad, ref parentNode, "AllowClientCmd", true);

            this.ManageRDPTransportProtocol = RASSerialize.Property(this.ManageRDPTransportProtocol, bLoad, ref parentNode, "ManageRDPTransport", true);

            this.FileTransferMode = RASSerialize.Property(this.FileTransferMode, bLoad, ref parentNode, "FTDirection", true);
            this.FileTransferLocation = RASSerialize.Property(this.FileTransferLocation, bLoad, ref parentNode, "FTLocation", true);
            this.FileTransferLockLocation = RASSerialize.Property(this.FileTransferLockLocation, bLoad, ref parentNode, "FTLockLocation", true);
            this.FileTransferSuppressPromptForUploadFiles = RASSerialize.Property(this.FileTransferSuppressPromptForUploadFiles, bLoad, ref parentNode, "FTDoNotPromptOnUpload", true);
            this.FileTransferExistingFileMode = RASSerialize.Property(this.FileTransferExistingFileMode, bLoad, ref parentNode, "FTExistingFileMode", true);
            this.FileTransferAutoCloseWindow = RASSerialize.Property(this.FileTransferAutoCloseWindow, bLoad, ref parentNode, "FTAutoCloseWindow", true);

            this.EnableDriveRedirectionCache = RASSerialize.Property(this.EnableDriveRedirectionCache, bLoad, ref parentNode, "RdpFsCacheEnabled", false);
            this.EnableZOrder = RASSerialize.Property(this.EnableZOrder, bLoad, ref parentNode, "EnableZOrder", true);
        }

        /// <summary>
        /// Copies the settings of other object to this object. Since the use of <see cref="HostPoolAgentSettings"/> causes object creation
        /// an external copy ctor is implemented in order to avoid instantiation of a dummy object just to get the settings
        /// </summary>
        public void CopyFrom(AgentSettings other)
        {
            // A null source is ignored and leaves every setting unchanged.
            if (other == null)
            {
                return;
            }

            // m_isVDI is not copied, so the target keeps its own key choice for the logoff
            // timeout. Properties added by derived classes are not copied either.
            this.DisconnectActiveSessionAfter = other.DisconnectActiveSessionAfter;
            this.LogoffDisconnectedSessionAfter = other.LogoffDisconnectedSessionAfter;
            this.SessionReadinessTimeout = other.SessionReadinessTimeout;
            this.AllowURLAndMailRedirection = other.AllowURLAndMailRedirection;
            this.SupportShellURLNamespaceObjects = other.SupportShellURLNamespaceObjects;
            this.DragAndDropMode = other.DragAndDropMode;
            this.AllowRemoteExec = other.AllowRemoteExec;
            this.ManageRDPTransportProtocol = other.ManageRDPTransportProtocol;
            this.FileTransferMode = other.FileTransferMode;
            // The location string is shared by reference; strings are immutable, so the two
            // objects cannot affect each other through it.
            this.FileTransferLocation = other.FileTransferLocation;
            this.FileTransferLockLocation = other.FileTransferLockLocation;
            this.FileTransferSuppressPromptForUploadFiles = other.FileTransferSuppressPromptForUploadFiles;
            this.FileTransferExistingFileMode = other.FileTransferExistingFileMode;
            this.FileTransferAutoCloseWindow = other.FileTransferAutoCloseWindow;
            this.EnableDriveRedirectionCache = other.EnableDriveRedirectionCache;
            this.EnableZOrder = other.EnableZOrder;
        }
    }
}

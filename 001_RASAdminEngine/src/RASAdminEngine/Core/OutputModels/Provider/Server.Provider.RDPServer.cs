using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Provider;
using RASSerializeLib.Interfaces;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Provider
{
    /// <summary>
    /// RDP specific attributes of provider
    /// </summary>
    public class RDPServer : Provider 
    {
        /// <summary>
        /// Direct Address
        /// </summary>
        public string DirectAddress { get; internal set; }

        /// <summary>
        /// Session Active Timeout
        /// </summary>
        public uint SessionTimeout { get; internal set; }

        /// <summary>
        /// Session Idle Timeout
        /// </summary>
        public uint SessionLogoffTimeout { get; internal set; }

        /// <summary>
        /// Allow URL and Mail Redirection
        /// </summary>
        public AllowURLAndMailRedirection AllowURLAndMailRedirection { get; internal set; }

        /// <summary>
        /// Support Shell URL Namespace Objects
        /// </summary>
        public bool SupportShellURLNamespaceObjects { get; internal set; }

        /// <summary>
        /// Allow Drag-And-Drop with this Desktop
        /// If true, Client files can be copied to client by dragging the files to the RemoteApp window.When true, you must also change the
        /// registry settings on the remote server to allow a Copy as the default action, by running the command:
        ///  % windir %\system32\reg.exe add "HKLM\SYSTEM\CurrentControlSet\Control\Session Manager" /v "MoveOpsUpdateProviderMask" /t
        /// REG_BINARY /d "00030000"
        /// Limitations:In RAS 3.0, the RDSSOURCENAME variable sends the remote server name and port as the configured name and port,
        /// and does not resolve this address as provided by RemoteApp.This should be resolvable on the Receiver end when the ICA is received.
        ///To control whether or not a user can drag files to RemoteApp applications, you can apply security permissions on the Temp
        /// folder ( typically found at % windir %\Temp or% SystemRoot %\Temp) .Certain programs such as the Windows Photo Viewer cannot be
        ///  used with drag and drop because these applications cannot open files or folders directly from the Temp folder.
        /// </summary>
        public bool AllowDragAndDrop { get; internal set; }

        /// <summary>
        /// Allow remote command execution
        /// If true, this Remote Desktop Server is allowed to launch applications on the client.
        /// </summary>
        public bool AllowRemoteExec { get; internal set; }
        
        /// <summary>
        /// Enable Application Monitoring
        /// If true, Enable application monitoring for RemoteApps. When executing an application through RemoteApp, the Client automatically 
        /// captures information about that process. If Application Monitoring is enabled, only a subset of the information normally captured 
        /// about each process is captured.This subset of information is listed below. With application monitoring enabled, process information 
        /// added for RemoteApps is limited.After a RemoteApp session is complete, any capture process is removed from the list of processes for
        /// that RAS server.
        /// </summary>
        public bool EnableAppMonitoring { get; internal set; }

        /// <summary>
        /// Use RemoteApps on this Desktop
        /// If true, publish RemoteApps on this Desktop.
        /// </summary>
        public bool UseRemoteApps { get; internal set; }

        /// <summary>
        /// File Transfer Control Options
        /// Control whether the Client allows downloading, uploading, both, or neither; also control where downloaded files are placed.
        /// </summary>
        public FileTransferControlMode FileTransferMode { get; internal set; }

        /// <summary>
        /// File Transfer Location
        /// The location Client automatically downloaded and uploaded files delivered.
        /// </summary>
        public string FileTransferLocation { get; internal set; }

        /// <summary>
        /// Lock File Transfer location
        /// True to prevent the user from browsing to other locations for downloaded media files.
        /// </summary>
        public bool FileTransferLockLocation { get; internal set; }

        /// <summary>
        /// Suppress prompt for upload file names
        /// </summary>
        public bool FileTransferSuppressPromptForUploadFiles { get; internal set; }

        /// <summary>
        /// Existing File Behavior
        /// Specifies whether Client should prompt before over-writing files.
        /// </summary>
        public FileTransferExistingFileMode FileTransferExistingFileMode { get; internal set; }

        /// <summary>
        /// Auto-Close File Transfer Windows After Successful Transfer. See below
        /// If true, Client closes the file transfer window automatically after the file transfer has successfully completed.
        /// </summary>
        public bool FileTransferAutoCloseWindow { get; internal set; }

        /// <summary>
        /// Enable printing
        /// </summary>
        public bool EnablePrinting { get; internal set; }

        /// <summary>
        /// Enable TWAIN Imaging
        /// </summary>
        public bool EnableTWAIN { get; internal set; }

        /// <summary>
        /// Enable Windows Image Acquisition
        /// </summary>
        public bool EnableWIA { get; internal set; }

        /// <summary>
        /// If true, use the RAS provider default for printing settings.
        /// If false, use the setting below.
        /// </summary>
        public bool UseDefaultPrinterSettings { get; internal set; }

        /// <summary>
        /// Remove client name from printer name
        /// </summary>
        public bool RemoveClientNameFromPrinterName { get; internal set; }

        /// <summary>
        /// Remove session number from printer name
        /// </summary>
        public bool RemoveSessionNumberFromPrinterName { get; internal set; }

        /// <summary>
        /// Printer name format
        /// </summary>
        public PrnNameFormat PrinterNameFormat { get; internal set; }

        /// <summary>
        /// Enables local drives caching of Plug and Play devices.
        /// </summary>
        public bool EnableDriveRedirectionCache { get; internal set; }

        #region Manage RDP transport protocol handling configurations
        /// <summary>
        /// Manage RDP transport protocol handling configurations.
        /// </summary>
        public ManageRDPTransportProtocol ManageRDPTransportProtocol { get; internal set; }
        #endregion
        #region RDP Properties Hidden

        /// <summary>
        /// Use another class for new properties so Serialize is separated, so it goes last
        /// </summary>
        internal RDPServerHiddenProperties HiddenProperties { get; set; }

        #endregion



        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public RDPServer()
        {            
            // Serialize calls HiddenProperties.Serialize with no null check, so this object must
            // exist before the first load or store; assigning null later would make Serialize
            // throw.
            HiddenProperties = new RDPServerHiddenProperties();
        }
        #endregion



        #region Overrides

        /// <summary>
        /// One method serves both directions: bLoad selects reading or writing, and every property
        /// is passed to Property and assigned back from its result, so a field added here is loaded
        /// and stored by the same line.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The inherited Provider fields are handled first, before any RDP-specific key; the
            // calls below run in a fixed order against the same parent node, and moving this call
            // changes that order.
            base.Serialize(bLoad, ref parentNode);
            // The stored key comes from PropertyList, not from the property name: AllowRemoteExec
            // is keyed AllowClientCmd and EnableTWAIN is keyed ScanningEnabled. Renaming a C#
            // property leaves the stored name unchanged, while changing a key changes what is read
            // and written.
            DirectAddress = Property(DirectAddress, bLoad, ref parentNode, PropertyList.Direct);
            EnablePrinting = Property(EnablePrinting, bLoad, ref parentNode, PropertyList.PrintingEnabled);
            EnableTWAIN = Property(EnableTWAIN, bLoad, ref parentNode, PropertyList.ScanningEnabled);
            EnableWIA = Property(EnableWIA, bLoad, ref parentNode, PropertyList.WiaEnabled);
            SessionTimeout = Property(SessionTimeout, bLoad, ref parentNode, PropertyList.SessionTimeout);
            SessionLogoffTimeout = Property(SessionLogoffTimeout, bLoad, ref parentNode, PropertyList.SessionLogoffTimeout);
            AllowURLAndMailRedirection = Property(AllowURLAndMailRedirection, bLoad, ref parentNode, PropertyList.URLREdirEnabled);
            SupportShellURLNamespaceObjects = Property(SupportShellURLNamespaceObjects, bLoad, ref parentNode, PropertyList.ShellURLNamespace);
            AllowDragAndDrop = Property(AllowDragAndDrop, bLoad, ref parentNode, PropertyList.AllowDragAndDrop);
            AllowRemoteExec = Property(AllowRemoteExec, bLoad, ref parentNode, PropertyList.AllowClientCmd);
            EnableAppMonitoring = Property(EnableAppMonitoring, bLoad, ref parentNode, PropertyList.AppMonitor);
            UseRemoteApps = Property(UseRemoteApps, bLoad, ref parentNode, PropertyList.UseRemoteApps);
            FileTransferMode = Property(FileTransferMode, bLoad, ref parentNode, PropertyList.FTDirection);
            FileTransferLocation = Property(FileTransferLocation, bLoad, ref parentNode, PropertyList.FTLocation);
            FileTransferLockLocation = Property(FileTransferLockLocation, bLoad, ref parentNode, PropertyList.FTLockLocation);
            FileTransferSuppressPromptForUploadFiles = Property(FileTransferSuppressPromptForUploadFiles, bLoad, ref parentNode, PropertyList.FTDoNotPromptOnUpload);
            FileTransferExistingFileMode = Property(FileTransferExistingFileMode, bLoad, ref parentNode, PropertyList.FTExistingFileMode);
            FileTransferAutoCloseWindow = Property(FileTransferAutoCloseWindow, bLoad, ref parentNode, PropertyList.FTAutoCloseWindow);
            RemoveClientNameFromPrinterName = Property(RemoveClientNameFromPrinterName, bLoad, ref parentNode, PropertyList.RemClientName);
            RemoveSessionNumberFromPrinterName = Property(RemoveSessionNumberFromPrinterName, bLoad, ref parentNode, PropertyList.RemSessionNumber);
            UseDefaultPrinterSettings = Property(UseDefaultPrinterSettings, bLoad, ref parentNode, PropertyList.UseDefPrintSett);
            PrinterNameFormat = Property(PrinterNameFormat, bLoad, ref parentNode, PropertyList.PrnNameFma);
            // This key is a string literal rather than a PropertyList entry, so it must match the
            // stored name exactly, including case. Like the hidden-property calls, it passes an
            // extra false argument that the other public properties here do not.
            this.EnableDriveRedirectionCache = this.Property(this.EnableDriveRedirectionCache, bLoad, ref parentNode, "RdpFsCacheEnabled", false);
            ManageRDPTransportProtocol = Property(ManageRDPTransportProtocol,bLoad,ref parentNode, PropertyList.ManageRDPTransport);
            // The hidden properties get the same parent node as everything above and are handled
            // after every public property. Keep this call last to keep that order.
            HiddenProperties.Serialize(bLoad, ref parentNode);
        }
        #endregion
    }
}

using System;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;
using System.Security;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Input model for updating an existing provider of type T. The provider is selected by Name
    /// (optionally with SiteId), by Id, or by a pipeline InputObject. Optional parameters stay null
    /// when not supplied, and only non-null ones are copied by UpdateObject.
    /// </summary>
    public class SetProviderProcModel<T> : ListObjInputModel<T>
        where T : Core.OutputModels.Provider.Provider
    {
        #region Parameters

        #region Generic Provider Parameters
        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = nameof(NewName))]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        /// <summary>
        /// Gets or sets the site identifier.
        /// </summary>
        /// <value>
        /// The site identifier.
        /// </value>
        [Parameter(Mandatory = false, Position = 1, ParameterSetName = "Name")]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Id")]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public UInt32 Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }


        /// <summary>
        /// Gets or sets the input object.
        /// </summary>
        /// <value>
        /// The input object.
        /// </value>
        [Parameter(Mandatory = true, ValueFromPipeline = true, Position = 0, ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public new Core.OutputModels.Provider.Provider InputObject
        {
            // The setter stores into the base class field, so base code sees the pipeline object.
            // The getter casts that field back to Provider.
            get { return (Core.OutputModels.Provider.Provider)m_InputObject; }
            set { m_InputObject = value; }
        }

        /// <summary>
        /// Gets or sets a value for enabling or disabling the Provider.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [enabled]; otherwise, <c>false</c>.
        /// </value>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        /// <summary>
        /// Gets or sets the new name of the provider.
        /// </summary>
        /// <value>
        /// The new name.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NewName { get; set; }

        /// <summary>
        /// Gets or sets the new server.
        /// </summary>
        /// <value>
        /// The new server.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateServerList]
        public string NewServer { get; set; }

        /// <summary>
        /// Sets the description for customers provider.
        /// </summary>
        /// <value>
        /// The description for the provider.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the direct port.
        /// </summary>
        /// <value>
        /// The direct port.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateAddress]
        public string DirectAddress { get; set; }

        /// <summary>
        /// Gets or sets the port on which broker is listening to authorize user..
        /// </summary>
        /// <value>
        /// The port.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? Port { get; set; }

        /// <summary>
        /// DNS name of the VDI agent for this domain.
        /// </summary>
        /// <value>
        /// The vdi agent.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string VDIAgent { get; set; }

        /// <summary>
        /// Gets or sets the display URL and mail link redirection.
        /// </summary>
        /// <value>
        /// The display URL and mail link redirection.
        /// </value>
        [Parameter(Mandatory = false)]
        public AllowURLAndMailRedirection? AllowURLAndMailRedirection { get; set; }


        /// <summary>
        /// Supports processing Shell URL namespace objects with the Remote Desktop Web client.
        /// </summary>
        /// <value><c>true</c> if [sip support shell URL namespace objects]; otherwise, <c>false</c>.</value>
        [Parameter(Mandatory = false)]
        public bool? SupportShellURLNamespaceObjects { get; set; }

        /// <summary>
        /// Sets the drag and drop of files.
        /// </summary>
        /// <value><c>true</c> if [sip allow drag and drop]; otherwise, <c>false</c>.</value>
        [Parameter(Mandatory = false)]
        public bool? AllowDragAndDrop { get; set; }

        /// <summary>
        /// Gets or sets the File Transfer mode. In Strict mode, the basic upload and download functionalities of the client are disabled, and user can only transfer files from the specified locations. In Re-direct mode, the client system is mounted on the remote session, and user can transfer files from the mounted location. In Hybrid mode, Strict policy is enforced while uploading files and Redirected policy is enforced while downloading files.      
        /// </summary>
        /// <value>
        /// The file transfer mode.
        /// </value>
        [Parameter(Mandatory = false)]
        public FileTransferControlMode? FileTransferMode { get; set; }


        /// <summary>
        /// Gets or sets the file transfer location.
        /// </summary>
        /// <value>
        /// The file transfer location.
        /// </value>
        [Parameter(Mandatory = false)]
        public string FileTransferLocation { get; set; }


        /// <summary>
        /// Enables the administrator to restrict changes to the specified file upload location.
        /// </summary>
        /// <value><c>true</c> if [sip file transfer lock location]; otherwise, <c>false</c>.</value>
        [Parameter(Mandatory = false)]
        public bool? FileTransferLockLocation { get; set; }


        /// <summary>
        /// Enables the administrator to restrict the display of the Choose Files dialog box to upload local files to the remote desktop.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [sip file transfer suppress prompt for upload files]; otherwise, <c>false</c>.
        /// </value>
        [Parameter(Mandatory = false)]
        public bool? FileTransferSuppressPromptForUploadFiles { get; set; }


        /// <summary>
        /// Gets or sets the File Transfer mode. In Hybrid mode, both uploaded and downloaded files can be overwritten. In Strict mode, both uploaded and downloaded files are protected from being overwritten. In Redirected mode, all uploaded files can be overwritten with a dialog override and downloaded files can't be overwritten.      
        /// </summary>
        /// <value>
        /// The file transfer mode.
        /// </value>
        [Parameter(Mandatory = false)]
        public FileTransferExistingFileMode? FileTransferExistingFileMode { get; set; }


        /// <summary>
        /// Enables the administrator to enable auto closing of file transfer progress window once the uploading or downloading of data over HTML5 transport is finished.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [sip file transfer autoclose window]; otherwise, <c>false</c>.
        /// </value>
        [Parameter(Mandatory = false)]
        public bool? FileTransferAutoCloseWindow { get; set; }


        /// <summary>
        /// Gets or sets A value that indicates whether to remove or not
        /// the client name from printer name.
        /// </summary>
        /// <value>
        ///  A value that indicates whether to remove or not the client name from printer name.
        /// </value>
        [Parameter(Mandatory = false)]
        public bool? RemoveClientNameFromPrinterName { get; set; }


        /// <summary>
        /// Gets or sets A value that indicates whether to remove or not the
        /// session number from printer name.
        /// </summary>
        /// <value>
        /// A value that indicates whether to remove or not the session number from printer name.
        /// </value>
        [Parameter(Mandatory = false)]
        public bool? RemoveSessionNumberFromPrinterName { get; set; }

        /// <summary>
        /// Parameter used to set the printer name
        /// </summary>
        [Parameter(Mandatory = false)]
        public PrnNameFormat? PrinterNameFormat { get; set; }


        /// <summary>
        /// Switches the provider to automatic preferred connection broker selection.
        /// Cannot be used together with PreferredConnectionBrokerObj or PreferredConnectionBrokerId.
        /// </summary>
        /// <value>
        /// The auto preferred connection broker.
        /// </value>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        [ParamAlias("AutoPreferredBroker", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public SwitchParameter AutoPreferredConnectionBroker { get; set; }


        /// <summary>
        /// Sets whether to the drive redirection cache should be kept for all the Azure Virtual Desktop session hosts in the session host pool. This feature can be used to further optimize user experience as well as the utilization of the Azure SMB cache.
        /// </summary>
        /// <value><c>true</c> if [enable drive redirection cache]; otherwise, <c>false</c>.</value>
        [Parameter(Mandatory = false)]
        public bool? EnableDriveRedirectionCache { get; set; }

        /// <summary>
        /// If true then the user may specify which rdp transport protocol to be used on the client side
        /// </summary>
        /// <value><c>true</c> if [manage remote desktop protocol by end user]; otherwise, <c>false</c>.</value>
        [Parameter(Mandatory = false)]
        public ManageRDPTransportProtocol? ManageRDPTransportProtocol { get; set; }

        /// <summary>
        /// Shared backing value for every provider version parameter: HyperVVersion,
        /// HyperVFailoverVersion, NutanixVersion, NutanixPCVersion, ScaleVersion, VCenterVersion
        /// and VmwareESXiVersion. Each setter writes here and each getter casts this number to its
        /// own enum. So the last version set wins, and any getter also reads a number stored
        /// through another one. Null means no version was given, and UpdateObject then leaves the
        /// model's version unchanged.
        /// </summary>
        internal UInt32? m_Version { get; set; } = null;
        #endregion

        #region BaseVDI Provider Parameters
        /// <summary>
        /// Gets or sets the username to login to vDesktop WebAccess.
        /// </summary>
        /// <value>
        /// The name of the user.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string ProviderUsername { get; set; }
        /// <summary>
        /// Gets or sets the password for Login to vDesktop WebAccess.
        /// </summary>
        /// <value>
        /// The password for the user.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString ProviderPassword { get; set; }

        /// <summary>
        /// If you are running the WebAccess on ISS server and want to login with different then this Port parameter could be used to store the prt on which ISS is listening to authorize the user.
        /// </summary>
        /// <value>The port.</value>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 65535)]
        public uint? VDIPort { get; set; }


        /// <summary>
        /// Gets or sets the preferred connection broker object.
        /// </summary>
        /// <value>
        /// The preferred connection broker object.
        /// </value>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public Core.OutputModels.ConnectionBroker PreferredConnectionBrokerObj { get; set; }

        /// <summary>
        /// Gets or sets the preferred connection broker identifier.
        /// </summary>
        /// <value>
        /// The preferred connection broker identifier.
        /// </value>
        [Parameter(Mandatory = false)]
        [ParamAlias("PreferredBrokerId", RASAdminEngine.Core.Interfaces.APIVersion.v4)]
        public UInt32? PreferredConnectionBrokerId { get; set; }


        /// <summary>
        /// If this is true then provider will cost optimize all guests.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [use all guests]; otherwise, <c>false</c>.
        /// </value>
        [Parameter(Mandatory = false)]
        public bool? UseAllGuests { get; set; }
        #endregion

        #region Azure and AVD Shared Parameters
        /// <summary>
        /// Sets the idle time in seconds after which guests must be powered down when they have no active workspaces.
        /// </summary>
        /// <value>
        /// The cost optimize timeout.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [ValidateRange(20, 3600)]
        public uint? CostOptimizeTimeout { get; set; }


        /// <summary>
        /// Whether or not to enable cost optimize mode.
        /// </summary>
        /// <value>
        /// If this provider should enable cost optimization mode.
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? EnableCostOptimize { get; set; }


        /// <summary>
        /// Whether or not to enable insights mode.
        /// </summary>
        /// <value>
        /// Whether or not to collect costs for this provider
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? CollectCostsForThisProvider { get; set; }


        /// <summary>
        /// Whether or not to use the same app registration as provider.
        /// </summary>
        /// <value>
        /// If we should use the same app registration as provider
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public bool? UseSameAppRegAsProvider { get; set; }


        /// <summary>
        /// Whether or not to use the same application id as provider.
        /// </summary>
        /// <value>
        /// If we should use the same application id as provider
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string CostInsightsAppID { get; set; }


        /// <summary>
        /// Whether or not to use the same application key as provider.
        /// </summary>
        /// <value>
        /// If we should use the same application keys as provider
        /// </value>
        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString CostInsightsAppKey { get; set; }
        #endregion

        #region AVD Parameters
        /// <summary>
        /// Gets or sets the feed URL.
        /// </summary>
        /// <value>
        /// The URI of AVD workspace to remote apps and desktops.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateURL]
        public string FeedURL { get; set; }

        /// <summary>
        /// Gets or sets the web access URL.
        /// </summary>
        /// <value>
        /// The url of WebAccessURL.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateURL]
        public string WebAccessURL { get; set; }

        /// <summary>
        /// Authentication type. Azure AD or Azure AD DS
        /// </summary>
        /// <value>
        /// The adtype.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public ADType? ADType { get; set; }
        #endregion

        #region AWSEC2 Parameters
        /// <summary>
        /// Gets or sets the access Key identifier.
        /// </summary>
        /// <value>
        /// The access key identifier.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string AccessKeyID
        {
            // AccessKeyID is another name for ProviderUsername, so setting either one changes
            // both.
            get { return ProviderUsername; }
            set { ProviderUsername = value; }
        }
        /// <summary>
        /// Gets or sets the secret access key.
        /// </summary>
        /// <value>
        /// The secret access key.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidateNotNullOrEmpty]
        public SecureString SecretAccessKey
        {
            // SecretAccessKey is another name for ProviderPassword, so setting either one changes
            // both.
            get { return ProviderPassword; }
            set { ProviderPassword = value; }
        }

        /// <summary>
        /// Gets or sets the type of the location.
        /// </summary>
        /// <value>
        /// The type of the location.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public EC2LocationType? LocationType { get; set; }
        /// <summary>
        /// Gets or sets the name of the region.
        /// </summary>
        /// <value>
        /// The name of the region. 
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string RegionName { get; set; }
        /// <summary>
        /// Gets or sets the code of the region.
        /// </summary>
        /// <value>
        /// The code of the region.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        public string RegionCode { get; set; }
        /// <summary>
        /// Gets or sets the URL of the endpoint.
        /// </summary>
        /// <value>
        /// The endpoint URL.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateURL]
        public string EndpointUrl { get; set; }
        #endregion

        #region Custom Provider Parameters
        /// <summary>
        /// Gets or sets the arguments.
        /// </summary>
        /// <value>
        /// The arguments.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string Arguments { get; set; }

        /// <summary>
        /// Gets or sets the command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string Command { get; set; }

        /// <summary>
        /// Gets or sets the work directory.
        /// </summary>
        /// <value>
        /// The work directory.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string Workdir { get; set; }
        #endregion

        #region HyperV Failover Parameters
        /// <summary>
        /// Gets or sets the hyper-V version. Only used with HyperV Failover Cluster providers. Valid inputs are 2019 and 2016
        /// </summary>
        /// <value>
        /// The hyper-V version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public HyperVVersion? HyperVVersion
        {
            get
            {
                // Reads the shared m_Version. After NutanixVersion is set, this returns the same
                // number cast to HyperVVersion; only the getter matching the provider type gives a
                // meaningful value.
                return m_Version is null ? (HyperVVersion?)null : (HyperVVersion)m_Version;
            }
            set
            {
                // Writing null here also clears the version seen through every other version
                // parameter.
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }


        /// <summary>
        /// Gets or sets the hyper-V version. Only used with HyperV Failover Cluster providers. Valid inputs are 2019 and 2016
        /// </summary>
        /// <value>
        /// The hyper-V version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public HyperVFailoverClusterVersion? HyperVFailoverVersion
        {
            get
            {
                return m_Version is null ? (HyperVFailoverClusterVersion?)null : (HyperVFailoverClusterVersion)m_Version;
            }
            set
            {
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }
        /// <summary>
        /// Start Mac Address.
        /// </summary>
        /// <value>
        /// The first Mac Address
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string StartMacAddress { get; set; }
        /// <summary>
        /// End Mac Address.
        /// </summary>
        /// <value>
        /// The last Mac Address
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string EndMacAddress { get; set; }
        /// <summary>
        /// If true the Mac Addresses of the guests will be managed
        /// </summary>
        /// <value>
        /// True or False.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public bool? EnableMacManagement { get; set; }
        #endregion

        #region Nutanix Parameters
        /// <summary>
        /// Gets or sets the nutanix version. Only used with Nutanix providers. Valid inputs are 2018, 2018AHV, 2019, 2019AHV, 2020, 2020AHV
        /// </summary>
        /// <value>
        /// The nutanix version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public NutanixVersion? NutanixVersion
        {
            get
            {
                return m_Version is null ? (NutanixVersion?)null : (NutanixVersion)m_Version;
            }
            set
            {
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }
        #endregion

        #region Nutanix Prism Central Parameters
        /// <summary>
        /// Gets or sets the nutanix prism central version. Only used with NutanixPrismCentral providers. Valid inputs are PC_2020, PC_2020_4, PC_2021
        /// </summary>
        /// <value>
        /// The nutanix version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public NutanixPCVersion? NutanixPCVersion
        {
            get
            {
                return m_Version is null ? (NutanixPCVersion?)null : (NutanixPCVersion)m_Version;
            }
            set
            {
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }
        #endregion Nutanix Prism Central Parameters

        #region RemotePC Dynamic Parameters
        /// <summary>
        /// Gets or sets the domain target organizational unit.
        /// </summary>
        /// <value>
        /// The domain target organizational unit.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string DomainTargetOU { get; set; }

        /// <summary>
        /// Gets or sets the remote PC dynamic.
        /// </summary>
        /// <value>
        /// The remote PC dynamic. E.g. 255.255.255.0/24
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string RemotePCDynamicSubnet { get; set; }

        /// <summary>
        /// Gets or sets the scale version. Only used with Scale Computing providers. Valid inputs are ScaleV4, ScaleV5
        /// </summary>
        /// <value>
        /// The Scale version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public ScaleVersion? ScaleVersion
        {
            get
            {
                return m_Version is null ? (ScaleVersion?)null : (ScaleVersion)m_Version;
            }
            set
            {
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }
        #endregion RemotePC Dynamic Parameters

        #region VMware vCenter Parameters
        /// <summary>
        /// Gets or sets the vmware v center version. Only used with VMware vCenter providers. Valid inputs are V4, V6, V6_5, V6_7
        /// </summary>
        /// <value>
        /// The vmware Center Version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public VmwareVCenterVersion? VCenterVersion
        {
            get
            {
                return m_Version is null ? (VmwareVCenterVersion?)null : (VmwareVCenterVersion)m_Version;
            }
            set
            {
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }

        /// <summary>
        /// Gets or sets the resource pool.
        /// </summary>
        /// <value>
        /// The resource pool.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string ResourcePool { get; set; }

        /// <summary>
        /// Gets or sets the resource pool identifier.
        /// </summary>
        /// <value>
        /// The resource pool identifier.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public string ResourcePoolID { get; set; }
        #endregion

        #region VMware vSphere Parameters
        /// <summary>
        /// Gets or sets the vmware v sphere version. Only used with VMware vSphere providers. 
        /// If the restAPI version is being used valid inputs are V4, V5, V6, V6_5, V6_7, V7
        /// Otherwise valid inputs are VESXi_4, VESXi_5, VESXi_6_0, VESXi_6_5. VESXi_6_7
        /// </summary>
        /// <value>
        /// The vmware Center Version.
        /// </value>
        [Parameter(Mandatory = false, ParameterSetName = "Id")]
        [Parameter(Mandatory = false, ParameterSetName = "InputObject")]
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        public VmwareESXiVersion? VmwareESXiVersion
        {
            get
            {
                return m_Version is null ? (VmwareESXiVersion?)null : (VmwareESXiVersion)m_Version;
            }
            set
            {
                m_Version = value is null ? (UInt32?)null : (UInt32)value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Copies only the supplied parameters onto model; null values leave the current setting
        /// unchanged. Most type-specific updates also treat empty strings as omitted. Returns true
        /// once the update completes, and throws RASOperationException on conflicting broker
        /// options or invalid AWS EC2 location data.
        /// </summary>
        public override bool UpdateObject(T model)
        {
            // A null model is reported as false rather than thrown.
            if (model is null) return false;
            
            if (Enabled != null) model.Enabled = Enabled.GetValueOrDefault();
            if (NewName != null) model.Name = NewName;
            if (NewServer != null)
            {
                // Scale Computing providers skip the unsupported-character check. Every other type
                // validates NewServer before Server is written.
                if (model.Type != ProviderMajorType.ScaleComputing)
                {
                    // validate for new server unsupported characters
                    ValidateServer validate = new ValidateServer();
                    validate.Validate(NewServer);
                }
                //old server is the same as the direct address
                if (model is Core.OutputModels.Provider.BaseVDIProvider vdiModel && vdiModel.Server == vdiModel.DirectAddress)
                    vdiModel.DirectAddress = NewServer;
                // The DirectAddress comparison just above must run before this assignment. Once
                // Server holds NewServer, the old value is gone and a direct address that followed
                // the old server can no longer be detected.
                model.Server = NewServer;
            }
            if (Description != null) model.Description = Description;
            // Port accepts 1 to 65535, while VDIPort also accepts 0.
            if (Port != null) model.HostPort = Port.GetValueOrDefault();
            // Copies the shared version value whichever version parameter supplied it. Nothing
            // here compares that enum with model.Type.
            if (m_Version != null) model.m_Version = m_Version.Value;
            
            // AWS EC2 credentials arrive through the AccessKeyID and SecretAccessKey aliases of
            // these same properties. UpdateAWSEC2 applies them to AccessKeyId and the provider
            // password, so this block skips AWS EC2 to keep the access key out of
            // ProviderUsername.
            if (model.Type != ProviderMajorType.AWSEC2)
            {
                // A zero-length password is ignored, so an empty value never overwrites the stored
                // password.
                if (ProviderPassword is not null && ProviderPassword.Length > 0) model.ProviderPassword.SetPassword(ParentProcess.GetSession(), ProviderPassword);
                if (ProviderUsername != null) model.ProviderUsername = ProviderUsername;
            }
            if (VDIAgent != null) model.VDIAgent = VDIAgent;
            if (VDIPort != null) model.VDIPort = VDIPort.GetValueOrDefault();
            
            // The three preferred-broker options are mutually exclusive in pairs. The checks look
            // at BoundParameters, so passing -AutoPreferredConnectionBroker:$false still counts as
            // bound. They run after the generic fields above are already written to model, so a
            // throw here leaves those changes on the object.
            if (BoundParameters.Contains(nameof(AutoPreferredConnectionBroker)) && BoundParameters.Contains(nameof(PreferredConnectionBrokerObj)))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SPECIFY_BOTH_SAME_TIME);
            }
            if (BoundParameters.Contains(nameof(PreferredConnectionBrokerId)) && BoundParameters.Contains(nameof(PreferredConnectionBrokerObj)))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SPECIFY_PREFERREDBROKERID);
            }
            if (BoundParameters.Contains(nameof(AutoPreferredConnectionBroker)) && BoundParameters.Contains(nameof(PreferredConnectionBrokerId)))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_SPECIFY_AUTOPREFERREDBROKER);
            }
            
            // Base VDI settings apply to any provider whose runtime type derives from
            // BaseVDIProvider. They run before the type-specific update below.
            if (typeof(Core.OutputModels.Provider.BaseVDIProvider).IsAssignableFrom(model.GetType())) SetBaseVDIProvider(model as Core.OutputModels.Provider.BaseVDIProvider);
            // Provider types without a case here get only the generic and base VDI updates. Their
            // version still reaches the model through m_Version above.
            switch (model.Type)
            {
                case ProviderMajorType.AVD:
                    UpdateAVD(model as Core.OutputModels.Provider.AVDProvider);
                    break;
                case ProviderMajorType.AWSEC2:
                    UpdateAWSEC2(model as Core.OutputModels.Provider.AWSEC2Provider);
                    break;
                case ProviderMajorType.Azure:
                    UpdateAzure(model as Core.OutputModels.Provider.AzureProvider);
                    break;
                case ProviderMajorType.Custom:
                    UpdateCustomProvider(model as Core.OutputModels.Provider.CustomProvider);
                    break;
                case ProviderMajorType.HyperVFailover:
                    UpdateHyperVFailover(model as Core.OutputModels.Provider.HyperVClusterProvider);
                    break;
                case ProviderMajorType.RemotePCDynamic:
                    UpdateRemotePCDynamic(model as RemotePCDynamicProvider);
                    break;
                case ProviderMajorType.VMwarevCenter:
                    UpdateVCenter(model as Core.OutputModels.Provider.VCenterProvider);
                    break;
            }//switch Provider.Type
            return true;
        }

        /// <summary>
        /// Both Azure info blocks are rebuilt from the shared Azure parameters on every call. Each
        /// field changes only when its own parameter was given.
        /// </summary>
        private void UpdateAVD(AVDProvider provider)
        {
            provider.VDIAzureCloudInfo = SetVDIAzureInfo(provider.VDIAzureCloudInfo);
            provider.CostInsightsAzureInfo = SetCostInsightsAzureInfo(provider.CostInsightsAzureInfo);
            if (FeedURL != null) provider.FeedURL = FeedURL;
            if (ADType != null) provider.ADType = (ADType)ADType;
            if (WebAccessURL != null) provider.WebAccessURL = WebAccessURL;
        }

        /// <summary>
        /// Validation acts only when LocationType is supplied. Otherwise, region and endpoint
        /// values are applied against the location type already stored on the provider.
        /// </summary>
        private void UpdateAWSEC2(AWSEC2Provider provider)
        {
            ValidateAWSEC2();
            if (!string.IsNullOrEmpty(AccessKeyID)) provider.AccessKeyId = AccessKeyID;
            // The secret key goes into the provider password store through SetPassword with the
            // current session.
            if (SecretAccessKey != null) provider.ProviderPassword.SetPassword(ParentProcess.GetSession(), SecretAccessKey);

            if (LocationType != null) provider.LocationType = LocationType.GetValueOrDefault();
            // Switches on the provider's location type after the optional update above. Region
            // values are ignored when that type is EndpointUrl, and the endpoint is ignored when
            // it is a region type.
            switch (provider.LocationType)
            {
                case EC2LocationType.RegionName:
                case EC2LocationType.RegionCode:
                    if (!string.IsNullOrEmpty(RegionName)) provider.RegionName = RegionName;
                    if (!string.IsNullOrEmpty(RegionCode)) provider.RegionCode = RegionCode;
                    break;
                case EC2LocationType.EndpointUrl:
                    if (!string.IsNullOrEmpty(EndpointUrl))
                    {
                        // Moving to an endpoint blanks the region name, but the region code keeps
                        // its old value.
                        provider.RegionName = "";
                        provider.EndpointUrl = EndpointUrl;
                    }
                    // An endpoint location with no EndpointUrl supplied changes nothing here.
                    break;
            }
        }

        /// <summary>
        /// Azure providers share the same cost-optimize and cost-insights handling as AVD.
        /// </summary>
        private void UpdateAzure(AzureProvider provider)
        {
            provider.VDIAzureCloudInfo = SetVDIAzureInfo(provider.VDIAzureCloudInfo);
            provider.CostInsightsAzureInfo = SetCostInsightsAzureInfo(provider.CostInsightsAzureInfo);
        }

        private void UpdateCustomProvider(CustomProvider provider)
        {
            // Empty strings count as omitted, so these fields cannot be cleared through this
            // command.
            if (!string.IsNullOrEmpty(Arguments)) provider.Arguments = Arguments;
            if (!string.IsNullOrEmpty(Command)) provider.Command = Command;
            if (!string.IsNullOrEmpty(Workdir)) provider.Workdir = Workdir;
        }

        private void UpdateHyperVFailover(HyperVClusterProvider provider)
        {
            // Writes into the existing MacManagementInfo, so that object must already be present
            // on the provider.
            if (!string.IsNullOrEmpty(StartMacAddress)) provider.MacManagementInfo.StartMacAddress = StartMacAddress;
            if (!string.IsNullOrEmpty(EndMacAddress)) provider.MacManagementInfo.EndMacAddress = EndMacAddress;
            if (EnableMacManagement != null) provider.EnableMacManagement = EnableMacManagement.GetValueOrDefault();
        }

        private void UpdateRemotePCDynamic(RemotePCDynamicProvider provider)
        {
            if (!string.IsNullOrEmpty(DomainTargetOU)) provider.DomainTargetOU = DomainTargetOU;
            if (!string.IsNullOrEmpty(RemotePCDynamicSubnet)) provider.Subnet = RemotePCDynamicSubnet;
        }

        private void UpdateVCenter(VCenterProvider provider)
        {
            if (!string.IsNullOrEmpty(ResourcePool)) provider.ResourcePool = ResourcePool;
            if (!string.IsNullOrEmpty(ResourcePoolID)) provider.ResourcePoolID = ResourcePoolID;
        }

        public override bool ValidateInputModel()
        {
            if (InputObject != null)
            {
                // The provider's stored Type must match the type GetHypervisorType reports. A
                // mismatch stops the call here, before UpdateObject touches any field.
                if (InputObject.Type != InputObject.GetHypervisorType())
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_PROVIDER_TYPE_DOES_NO_MATCH);
            }

            // MAC management can only be switched on when both start and end addresses come in the
            // same call. Addresses already stored on the provider do not count. False or an
            // omitted value needs neither address.
            if (EnableMacManagement is not null && EnableMacManagement.GetValueOrDefault()
                && (string.IsNullOrEmpty(StartMacAddress) || string.IsNullOrEmpty(EndMacAddress)))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_MAC_MANAGEMENT_DETAILS_HAVE_TO_BE_PROVIDED);
            }

            //If 'WebAccessURL' is not null, the validation will fail if it does not contain variables
            if (WebAccessURL != null && (!WebAccessURL.Contains("%WORKSPACEID%") || !WebAccessURL.Contains("%OBJID%")))
            {
                // Both placeholders are required, and String.Contains matches them ordinally and
                // case-sensitively. "…/%WORKSPACEID%/%OBJID%" passes; a URL lacking either token,
                // or using lowercase "%objid%", is rejected.
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_WEBACCESSURL_MUSTINCLUDE_VARS);
            }

            // All version parameters write the same m_Version, so passing two would keep only the
            // one bound last. This check rejects the call when "Version" occurs more than once
            // among the bound parameters.
            if (BoundParameters.GetOccuranceCount("Version") > 1)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_MULTIPLE_PROVIDER_VERSIONS_PASSED);
            }
            return base.ValidateInputModel();
        }

        private bool ValidateAWSEC2()
        {
            if (LocationType == null) return true;
            // A region name or an endpoint URL is required whatever the location type, so
            // RegionCode alone fails here. Example: LocationType RegionCode with only RegionCode
            // set throws the region-or-endpoint error before the switch is reached.
            if (string.IsNullOrWhiteSpace(RegionName) && string.IsNullOrWhiteSpace(EndpointUrl))
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_REGION_OR_ENDPOINTURL_SHOULD_BE_PASSED);
            }
            var location = LocationType;
            switch (location)
            {
                case EC2LocationType.RegionName:
                case EC2LocationType.RegionCode:
                    if (string.IsNullOrWhiteSpace(RegionName) && string.IsNullOrWhiteSpace(RegionCode)) throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_REGION_NAME_AND_CODE_SHOULD_BE_PASSED);
                    break;
                case EC2LocationType.EndpointUrl:
                    if (string.IsNullOrWhiteSpace(EndpointUrl)) throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_ENDPOINTURL_SHOULD_BE_PASSED);
                    break;
                // Any location value other than the three handled ones is rejected.
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INVALID_LOCATIONTYPE);
            }
            return true;
        }
        protected VDIAzureInfo SetVDIAzureInfo(VDIAzureInfo model)
        {
            // CostOptimizeTimeout is limited to 20–3600 seconds by its parameter validation.
            if (CostOptimizeTimeout != null) model.CostOptimizeTimeout = CostOptimizeTimeout.GetValueOrDefault();
            if (EnableCostOptimize != null) model.EnableCostOptimize = EnableCostOptimize.GetValueOrDefault();
            return model;
        }
        protected CostInsightsAzureInfo SetCostInsightsAzureInfo(CostInsightsAzureInfo model)
        {
            if (CollectCostsForThisProvider != null) model.CollectCostsForThisProvider = CollectCostsForThisProvider.GetValueOrDefault();
            // These sub-settings apply only when collection is on after the update above. So
            // enabling collection and setting the app ID in one call works, while values passed
            // with collection off are dropped without an error.
            if (model.CollectCostsForThisProvider)
            {
                if (UseSameAppRegAsProvider != null) model.UseSameAppRegAsProvider = UseSameAppRegAsProvider.GetValueOrDefault();
                if (CostInsightsAppID != null) model.CostInsightsAppID = CostInsightsAppID;
                // A zero-length key is ignored, so it never overwrites the stored key.
                if (CostInsightsAppKey != null && CostInsightsAppKey.Length > 0) model.CostInsightsAppKey.SetPassword(ParentProcess.GetSession(), CostInsightsAppKey);
            }            
            return model;
        }

        private void SetBaseVDIProvider(Core.OutputModels.Provider.BaseVDIProvider model)
        {
            // UpdateObject has already replaced model.Server by now. When DirectAddress followed
            // the old server, both already equal NewServer, and this assignment writes the same
            // value again.
            if (NewServer != null)
            {
                //old server is the same as the direct address
                if (model.Server == model.DirectAddress)
                    model.DirectAddress = NewServer;
            }

            // Runs after the server follow-up, so an explicit DirectAddress always replaces the
            // address carried over from NewServer.
            if (DirectAddress != null) model.DirectAddress = DirectAddress;

            if (UseAllGuests != null) model.UseAllGuests = UseAllGuests.GetValueOrDefault();

            if (AllowURLAndMailRedirection != null) model.AllowURLAndMailRedirection = AllowURLAndMailRedirection.GetValueOrDefault();
            if (SupportShellURLNamespaceObjects != null) model.SupportShellURLNamespaceObjects = SupportShellURLNamespaceObjects.GetValueOrDefault();
            if (AllowDragAndDrop != null) model.AllowDragAndDrop = AllowDragAndDrop.GetValueOrDefault();
            if (FileTransferMode != null) model.FileTransferMode = FileTransferMode.GetValueOrDefault();
            if (!string.IsNullOrEmpty(FileTransferLocation)) model.FileTransferLocation = FileTransferLocation;
            // Passing the current value to GetValueOrDefault leaves the model unchanged when the
            // parameter is null. This has the same effect as the null checks on the neighbouring
            // lines.
            model.FileTransferLockLocation = FileTransferLockLocation.GetValueOrDefault(model.FileTransferLockLocation);
            model.FileTransferSuppressPromptForUploadFiles = FileTransferSuppressPromptForUploadFiles.GetValueOrDefault(model.FileTransferSuppressPromptForUploadFiles);
            model.FileTransferExistingFileMode = FileTransferExistingFileMode.GetValueOrDefault(model.FileTransferExistingFileMode);
            model.FileTransferAutoCloseWindow = FileTransferAutoCloseWindow.GetValueOrDefault(model.FileTransferAutoCloseWindow);
            if (RemoveSessionNumberFromPrinterName != null) model.RemoveSessionNumberFromPrinterName = RemoveSessionNumberFromPrinterName.GetValueOrDefault();
            if (RemoveClientNameFromPrinterName != null) model.RemoveClientNameFromPrinterName = RemoveClientNameFromPrinterName.GetValueOrDefault();
            if (PrinterNameFormat != null) model.PrinterNameFormat = PrinterNameFormat.GetValueOrDefault();
            // Only a present switch acts here; 0 is the identifier for automatic broker selection.
            // An Id or broker object assigned below would replace this 0, but UpdateObject rejects
            // those combinations before this method runs.
            if (AutoPreferredConnectionBroker) model.PreferredConnectionBrokerId = 0;
            if (PreferredConnectionBrokerId != null) model.PreferredConnectionBrokerId = PreferredConnectionBrokerId.GetValueOrDefault();
            
            // When the model has no dedicated VDI agent, the agent follows the chosen broker.
            // UpdateObject has already applied VDIAgent, so if both are supplied and the model was
            // not dedicated, the broker name replaces the given agent. UseDedicatedVDIAgent is
            // read here before it is updated at the end of this method, so the flag from before
            // this call decides.
            if (PreferredConnectionBrokerObj != null)
            {
                model.PreferredConnectionBrokerId = PreferredConnectionBrokerObj.Id;
                // if we don't use own vdi agent then switch to this brokers vdi agent as well
                if (!model.UseDedicatedVDIAgent)
                {
                    model.VDIAgent = PreferredConnectionBrokerObj.GetObjectName();// always keep vdi agent in sync with dedicated broker, locally the server DNS
                }                
            }
            if (EnableDriveRedirectionCache != null) model.EnableDriveRedirectionCache = EnableDriveRedirectionCache.GetValueOrDefault();
            model.ManageRDPTransportProtocol = ManageRDPTransportProtocol.GetValueOrDefault(model.ManageRDPTransportProtocol);

            // Runs last, after the broker branch has read the old flag. A whitespace-only VDIAgent
            // clears the dedicated flag, and any other non-null value sets it.
            if (VDIAgent != null) model.UseDedicatedVDIAgent = !string.IsNullOrWhiteSpace(VDIAgent);
        }
    }
}

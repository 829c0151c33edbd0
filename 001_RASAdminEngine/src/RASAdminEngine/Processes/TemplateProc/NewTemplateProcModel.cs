/*
 * Gathers the settings for a new template as PowerShell-style parameters and copies them onto a
 * Template model. The parameters fall into four parameter sets: "Id" (provider plus VM id),
 * "InputObject" (a piped VM), "AVDCustom" and "AVDGallery". UpdateObject first lets the base class
 * update the model and stops if that fails. It then writes the identity and type fields and calls
 * SetInternalTypes and UpdateNulls on the model. After that it fills each sub-object (Advanced,
 * Distribution, Security, Preparation) only when the model already holds it, encrypting secrets
 * through the parent process's session. The two subclasses change only the default parameter set
 * they report.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.HostPool.ProviderSettings;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using System;
using System.Security;
using System.Linq;
using Parameter = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

namespace RASAdminEngine.Processes.TemplateProc
{
    /// <summary>
    /// Input model for template creation, bound either from command parameters or from JSON. The
    /// JsonConverter attributes handle SecureString and SwitchParameter values, which JSON cannot
    /// carry directly. Parameters with no ParameterSetName apply to every set.
    /// </summary>
    public class NewTemplateProcModel : ListObjInputModel<Template>
    {
        /// <summary>
        /// Mandatory at position 0 in the "Id" and both AVD sets, but not in "InputObject".
        /// UpdateObject copies it to the model unconditionally and also passes it to the
        /// linked-clone check.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true, Position = 0)]
        [ValidateRange]
        public uint ProviderId { get; set; }

        /// <summary>
        /// Belongs only to the "Id" set. It is copied to model.VMId unconditionally, so in the
        /// other sets the model receives null.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 1)]
        [ValidateNotNullOrEmpty]
        public string VMId { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public VM InputObject { get; set; }

        /// <summary>
        /// Mandatory in every set. In UpdateObject, RDSTemplate and VDITemplate force the session
        /// type and ignore TemplateType.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public TemplateObjType ObjType { get; set; }

        /// <summary>
        /// Template Type, single-session or Multi-session.
        /// </summary>
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = true)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]        
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [ValidateNotNull]
        public HostSessionType TemplateType { get; set; } = HostSessionType.MultiSession;

        /// <summary>
        /// Hides the inherited Name with new so it can carry its own parameter attributes; the
        /// value lives in the inherited field m_Name. It is mandatory only in "AVDGallery".
        /// </summary>
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [ValidateLength]
        public new string Name
        { 
            get 
            {
                return m_Name;
            }
            set 
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Also hides an inherited member and stores its value in the inherited m_SiteId. It
        /// applies in every parameter set.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public new uint SiteId
        { 
            get 
            {
                return m_SiteId;
            }
            set 
            {
                m_SiteId = value;
            }
        }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public CloneMethod? CloneMethod { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string Username { get; set; }

        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password { get; set; }        

        /// <summary>
        /// Inverted switch over m_RestartIfNeeded. For example, passing -NoRestart sets value to
        /// true, which stores false; the getter then returns !false, which is true.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoRestart 
        {
            get 
            {
                return !m_RestartIfNeeded;
            }
            set 
            {
                m_RestartIfNeeded = !value;
            }
        }

        /// <summary>
        /// Same inversion as NoRestart, stored in m_AddFireWallRules.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoFireWallRules
        {
            get
            {
                return !m_AddFireWallRules;
            }
            set
            {
                m_AddFireWallRules = !value;
            }
        }

        /// <summary>
        /// Same inversion, stored in m_AllowRemoteConnections.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoAllowRemoteConnections
        {
            get
            {
                return !m_AllowRemoteConnections;
            }
            set
            {
                m_AllowRemoteConnections = !value;
            }
        }

        /// <summary>
        /// Same inversion, stored in m_ApplyParallelsPowerPlan.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoApplyParallelsPowerPlan
        {
            get
            {
                return !m_ApplyParallelsPowerPlan;
            }
            set
            {
                m_ApplyParallelsPowerPlan = !value;
            }
        }

        /// <summary>
        /// The folder name specific to the hypervisor to change 
        /// the host placement within the hypervisor manageable folders
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FolderName { get; set; }

        /// <summary>
        /// FolderId and the two settings after it are written to Advanced.Folder only when the
        /// model has that object. They overwrite its fields even when null.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FolderId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubFolderName { get; set; }

        /// <summary>
        /// NativePoolId, NativePoolName and HWGPU go to Advanced.NativePool only when that object
        /// exists.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NativePoolId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NativePoolName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool HWGPU { get; set; }

        /// <summary>
        /// PhysicalHostId and PhysicalHostName go to Advanced.PhysicalHost only when that object
        /// exists.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PhysicalHostId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string PhysicalHostName { get; set; }

        /// <summary>
        /// This name and the Address and SubnetMask settings go to Advanced.MultipleNIC only when
        /// that object exists.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool UseSeperateNetworkInterface { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Address { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetMask { get; set; }

        /// <summary>
        /// Written to Advanced.AWS whenever the model has AWS settings.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string InstanceType { get; set; }

        /// <summary>
        /// When this is non-empty and the model has AWS settings, one StorageDevice is built from
        /// this value and the VolumeType, Size, MaximumIOPS and Throughput settings that follow.
        /// The device is skipped if a device with the same name is already in the list.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DeviceName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public VolumeType VolumeType { get; set; } 

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public uint Size { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? MaximumIOPS { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        public ulong? Throughput { get; set; }

        /// <summary>
        /// Defaults to "Standard_B2s". Whenever the model has Azure settings, this value is written
        /// there, so the default applies when the caller gives none.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string VMSize { get; set; } = "Standard_B2s";

        /// <summary>
        /// Mandatory only in "AVDGallery". It is copied to the Azure settings even when null.
        /// </summary>
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [ValidateLength]
        public string ResourceGroup { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [ValidateNotNull]
        public DiskType OSDiskType { get; set; }

        /// <summary>
        /// Used only together with VirtualNetworkName. Both must be non-empty for either to reach
        /// the model.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string VirtualNetworkID { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [ValidateLength]
        public string VirtualNetworkName { get; set; }

        [Parameter(Mandatory = false)]
        public HighAvailability AvailabilityOptions { get; set; }

        [Parameter(Mandatory = false)]
        public PreferredZone AvailabilityPreferredZone { get; set; }

        /// <summary>
        /// Azure adds a subnet only when both SubnetId and SubnetName are non-empty. Nutanix
        /// receives both values unconditionally.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string SubnetId { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = false)]
        [Parameter(ParameterSetName = "Id", Mandatory = false)]        
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [ValidateLength]
        public string SubnetName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ClusterId { get; set; }

        /// <summary>
        /// Nullable. When it is left unset, GetValueOrDefault keeps the model's current
        /// DatastoreSource.
        /// </summary>
        [Parameter(Mandatory = false)]
        public DatastoreSourceType? DatastoreSource { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string[] DatastoreIDs { get; set; }

        /// <summary>
        /// Bindable only in "AVDGallery". In the other sets it stays null, and the model's existing
        /// SecurityType is kept.
        /// </summary>
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = false)]
        public SecurityType? SecurityType { get; set; }

        /// <summary>
        /// EnableSecureBoot, EnableVTPM and IntegrityMonitoring take effect only when the resulting
        /// SecurityType is TrustedLaunch.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool EnableSecureBoot { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool EnableVTPM { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool IntegrityMonitoring { get; set; }

        /// <summary>
        /// Defaults to RASPrep. It is written to Preparation whenever the model has a Preparation
        /// object.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public ImagePrepTool ImagePrepTool { get; set; } = ImagePrepTool.RASPrep;

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string ComputerName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string OwnerName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Organization { get; set; }

        /// <summary>
        /// Domain, DomainPassword, Administrator and AdminPassword are mandatory in every parameter
        /// set.
        /// </summary>
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Domain { get; set; }

        [Parameter(Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString DomainPassword { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string Administrator { get; set; }

        [Parameter(Mandatory = true)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidatePassword]
        public SecureString AdminPassword { get; set; }

        /// <summary>
        /// When non-empty, it is checked through TemplatePreparation.SetDomainOU before it is
        /// stored.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string DomainOrgUnit { get; set; }

        /// <summary>
        /// Available only in the "Id" and "InputObject" sets, as is NoTerminalServices.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoDesktopExperience { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoTerminalServices { get; set; }

        /// <summary>
        /// Takes position 1 in both AVD sets, the same slot VMId holds in the "Id" set. It reaches
        /// the model only when non-empty.
        /// </summary>
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = true, Position = 1)]
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true, Position = 1)]
        [ValidateNotNullOrEmpty]
        public string AzureId { get; set; }

        /// <summary>
        /// Mandatory in "AVDCustom" and mandatory AzureGallery in "AVDGallery", so each switch also
        /// marks its set. If both are present, CustomHost wins.
        /// </summary>
        [Parameter(ParameterSetName = "AVDCustom", Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter CustomHost { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter AzureGallery { get; set; }

        /// <summary>
        /// GalleryName, Location, LocalAdminUsername and LocalAdminPassword belong only to
        /// "AVDGallery". Location is written to Azure settings whenever those exist.
        /// </summary>
        [Parameter(ParameterSetName = "AVDGallery", Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string GalleryName { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Location { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string LocalAdminUsername { get; set; }

        [Parameter(ParameterSetName = "AVDGallery", Mandatory = true)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidatePassword]
        public SecureString LocalAdminPassword { get; set; }

        /// <summary>
        /// The provider major type on input
        /// </summary>
        internal ProviderMajorType m_ProviderType { get; set; }

        /// <summary>
        /// "Id" is the set assumed for this model; the AVD subclasses return their own set names
        /// instead.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Returns false, leaving every field untouched, when the base update fails. Otherwise it
        /// returns true, or throws when DomainOrgUnit is rejected.
        /// </summary>
        public override bool UpdateObject(Template model)
        {
            if (!base.UpdateObject(model))
                return false;

            model.Name = Name;
            model.ObjType = ObjType;            
            // Every template created through this path starts enabled.
            model.InternalSettings.Enabled = true;
            model.ProviderId = ProviderId;
            model.VMId = VMId;

            // Example: ObjType VDITemplate with TemplateType MultiSession gives SingleSession on
            // the model. Only other object types take the caller's TemplateType.
            switch (model.ObjType)
            {
                case TemplateObjType.RDSTemplate:                    
                    model.TemplateType = HostSessionType.MultiSession;
                    break;
                case TemplateObjType.VDITemplate:                    
                    model.TemplateType = HostSessionType.SingleSession;
                    break;
                default:
                    model.TemplateType = TemplateType;
                    break;
            }

            // Only null leaves the model's description alone; an empty string still overwrites it.
            if (Description != null)
                model.Description = Description;

            // Assigned before SetInternalTypes and UpdateNulls run, so those calls see the final
            // ObjType, TemplateType and ProviderType. The sub-object blocks below run after them.
            model.ProviderType = m_ProviderType;

            model.SetInternalTypes();
            model.UpdateNulls();

            // The clone method changes only when the model already has one and the caller supplied
            // one. If ParentProcess is not a NewTemplateProc, the as-cast yields null and the
            // linked-clone check is skipped.
            if (model.CloneMethod.HasValue && CloneMethod.HasValue)
            {
                if(CloneMethod == Core.OutputModels.Template.CloneMethod.LinkedClone)
                    (this.ParentProcess as NewTemplateProc)?.IsLinkedCloneSupported(model.ProviderType, model.ProviderId);
                model.CloneMethod = CloneMethod;
            }

            if (!string.IsNullOrEmpty(LocalAdminUsername))
                model.LocalAdminUsername = LocalAdminUsername;

            // An empty SecureString (Length 0) leaves the stored password as it is. Otherwise the
            // password is encrypted by the model using the parent process's session.
            if (LocalAdminPassword != null && LocalAdminPassword.Length > 0)
                model.LocalAdminPassword = model.GetEncPassword(this.ParentProcess.GetSession(), LocalAdminPassword);

            if (!string.IsNullOrEmpty(AzureId))
                model.AzureId = AzureId;

            // Neither switch set leaves the model's ImageSourceType unchanged.
            if (CustomHost.IsPresent)
                model.ImageSourceType = ImageSourceType.Custom;
            else if (AzureGallery.IsPresent)
                model.ImageSourceType = ImageSourceType.AzureGallery;

            // Each provider block below writes only into sub-objects the model already holds; none
            // is created here.
            if (model.Advanced != null)
            {
                if (model.Advanced.Folder != null)
                {
                    model.Advanced.Folder.FolderName = FolderName;
                    model.Advanced.Folder.FolderId = FolderId;
                    model.Advanced.Folder.SubFolderName = SubFolderName;
                }

                if (model.Advanced.NativePool != null)
                {
                    model.Advanced.NativePool.NativePoolId = NativePoolId;
                    model.Advanced.NativePool.NativePoolName = NativePoolName;
                    model.Advanced.NativePool.HWGPU = HWGPU;
                }

                if (model.Advanced.PhysicalHost != null)
                {
                    model.Advanced.PhysicalHost.PhysicalHostId = PhysicalHostId;
                    model.Advanced.PhysicalHost.PhysicalHostName = PhysicalHostName;
                }

                if (model.Advanced.MultipleNIC != null)
                {
                    model.Advanced.MultipleNIC.UseSeperateNetworkInterface = UseSeperateNetworkInterface;
                    model.Advanced.MultipleNIC.Address = Address;
                    model.Advanced.MultipleNIC.SubnetMask = SubnetMask;
                }

                if (model.Advanced.AWS != null)
                {
                    model.Advanced.AWS.InstanceType = InstanceType;
                    if (model.Advanced != null)
                    {
                        // Example: if DeviceName is "xvdb" and a device named "xvdb" already
                        // exists, nothing is added, and the volume settings given with it are
                        // ignored.
                        if (!string.IsNullOrEmpty(DeviceName) && !model.Advanced.AWS.StorageDevices.Exists(StorageDevice => StorageDevice.DeviceName == DeviceName))
                        {
                            StorageDevice storageDevice = new StorageDevice();
                            storageDevice.DeviceName = DeviceName;
                            storageDevice.VolumeType = VolumeType;
                            storageDevice.Size = Size;
                            storageDevice.MaximumIOPS = MaximumIOPS;
                            storageDevice.Throughput = Throughput;
                            model.Advanced.AWS.StorageDevices.Add(storageDevice);
                        }
                    }
                }

                if (model.Advanced.Azure != null)
                {
                    model.Advanced.Azure.ResourceGroup = ResourceGroup;
                    model.Advanced.Azure.Location = Location;
                    model.Advanced.Azure.VMSize = VMSize;
                    model.Advanced.Azure.OSDiskType = OSDiskType;
                    // A partial pair, with only the id or only the name, keeps the model's current
                    // network.
                    if (!string.IsNullOrEmpty(VirtualNetworkID) && !string.IsNullOrEmpty(VirtualNetworkName))
                    {
                        model.Advanced.Azure.VirtualNetworkID = VirtualNetworkID;
                        model.Advanced.Azure.VirtualNetworkName = VirtualNetworkName;
                    }
                    if (!string.IsNullOrEmpty(SubnetId) && !string.IsNullOrEmpty(SubnetName))
                    {
                        Subnet subnet = new Subnet()
                        {
                            SubnetId = SubnetId,
                            SubnetName = SubnetName
                        };
                        // Appended to m_Subnets without checking for an existing subnet with the
                        // same id.
                        model.Advanced.Azure.m_Subnets.Add(subnet);
                    }
                    model.Advanced.Azure.AvailabilityOptions = AvailabilityOptions;
                    model.Advanced.Azure.AvailabilityPreferredZone = AvailabilityPreferredZone;
                }

                if (model.Advanced.NutanixPC != null)
                {
                    // These four values overwrite Nutanix settings even when null.
                    model.Advanced.NutanixPC.ClusterId = ClusterId;
                    model.Advanced.NutanixPC.ClusterName = ClusterName;
                    model.Advanced.NutanixPC.Subnet.SubnetId = SubnetId;
                    model.Advanced.NutanixPC.Subnet.SubnetName = SubnetName;
                }
            }

            if (model.Distribution != null)
            {
                // Supplied datastore IDs replace the model's list with a new List built from the
                // array.
                model.Distribution.DatastoreSource = this.DatastoreSource.GetValueOrDefault(model.Distribution.DatastoreSource);
                if (this.DatastoreIDs != null)
                    model.Distribution.DatastoreIDs = this.DatastoreIDs.ToList();
            }

            if (model.Security != null)
            {
                // Example: with SecurityType Standard and EnableVTPM true, all three flags are
                // still written as false. Only TrustedLaunch keeps the caller's values.
                model.Security.SecurityType = SecurityType.GetValueOrDefault(model.Security.SecurityType);
                if (model.Security.SecurityType == Core.OutputModels.Template.SecurityType.TrustedLaunch)
                {                    
                    model.Security.EnableSecureBoot = EnableSecureBoot;
                    model.Security.EnableVTPM = EnableVTPM;
                    model.Security.IntegrityMonitoring = IntegrityMonitoring;
                }
                else
                {
                    model.Security.EnableSecureBoot = false;
                    model.Security.EnableVTPM = false;
                    model.Security.IntegrityMonitoring = false;
                }
            }

            if (model.Preparation != null)
            {
                model.Preparation.ImagePrepTool = ImagePrepTool;
                model.Preparation.ComputerName = ComputerName;
                model.Preparation.OwnerName = OwnerName;
                model.Preparation.Organization = Organization;
                model.Preparation.Domain = Domain;
                // Each preparation password is encrypted through Preparation.GetEncPassword with
                // the session. An empty or null password keeps the existing value.
                if (DomainPassword != null && DomainPassword.Length > 0)
                    model.Preparation.DomainPassword = model.Preparation.GetEncPassword(this.ParentProcess.GetSession(), DomainPassword);
                model.Preparation.Administrator = Administrator;
                if (AdminPassword != null && AdminPassword.Length > 0)
                    model.Preparation.AdminPassword = model.Preparation.GetEncPassword(this.ParentProcess.GetSession(), AdminPassword);
                if (!string.IsNullOrEmpty(DomainOrgUnit))
                {
                    string organizationUnit;
                    // On rejection, the organizationUnit returned by SetDomainOU becomes the
                    // parameter of the error message.
                    if (!TemplatePreparation.SetDomainOU(ParentProcess.GetSession(), DomainOrgUnit, out organizationUnit))
                        throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_ERROR_SETTING_DOMAINORGUNIT, new object[] { organizationUnit });                    
                }
                // The raw input is stored, not the organizationUnit out value. This assignment
                // also runs when DomainOrgUnit is null or empty.
                model.Preparation.DomainOrgUnit = DomainOrgUnit;
            }

            return true;
        }

        /// <summary>
        /// Adds no checks of its own; all validation comes from the base class and the parameter
        /// attributes.
        /// </summary>
        public override bool ValidateInputModel()
        {
            return base.ValidateInputModel();
        }
    }

    /// <summary>
    /// Same input model, reporting "AVDCustom" as its default parameter set.
    /// </summary>
    public class NewAVDTemplateCustomHostProcModel : NewTemplateProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "AVDCustom";
        }
    }

    /// <summary>
    /// Same input model, reporting "AVDGallery" as its default parameter set.
    /// </summary>
    public class NewAVDTemplateGalleryProcModel : NewTemplateProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "AVDGallery";
        }

    }
}

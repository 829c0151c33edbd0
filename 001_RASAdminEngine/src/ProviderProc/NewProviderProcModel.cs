/*
 * Collects the parameters for creating one provider and copies them onto a provider model of type
 * T. Each parameter set stands for one provider kind, and the one switch that is mandatory in that
 * set marks which kind was chosen. The per-kind version properties all read and write the shared
 * m_Version value. ValidateInputModel checks that Username and Password come as a pair and
 * re-validates a bound Server. UpdateObject then derives the provider type from the switches,
 * copies the common fields, and hands kind-specific work to the private Set helpers, several of
 * which need ParentProcess's session for password storage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;

using Newtonsoft.Json;

using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.CodeEmission;

using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Input model for creating a provider of type T. Its parameter sets decide which properties
    /// are mandatory, optional or not accepted for each provider kind, and UpdateObject writes the
    /// bound values into an existing T instance.
    /// </summary>
    public class NewProviderProcModel<T> : ListObjInputModel<T> where T : RASAdminEngine.Core.OutputModels.Provider.Provider
    {
        /// <summary>
        /// Names the parameter set selected by the Dummy switch. In that set Name, Server,
        /// ProviderUsername and ProviderPassword are mandatory and Port is optional.
        /// </summary>
        protected const string DummyParameterSetName = "Dummy-Legacy";

        /// <summary>
        /// Mandatory only in the AVD, Azure, AWSEC2, CustomProvider and dummy sets, and not
        /// accepted in the others. When it is empty, UpdateObject uses Server as the model name
        /// instead.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        [Parameter(Mandatory = true, ParameterSetName = "AWSEC2")]
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [Parameter(Mandatory = true, ParameterSetName = DummyParameterSetName)]
        [ValidateNotNullOrEmpty]
        public String Name
        {
            set { m_Name = value; }
            get { return (m_Name); }
        }

        /// <summary>
        /// Mandatory in the host-based sets and the dummy set. ValidateInputModel runs
        /// ValidateServer on it again when it was bound, unless the chosen kind is SCALE.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "HyperV")]
        [Parameter(Mandatory = true, ParameterSetName = "HyperVFailover")]
        [Parameter(Mandatory = true, ParameterSetName = "Nutanix")]
        [Parameter(Mandatory = true, ParameterSetName = "NutanixPC")]
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCDynamic")]
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCStatic")]
        [Parameter(Mandatory = true, ParameterSetName = "Scale")]
        [Parameter(Mandatory = true, ParameterSetName = "VCenter")]
        [Parameter(Mandatory = true, ParameterSetName = "VMwareESXi")]
        [Parameter(Mandatory = true, ParameterSetName = DummyParameterSetName)]
        [ValidateServerList]
        public String Server
        {
            get; set;
        }

        /// <summary>
        /// Carries no ParameterSetName, so it is accepted in every parameter set.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        public UInt32 SiteId
        {
            set { m_SiteId = value; }
            get { return (m_SiteId); }
        }

        /// <summary>
        /// Stored inverted: a present switch sets m_Install to false, and the getter builds a
        /// switch that is present exactly when m_Install is false. It is not offered in the AWSEC2
        /// or dummy sets.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "AVD")]
        [Parameter(Mandatory = false, ParameterSetName = "Azure")]
        [Parameter(Mandatory = false, ParameterSetName = "HyperV")]
        [Parameter(Mandatory = false, ParameterSetName = "HyperVFailover")]
        [Parameter(Mandatory = false, ParameterSetName = "Nutanix")]
        [Parameter(Mandatory = false, ParameterSetName = "NutanixPC")]
        [Parameter(Mandatory = false, ParameterSetName = "RemotePCDynamic")]
        [Parameter(Mandatory = false, ParameterSetName = "RemotePCStatic")]
        [Parameter(Mandatory = false, ParameterSetName = "Scale")]
        [Parameter(Mandatory = false, ParameterSetName = "VCenter")]
        [Parameter(Mandatory = false, ParameterSetName = "VMwareESXi")]
        [Parameter(Mandatory = false, ParameterSetName = "CustomProvider")]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoInstall
        {
            set { m_Install = (!value); }
            get { return (new SwitchParameter(!m_Install)); }
        }

        /// <summary>
        /// Same inversion as NoInstall, here over m_RestartIfNeeded; available in every set.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoRestart
        {
            set { m_RestartIfNeeded = (!value); }
            get { return (new SwitchParameter(!m_RestartIfNeeded)); }
        }

        /// <summary>
        /// Same inversion over m_AddFireWallRules; setting the switch turns adding firewall rules
        /// off.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoFireWallRules
        {
            set { m_AddFireWallRules = (!value); }
            get { return (new SwitchParameter(!m_AddFireWallRules)); }
        }

        /// <summary>
        /// Optional, but ValidateInputModel requires it together with Password. When non-empty, it
        /// becomes a new priority-0 admin credential in SetVDIPushCredentials or SetVDIAzureInfo.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public String Username
        {
            set { m_Username = value; }
            get { return (m_Username); }
        }

        /// <summary>
        /// Must be supplied together with Username. It is encrypted through
        /// GetEncryptedBase64Password before it is stored on a credential.
        /// </summary>
        [Parameter(Mandatory = false)]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidatePassword]
        [RASOptions(HiddenInREST = true)]
        public SecureString Password
        {
            set { m_Password = value; }
            get { return (m_Password); }
        }

        /// <summary>
        /// Not accepted in the AVD, AWSEC2 or dummy sets. In SetBaseVDIProvider any non-null value
        /// is copied, but the dedicated-agent flag is set only for non-whitespace text. For
        /// example, a single space is stored with UseDedicatedVDIAgent false.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "Azure")]
        [Parameter(Mandatory = false, ParameterSetName = "HyperV")]
        [Parameter(Mandatory = false, ParameterSetName = "HyperVFailover")]
        [Parameter(Mandatory = false, ParameterSetName = "Nutanix")]
        [Parameter(Mandatory = false, ParameterSetName = "NutanixPC")]
        [Parameter(Mandatory = false, ParameterSetName = "RemotePCDynamic")]
        [Parameter(Mandatory = false, ParameterSetName = "RemotePCStatic")]
        [Parameter(Mandatory = false, ParameterSetName = "Scale")]
        [Parameter(Mandatory = false, ParameterSetName = "VCenter")]
        [Parameter(Mandatory = false, ParameterSetName = "VMwareESXi")]
        [Parameter(Mandatory = false, ParameterSetName = "CustomProvider")]
        [ValidateNotNullOrEmpty]
        public String VDIAgent
        {
            get; set;
        }

        /// <summary>
        /// Mandatory in every set except AWSEC2. That set fills the same value through AccessKeyID
        /// instead.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        [Parameter(Mandatory = true, ParameterSetName = "HyperV")]
        [Parameter(Mandatory = true, ParameterSetName = "HyperVFailover")]
        [Parameter(Mandatory = true, ParameterSetName = "Nutanix")]
        [Parameter(Mandatory = true, ParameterSetName = "NutanixPC")]
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCDynamic")]
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCStatic")]
        [Parameter(Mandatory = true, ParameterSetName = "Scale")]
        [Parameter(Mandatory = true, ParameterSetName = "VCenter")]
        [Parameter(Mandatory = true, ParameterSetName = "VMwareESXi")]
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [Parameter(Mandatory = true, ParameterSetName = DummyParameterSetName)]
        [ValidateNotNullOrEmpty]
        public String ProviderUsername
        {
            get; set;
        }

        /// <summary>
        /// Mandatory in every set except AWSEC2, where SecretAccessKey writes this same property.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        [Parameter(Mandatory = true, ParameterSetName = "HyperV")]
        [Parameter(Mandatory = true, ParameterSetName = "HyperVFailover")]
        [Parameter(Mandatory = true, ParameterSetName = "Nutanix")]
        [Parameter(Mandatory = true, ParameterSetName = "NutanixPC")]
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCDynamic")]
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCStatic")]
        [Parameter(Mandatory = true, ParameterSetName = "Scale")]
        [Parameter(Mandatory = true, ParameterSetName = "VCenter")]
        [Parameter(Mandatory = true, ParameterSetName = "VMwareESXi")]
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [Parameter(Mandatory = true, ParameterSetName = DummyParameterSetName)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString ProviderPassword
        {
            get; set;
        }

        /// <summary>
        /// Nullable so that leaving it out keeps the model's existing VDIPort. The range 0 to
        /// 0xffff (65535) covers a 16-bit port number.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "AVD")]
        [Parameter(Mandatory = false, ParameterSetName = "HyperV")]
        [Parameter(Mandatory = false, ParameterSetName = "HyperVFailover")]
        [Parameter(Mandatory = false, ParameterSetName = "Nutanix")]
        [Parameter(Mandatory = false, ParameterSetName = "NutanixPC")]
        [Parameter(Mandatory = false, ParameterSetName = "RemotePCDynamic")]
        [Parameter(Mandatory = false, ParameterSetName = "RemotePCStatic")]
        [Parameter(Mandatory = false, ParameterSetName = "Scale")]
        [Parameter(Mandatory = false, ParameterSetName = "VCenter")]
        [Parameter(Mandatory = false, ParameterSetName = "VMwareESXi")]
        [Parameter(Mandatory = false, ParameterSetName = DummyParameterSetName)]
        [ValidateRange(0, 0xffff)]
        public UInt32 ?Port
        {
            get; set;
        }

        /// <summary>
        /// When given, it wins over PreferredConnectionBrokerId because SetBaseVDIProvider applies
        /// it afterwards. It can also supply VDIAgent through the broker's object name.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        [ParamAlias("PreferredBrokerObj", APIVersion.v4)]
        public ConnectionBroker PreferredConnectionBrokerObj
        {
            get; set;
        }

        /// <summary>
        /// Nullable. When absent, SetBaseVDIProvider keeps the model's current broker id through
        /// GetValueOrDefault.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ParamAlias("PreferredBrokerId", APIVersion.v4)]
        public UInt32 ?PreferredConnectionBrokerId
        {
            get; set;
        }

        /// <summary>
        /// Nullable so that an unbound value leaves model.UseAllGuests unchanged.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Boolean ?UseAllGuests
        {
            get; set;
        }


        /// <summary>
        /// Mandatory for AVD and Azure, and copied into the cloud info unconditionally by
        /// SetVDIAzureInfo.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        [ValidateNotNullOrEmpty]
        public String SubscriptionID
        {
            get; set;
        }

        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        [ValidateNotNullOrEmpty]
        public String TenantID
        {
            get; set;
        }

        /// <summary>
        /// Optional in the AVD and Azure sets. This URL and the two below overwrite the cloud info
        /// only when non-empty, so the model's existing values survive otherwise.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "AVD")]
        [Parameter(Mandatory = false, ParameterSetName = "Azure")]
        [ValidateNotNullOrEmpty]
        [ValidateURL]
        public String AuthenticationURL
        {
            get;
            set;
        }

        [Parameter(Mandatory = false, ParameterSetName = "AVD")]
        [Parameter(Mandatory = false, ParameterSetName = "Azure")]
        [ValidateNotNullOrEmpty]
        [ValidateURL]
        public String ManagementURL
        {
            get;
            set;
        }

        [Parameter(Mandatory = false, ParameterSetName = "AVD")]
        [Parameter(Mandatory = false, ParameterSetName = "Azure")]
        [ValidateNotNullOrEmpty]
        [ValidateURL]
        public String ResourceURI
        {
            get;
            set;
        }

        /// <summary>
        /// Selects the Azure set. GetMajorTypeFromSwitchParameters checks it first, and
        /// UpdateObject routes credentials to SetAzure when it is present.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Azure
        {
            get; set;
        }
        /// <summary>
        /// Each version property is a typed view over the single m_Version value. For example,
        /// setting AzureVersion stores its numeric value, and UpdateObject copies that number to
        /// model.m_Version unchanged. Since each version property belongs to one set, only one is
        /// bound per call.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Azure")]
        public AzureVersion AzureVersion
        {
            get { return ((AzureVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        /// <summary>
        /// Selects the AVD set; credentials and cloud settings then go through SetAVD.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter AVD
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "AVD")]
        public AVDVersion AVDVersion
        {
            get { return ((AVDVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        /// <summary>
        /// Selects the AWSEC2 set. UpdateObject then takes credentials from SetAWS instead of
        /// ProviderUsername and ProviderPassword directly.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AWSEC2")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter AWSEC2
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "AWSEC2")]
        public AWSEC2Version AWSEC2Version
        {
            get { return ((AWSEC2Version)m_Version); }
            set { m_Version = (uint)value; }
        }

        /// <summary>
        /// Alias for ProviderUsername, so the mandatory check for the AWSEC2 set is met through
        /// this name.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AWSEC2")]
        [ValidateNotNullOrEmpty]
        public String AccessKeyID
        {
            get { return (this.ProviderUsername); }
            set { this.ProviderUsername = value; }
        }

        /// <summary>
        /// Alias for ProviderPassword. SetAWS reads it back and stores it with SetPassword.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AWSEC2")]
        [JsonConverter(typeof(SecureStringConverter))]
        [ValidateNotNullOrEmpty]
        public SecureString SecretAccessKey
        {
            get { return (this.ProviderPassword); }
            set { this.ProviderPassword = value; }
        }

        /// <summary>
        /// Selects the CustomProvider set. Arguments, Command and Workdir are mandatory with it and
        /// are copied in SetCustomProvider.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter CustomProvider
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        public CustomProviderVersion CustomProviderVersion
        {
            get { return ((CustomProviderVersion)m_Version); }
            set { m_Version = (uint)value; }
        }
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [ValidateNotNullOrEmpty]
        public String Arguments
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [ValidateNotNullOrEmpty]
        public String Command
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "CustomProvider")]
        [ValidateNotNullOrEmpty]
        public String Workdir
        {
            get; set;
        }

        /// <summary>
        /// The remaining switches below follow the same pattern: each is mandatory only in its own
        /// set and has a version property over m_Version.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "HyperV")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter HyperV
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "HyperV")]
        public HyperVVersion HyperVVersion
        {
            get { return ((HyperVVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "HyperVFailover")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter HyperVFailover
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "HyperVFailover")]
        public HyperVFailoverClusterVersion HyperVFailoverVersion
        {
            get { return ((HyperVFailoverClusterVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName="Nutanix")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Nutanix
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "Nutanix")]
        public NutanixVersion NutanixVersion
        {
            get { return ((NutanixVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName="NutanixPC")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NutanixPC
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "NutanixPC")]
        public NutanixPCVersion NutanixPCVersion
        {
            get { return ((NutanixPCVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "RemotePCDynamic")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter RemotePCDynamic
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCDynamic")]
        public RemotePCDynamicVersion RemotePCDynamicVersion
        {
            get { return ((RemotePCDynamicVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "RemotePCStatic")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter RemotePCStatic
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "RemotePCStatic")]
        public RemotePCStaticVersion RemotePCStaticVersion
        {
            get { return ((RemotePCStaticVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "Scale")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Scale
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "Scale")]
        public ScaleVersion ScaleVersion
        {
            get { return ((ScaleVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "VCenter")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter VCenter
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "VCenter")]
        public VmwareVCenterVersion VCenterVersion
        {
            get { return ((VmwareVCenterVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "VMwareESXi")]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter VMwareESXi
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = "VMwareESXi")]
        public VmwareESXiVersion VmwareESXiVersion
        {
            get { return ((VmwareESXiVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        /// <summary>
        /// Selects the dummy set. GetMajorTypeFromSwitchParameters checks it last and maps it to
        /// DUMMY.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = DummyParameterSetName)]
        [RASOptions(ObjectSelector = true, HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Dummy
        {
            get; set;
        }
        [Parameter(Mandatory = true, ParameterSetName = DummyParameterSetName)]
        public DummyVersion DummyVersion
        {
            get { return ((DummyVersion)m_Version); }
            set { m_Version = (uint)value; }
        }

        /// <summary>
        /// Shared backing value for every version property, starting at 0 when no version is bound.
        /// </summary>
        internal uint m_Version { get; set; } = (0);
        /// <summary>
        /// Tests the switches in a fixed order and returns the kind for the first present one.
        /// Because each switch lives only in its own parameter set, normal binding leaves at most
        /// one present. With none present, the result is 0 cast to the enum. UpdateObject casts
        /// this value to ProviderMajorType, so the two enums need matching numbers.
        /// </summary>
        internal ProviderMajorTypeAll GetMajorTypeFromSwitchParameters()
        {
            if (this.Azure.IsPresent)
                return ProviderMajorTypeAll.AZURE;
            else if (this.AVD.IsPresent)
                return ProviderMajorTypeAll.AVD;
            else if (this.AWSEC2.IsPresent)
                return ProviderMajorTypeAll.AWSEC2;
            else if (this.CustomProvider.IsPresent)
                return ProviderMajorTypeAll.CUSTOMPROVIDER;
            else if (this.HyperV.IsPresent)
                return ProviderMajorTypeAll.HYPERV;
            else if (this.HyperVFailover.IsPresent)
                return ProviderMajorTypeAll.HYPERVFAILOVER;
            else if (this.Nutanix.IsPresent)
                return ProviderMajorTypeAll.NUTANIX;
            else if (this.NutanixPC.IsPresent)
                return ProviderMajorTypeAll.NUTANIXPC;
            else if (this.RemotePCDynamic.IsPresent)
                return ProviderMajorTypeAll.REMOTEPCDYNAMIC;
            else if (this.RemotePCStatic.IsPresent)
                return ProviderMajorTypeAll.REMOTEPCSTATIC;
            else if (this.Scale.IsPresent)
                return ProviderMajorTypeAll.SCALE;
            else if (this.VCenter.IsPresent)
                return ProviderMajorTypeAll.VCENTER;
            else if (this.VMwareESXi.IsPresent)
                return ProviderMajorTypeAll.VMWAREESXI;
            else if (this.Dummy.IsPresent)
                return ProviderMajorTypeAll.DUMMY;
            else
                return (ProviderMajorTypeAll)0;
        }

        /// <summary>
        /// Reports VCenter as the default parameter set name.
        /// </summary>
        public override String DefaultParameterSetName()
        {
            return ("VCenter");
        }

        /// <summary>
        /// Returns false only for a null model; otherwise it fills the model in a fixed order and
        /// returns true. Common fields come first, then credentials, base VDI settings, the cloud
        /// or push credentials, and custom provider fields last. Enabled is always forced to true
        /// here.
        /// </summary>
        public override Boolean UpdateObject(T model)
        {
            if (model == null)
                return false;

            model.Enabled = true;
            model.Type = (ProviderMajorType)GetMajorTypeFromSwitchParameters();
            model.m_Version = this.m_Version;

            if (Port.HasValue)
                model.VDIPort = Port.Value;

            model.Server = Server;
            model.Name = Name;

            // Name fallback. For example, with Name empty and Server set to "host1", the model is
            // named "host1".
            if (String.IsNullOrEmpty(model.Name))
                model.Name = Server;

            // AWSEC2 credentials take a separate path. In the other kinds, ProviderUsername
            // overwrites only when non-null, and the password is stored through the session only
            // when it has characters.
            if (AWSEC2.IsPresent)
            {
                SetAWS(model as AWSEC2Provider);
            }
            else
            {
                if (ProviderUsername != null)
                    model.ProviderUsername = ProviderUsername;

                if (ProviderPassword.Length > 0)
                    model.ProviderPassword.SetPassword(ParentProcess.GetSession(), ProviderPassword);
            }

            // IsAssignableFrom matches BaseVDIProvider and any subclass of it, so all VDI-capable
            // models get the agent and broker settings.
            if (typeof(BaseVDIProvider).IsAssignableFrom(model.GetType()))
                SetBaseVDIProvider(model as BaseVDIProvider);

            // Azure and AVD keep their admin credentials inside the cloud info. Every other kind
            // receives them through the ProviderVDIPushCredentials cast.
            if (Azure.IsPresent)
                SetAzure(model as AzureProvider);
            else if (AVD.IsPresent)
                SetAVD(model as AVDProvider);
            else
                SetVDIPushCredentials(model as ProviderVDIPushCredentials);
     
            if (CustomProvider.IsPresent)
            {
                SetCustomProvider(model as CustomProvider);
            }

            return (true);
        }

        /// <summary>
        /// Turns the SecureString into plain text and passes it with its length to the session's
        /// IStringCODEC.EncryptString. It returns whatever text that call wrote into
        /// base64Password, which starts out empty.
        /// </summary>
        private String GetEncryptedBase64Password(SecureString NewPassword)
        {
            String clearTextPassword = ProcessHelpers.SecureStringToString(NewPassword);
            String base64Password = "";
            UInt32 clearTextPasswordLen = (UInt32)clearTextPassword.Length;

            bool retVal = ((IStringCODEC)(ParentProcess.GetSession())).EncryptString(clearTextPassword, ref base64Password, ref clearTextPasswordLen, true, false);

            return (base64Password);
        }

        /// <summary>
        /// Username and Password must be given together or not at all. For example, Username
        /// "admin" without a Password throws with "Password" as the missing parameter. Server is
        /// validated only when the caller bound it and the kind is not SCALE. Base validation runs
        /// last.
        /// </summary>
        public override Boolean ValidateInputModel()
        {
            if (!String.IsNullOrEmpty(Username) || Password != null)
            { 
                if (String.IsNullOrEmpty(Username))
                    throw (new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_REQUIRED_PARAMETER, "Username"));
                else if (Password == null)
                    throw (new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_REQUIRED_PARAMETER, "Password"));
            }

            if (GetMajorTypeFromSwitchParameters() != ProviderMajorTypeAll.SCALE && BoundParameters.Contains("Server"))
            {
                ValidateServer validateServer = new ValidateServer();
                validateServer.Validate(Server);
            }

            return base.ValidateInputModel();
        }

        /// <summary>
        /// Runs only when Username is non-empty. The current first credential is demoted to
        /// priority 1, the new credential is added at priority 0, and the list is sorted ascending.
        /// For example, [A(0)] becomes [B(0), A(1)]. List.Sort is not stable, so entries left with
        /// equal priority may change their relative order.
        /// </summary>
        private void SetVDIPushCredentials(ProviderVDIPushCredentials model)
        {
            if (!String.IsNullOrEmpty(Username))
            {
                AdminCredential primaryCred = new AdminCredential()
                {
                    Enabled = true,
                    Priority = 0,
                    Username = Username,
                    Password = GetEncryptedBase64Password(Password)
                };

                // Only index 0 is demoted, so the list must already hold at least one credential
                // at this point.
                model.AdminCredentials[0].Priority = 1;

                model.AdminCredentials.Add(primaryCred);
                model.AdminCredentials.Sort((x, y) => x.Priority.CompareTo(y.Priority));
            }
        }

        /// <summary>
        /// Assigns back the instance SetVDIAzureInfo returns, which is the same object it was
        /// given.
        /// </summary>
        private void SetAzure(AzureProvider model)
        {
            model.VDIAzureCloudInfo = SetVDIAzureInfo(model.VDIAzureCloudInfo);
        }

        /// <summary>
        /// Shared by SetAzure and SetAVD. It edits the given cloud info in place and returns it.
        /// Its credential handling matches SetVDIPushCredentials.
        /// </summary>
        private VDIAzureInfo SetVDIAzureInfo(VDIAzureInfo model)
        {
            model.SubscriptionID = SubscriptionID;
            model.TenantID = TenantID;

            if (!String.IsNullOrEmpty(AuthenticationURL)) 
                model.AuthenticationURL = AuthenticationURL;

            if (!String.IsNullOrEmpty(ManagementURL)) 
                model.ManagementURL = ManagementURL;

            if (!String.IsNullOrEmpty(ResourceURI)) 
                model.ResourceURI = ResourceURI;

            // Same promotion as in SetVDIPushCredentials: the new credential takes priority 0 and
            // moves to the front after sorting.
            if (!String.IsNullOrEmpty(Username))
            {
                AdminCredential primaryCred = new AdminCredential()
                {
                    Enabled = true,
                    Priority = 0,
                    Username = Username,
                    Password = GetEncryptedBase64Password(Password)
                };

                model.AdminCredentials[0].Priority = 1;

                model.AdminCredentials.Add(primaryCred);
                model.AdminCredentials.Sort((x, y) => x.Priority.CompareTo(y.Priority));
            }

            return model;
        }

        /// <summary>
        /// The order of steps matters. VDIAgent is set first, then DirectAddress may copy it, and
        /// only afterwards can the broker object replace VDIAgent. For example, with no VDIAgent
        /// given and an empty DirectAddress, DirectAddress gets the model's earlier agent value
        /// rather than the broker's name.
        /// </summary>
        private void SetBaseVDIProvider(BaseVDIProvider model)
        {
            if (VDIAgent != null)
            {
                model.VDIAgent = VDIAgent;
                model.UseDedicatedVDIAgent = !(String.IsNullOrWhiteSpace(VDIAgent));
            }

            if (UseAllGuests.HasValue)
                model.UseAllGuests = UseAllGuests.Value;

            // Skipped for the AZURE kind, which keeps an empty DirectAddress.
            if (String.IsNullOrEmpty(model.DirectAddress) && GetMajorTypeFromSwitchParameters() != ProviderMajorTypeAll.AZURE)
            {
                model.DirectAddress = model.VDIAgent; // If no direct address was specified, then set it to the VDIAgent address.
            }
            // Keeps the model's current id when PreferredConnectionBrokerId was not bound.
            model.PreferredConnectionBrokerId = PreferredConnectionBrokerId.GetValueOrDefault(model.PreferredConnectionBrokerId);
            if (PreferredConnectionBrokerObj != null)
            {
                model.PreferredConnectionBrokerId = PreferredConnectionBrokerObj.Id;
                // UseDedicatedVDIAgent may come from the model itself when VDIAgent was not bound.
                // Only when it is false is the agent taken from the broker's object name.
                if (!model.UseDedicatedVDIAgent)
                {
                    model.VDIAgent = PreferredConnectionBrokerObj.GetObjectName();
                }
            }
        }

        private void SetAVD(AVDProvider model)
        {
            model.VDIAzureCloudInfo = SetVDIAzureInfo(model.VDIAzureCloudInfo);
        }

        /// <summary>
        /// AccessKeyID reads ProviderUsername, so the mandatory AWSEC2 key ends up in AccessKeyId.
        /// The secret is stored through SetPassword with the parent process's session.
        /// </summary>
        private void SetAWS(AWSEC2Provider model)
        {
            model.AccessKeyId = AccessKeyID;
            model.ProviderPassword.SetPassword(ParentProcess.GetSession(), SecretAccessKey);
        }

        /// <summary>
        /// Copies the three mandatory CustomProvider strings as bound, with no further checks.
        /// </summary>
        private void SetCustomProvider(CustomProvider model)
        {
            model.Arguments = Arguments;
            model.Command = Command;
            model.Workdir = Workdir;
        }
    }
}

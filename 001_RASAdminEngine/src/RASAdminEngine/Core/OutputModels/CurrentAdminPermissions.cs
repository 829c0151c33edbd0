/*
 * Maps the current administrator's permissions, plus custom routes and devices, to and from XML
 * through RASSerialize: when bLoad is true, stored values are copied into properties, and when it
 * is false, the properties are written out. CurrentAdminPermissions.Serialize is the entry point.
 * It first reads the account fields. It then looks under the document's permissions element for
 * the farm mode, five UI flags, per-site SectionPermissions, runtime site ids and the permission
 * kind. That kind decides whether a RASPowerPermission is built, or a CustomPermission via the
 * flat link lists of CustomPermissions and PermProcessHelper.ParseObj. CustomPermission,
 * SitePermission and SiteTypePermission hold a per-site grouping built with GetSite and
 * AddCustomPermission; their Serialize throws, so they live only in memory. CustomRoute and
 * DevicesInfo are separate records, and DevicesInfo carries its two timestamps as Unix-time
 * strings.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASSerializeLib;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Newtonsoft.Json;
using System.Xml;
using static RASAdminEngine.Core.OutputModels.RASPowerPermission;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Represents the permissions information of the CURRENT session. <br/>
    /// The current session is established in the module environment - see <seealso cref="NativeMethods.GetRASDatabaseInfo(string, string, string, string)"/>. <br/>
    /// Command: <see cref="Commands.Enum.GetCurrentAdminPermissions"/> <br/>
    /// XML Root: No root
    /// </summary>
    public class CurrentAdminPermissions : RASBaseGenericObj    
    {
        #region Private members
        /// <summary>
        /// Starts null and is never assigned in this class, yet the CustomAdmin branch of Serialize
        /// calls ParseObj on it. The owner must therefore set it before loading a payload whose
        /// permission kind is CustomAdmin.
        /// </summary>
        internal PermProcessHelper PermProcessHelper = null;
        #endregion

        #region Public members
        /// <summary>
        /// Admin Account
        /// </summary>
        [FormatTableView(1, 18)]
        public string AdminName { get; internal set; }
        
        /// <summary>
        /// Admin Account Type
        /// </summary>
        [FormatTableView(2, 18)]
        public AdminType AdminType { get; internal set; }

        /// <summary>
        /// Admin Account Email
        /// </summary>
        [FormatTableView(3, 18)]
        public string Email { get; internal set; }

        /// <summary>
        /// gpadmine, gpadmind, gpreporting, gplicensing, gpasdmein, gppromotion (FutureUseData)
        /// </summary>
        public string GroupName { get; internal set; }

        /// <summary>
        /// Mobile (FutureUseData)
        /// </summary>
        public string Mobile { get; internal set; }

        /// <summary>
        /// SID for domain accounts, Guid for local accounts (FutureUseData)
        /// </summary>
        public string SID { get; internal set; }

        /// <summary>
        /// Permissions Type
        /// </summary>
        public PermissionType Permissions { get; internal set; }

        /// <summary>
        /// List of site ids.
        /// Used at the moment just by HALB for runtime site listening configuration.
        /// </summary>
        public List<uint> RuntimeSitesList { get; internal set; }

        /// <summary>
        /// Used by RDSH servers
        /// </summary>
        public FarmMode FarmMode { get; internal set; }

        /// <summary>
        /// Monitoring permissions
        /// </summary>
        public bool Monitoring { get; internal set; }

        /// <summary>
        /// Reporting permissions
        /// </summary>
        public bool Reporting { get; internal set; }

        /// <summary>
        /// Licensing permissions
        /// </summary>
        public bool Licensing { get; internal set; }

        /// <summary>
        /// Quick keypad usage permissions
        /// </summary>
        public bool QuickKeypad { get; internal set; }

        /// <summary>
        /// Manage Security Policies permissions
        /// </summary>
        public bool Policies { get; internal set; }

        /// <summary>
        /// UI elements permissions
        /// </summary>
        [FormatTableView(uint.MaxValue, 0)]
        public SectionPermissions SectionPermissions { get; internal set; }

        /// <summary>
        /// Represents the permissions information of the current session in case that the logged Admin is a PowerAdministrator
        /// </summary>
        public RASPowerPermission PowerPermission { get; internal set; }

        /// <summary>
        /// Represents the permissions information of the current session in case that the logged Admin is a Custom Administrator
        /// </summary>
        public CustomPermission CustomPermission { get; internal set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The defaults here are what callers see when Serialize finds no permissions element.
        /// Permissions stays RootAdmin, so neither PowerPermission nor CustomPermission is built,
        /// and the runtime site list and section permissions stay empty.
        /// </summary>
        public CurrentAdminPermissions()
        {
            // RootAdmin is also the switch case that builds nothing, so a missing or skipped
            // "full" value still leaves a consistent object with both PowerPermission and
            // CustomPermission null.
            Permissions = PermissionType.RootAdmin;
            // Created up front because RASSerialize.List is handed this instance and its result is
            // not assigned back, so a null list here would have nothing to fill or write.
            RuntimeSitesList = new List<uint>();
            // Serialize calls SectionPermissions.Serialize directly with no null check, so this
            // object must exist before the first load.
            SectionPermissions = new SectionPermissions();
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// The account fields are read relative to parentNode. The permissions block is located
        /// with an absolute "//permissions" XPath, which searches the whole owning document rather
        /// than only parentNode's subtree. If the document holds several permissions elements, the
        /// first in document order is used.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Each identity value passes through RASSerialize.Property and the returned value is
            // assigned back. On load the property takes the stored value; on save the current
            // value is written under the given element name.
            AdminName = RASSerialize.Property<string>(AdminName, bLoad, ref parentNode, "AdminName");
            AdminType = RASSerialize.Property<AdminType>(AdminType, bLoad, ref parentNode, "AdminType");
            Email = RASSerialize.Property<string>(Email, bLoad, ref parentNode, "Email");
            GroupName = RASSerialize.Property<string>(GroupName, bLoad, ref parentNode, "GroupName");
            Mobile = RASSerialize.Property<string>(Mobile, bLoad, ref parentNode, "Mobile");
            // SID, Mobile and GroupName are exchanged like the other account fields even though
            // the model only carries them along; keep the element names as they are when renaming
            // the properties.
            SID = RASSerialize.Property<string>(SID, bLoad, ref parentNode, "SID");
            
            // Find node "//permissions"
            XmlNode permissionsNode = parentNode.SelectSingleNode("//permissions");

            // Without a permissions element, nothing below runs. FarmMode and the five UI flags
            // keep their current values, the lists stay as they were, and Permissions keeps its
            // earlier value, RootAdmin on a fresh instance.
            if (permissionsNode != null)
            {
                // FarmMode and every later value in this block are read against permissionsNode,
                // not parentNode, so their element names are resolved inside the permissions
                // element.
                FarmMode = RASSerialize.Property<FarmMode>(FarmMode, bLoad, ref permissionsNode, "FarmMode", true);

                // A relative XPath with no leading slash, so only a ManageFarmUIPerms element that
                // is a direct child of the permissions element matches.
                XmlNode uiPermsNode = permissionsNode.SelectSingleNode("ManageFarmUIPerms");

                // When ManageFarmUIPerms is absent, Monitoring, Reporting, Licensing, QuickKeypad
                // and Policies are left untouched, false on a fresh instance. The rest of the
                // permissions block is still processed.
                if (uiPermsNode != null)
                {
                    // These five flags share the ManageFarmUIPerms node, unlike the per-site flags
                    // held in SectionPermission, which come from one entry per site.
                    Monitoring = RASSerialize.Property<bool>(Monitoring, bLoad, ref uiPermsNode, "Monitoring", true);
                    Reporting = RASSerialize.Property<bool>(Reporting, bLoad, ref uiPermsNode, "Reporting", true);
                    Licensing = RASSerialize.Property<bool>(Licensing, bLoad, ref uiPermsNode, "Licensing", true);
                    QuickKeypad = RASSerialize.Property<bool>(QuickKeypad, bLoad, ref uiPermsNode, "QuickKeypad", true);
                    Policies = RASSerialize.Property<bool>(Policies, bLoad, ref uiPermsNode, "Policies", true);
                }

                // Hands the same permissions element to SectionPermissions, which reads its list
                // of per-site entries from the ManageUISectsPerms path beneath it.
                SectionPermissions.Serialize(bLoad, ref permissionsNode);

                // Site ids sit three levels deep under the permissions element; the list object is
                // filled or written in place, since nothing is assigned from the call.
                RASSerialize.List(RuntimeSitesList, bLoad, ref permissionsNode, "runtimesites/runtimesites0000/runtimesites", 1);

                // The permission kind is read last because the switch below depends on it. Moving
                // this line after the switch would make the branch act on the constructor default
                // or the previous value.
                Permissions = RASSerialize.Property<PermissionType>(Permissions, bLoad, ref permissionsNode, "full", true);

                // Example: if "full" holds PowerAdmin, a new RASPowerPermission reads its own data
                // from the same permissions element. RootAdmin builds nothing extra. CustomAdmin
                // parses the raw lists and converts them. Any other value falls to default and
                // leaves both PowerPermission and CustomPermission as they were.
                switch (Permissions)
                {
                    case PermissionType.PowerAdmin:
                        {
                            // A fresh RASPowerPermission is created on every pass through this
                            // branch, replacing any earlier instance held by the property.
                            PowerPermission = new RASPowerPermission();
                            PowerPermission.Serialize(bLoad, ref permissionsNode);
                            break;
                        }
                    case PermissionType.RootAdmin:
                        {
                            break;
                        }
                    case PermissionType.CustomAdmin:
                        {
                            // The flat CustomPermissions lists are only an intermediate form read
                            // from the permissions element; this local instance is discarded once
                            // converted.
                            var cp = new CustomPermissions();
                            cp.Serialize(bLoad, ref permissionsNode);

                            CustomPermission = new CustomPermission();
                            // The CustomPermission that callers see is whatever ParseObj returns
                            // for the parsed lists. This is the point where PermProcessHelper must
                            // already be set.
                            CustomPermission = PermProcessHelper.ParseObj(cp);
                            break;
                        }
                    default: break;
                }
            }
        }

        /// <summary>
        /// Returns a fixed caption for this type; it does not depend on any loaded value.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "RAS Current Administrator permissions";
        }
        #endregion
    }
    /// <summary>
    /// Represents the permissions information for a single UI. <br/>
    /// Command: <see cref="Commands.Enum.GetCurrentAdminPermissions"/> <br/>
    /// XML Root: No root
    /// </summary>
    public class SectionPermission : RASBaseGenericObj
    {
        /// <summary>
        /// Used to link the values from other permissions view.
        /// </summary>
        [FormatTableView(0, 6)]
        public uint SiteId { get; internal set; }
        /// <summary>
        /// Tenants permissions
        /// </summary>
        public bool Tenants { get; internal set; }
        /// <summary>
        /// RDSH Servers permissions
        /// </summary>
        public bool RDPServers { get; internal set; }
        /// <summary>
        /// RDSH Groups permissions
        /// </summary>
        public bool RDPGroups { get; internal set; }
        /// <summary>
        /// RDSH Scheduler permissions
        /// </summary>
        public bool RDPScheduler { get; internal set; }
        /// <summary>
        /// RDSH Session management permissions
        /// </summary>
        public bool RDPSessionMgmnt { get; internal set; }
        /// <summary>
        /// Providers permissions
        /// </summary>
        public bool Providers { get; internal set; }
        /// <summary>
        /// VDI pools permissions
        /// </summary>
        public bool VDIHostPools { get; internal set; }
        /// <summary>
        /// VDI templates permissions
        /// </summary>
        public bool VDITemplates { get; internal set; }
        /// <summary>
        /// VDI desktops permissions
        /// </summary>
        public bool VDIHosts { get; internal set; }
        /// <summary>
        /// VDI session management permissions
        /// </summary>
        public bool VDISessionMgmnt { get; internal set; }
        /// <summary>
        /// Gateways permissions
        /// </summary>
        public bool Gateways { get; internal set; }
        /// <summary>
        /// Tunneling policies permissions
        /// </summary>
        [LegacyName("TunnellingPolicies", APIVersion.v4)]
        public bool TunnelingPolicies { get; internal set; }
        /// <summary>
        /// PC manager permissions
        /// </summary>
        public bool PCs { get; internal set; }
        /// <summary>
        /// Broker permissions
        /// </summary>
        public bool Brokers { get; internal set; }
        /// <summary>
        /// Promotion Agent permission
        /// </summary>
        public bool AutoPromote { get; internal set; }
        /// <summary>
        /// HALB permissions
        /// </summary>
        public bool HALB { get; internal set; }
        /// <summary>
        /// Local Logs permissions
        /// </summary>
        public bool Auditing { get; internal set; }
        /// <summary>
        /// Global Logs permissions
        /// </summary>
        public bool GlobalLogging { get; internal set; }
        /// <summary>
        /// Redirect URL permissions
        /// </summary>
        public bool RedirURL { get; internal set; }
        /// <summary>
        /// Notifications permissions
        /// </summary>
        public bool Notifications { get; internal set; }
        /// <summary>
        /// Global(farm level) client settings permissions
        /// </summary>
        public bool GlobalClientSetts { get; internal set; }
        /// <summary>
        /// Global(farm level) features permissions
        /// </summary>
        public bool SiteFeatures { get; internal set; }
        /// <summary>
        /// Themes permissions
        /// </summary>
        public bool Themes { get; internal set; }
        /// <summary>
        /// Certifications permissions
        /// </summary>
        public bool Certificates { get; internal set; }
        /// <summary>
        /// Enrollment servers permissions
        /// </summary>
        public bool EnrollmentServers { get; internal set; }
        /// <summary>
        /// Active directory integration permissions
        /// </summary>
        public bool ADIntegration { get; internal set; }
        /// <summary>
        /// Load balancer permissions
        /// </summary>
        public bool LoadBalancer { get; internal set; }
        /// <summary>
        /// Publishing permissions
        /// </summary>
        public bool Publishing { get; internal set; }
        /// <summary>
        /// Universal printing permissions
        /// </summary>
        public bool UniversalPrinting { get; internal set; }
        /// <summary>
        /// Universal scanning permissions
        /// </summary>
        public bool UniversalScanning { get; internal set; }
        /// <summary>
        /// Connection permissions
        /// </summary>
        public bool Connection { get; internal set; }
        /// <summary>
        /// Connection authentication permissions
        /// </summary>
        public bool ConnAuthenticate { get; internal set; }
        /// <summary>
        /// Connection settings permissions
        /// </summary>
        public bool ConnSettings { get; internal set; }
        /// <summary>
        /// Multi Factor authentication permissions
        /// </summary>
        public bool ConnMFAuthenticate { get; internal set; }
        /// <summary>
        /// SAML permissions
        /// </summary>
        public bool SAML { get; internal set; }
        /// <summary>
        /// Connection allowed devices permissions
        /// </summary>
        public bool ConnAllowedDevices { get; internal set; }
        /// <summary>
        /// Device Manager UI permissions
        /// </summary>
        public bool DeviceManager { get; internal set; }
        /// <summary>
        /// Devices management permissions
        /// </summary>
        public bool Devices { get; internal set; }
        /// <summary>
        /// Windows device groups management permissions
        /// </summary>
        public bool WinDeviceGroups { get; internal set; }
        /// <summary>
        /// Devices settings permissions
        /// </summary>
        public bool DevicesOptions { get; internal set; }
        /// <summary>
        /// Devices schedule permissions
        /// </summary>
        public bool DevicesSchedule { get; internal set; }
        /// <summary>
        /// Administration permissions
        /// </summary>
        public bool Administration { get; internal set; }
        /// <summary>
        /// Farm features permissions
        /// </summary>
        public bool FarmFeatures { get; internal set; }

        #region Internal methods
        /// <summary>
        /// Fixed caption for a single per-site UI permission entry.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "RAS UI Section Permission";
        }

        /// <summary>
        /// Maps one per-site entry. Several XML names differ from the property names: SiteId is
        /// "SiteID", VDIHostPools is "VDIPools", VDIHosts is "VDIDesktops", Brokers is "PubAgents"
        /// and TunnelingPolicies is "TunnellingPolicies". A rename of a property must keep the XML
        /// string unchanged, or stored data stops matching.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // SiteId ties this entry to one site, so a list with entries for sites 1 and 2 gives
            // two independent sets of flags.
            SiteId = RASSerialize.Property<uint>(SiteId, bLoad, ref parentNode, "SiteID", true);
            Tenants = RASSerialize.Property<bool>(Tenants, bLoad, ref parentNode, "Tenants", true);
            RDPServers = RASSerialize.Property<bool>(RDPServers, bLoad, ref parentNode, "RDPServers", true);
            RDPGroups = RASSerialize.Property<bool>(RDPGroups, bLoad, ref parentNode, "RDPGroups", true);
            RDPScheduler = RASSerialize.Property<bool>(RDPScheduler, bLoad, ref parentNode, "RDPScheduler", true);
            RDPSessionMgmnt = RASSerialize.Property<bool>(RDPSessionMgmnt, bLoad, ref parentNode, "RDPSessionMgmnt", true);
            Providers = RASSerialize.Property<bool>(Providers, bLoad, ref parentNode, "Providers", true);
            // The VDIHostPools property is stored under the element name "VDIPools".
            VDIHostPools = RASSerialize.Property<bool>(VDIHostPools, bLoad, ref parentNode, "VDIPools", true);
            VDITemplates = RASSerialize.Property<bool>(VDITemplates, bLoad, ref parentNode, "VDITemplates", true);
            // The VDIHosts property is stored under "VDIDesktops", not under its own name.
            VDIHosts = RASSerialize.Property<bool>(VDIHosts, bLoad, ref parentNode, "VDIDesktops", true);
            VDISessionMgmnt = RASSerialize.Property<bool>(VDISessionMgmnt, bLoad, ref parentNode, "VDISessionMgmnt", true);
            Gateways = RASSerialize.Property<bool>(Gateways, bLoad, ref parentNode, "Gateways", true);
            // The element keeps the double-l spelling, which also matches the LegacyName attribute
            // on the property.
            TunnelingPolicies = RASSerialize.Property<bool>(TunnelingPolicies, bLoad, ref parentNode, "TunnellingPolicies", true);
            PCs = RASSerialize.Property<bool>(PCs, bLoad, ref parentNode, "PCs", true);
            // Brokers maps to the "PubAgents" element; searching the XML for "Brokers" finds
            // nothing for this flag.
            Brokers = RASSerialize.Property<bool>(Brokers, bLoad, ref parentNode, "PubAgents", true);
            AutoPromote = RASSerialize.Property<bool>(AutoPromote, bLoad, ref parentNode, "AutoPromote", true);
            HALB = RASSerialize.Property<bool>(HALB, bLoad, ref parentNode, "HALB", true);
            Auditing = RASSerialize.Property<bool>(Auditing, bLoad, ref parentNode, "Auditing", true);
            GlobalLogging = RASSerialize.Property<bool>(GlobalLogging, bLoad, ref parentNode, "GlobalLogging", true);
            RedirURL = RASSerialize.Property<bool>(RedirURL, bLoad, ref parentNode, "RedirURL", true);
            Notifications = RASSerialize.Property<bool>(Notifications, bLoad, ref parentNode, "Notifications", true);
            GlobalClientSetts = RASSerialize.Property<bool>(GlobalClientSetts, bLoad, ref parentNode, "GlobalClientSetts", true);
            SiteFeatures = RASSerialize.Property<bool>(SiteFeatures, bLoad, ref parentNode, "SiteFeatures", true);
            Themes = RASSerialize.Property<bool>(Themes, bLoad, ref parentNode, "Themes", true);
            Certificates = RASSerialize.Property<bool>(Certificates, bLoad, ref parentNode, "Certificates", true);
            EnrollmentServers = RASSerialize.Property<bool>(EnrollmentServers, bLoad, ref parentNode, "EnrollmentServers", true);
            ADIntegration = RASSerialize.Property<bool>(ADIntegration, bLoad, ref parentNode, "ADIntegration", true);
            LoadBalancer = RASSerialize.Property<bool>(LoadBalancer, bLoad, ref parentNode, "LoadBalancer", true);
            Publishing = RASSerialize.Property<bool>(Publishing, bLoad, ref parentNode, "Publishing", true);
            UniversalPrinting = RASSerialize.Property<bool>(UniversalPrinting, bLoad, ref parentNode, "UniversalPrinting", true);
            UniversalScanning = RASSerialize.Property<bool>(UniversalScanning, bLoad, ref parentNode, "UniversalScanning", true);
            Connection = RASSerialize.Property<bool>(Connection, bLoad, ref parentNode, "Connection", true);
            ConnAuthenticate = RASSerialize.Property<bool>(ConnAuthenticate, bLoad, ref parentNode, "ConnAuthenticate", true);
            ConnSettings = RASSerialize.Property<bool>(ConnSettings, bLoad, ref parentNode, "ConnSettings", true);
            ConnMFAuthenticate = RASSerialize.Property<bool>(ConnMFAuthenticate, bLoad, ref parentNode, "ConnMFAuthenticate", true);
            SAML = RASSerialize.Property<bool>(SAML, bLoad, ref parentNode, "SAML", true);
            ConnAllowedDevices = RASSerialize.Property<bool>(ConnAllowedDevices, bLoad, ref parentNode, "ConnAllowedDevices", true);
            DeviceManager = RASSerialize.Property<bool>(DeviceManager, bLoad, ref parentNode, "DeviceManager", true);
            Devices = RASSerialize.Property<bool>(Devices, bLoad, ref parentNode, "Devices", true);
            WinDeviceGroups = RASSerialize.Property<bool>(WinDeviceGroups, bLoad, ref parentNode, "WinDeviceGroups", true);
            DevicesOptions = RASSerialize.Property<bool>(DevicesOptions, bLoad, ref parentNode, "DevicesOptions", true);
            DevicesSchedule = RASSerialize.Property<bool>(DevicesSchedule, bLoad, ref parentNode, "DevicesSchedule", true);
            Administration = RASSerialize.Property<bool>(Administration, bLoad, ref parentNode, "Administration", true);
            FarmFeatures = RASSerialize.Property<bool>(FarmFeatures, bLoad, ref parentNode, "FarmFeatures", true);
        }
        #endregion
    }

    /// <summary>
    /// Represents the permissions information of the UI elements
    /// </summary>
    public class SectionPermissions : RASBaseGenericObj
    {
        /// <summary>
        /// List of permissions for each UI element / Site
        /// </summary>
        public List<SectionPermission> SectionPermissionsList { get; internal set; }
        
        #region Constructor
        /// <summary>
        /// The list is created here because Serialize passes it to RASSerialize.List without
        /// assigning the result, so the same instance must already exist.
        /// </summary>
        public SectionPermissions()
        {
            SectionPermissionsList = new List<SectionPermission>();
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Fixed caption for the container of per-site UI entries.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "RAS UI Section Permissions";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The path is resolved under the node passed in, which for CurrentAdminPermissions is
            // the permissions element, and each item found becomes one SectionPermission in the
            // list.
            RASSerialize.List(SectionPermissionsList, bLoad, ref parentNode, "ManageUISectsPerms/Perms_0000", 1);
        }
        #endregion
    }

    /// <summary>
    /// Represents a single permission link entry. <br/>
    /// XML Root: No root
    /// </summary>
    public class GlobalPermission : RASBaseGenericObj
    {
        /// <summary>
        /// Kept internal, so only code in this assembly reads the record id; callers outside see
        /// the flags and, on ObjectPermission, the target object id.
        /// </summary>
        internal uint Id { get; set; }
        
        /// <summary>
        /// Permissions type
        /// </summary>
        [FormatTableView(0, 24)]
        public PermissionFlags Permissions { get; internal set; }
        /// <summary>
        /// Read from "LinkSource", so the admin id is the source end of the link record.
        /// </summary>
        internal uint AdminId { get; set; }
        /// <summary>
        /// The object the link points to; ObjectPermission exposes it publicly as ObjId.
        /// </summary>
        internal uint LinkTarget { get; set; }
        /// <summary>
        /// Read from the "Site" element rather than "SiteID" as in SectionPermission.
        /// </summary>
        internal uint SiteId { get; set; }

        #region Internal methods
        internal override string GetObjectTableDesc()
        {
            return "GlobalPermission";
        }

        /// <summary>
        /// Empty override, so this type takes nothing from session settings when the base type
        /// calls this hook.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
            
        }
        /// <summary>
        /// One link record. The element names differ from the properties: "ID" is Id, "LinkInfo" is
        /// Permissions, "LinkSource" is AdminId, "LinkTarget" is LinkTarget and "Site" is SiteId.
        /// ObjectPermission inherits this method unchanged, so both types share one XML layout.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Id = RASSerialize.Property<uint>(Id, bLoad, ref parentNode, "ID", true);
            // The "LinkInfo" value is converted to the PermissionFlags enum type, which is what
            // the table view shows.
            Permissions = RASSerialize.Property<PermissionFlags>(Permissions, bLoad, ref parentNode, "LinkInfo", true);
            AdminId = RASSerialize.Property<uint>(AdminId, bLoad, ref parentNode, "LinkSource", true);
            LinkTarget = RASSerialize.Property<uint>(LinkTarget, bLoad, ref parentNode, "LinkTarget", true);
            SiteId = RASSerialize.Property<uint>(SiteId, bLoad, ref parentNode, "Site", true);
        }
        #endregion
    }

    /// <summary>
    /// Represents the object permissions information for a single object for a single admin. <br/>
    /// It has no data members of its own except for the ones it inherits from GlobalPermission class. <br/>
    /// XML Root: No root
    /// </summary>
    public class ObjectPermission : GlobalPermission
    {
        /// <summary>
        /// Object ID to which access has been granted
        /// </summary>
        public uint ObjId
        {
            // Read-only alias: an ObjectPermission's target object id is the inherited LinkTarget,
            // so setting LinkTarget during Serialize is what fills ObjId.
            get
            {
                return LinkTarget;
            }
        }
    }
    
    /// <summary>
    /// Represents the custom permissions information for a single admin. <br/>
    /// It contains a list of global permissions and an object list of permissions. <br/>
    /// Command: No command <br/>
    /// XML Root: No root
    /// </summary>
    public class CustomPermissions : RASBaseGenericObj
    {
        /// <summary>
        /// Global permissions such as Remote Assist, Policy Wizard (different from Enode global permissions)
        /// </summary>
        internal List<GlobalPermission> GlobalPermissions { get; set; }
        /// <summary>
        /// List of object permissions for each object for a single admin
        /// </summary>
        internal List<ObjectPermission> PublObjAccounts { get; set; }
        /// <summary>
        /// List of object permissions for each object for a single admin
        /// </summary>
        internal List<ObjectPermission> RDSHAccounts { get; set; }
        /// <summary>
        /// List of object permissions for each object for a single admin
        /// </summary>
        internal List<ObjectPermission> RDSHostPoolAccounts { get; set; }
        /// <summary>
        /// List of object permissions for each object for a single admin
        /// </summary>
        internal List<ObjectPermission> RemotePCsAccounts { get; set; }
        /// <summary>
        /// List of object permissions for each object for a single admin
        /// </summary>
        internal List<ObjectPermission> ThemesAccounts { get; set; }
        /// <summary>
        /// List of object permissions for each object for a single admin
        /// </summary>
        internal List<ObjectPermission> WinDeviceGroupAccounts { get; set; }

        #region Constructor
        /// <summary>
        /// All seven lists are created up front because Serialize passes each to RASSerialize.List
        /// without assigning a result, so each must be a live instance before a load.
        /// </summary>
        public CustomPermissions()
        {
            GlobalPermissions = new List<GlobalPermission>();
            PublObjAccounts = new List<ObjectPermission>();
            RDSHAccounts = new List<ObjectPermission>();
            RDSHostPoolAccounts = new List<ObjectPermission>();
            RemotePCsAccounts = new List<ObjectPermission>();
            ThemesAccounts = new List<ObjectPermission>();
            WinDeviceGroupAccounts = new List<ObjectPermission>();
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Fixed caption for the raw, list-based form of a custom admin's permissions.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "CustomPermissions";
        }

        /// <summary>
        /// Empty override, so no settings are taken from the session for this type.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {

        }
        /// <summary>
        /// Reads seven independent lists, each under its own container element with an "item_0"
        /// entry path. The elements map as follows: GlobalPerms to GlobalPermissions, Publishing to
        /// PublObjAccounts, RDSHosts to RDSHAccounts, RDSHGroups to RDSHostPoolAccounts, RemotePCs,
        /// Themes, and WinDevices to WinDeviceGroupAccounts. A missing container leaves only that
        /// list as it was.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            RASSerialize.List(GlobalPermissions, bLoad, ref parentNode, @"GlobalPerms/item_0", 0);
            RASSerialize.List(PublObjAccounts, bLoad, ref parentNode, @"Publishing/item_0", 0);
            RASSerialize.List(RDSHAccounts, bLoad, ref parentNode, @"RDSHosts/item_0", 0);
            RASSerialize.List(RDSHostPoolAccounts, bLoad, ref parentNode, @"RDSHGroups/item_0", 0);
            RASSerialize.List(RemotePCsAccounts, bLoad, ref parentNode, @"RemotePCs/item_0", 0);
            RASSerialize.List(ThemesAccounts, bLoad, ref parentNode, @"Themes/item_0", 0);
            RASSerialize.List(WinDeviceGroupAccounts, bLoad, ref parentNode, @"WinDevices/item_0", 0);
        }
        #endregion
    }

    /// <summary>
    /// The grouped, per-site form of a custom admin's rights, which CurrentAdminPermissions
    /// receives from PermProcessHelper.ParseObj. It has no XML form of its own, so its Serialize
    /// throws.
    /// </summary>
    public class CustomPermission : RASBaseGenericObj
    {
        /// <summary>
        /// One entry per site, looked up and extended through GetSite rather than by index.
        /// </summary>
        public List<SitePermission> SitePermissions { get; internal set; }
        /// <summary>
        /// Created by the constructor, so it is non-null on a new instance, though its four
        /// permission slots start null.
        /// </summary>
        public GlobalPermissions GlobalPermissions { get; internal set; }

        #region Constructor
        /// <summary>
        /// Both members are created up front, so GetSite can append without a null check and
        /// callers can read GlobalPermissions at once.
        /// </summary>
        public CustomPermission()
        {
            SitePermissions = new List<SitePermission>();
            GlobalPermissions = new GlobalPermissions();
        }
        #endregion
        /// <summary>
        /// Linear search by site id that never returns null: a miss appends a new SitePermission
        /// and returns it. Example: with sites 1 and 3 present, GetSite(2) adds a third entry for
        /// site 2. A second GetSite(2) finds that same object, so lookups through this method do
        /// not create duplicates.
        /// </summary>
        internal SitePermission GetSite(uint siteId)
        {
            foreach (var p in SitePermissions)
                if (p.SiteId == siteId)
                    return p;

            // Site permission was not found, create a new one
            var newSp = new SitePermission(siteId);
            // The new entry is stored before it is returned, so changes the caller makes to it are
            // kept in SitePermissions.
            SitePermissions.Add(newSp);

            return newSp;
        }
        #region Internal methods
        /// <summary>
        /// Any attempt to serialize this object throws NotImplementedException, so it must stay out
        /// of any path that calls Serialize.
        /// </summary>
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            throw new System.NotImplementedException("The CustomAdminPermission class is not being serialized.");
        }

        /// <summary>
        /// Fixed caption used for the grouped custom-permission form.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "Custom Admin Permissions";
        }
        #endregion
    }

    /// <summary>
    /// Holds four separate GlobalPermission slots, none of which is created by this class, so each
    /// may be null when read.
    /// </summary>
    public class GlobalPermissions : RASBaseGenericObj
    {
        public GlobalPermission Monitoring { get; internal set; }
        public GlobalPermission Reporting { get; internal set; }
        public GlobalPermission License { get; internal set; }
        public GlobalPermission CostInsights { get; internal set; }


        internal override string GetObjectTableDesc()
        {
            return "GlobalPermissions";
        }
        #region Internal methods
        /// <summary>
        /// Serializing this object always throws NotImplementedException; it exists only as an
        /// in-memory grouping.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new System.NotImplementedException("The GlobalPermissions class is not being serialized.");
        }
        #endregion
    }

    /// <summary>
    /// LegacyName ties this type to the "SitePermission_v4" name under APIVersion.v4.
    /// </summary>
    [LegacyName("SitePermission_v4", APIVersion.v4)]
    public class SitePermission : RASBaseGenericObj
    {
        /// <summary>
        /// The key GetSite matches on when looking up an entry.
        /// </summary>
        public uint SiteId { get; internal set; }
        /// <summary>
        /// Each SiteTypePermission below stays null until AddCustomPermission receives an entry of
        /// its type, so a null slot means nothing was added for that kind on this site.
        /// </summary>
        public SiteTypePermission RDSHosts { get; internal set; }
        public SiteTypePermission RDSHostPools { get; internal set; }
        public SiteTypePermission RemotePCs { get; internal set; }
        /// <summary>
        /// LegacyName maps SecureGateways to the name "Gateways" under APIVersion.v4.
        /// </summary>
        [LegacyName("Gateways", APIVersion.v4)]
        public SiteTypePermission SecureGateways { get; internal set; }
        public SiteTypePermission Brokers { get; internal set; }
        public SiteTypePermission HALB { get; internal set; }
        public SiteTypePermission Themes { get; internal set; }
        public SiteTypePermission Publishing { get; internal set; }
        public SiteTypePermission Connection { get; internal set; }
        public SiteTypePermission Certificate { get; internal set; }
        public SiteTypePermission WinDevices { get; internal set; }
        public SiteTypePermission CustomRoutes { get; internal set; }
        public SiteTypePermission AppPackages { get; internal set; }
        public SiteTypePermission ManageSessionsByADGroups { get; internal set; }
        /// <summary>
        /// Parameterless form, leaving SiteId at 0 and every slot null.
        /// </summary>
        public SitePermission() { }
        /// <summary>
        /// The form GetSite uses, so entries it creates already carry the requested site id.
        /// </summary>
        public SitePermission(uint id)
        {
            SiteId = id;
        }

        /// <summary>
        /// Chooses the bucket for the object type, creating it on first use. A global entry becomes
        /// the bucket's single SitePermission, so a second global entry of the same type replaces
        /// the first. A non-global entry is appended to ObjectPermissions. Example: two non-global
        /// Themes calls create Themes and its list once and leave two items in it.
        /// </summary>
        internal void AddCustomPermission(GlobalPermission cp, PermissionObjectType type, bool isGlobal)
        {
            SiteTypePermission st;
            // Only the thirteen types listed here have buckets; any other PermissionObjectType
            // value reaches the default case and throws.
            switch (type)
            {
                case PermissionObjectType.RDSHostPools:
                    {
                        // Lazy creation keeps unused kinds null, so every case follows the same
                        // create-then-select pattern.
                        if (RDSHostPools == null) RDSHostPools = new SiteTypePermission();
                        st = RDSHostPools;
                        break;
                    }
                case PermissionObjectType.RemotePCs:
                    {
                        if (RemotePCs == null) RemotePCs = new SiteTypePermission();
                        st = RemotePCs;
                        break;
                    }
                case PermissionObjectType.SecureGateways:
                    {
                        if (SecureGateways == null) SecureGateways = new SiteTypePermission();
                        st = SecureGateways;
                        break;
                    }
                case PermissionObjectType.Brokers:
                    {
                        if (Brokers == null) Brokers = new SiteTypePermission();
                        st = Brokers;
                        break;
                    }
                case PermissionObjectType.HALB:
                    {
                        if (HALB == null) HALB = new SiteTypePermission();
                        st = HALB;
                        break;
                    }
                case PermissionObjectType.Themes:
                    {
                        if (Themes == null) Themes = new SiteTypePermission();
                        st = Themes;
                        break;
                    }
                case PermissionObjectType.Publishing:
                    {
                        if (Publishing == null) Publishing = new SiteTypePermission();
                        st = Publishing;
                        break;
                    }
                case PermissionObjectType.Certificate:
                    {
                        if (Certificate == null) Certificate = new SiteTypePermission();
                        st = Certificate;
                        break;
                    }
                case PermissionObjectType.Connection:
                    {
                        if (Connection == null) Connection = new SiteTypePermission();
                        st = Connection;
                        break;
                    }
                case PermissionObjectType.WinDevices:
                    {
                        if (WinDevices == null) WinDevices = new SiteTypePermission();
                        st = WinDevices;
                        break;
                    }
                case PermissionObjectType.CustomRoutes:
                    {
                        if (CustomRoutes == null) CustomRoutes = new SiteTypePermission();
                        st = CustomRoutes;
                        break;
                    }
                case PermissionObjectType.AppPackages:
                    {
                        if (AppPackages == null) AppPackages = new SiteTypePermission();
                        st = AppPackages;
                        break;
                    }
                case PermissionObjectType.ManageSessionsByADGroups:
                    {
                        if (ManageSessionsByADGroups == null) ManageSessionsByADGroups = new SiteTypePermission();
                        st = ManageSessionsByADGroups;
                        break;
                    }
                // Throws RASOperationException with AdminEngine_InvalidType for any type without a
                // case, before any slot is changed.
                default: throw new Exceptions.RASOperationException(Exceptions.ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_INCORRECT_PERMISSION_TYPE);
            }
            // Add object to the correct collection, according to the UI permission of the object
            if (isGlobal)
                st.SitePermission = cp;
            else
            {
                // The per-object list is created only when the first non-global entry arrives, so
                // a bucket holding only a global entry keeps ObjectPermissions null.
                if (st.ObjectPermissions == null)
                    st.ObjectPermissions = new List<ObjectPermission>();
                // The explicit cast requires cp to be an ObjectPermission at run time for
                // non-global entries; passing a plain GlobalPermission here throws
                // InvalidCastException.
                st.ObjectPermissions.Add((ObjectPermission)cp);
            }
        }

        /// <summary>
        /// Fixed caption for one site's grouped permissions.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "SitePermission";
        }
        #region Internal methods
        /// <summary>
        /// Serializing a SitePermission always throws NotImplementedException.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new System.NotImplementedException("The SitePermission class is not being serialized.");
        }
        #endregion
    }

    /// <summary>
    /// One bucket per object kind on a site: SitePermission holds the single site-wide grant and
    /// ObjectPermissions holds the per-object grants. Either may be null, depending on which kinds
    /// of entry AddCustomPermission has received.
    /// </summary>
    public class SiteTypePermission : RASBaseGenericObj
    {
        public GlobalPermission SitePermission { get; internal set; }
        public List<ObjectPermission> ObjectPermissions { get; internal set; }

        /// <summary>
        /// Fixed caption for a single per-type bucket.
        /// </summary>
        internal override string GetObjectTableDesc()
        {
            return "SiteTypePermission";
        }
        #region Internal methods
        /// <summary>
        /// Serializing this bucket always throws NotImplementedException.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new System.NotImplementedException("The SiteTypePermission class is not being serialized.");
        }
        #endregion
    }

    /// <summary>
    /// Represents a custom route. <br/>
    /// Command: <see cref="Commands.Enum.GetCustomRoute"/> <br/>
    /// XML Root: No root
    /// </summary>
    public class CustomRoute : RASListObj
    {
        /// <summary>
        /// Enabled
        /// </summary>
        public bool Enabled { get; internal set; }
        /// <summary>
        /// Name
        /// </summary>
        [FormatTableView(3, 18)]
        public string Name
        {
            // Name and SiteId are stored in m_Name and m_SiteId, which this class does not
            // declare, so they are inherited from RASListObj and shared with any base-class code
            // that uses those fields.
            get
            {
                return m_Name;
            }
            internal set
            {
                m_Name = value;
            }
        }
        /// <summary>
        /// Used to link the values from Brokers, RDSHs, etc
        /// </summary>
        [FormatTableView(0, 6)]
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }
            internal set { m_SiteId = value; }
        }
        /// <summary>
        /// Description
        /// </summary>
        [FormatTableView(4, 18)]
        public string Description { get; internal set; }
        /// <summary>
        /// Public Address
        /// </summary>
        public string PublicAddress { get; internal set; }
        /// <summary>
        /// Port
        /// </summary>
        public uint Port { get; internal set; }
        /// <summary>
        /// SSL Port
        /// </summary>
        public uint SSLPort { get; internal set; }
        internal override uint GetDBTableID()
        {
            return 94;
        }
        internal override string GetObjectTableDesc()
        {
            return "Custom Route";
        }
        #region Internal methods
        /// <summary>
        /// Reads six values under element names equal to the property names; SiteId is not among
        /// the values exchanged here.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Enabled = RASSerialize.Property<bool>(Enabled, bLoad, ref parentNode, "Enabled", true);
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name", true);
            Description = RASSerialize.Property<string>(Description, bLoad, ref parentNode, "Description", true);
            PublicAddress = RASSerialize.Property<string>(PublicAddress, bLoad, ref parentNode, "PublicAddress", true);
            Port = RASSerialize.Property<uint>(Port, bLoad, ref parentNode, "Port", true);
            SSLPort = RASSerialize.Property<uint>(SSLPort, bLoad, ref parentNode, "SSLPort", true);
        }

        /// <summary>
        /// Empty override, so no session settings are applied to a custom route.
        /// </summary>
        internal override void LoadOverriddenSetings(IRemoteSettings session)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents a device. <br/>
    /// Command: <see cref="Commands.Enum.GetDevicesInfo"/> <br/>
    /// XML Root: No root
    /// </summary>
    public class DevicesInfo : RASBaseGenericObj
    {
        /// <summary>
        /// Device name.
        /// </summary>
        [FormatTableView(0, 18)]
        public string Name { get; internal set; }
        /// <summary>
        /// Device IP.
        /// </summary>
        [FormatTableView(1, 18)]
        public string IP { get; internal set; }
        /// <summary>
        /// Exchanged under the "HWID" element name.
        /// </summary>
        public string HardwareID { get; internal set; }
        /// <summary>
        /// Shown as the third table column after Name and IP.
        /// </summary>
        [FormatTableView(2, 18)]
        public uint State { get; internal set; }
        public string LastLoggedUser { get; internal set; }
        public DateTime LoginTime { get; internal set; }
        public string OSVersion { get; internal set; }
        public string ClientVersion { get; internal set; }
        public string GatewayIP { get; internal set; }
        public DateTime LastUpdate { get; internal set; }
        /// <summary>
        /// The internal members below are exchanged by Serialize like the public ones but stay
        /// hidden from callers outside the assembly.
        /// </summary>
        internal uint GWID { get; set; }
        internal string Model { get; set; }
        internal uint RowID { get; set; }
        internal uint SiteID { get; set; }
        internal uint Type { get; set; }
        internal string Vendor { get; set; }
        internal override string GetObjectTableDesc()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// The two DateTime properties are never passed to RASSerialize directly. On save they
        /// become Unix-time numbers formatted as strings with the current culture. On load the
        /// strings are read first, then parsed and turned back into local DateTime values. The two
        /// string locals carry each value between the phases.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            string loginTimeStr = "";
            string lastupdate = "";
            
            // The strings must be filled before the Property calls below, because on save those
            // calls write whatever the locals hold at that moment.
            if (!bLoad)
            {
                //Serialize times as long helps between timezone mistmaches
                var localserialized = ProcessHelpers.LocalDateTimeToUnixTime(LoginTime);
                // Formats with CultureInfo.CurrentCulture, and the load side parses with the same
                // culture, so the written and read forms match on the same machine.
                loginTimeStr = localserialized.ToString(CultureInfo.CurrentCulture);
                var localUpdateSerial = ProcessHelpers.LocalDateTimeToUnixTime(LastUpdate);
                lastupdate = localUpdateSerial.ToString(CultureInfo.CurrentCulture);
            }

            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "Name", true);
            IP = RASSerialize.Property<string>(IP, bLoad, ref parentNode, "IP", true);
            HardwareID = RASSerialize.Property<string>(HardwareID, bLoad, ref parentNode, "HWID", true);
            State = RASSerialize.Property<uint>(State, bLoad, ref parentNode, "State", true);
            LastLoggedUser = RASSerialize.Property<string>(LastLoggedUser, bLoad, ref parentNode, "LastLoggedUser", true);
            // The login time travels under the "LoginTime" element as text; the assigned string is
            // only meaningful after a load.
            loginTimeStr = RASSerialize.Property<string>(loginTimeStr, bLoad, ref parentNode, "LoginTime", true);
            OSVersion = RASSerialize.Property<string>(OSVersion, bLoad, ref parentNode, "OSVer", true);
            ClientVersion = RASSerialize.Property<string>(ClientVersion, bLoad, ref parentNode, "ClientVer", true);
            GatewayIP = RASSerialize.Property<string>(GatewayIP, bLoad, ref parentNode, "GWIP", true);
            // Same string round trip as the login time, stored under "LastUpdate".
            lastupdate = RASSerialize.Property<string>(lastupdate, bLoad, ref parentNode, "LastUpdate", true);
            GWID = RASSerialize.Property<uint>(GWID, bLoad, ref parentNode, "GWID", true);
            Model = RASSerialize.Property<string>(Model, bLoad, ref parentNode, "Model", true);
            RowID = RASSerialize.Property<uint>(RowID, bLoad, ref parentNode, "RowID", true);
            SiteID = RASSerialize.Property<uint>(SiteID, bLoad, ref parentNode, "SiteID", true);
            Type = RASSerialize.Property<uint>(Type, bLoad, ref parentNode, "Type", true);
            Vendor = RASSerialize.Property<string>(Vendor, bLoad, ref parentNode, "Vendor", true);

            // Conversion runs only after every Property call, because the strings are filled by
            // those calls during a load. If either stored value is not an integer in the current
            // culture's format, long.Parse throws FormatException and the load stops here.
            if (bLoad)
            {
                //Convert back to DateTime.
                var loadedval = long.Parse(loginTimeStr, CultureInfo.CurrentCulture);
                // The parsed number is converted back to local time by the counterpart of the
                // helper used on save.
                LoginTime = ProcessHelpers.LocalDateTimeFromUnixTime(loadedval);
                var loadedvalUpdate = long.Parse(lastupdate, CultureInfo.CurrentCulture);
                // LastUpdate is set from the second parsed value, so both timestamps are only
                // valid once both parses succeed.
                LastUpdate = ProcessHelpers.LocalDateTimeFromUnixTime(loadedvalUpdate);
            }
        }
        internal override bool SerializeObject(IRemoteSettings session, bool bLoad, ref XmlDocument xmlDoc, ref uint objId, ref uint objSiteId, ref bool bLock, ref string error, XmlDocument xmlAdminDoc = null, bool hasPerSiteSett = false, bool comingFromNewProc = false)
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * XML element names as string constants, grouped into internal static holders by the kind of
 * object whose XML they describe. XML element names compare case-sensitively, so each value must
 * match the stored node's spelling and case exactly. Several names recur in more than one holder
 * as separate literals, such as "PrefPAIDOverride" and "UseDefAgentSett" in Defines and
 * PropertyList. Each holder lists its members in ordinal, case-sensitive order of member name,
 * with upper case before lower case, as "CPUExcludeList" before "CahcedSessionTimeout" shows.
 * Being const and internal, they are copied into each reference at compile time and reachable only
 * within this assembly.
 */
namespace RASAdminEngine.Core.OutputModels
{
    // Names of the XML nodes the farm stores the objects under; each holder names a node as its member name (less the XML_STR_ or CN prefix).

    /// <summary>XML node names of the settings objects.</summary>
    internal static class Defines
    {
        /// <summary>
        /// AllDomains sorts before the AllowAppLst group because ordinal order puts 'D' (68) below
        /// 'o' (111); new entries take their place by the same rule.
        /// </summary>
        internal const string XML_STR_AllDomains = "AllDomains";
        /// <summary>
        /// The AllowAppLst group has one node for each of eight suffixes: Droid, HTML5, IOS, Linux,
        /// MAC, Spec, Win and Wyse.
        /// </summary>
        internal const string XML_STR_AllowAppLstDroid = "AllowAppLstDroid";
        internal const string XML_STR_AllowAppLstHTML5 = "AllowAppLstHTML5";
        internal const string XML_STR_AllowAppLstIOS = "AllowAppLstIOS";
        internal const string XML_STR_AllowAppLstLinux = "AllowAppLstLinux";
        internal const string XML_STR_AllowAppLstMAC = "AllowAppLstMAC";
        internal const string XML_STR_AllowAppLstSpec = "AllowAppLstSpec";
        internal const string XML_STR_AllowAppLstWin = "AllowAppLstWin";
        internal const string XML_STR_AllowAppLstWyse = "AllowAppLstWyse";
        internal const string XML_STR_AllowAutoPromo = "AllowAutoPromo";
        internal const string XML_STR_AllowLatestSec = "AllowLatestSec";
        internal const string XML_STR_AltIPs = "AltIPs";
        internal const string XML_STR_AutoPromoTimer = "AutoPromoTimer";
        /// <summary>
        /// The BuildAppLst group has seven of those eight suffixes; there is no BuildAppLstSpec
        /// entry, so selecting a node by suffix finds none for Spec in this group.
        /// </summary>
        internal const string XML_STR_BuildAppLstDroid = "BuildAppLstDroid";
        internal const string XML_STR_BuildAppLstHTML5 = "BuildAppLstHTML5";
        internal const string XML_STR_BuildAppLstIOS = "BuildAppLstIOS";
        internal const string XML_STR_BuildAppLstLinux = "BuildAppLstLinux";
        internal const string XML_STR_BuildAppLstMAC = "BuildAppLstMAC";
        internal const string XML_STR_BuildAppLstWin = "BuildAppLstWin";
        internal const string XML_STR_BuildAppLstWyse = "BuildAppLstWyse";
        internal const string XML_STR_CPUExcludeList = "CPUExcludeList";
        internal const string XML_STR_CahcedSessionTimeout = "CahcedSessionTimeout";
        internal const string XML_STR_ChangePwdURL = "ChangePwdURL";
        internal const string XML_STR_ClientIdleLogoffTimeout = "ClientIdleLogoffTimeout";
        internal const string XML_STR_ClntRule = "ClntRule";
        internal const string XML_STR_ConnAuthType = "ConnAuthType";
        internal const string XML_STR_ControllerTimeout = "ControllerTimeout";
        internal const string XML_STR_CostInsightsEnabled = "CostInsightsEnabled";
        internal const string XML_STR_CostInsightsPort = "CostInsightsPort";
        internal const string XML_STR_CriticalValue = "CriticalValue";
        internal const string XML_STR_Data = "Data";
        internal const string XML_STR_Desc = "Desc";
        internal const string XML_STR_Domain = "Domain";
        /// <summary>
        /// Enable is a prefix of EnableCPUOptimization and EnableFailback; an exact name lookup
        /// tells the three apart, but a StartsWith test on "Enable" would match all of them.
        /// </summary>
        internal const string XML_STR_Enable = "Enable";
        internal const string XML_STR_EnableCPUOptimization = "EnableCPUOptimization";
        internal const string XML_STR_EnableFailback = "EnableFailback";
        internal const string XML_STR_FIPSMode = "FIPSMode";
        internal const string XML_STR_ForceNetBIOS = "ForceNetBIOS";
        /// <summary>
        /// "IP" precedes "IdleValue" because upper-case 'P' (80) sorts below 'd' (100).
        /// </summary>
        internal const string XML_STR_IP = "IP";
        internal const string XML_STR_IdleValue = "IdleValue";
        internal const string XML_STR_InheritAPI = "InheritAPI";
        internal const string XML_STR_LogOffSessionIdleMode = "LogOffSessionIdleMode";
        /// <summary>
        /// "Name" equals XMLNodeName.CNName, so the two holders give the same element name under
        /// different member names.
        /// </summary>
        internal const string XML_STR_Name = "Name";
        internal const string XML_STR_Order = "Order";
        internal const string XML_STR_OriginalMaster = "OriginalMaster";
        internal const string XML_STR_PolicyDataHash = "PolicyDataHash";
        /// <summary>
        /// PrefPAIDOverride and the UseDefAgentSett member below have identical values in
        /// PropertyList.
        /// </summary>
        internal const string XML_STR_PrefPAIDOverride = "PrefPAIDOverride";
        internal const string XML_STR_Priority = "Priority";
        internal const string XML_STR_Replicate = "Replicate";
        internal const string XML_STR_Server = "Server";
        internal const string XML_STR_SessionIdleTimeout = "SessionIdleTimeout";
        /// <summary>
        /// SettingsID follows SessionIdleTimeout because 's' sorts below 't' at the fourth letter.
        /// </summary>
        internal const string XML_STR_SettingsID = "SettingsID";
        internal const string XML_STR_Standby = "Standby";
        internal const string XML_STR_TriggerValue = "TriggerValue";
        internal const string XML_STR_UseChangePwdURL = "UseChangePwdURL";
        internal const string XML_STR_UseDefAgentSett = "UseDefAgentSett";
        internal const string XML_STR_UserDomain = "UserDomain";
    }

    /// <summary>XML node names of the server status objects.</summary>
    internal static class XML_F
    {
        /// <summary>
        /// XML_F members carry no prefix, so each member name is the node name itself.
        /// </summary>
        internal const string AppID = "AppID";
        internal const string AppName = "AppName";
        internal const string AppUser = "AppUser";
        /// <summary>
        /// CPULoad, MemLoad, DiskRead and DiskWrite are scattered through the list because it
        /// follows ordinal order, not grouping by meaning.
        /// </summary>
        internal const string CPULoad = "CPULoad";
        internal const string ConnectionTimeout = "ConnectionTimeout";
        internal const string DiskRead = "DiskRead";
        internal const string DiskWrite = "DiskWrite";
        internal const string EnableZOrder = "EnableZOrder";
        internal const string FSLogixSett = "FSLogixSett";
        internal const string MemLoad = "MemLoad";
        /// <summary>
        /// ParentProcID and ProcID differ by the Parent prefix, and ProcID sorts before ProcName
        /// because 'I' is below 'N'.
        /// </summary>
        internal const string ParentProcID = "ParentProcID";
        internal const string ProcID = "ProcID";
        internal const string ProcName = "ProcName";
        internal const string ServerEnabled = "ServerEnabled";
        internal const string SessionID = "SessionID";
        /// <summary>
        /// These follow the same UseDef…Sett pattern as Defines.XML_STR_UseDefAgentSett and
        /// PropertyList.UseDefPrintSett.
        /// </summary>
        internal const string UseDefAppPackageSett = "UseDefAppPackageSett";
        internal const string UseDefUPDSett = "UseDefUPDSett";
        internal const string UserProfilesTech = "UserProfilesTech";
    }

    /// <summary>XML node names of the server objects.</summary>
    internal static class PropertyList
    {
        /// <summary>
        /// PrintingEnabled, ScanningEnabled and UseRemoteApps from this holder also appear with the
        /// same values in RDPServerProviderSettings.
        /// </summary>
        internal const string AllowClientCmd = "AllowClientCmd";
        internal const string AllowDragAndDrop = "AllowDragAndDrop";
        internal const string AppMonitor = "AppMonitor";
        internal const string Direct = "Direct";
        /// <summary>
        /// The six FT members stay together ahead of FriendlyName because "FT" followed by an
        /// upper-case letter sorts below "Fr".
        /// </summary>
        internal const string FTAutoCloseWindow = "FTAutoCloseWindow";
        internal const string FTDirection = "FTDirection";
        internal const string FTDoNotPromptOnUpload = "FTDoNotPromptOnUpload";
        internal const string FTExistingFileMode = "FTExistingFileMode";
        internal const string FTLocation = "FTLocation";
        internal const string FTLockLocation = "FTLockLocation";
        internal const string FriendlyName = "FriendlyName";
        internal const string HostName = "HostName";
        internal const string HostPort = "HostPort";
        internal const string ManageRDPTransport = "ManageRDPTransport";
        internal const string PrefPAIDOverride = "PrefPAIDOverride";
        internal const string PrintingEnabled = "PrintingEnabled";
        /// <summary>
        /// PrnNameFma follows PrintingEnabled because 'i' (105) is below 'n' (110).
        /// </summary>
        internal const string PrnNameFma = "PrnNameFma";
        internal const string RemClientName = "RemClientName";
        internal const string RemSessionNumber = "RemSessionNumber";
        internal const string ScanningEnabled = "ScanningEnabled";
        internal const string SessionLogoffTimeout = "SessionLogoffTimeout";
        internal const string SessionTimeout = "SessionTimeout";
        internal const string ShellURLNamespace = "ShellURLNamespace";
        /// <summary>
        /// The value keeps the member's exact casing, "URLREdirEnabled"; since XML names are
        /// case-sensitive, a node matches only under exactly this casing.
        /// </summary>
        internal const string URLREdirEnabled = "URLREdirEnabled";
        internal const string UseDefAgentSett = "UseDefAgentSett";
        internal const string UseDefPrintSett = "UseDefPrintSett";
        internal const string UseRemoteApps = "UseRemoteApps";
        internal const string WiaEnabled = "WiaEnabled";
    }

    /// <summary>XML node names of the provider objects.</summary>
    internal static class ProviderPropertyList
    {
        /// <summary>
        /// Values here match member names with no prefix.
        /// </summary>
        internal const string AuthenticationURL = "AuthenticationURL";
        internal const string AzureCostOptimizeTimeout = "AzureCostOptimizeTimeout";
        internal const string AzureInfo = "AzureInfo";
        internal const string CostOptimize = "CostOptimize";
        internal const string ManagementURL = "ManagementURL";
        internal const string ProxiedHost = "ProxiedHost";
        internal const string ProxiedHostPort = "ProxiedHostPort";
        /// <summary>
        /// ResourcePool and ResourcePoolID name separate nodes, and ResourceURI follows them
        /// because 'P' is below 'U'.
        /// </summary>
        internal const string ResourcePool = "ResourcePool";
        internal const string ResourcePoolID = "ResourcePoolID";
        internal const string ResourceURI = "ResourceURI";
        internal const string Subnet = "Subnet";
        internal const string SubscriptionID = "SubscriptionID";
        internal const string TargetOU = "TargetOU";
        internal const string TenantID = "TenantID";
        /// <summary>
        /// "Type" equals the value of XMLNodeName.CNType.
        /// </summary>
        internal const string Type = "Type";
        internal const string VDIUserName = "VDIUserName";
        internal const string Version = "Version";
    }

    /// <summary>XML node names of the VDI objects.</summary>
    internal static class VDIPropertyList
    {
        /// <summary>
        /// EnableMacManagement is the only mixed-case member here; the three VDI_ values keep upper
        /// case and underscores, so those element names contain underscores.
        /// </summary>
        internal const string EnableMacManagement = "EnableMacManagement";
        internal const string VDI_CURRENT_MAC_NUMBER = "VDI_CURRENT_MAC_NUMBER";
        internal const string VDI_END_MAC_ADDRESS = "VDI_END_MAC_ADDRESS";
        internal const string VDI_START_MAC_ADDRESS = "VDI_START_MAC_ADDRESS";
    }

    /// <summary>XML node names of the device credentials.</summary>
    internal static class DevicePropertyList
    {
        /// <summary>
        /// VDIPWBuffSize sorts before VDIPassword because upper-case 'W' (87) is below 'a' (97).
        /// </summary>
        internal const string VDIPWBuffSize = "VDIPWBuffSize";
        internal const string VDIPassword = "VDIPassword";
    }

    /// <summary>XML node names of the image optimization objects.</summary>
    internal static class XMLNodeName
    {
        /// <summary>
        /// Each member drops the CN prefix in its value, so CNAction names the element "Action".
        /// </summary>
        internal const string CNAction = "Action";
        internal const string CNAliases = "Aliases";
        internal const string CNAllExcept = "AllExcept";
        internal const string CNCustom = "Custom";
        internal const string CNDWORDValue = "DWORDValue";
        internal const string CNDescription = "Description";
        internal const string CNDirCacheMax = "DirCacheMax";
        internal const string CNDisableRealTimeProtection = "DisableRealTimeProtection";
        internal const string CNDiskCleanup = "DiskCleanup";
        internal const string CNDisplayName = "DisplayName";
        internal const string CNDormantFileLimit = "DormantFileLimit";
        /// <summary>
        /// CNEN holds the two letters "EN", and CNEmpty holds the word "Empty", not an empty
        /// string.
        /// </summary>
        internal const string CNEN = "EN";
        internal const string CNEmpty = "Empty";
        internal const string CNExcludeFolders = "ExcludeFolders";
        internal const string CNFNFCacheMax = "FNFCacheMax";
        internal const string CNFileInfoCacheMax = "FileInfoCacheMax";
        internal const string CNFollowingPkgs = "FollowingPkgs";
        internal const string CNHive = "Hive";
        /// <summary>
        /// CNID holds "ID" entirely in upper case.
        /// </summary>
        internal const string CNID = "ID";
        internal const string CNName = "Name";
        internal const string CNNetPerformance = "NetPerformance";
        internal const string CNNextID = "NextID";
        internal const string CNOpts = "Opts";
        internal const string CNPartialStartMenuLayout = "PartialStartMenuLayout";
        internal const string CNPath = "Path";
        internal const string CNRDSH = "RDSH";
        internal const string CNRegType = "RegType";
        internal const string CNRemoveType = "RemoveType";
        /// <summary>
        /// "RootXML" is also the element name that PermProcessHelper.GetCurrentAdminPermissions
        /// passes as a literal to SelectSingleNode.
        /// </summary>
        internal const string CNRootXML = "RootXML";
        internal const string CNStartLayoutContent = "StartLayoutContent";
        internal const string CNStrValue = "StrValue";
        internal const string CNType = "Type";
        internal const string CNUWPApps = "UWPApps";
        internal const string CNVDI = "VDI";
        /// <summary>
        /// CNVisualEffects is a prefix of CNVisualEffectsCustom and CNVisualEffectsType, yet each
        /// names its own element.
        /// </summary>
        internal const string CNVisualEffects = "VisualEffects";
        internal const string CNVisualEffectsCustom = "VisualEffectsCustom";
        internal const string CNVisualEffectsType = "VisualEffectsType";
        internal const string CNWinAdvOptions = "WinAdvOptions";
        internal const string CNWinComponents = "WinComponents";
        /// <summary>
        /// CNWinDefATP is likewise a prefix of CNWinDefATPTurnOffOn, with a separate element for
        /// each.
        /// </summary>
        internal const string CNWinDefATP = "WinDefATP";
        internal const string CNWinDefATPTurnOffOn = "WinDefATPTurnOffOn";
    }

    /// <summary>XML node names of the RD session host settings of a provider.</summary>
    internal static class RDPServerProviderSettings
    {
        /// <summary>
        /// In this holder, UserProfileDisksEnabled sorts after UserProfileDiskPolicyXml because 'P'
        /// is below 's'.
        /// </summary>
        internal const string InitialHosts = "InitialHosts";
        internal const string MaxSessions = "MaxSessions";
        internal const string PortRDP = "PortRDP";
        internal const string PrinterDriverAllowMode = "PrinterDriverAllowMode";
        /// <summary>
        /// PrintingEnabled, ScanningEnabled and UseRemoteApps have the same values as the
        /// PropertyList members of those names.
        /// </summary>
        internal const string PrintingEnabled = "PrintingEnabled";
        internal const string ProhibitDesktop = "ProhibitDesktop";
        /// <summary>
        /// ProhibitDesktop is a prefix of ProhibitDesktopLst, and UseDefProhibitSett names yet
        /// another separate node.
        /// </summary>
        internal const string ProhibitDesktopLst = "ProhibitDesktopLst";
        internal const string ScanningEnabled = "ScanningEnabled";
        internal const string ShellVersion = "ShellVersion";
        internal const string UseDefProhibitSett = "UseDefProhibitSett";
        internal const string UseRemoteApps = "UseRemoteApps";
        internal const string UserProfileDiskLocation = "UserProfileDiskLocation";
        internal const string UserProfileDiskMaxSize = "UserProfileDiskMaxSize";
        internal const string UserProfileDiskPolicyXml = "UserProfileDiskPolicyXml";
        internal const string UserProfileDisksEnabled = "UserProfileDisksEnabled";
    }
}

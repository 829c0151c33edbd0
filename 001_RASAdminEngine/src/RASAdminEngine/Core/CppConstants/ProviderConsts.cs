/*
 * Defines constant names, defaults and limits for server provider settings. It starts with a
 * generic provider type and version, then holds groups for Azure, AWS EC2, a datastore setting, a
 * command-line custom provider and a proxied VDI host. Most entries are a value name followed,
 * where there is one, by a default. The registry type is given in a doc comment or a trailing
 * comment. Some groups add numbered choices or min/max bounds instead of defaults. All members are
 * const, so callers hold copies of these values from their own build.
 */
using System;

namespace RASAdminEngine.Core.CppConstants
{
    /// <summary>
    /// Constants for the server provider
    /// </summary>
    public static class ProviderConsts
    {       
        /// <summary>
        /// Provider, REG_SZ
        /// </summary>
        public const string P_K_PROVIDER            = "Provider";
        /// <summary>
        /// Provider type, REG_DWORD
        /// </summary>
        public const string P_E_PROVIDERTYPE        = "Type";            // DWORD
        /// <summary>
        /// This default is uint, while the other integer defaults in this class are int, so
        /// comparisons against it mix signedness.
        /// </summary>
        public const uint   P_D_PROVIDERTYPE        = 0; // UNKNOWN
        /// <summary>
        /// The alternate provider type is stored twice, as a DWORD and as a string, under names
        /// that differ from the plain "Type" entry above.
        /// </summary>
        public const string P_E_PROVIDERTYPE_CEP    = "ProviderType";    // DWORD
        public const string P_E_PROVIDERTYPESTR_CEP = "ProviderTypeStr"; // REG_SZ
        /// <summary>
        /// Provider version, REG_DWORD
        /// </summary>
        public const string P_E_PROVIDERVERSION     = "Version";
        /// <summary>
        /// The version defaults to 0, matching the zero default for the type.
        /// </summary>
        public const int    P_D_PROVIDERVERSION     = 0;

        /// <summary>
        /// Setting for tenant ID, REG_SZ
        /// </summary>
        public const string P_E_AZURE_TENANT_ID             = "TenantID";
        /// <summary>
        /// Setting for subscription ID, REG_SZ
        /// </summary>
        public const string P_E_AZURE_SUBSCRIPTION_ID       = "SubscriptionID";
        /// <summary>
        /// Setting for authentication URL, REG_SZ
        /// </summary>
        public const string P_E_AZURE_AUTHENTICATION_URL    = "AuthenticationURL";
        /// <summary>
        /// Each Azure endpoint setting is paired with a default that points at the public Azure
        /// endpoint for that role. A stored value replaces that address.
        /// </summary>
        public const string P_D_AZURE_AUTHENTICATION_URL    = "https://login.microsoftonline.com";
        /// <summary>
        /// Setting for management API URL, REG_SZ
        /// </summary>
        public const string P_E_AZURE_MANAGEMENT_URL        = "ManagementURL"; 
        public const string P_D_AZURE_MANAGEMENT_URL        = "https://management.azure.com";
        /// <summary>
        /// Setting for resource URI, REG_SZ
        /// </summary>
        public const string P_E_AZURE_RESOURCE_URI          = "ResourceURI";
        public const string P_D_AZURE_RESOURCE_URI          = "https://management.core.windows.net";
        /// <summary>
        /// Azure graph URI, REG_SZ
        /// </summary>
        public const string P_E_AZURE_GRAPH_URI             = "GraphURI";
        public const string P_D_AZURE_GRAPH_URI             = "https://graph.microsoft.com";
        /// <summary>
        /// AVD feed URL, REG_SZ
        /// </summary>
        public const string P_E_AZURE_FEED_URL              = "FeedURL";
        public          const string P_D_AZURE_FEED_URL = "https://rdweb.wvd.microsoft.com/api/arm/feeddiscovery";
        /// <summary>
        /// AVD service URI, REG_SZ
        /// </summary>
        public const string P_E_AZURE_WVD_URI               = "WvdURI";	
        /// <summary>
        /// AVD Web Access URL URI, REG_SZ
        /// </summary>
        public const string P_E_AZURE_WEBACCESS_URL         = "WebAccessURL";
        /// <summary>
        /// The default web access address contains %WORKSPACEID% and %OBJID% markers in the same
        /// %NAME% form as the print tokens. It is a template, not a finished address.
        /// </summary>
        public const string P_D_AZURE_WEBACCESS_URL         = "https://windows.cloud.microsoft/webclient/avd/%WORKSPACEID%/%OBJID%";
        
        /// <summary>
        /// The directory type values start at 1, so no choice here means 0. The default refers to
        /// the Windows Server value.
        /// </summary>
        public const string P_E_AZURE_AD_TYPE               = "ADType";
        public const int    P_V_AZURE_AD_TYPE_WIN_SERVER    = 1;
        public const int    P_V_AZURE_AD_TYPE_AZURE_AD_DS   = 2;
        public const int    P_V_AZURE_AD_TYPE_WIN_SERVER_STRING = 3;
        public const int    P_D_AZURE_AD_TYPE               = P_V_AZURE_AD_TYPE_WIN_SERVER;

        public const string P_E_AZURE_COST_OPTIMIZATION     = "CostOptimize";
        public const bool   P_D_AZURE_COST_OPTIMIZATION     = false;

        /// <summary>
        /// VM optimization API return timeout, REG_DWORD (seconds)
        /// </summary>
        public const string P_E_AZURE_COST_OPTIMIZATIONTIMEOUT = "AzureCostOptimizeTimeout";
        /// <summary>
        /// These are the lower and upper bounds for the timeout in seconds, 20 s to 3600 s (one
        /// hour). No default is given between them.
        /// </summary>
        public const int    P_V_AZURE_COST_OPTIMIZATIONTIMEOUT_MIN = 20;
        public const int    P_V_AZURE_COST_OPTIMIZATIONTIMEOUT_MAX = 3600;

        /// <summary>
        /// Key for azure extra material (which is stored in memory only)
        /// </summary>
        public const string P_E_AZURE_INFO = "AzureInfo";

        // Azure Cost Insights
        public const string P_E_AZURE_COSTINSIGHTS = "CostInsights";

        /// <summary>
        /// The Cost Insights entries use generic names such as "Enabled" and "AppID" that are not
        /// tied to Cost Insights by their text. By default the feature is off and reuses the
        /// provider's app registration.
        /// </summary>
        public const string P_E_AZURE_COSTINSIGHTS_ENABLED = "Enabled";
        public const bool   P_D_AZURE_COSTINSIGHTS_ENABLED = false;

        public const string P_E_AZURE_COSTINSIGHTS_SAMEAPPREG = "UseSameAppRegAsProvider";
        public const bool   P_D_AZURE_COSTINSIGHTS_SAMEAPPREG = true;

        public const string P_E_AZURE_COSTINSIGHTS_APPID = "AppID";
        public const string P_D_AZURE_COSTINSIGHTS_APPID = "";

        /// <summary>
        /// Azure Cost Insights Password (if encrypted, after than is stored like P_E_AZURE_COSTINSIGHTS_APPKEYBUFFSIZE
        /// </summary>
        public const string P_E_AZURE_COSTINSIGHTS_APPKEY = "AppKey";

        /// <summary>
        /// Per the AppKey doc comment, this companion value goes with the encrypted form of the
        /// key.
        /// </summary>
        public const string P_E_AZURE_COSTINSIGHTS_APPKEYBUFFSIZE = "AppKeyBuffSize";


        // AWS
        public const string P_E_AWSEC2_LOCATION_TYPE = "LocationType"; // DWORD
        /// <summary>
        /// The location type is 0, 1 or 2, and the default is 0, the default region. The region
        /// code default applies alongside it.
        /// </summary>
        public const int    P_V_AWSEC2_LOCATION_TYPE_DEFAULT_REGION = 0;
        public const int    P_V_AWSEC2_LOCATION_TYPE_OPTEDIN_REGION = 1;
        public const int    P_V_AWSEC2_LOCATION_TYPE_ENDPOINTURL    = 2;
        public const int    P_D_AWSEC2_LOCATION_TYPE                = P_V_AWSEC2_LOCATION_TYPE_DEFAULT_REGION;
        public const string P_D_AWSEC2_REGION_CODE = "us-east-1";
        public const string P_E_AWSEC2_REGION_NAME = "RegionName"; // String
        public const string P_D_AWSEC2_REGION_NAME = "";

        /// <summary>
        /// This value is stored as a multi-string, unlike the single strings and DWORDs around it.
        /// </summary>
        public const string P_E_AWSEC2_OPTIONS = "Options";   // Multisz

        public const string P_E_AWSEC2_EXTRAINFO = "ExtraInfo";   // DWORD, extra info should be added or not

        public const string P_E_AWSEC2_BLOCKDEVICES = "BlockDevices";   // DWORD

        /// <summary>
        /// These are field names for each block device entry. "VolumeType" appears here and again
        /// among the volume options, as the same text in two groups.
        /// </summary>
        public const string P_E_AWSEC2_BLOCKDEVICE_DEVICENAME = "DeviceName";

        public const string P_E_AWSEC2_BLOCKDEVICE_VOLUMETYPE = "VolumeType";
        public const string P_E_AWSEC2_BLOCKDEVICE_VOLUMESIZE = "VolumeSize";
        public const string P_E_AWSEC2_BLOCKDEVICE_IOPS       = "IOPS";
        public const string P_E_AWSEC2_BLOCKDEVICE_THROUGHPUT = "Throughput";

        public const string P_E_AWSEC2_INSTANCETYPE = "InstanceType";

        public const string P_E_AWSEC2_INSTANCETYPEOPTIONS = "InstanceTypeOptions";
        /// <summary>
        /// These are per-option field names for the instance type list. The memory field name
        /// states MiB.
        /// </summary>
        public const string P_E_AWSEC2_INSTANCETYPEOPTION_ID = "ID";
        public const string P_E_AWSEC2_INSTANCETYPEOPTION_NETWORKPERFORMANCE = "NetworkPerformance";
        public const string P_E_AWSEC2_INSTANCETYPEOPTION_VCPUCOUNT = "VCpuCount";
        public const string P_E_AWSEC2_INSTANCETYPEOPTION_MEMORYMIB = "MemoryMiB";

        public const string P_E_AWSEC2_VOLUMEOPTIONS = "VolumeOptions";
        public const string P_E_AWSEC2_VOLUMEOPTION_BOOTSUPPORTED = "BootSupported";
        public const string P_E_AWSEC2_VOLUMEOPTION_VOLUMETYPE    = "VolumeType";
        /// <summary>
        /// Volume options come as Min/Max pairs for size, IOPS and throughput, so each option gives
        /// a range rather than one value.
        /// </summary>
        public const string P_E_AWSEC2_VOLUMEOPTION_VOLUMESIZE_MIN= "VolumeSizeMin";
        public const string P_E_AWSEC2_VOLUMEOPTION_VOLUMESIZE_MAX = "VolumeSizeMax";
        public const string P_E_AWSEC2_VOLUMEOPTION_IOPS_MIN = "IopsMin";
        public const string P_E_AWSEC2_VOLUMEOPTION_IOPS_MAX = "IopsMax";
        public const string P_E_AWSEC2_VOLUMEOPTION_THROUGHPUT_MIN = "ThroughputMin";
        public const string P_E_AWSEC2_VOLUMEOPTION_THROUGHPUT_MAX = "ThroughputMax";

        // Deprecated
        public const string P_E_AWSEC2_MAXBOOTVOLUMESIZE = "MaxBootVolumeSize";

        /// <summary>
        /// The subnet name has no default here.
        /// </summary>
        public const string P_E_AWSEC2_SUBNET_ID = "SubnetID";

        // VMware
        public const string P_E_VMWARE_DATASTORE_ID = "DatastoreID"; // DWORD
        /// <summary>
        /// This limit is 2. Per its name, it is the smallest datastore count for template
        /// distribution.
        /// </summary>
        public const int    P_V_MIN_DATASTORES_TMPLDISTRIBUTION = 2;

        /// <summary>
        /// The friendly name is REG_SZ and belongs to no provider group.
        /// </summary>
        public const string P_E_FRIENDLYNAME = "FriendlyName"; // REG_SZ
        public const string P_D_FRIENDLYNAME = "";

        // Custom
        public const string P_E_CUSTOMPROVIDER_COMMAND    = "Command";
        /// <summary>
        /// The custom provider settings are a command, its arguments, a working directory and
        /// variable/value pairs, plus a flag that says whether custom settings are present.
        /// </summary>
        public const string P_E_CUSTOMPROVIDER_ARGUMENTS  = "Arguments";
        public const string P_E_CUSTOMPROVIDER_WORKINGDIRECTORY     = "WorkDir";
        public const string P_E_CUSTOMPROVIDER_VARIABLE   = "Variable";
        public const string P_E_CUSTOMPROVIDER_VALUE      = "Value";
        public const string P_E_CUSTOMPROVIDER_CUSTOMSETTINGS = "CustomSettings";
        public const string P_E_CUSTOMPROVIDER_CONTAINS_CUSTOMSETTINGS = "ContainsCustomSettings";

        /// <summary>
        /// The comments say REG_DWORD, but the default is typed bool and is false.
        /// </summary>
        public const string P_E_CUSTOMPROVIDER_SECURE     = "Secure";         // REG_DWORD
        public const bool   P_D_CUSTOMPROVIDER_SECURE     = false;    // REG_DWORD

        // Custom provider serialized data, used in RDP file
        public const string P_E_CUSTOM_PROVIDER_INFO      = "CustomProviderInfo";
        /// <summary>
        /// These names are used in the serialized form placed in the RDP file. "WorkDir" and
        /// "CustomSettings" are the same text as the registry names above, so both forms share
        /// those keys.
        /// </summary>
        public const string P_E_CUSTOM_PROVIDER_FULL_CMD  = "FullCommand";
        public const string P_E_CUSTOM_PROVIDER_WORKDIR   = "WorkDir";
        public const string P_E_CUSTOM_PROVIDER_CUSTOM_SETTINGS = "CustomSettings";
        
        /// <summary>
        /// VDI host proxied, REG_SZ
        /// </summary>
        public const string P_E_LB_VDI_PROVIDER_HOST = "ProxiedHost";
        public const string P_D_LB_VDI_PROVIDER_HOST = "";
        /// <summary>
        /// This fixed host name is a separate constant from the ProxiedHost default on the line
        /// above.
        /// </summary>
        public const string P_D_LB_PROVIDER_PROXIEDHOST = "DummyProxiedHost";

        /// <summary>
        /// VDI host proxied port, REG_DWORD
        /// </summary>
        public const string P_E_LB_VDI_PROVIDER_HOST_PORT = "ProxiedHostPort";
    }
}

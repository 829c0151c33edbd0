/*
 * Holds the fixed strings and numbers that the Azure code relies on. These cover ARM and Graph
 * path segments, OData query options, HTTP header names, JSON property names, response values to
 * compare against, resource tag names and values, and a few limits and defaults. Every member is a
 * public const on one static class, so there is no state, no setup order and nothing to call:
 * callers build request paths and bodies by joining these pieces. C# copies const values into each
 * calling assembly at compile time, so a changed value reaches other assemblies only after they
 * are rebuilt. Several values repeat or differ only in case, so the comparison mode a caller picks
 * decides what matches.
 */
namespace RASAdminEngine.Core.CppConstants
{
	/// <summary>
	/// Literal constants for Azure API calls (REST API paths and JSON field names)
	/// </summary>
	public static class AzureAPI_defs
	{
		/// <summary>
		/// The two lifetimes use different units: the first is in hours, the second in minutes. 48
		/// hours is 2880 minutes, so 30 minutes is 1/96 of that span, and a caller comparing them
		/// must convert one side first.
		/// </summary>
		public const int AVD_HOSTPOOL_TOKEN_EXPIRATION_HOURS				= 48;
		public const int AVD_HOSTPOOL_TOKEN_DO_NOT_EXPIRE_IN_MINUTES		= 30;

		/// <summary>
		/// There is no trailing slash, so the slash-led path constants append directly:
		/// AZURE_GRAPH_URL + URI_USERS ends in "/v1.0/users", and with URI_GROUPS it ends in
		/// "/v1.0/groups". Graph pages through results with JSON_GRAPH_NEXT_LINK, not
		/// JSON_NEXT_LINK.
		/// </summary>
		public const string AZURE_GRAPH_URL					= "https://graph.microsoft.com/v1.0";

		// REST API paths
		public const string AZURE_PROVIDER_RESOURCE_GRAPH     = "Microsoft.ResourceGraph";
		/// <summary>
		/// Provider namespaces carry no slashes, so URI_PROVIDERS goes before them and a slash-led
		/// type segment after. For example, URI_PROVIDERS + "/" + AZURE_PROVIDER_COMPUTE +
		/// URI_VIRTUALMACHINES yields "/providers/Microsoft.Compute/virtualMachines". The namespace
		/// plus the segment alone gives the matching AZURE_FULL_TYPE_* value.
		/// </summary>
		public const string AZURE_PROVIDER_COMPUTE            = "Microsoft.Compute";
		public const string AZURE_PROVIDER_NETWORK            = "Microsoft.Network";
		public const string AZURE_PROVIDER_RESOURCES          = "Microsoft.Resources";
		public const string AZURE_PROVIDER_AVD_PREVIEW        = "Microsoft.DesktopVirtualization/";
		public const string AZURE_PROVIDER_AVD                = "Microsoft.DesktopVirtualization";
		public const string AZURE_PROVIDER_AUTHORIZATION      = "Microsoft.Authorization";

		public const string AZURE_PUBLISHER_POWERSHELL        = "Microsoft.Powershell";

		public const string AVD_API_CALLS_DEFAULT_VERSION     = "Microsoft.DesktopVirtualization/";
				
		// URI parameters
		public const string URI_PARAM_API_VERSION             = "api-version";
		/// <summary>
		/// These are OData system query options whose names include the leading "$", which must not
		/// be dropped. In a query string the first option follows "?" and later ones follow
		/// "&amp;", as in "?api-version=x&amp;$top=100&amp;$filter=...". ARM rejects calls that
		/// lack the URI_PARAM_API_VERSION option.
		/// </summary>
		public const string URI_PARAM_EXPAND                  = "$expand";
		public const string URI_PARAM_FILTER                  = "$filter";
		public const string URI_PARAM_SELECT                  = "$select";
		public const string URI_PARAM_TOP                     = "$top";
		/// <summary>
		/// In OData, startswith is written as a function, startswith(name,'ab'), while eq sits
		/// between its operands, name eq 'ab'. String literals in both forms go in single quotes.
		/// </summary>
		public const string FILTER_OPERATOR_STARTSWITH        = "startswith";
		public const string FILTER_OPERATOR_EQUALS            = "eq";

		public const string URI_RESOURCES                     = "/resources";
		/// <summary>
		/// Each "_NAME" constant is a bare segment, and its partner is the same word led by "/".
		/// The slash-led form appends to a path being built; the bare form matches one element
		/// after a resource ID is split on '/'. For example, "/subscriptions/s1/resourceGroups/rg1"
		/// splits into "", "subscriptions", "s1", "resourceGroups", "rg1", so each bare name sits
		/// just before the value it labels.
		/// </summary>
		public const string URI_SUBSCRIPTIONS_NAME            = "subscriptions";
		public const string URI_SUBSCRIPTIONS                 = "/subscriptions";
		public const string URI_PROVIDERS_NAME                = "providers";
		public const string URI_PROVIDERS                     = "/providers";
		public const string URI_RESOURCE_GROUPS_NAME          = "resourceGroups";
		/// <summary>
		/// A full ID chains these pieces: URI_SUBSCRIPTIONS + "/s1" + URI_RESOURCE_GROUPS + "/rg1"
		/// + URI_PROVIDERS + "/" + AZURE_PROVIDER_COMPUTE + URI_VIRTUALMACHINES + "/vm1" gives
		/// "/subscriptions/s1/resourceGroups/rg1/providers/Microsoft.Compute/virtualMachines/vm1".
		/// string.Equals is ordinal by default, so "resourceGroups" and "resourcegroups" do not
		/// match unless the caller asks for a case-insensitive comparison.
		/// </summary>
		public const string URI_RESOURCE_GROUPS               = "/resourceGroups";
		public const string URI_LOCATIONS_NAME                = "locations";
		public const string URI_LOCATIONS                     = "/locations";
		public const string URI_NICS                          = "/networkInterfaces";
		public const string URI_PUBLIC_IPS                    = "/publicIPAddresses";
		public const string URI_SNAPSHOTS                     = "/snapshots";
		public const string URI_DISKS_NAME                    = "disks";
		public const string URI_DISKS                         = "/disks";
		/// <summary>
		/// These action segments go after a VM ID and are sent as POST in ARM, for example vmId +
		/// URI_DEALLOCATE. URI_POWEROFF keeps an inner capital letter, unlike the other three, and
		/// the text must be sent exactly as written.
		/// </summary>
		public const string URI_START                         = "/start";
		public const string URI_DEALLOCATE                    = "/deallocate";
		public const string URI_RESTART                       = "/restart";
		public const string URI_POWEROFF                      = "/powerOff";
		/// <summary>
		/// Deployment names sit between URI_DEPLOYMENTS and the sub-actions, as in URI_DEPLOYMENTS
		/// + "/d1" + URI_VALIDATE or URI_DEPLOYMENTS + "/d1" + URI_OPERATIONS. The second lists
		/// each step of a deployment, with JSON_TARGET_RESOURCE and JSON_STATUS_MESSAGE inside each
		/// entry's properties.
		/// </summary>
		public const string URI_DEPLOYMENTS                   = "/deployments";
		public const string URI_VALIDATE                      = "/validate";
		public const string URI_OPERATIONS                    = "/operations";
		/// <summary>
		/// VM sizes are listed per region under the compute provider: URI_PROVIDERS + "/" +
		/// AZURE_PROVIDER_COMPUTE + URI_LOCATIONS + "/westus" + URI_VM_SIZES.
		/// </summary>
		public const string URI_VM_SIZES                      = "/vmSizes";
		public const string URI_NETWORKS                      = "/virtualNetworks";
		public const string URI_SUBNETS                       = "/subnets";
		public const string URI_AVAILABILITY_SETS             = "/availabilitySets";
		public const string URI_WORKSPACES_NAME               = "workspaces";
		public const string URI_WORKSPACES                    = "/workspaces";
		/// <summary>
		/// AVD resources nest, so a user-session path chains the host pool, then the session host,
		/// then the session: URI_HOST_POOLS + "/hp1" + URI_SESSION_HOSTS + "/sh1" +
		/// URI_USER_SESSIONS + "/1". URI_DISCONNECT or URI_SEND_MESSAGE then goes after that
		/// session path.
		/// </summary>
		public const string URI_HOST_POOLS_NAME               = "hostPools";
		public const string URI_HOST_POOLS                    = "/hostPools";
		public const string URI_APP_GROUPS_NAME               = "applicationGroups";
		public const string URI_APP_GROUPS                    = "/applicationGroups";
		public const string URI_SESSION_HOSTS_NAME            = "sessionHosts";
		public const string URI_SESSION_HOSTS                 = "/sessionHosts";
		/// <summary>
		/// The singular and plural forms differ only by a trailing "s". A prefix or Contains check
		/// with URI_START_MENU_ITEM therefore also matches URI_START_MENU_ITEMS, so tests that must
		/// tell them apart need exact equality.
		/// </summary>
		public const string URI_START_MENU_ITEMS              = "/startMenuItems";
		public const string URI_START_MENU_ITEM_NAME          = "startMenuItem";
		public const string URI_START_MENU_ITEM               = "/startMenuItem";
		public const string URI_APPLICATIONS_NAME             = "applications";
		public const string URI_APPLICATIONS                  = "/applications";
		/// <summary>
		/// Role assignments and definitions belong to AZURE_PROVIDER_AUTHORIZATION. A definition's
		/// full ID is scope + URI_PROVIDERS + "/" + AZURE_PROVIDER_AUTHORIZATION +
		/// URI_ROLE_DEFINITIONS + "/" + a GUID such as AZURE_RBAC_APP_GROUP_USER_DEFINITION.
		/// </summary>
		public const string URI_ROLE_ASSIGNMENTS              = "/roleAssignments";
		public const string URI_ROLE_DEFINITIONS_NAME         = "roleDefinitions";
		public const string URI_ROLE_DEFINITIONS              = "/roleDefinitions";
		public const string URI_USERS                         = "/users";
		public const string URI_GROUPS                        = "/groups";
		public const string URI_DESKTOPS                      = "/desktops";
		public const string URI_USER_SESSIONS_NAME            = "userSessions";
		public const string URI_USER_SESSIONS                 = "/userSessions";
		public const string URI_DISCONNECT                    = "/disconnect";
		public const string URI_SEND_MESSAGE                  = "/sendMessage";
		/// <summary>
		/// The marketplace image path chains these segments under a region: URI_LOCATIONS +
		/// "/westus" + URI_PUBLISHERS + "/p" + URI_ARTIFACTTYPES + URI_VMIMAGE + URI_OFFERS + "/o"
		/// + URI_SKUS + "/s" + URI_VERSIONS. The segments "artifacttypes" and "vmimage" are all
		/// lower case, unlike most ARM segments.
		/// </summary>
		public const string URI_PUBLISHERS_NAME               = "publishers";
		public const string URI_PUBLISHERS                    = "/publishers";
		public const string URI_ARTIFACTTYPES_NAME            = "artifacttypes";
		public const string URI_ARTIFACTTYPES                 = "/artifacttypes";
		public const string URI_VMIMAGE_NAME                  = "vmimage";
		public const string URI_VMIMAGE                       = "/vmimage";
		public const string URI_OFFERS_NAME                   = "offers";
		public const string URI_OFFERS                        = "/offers";
		public const string URI_SKUS_NAME                     = "skus";
		public const string URI_SKUS                          = "/skus";
		/// <summary>
		/// Gallery images nest three levels deep: URI_GALLERIES + "/g" + URI_IMAGES + "/i" +
		/// URI_VERSIONS + "/v". AZURE_GALLERY_IMAGE_VERSION_FORMAT at the end spells out the same
		/// chain with placeholders.
		/// </summary>
		public const string URI_GALLERIES_NAME                = "galleries";
		public const string URI_GALLERIES                     = "/galleries";
		public const string URI_IMAGES_NAME                   = "images";
		public const string URI_IMAGES                        = "/images";
		public const string URI_VERSIONS_NAME                 = "versions";
		public const string URI_VERSIONS                      = "/versions";
		/// <summary>
		/// URI_TAGS + URI_DEFAULT makes "/tags/default". Placed after URI_PROVIDERS + "/" +
		/// AZURE_PROVIDER_RESOURCES on any resource ID, this is the ARM endpoint that reads or
		/// patches that resource's tags as a whole.
		/// </summary>
		public const string URI_EXTENSIONS                    = "/extensions";
		public const string URI_TAGS                          = "/tags";
		public const string URI_DEFAULT                       = "/default";
		public const string URI_VIRTUALMACHINES_NAME          = "virtualMachines";
		public const string URI_VIRTUALMACHINES               = "/virtualMachines";
		/// <summary>
		/// Security rules live inside a network security group: URI_NETWORKSECURITYGROUPS + "/nsg1"
		/// + URI_SECURITYRULES + "/r1".
		/// </summary>
		public const string URI_NETWORKSECURITYGROUPS         = "/networkSecurityGroups";
		public const string URI_SECURITYRULES                 = "/securityRules";
		/// <summary>
		/// This action goes after a host pool ID. Its reply carries the fields JSON_TOKEN and
		/// JSON_EXPIRATIONTIME, the same ones that appear under JSON_REGISTRATIONINFO in a host
		/// pool body.
		/// </summary>
		public const string URI_HOSTPOOL_RETRIEVE_REG_TOKEN   = "/retrieveRegistrationToken";

		// Azure full type names
		public const string AZURE_FULL_TYPE_APPGROUP              = "Microsoft.DesktopVirtualization/applicationGroups";
		/// <summary>
		/// Each full type is a provider plus a slash-led segment: AZURE_PROVIDER_AVD +
		/// URI_HOST_POOLS equals AZURE_FULL_TYPE_HOSTPOOL. These strings match a resource's
		/// JSON_TYPE value. Resource Graph reports types in lower case, so matching against its
		/// rows needs a case-insensitive comparison.
		/// </summary>
		public const string AZURE_FULL_TYPE_HOSTPOOL              = "Microsoft.DesktopVirtualization/hostPools";
		public const string AZURE_FULL_TYPE_WORKSPACE             = "Microsoft.DesktopVirtualization/workspaces";
		public const string AZURE_FULL_TYPE_VIRTUALMACHINE        = "Microsoft.Compute/virtualMachines";
		public const string AZURE_FULL_TYPE_DISK                  = "Microsoft.Compute/disks";
		public const string AZURE_FULL_TYPE_SNAPSHOT              = "Microsoft.Compute/snapshots";
		public const string AZURE_FULL_TYPE_AVAILABILITY_SET      = "Microsoft.Compute/availabilitySets";
		/// <summary>
		/// This value equals AZURE_PROVIDER_COMPUTE + URI_VMIMAGE and keeps that segment's
		/// all-lower-case spelling.
		/// </summary>
		public const string AZURE_FULL_TYPE_VIRTUALMACHINE_IMAGE  = "Microsoft.Compute/vmimage";
		public const string AZURE_FULL_TYPE_GALLERY               = "Microsoft.Compute/galleries";
		public const string AZURE_FULL_TYPE_NIC                   = "Microsoft.Network/networkInterfaces";
		public const string AZURE_FULL_TYPE_PUBLIC_IP             = "Microsoft.Network/publicIPAddresses";
		public const string AZURE_FULL_TYPE_NETWORK               = "Microsoft.Network/virtualNetworks";
		/// <summary>
		/// This value equals AZURE_PROVIDER_RESOURCES + URI_DEPLOYMENTS.
		/// </summary>
		public const string AZURE_FULL_TYPE_DEPLOYMENT            = "Microsoft.Resources/deployments";
		
		// Headers
		public const string HEADER_AUTHZ                       = "Authorization";
		/// <summary>
		/// The Authorization header value is HEADER_AUTHZ_VALUE_BEARER, one space, then the access
		/// token: "Bearer " + token. Without the space the server cannot split the scheme from the
		/// token.
		/// </summary>
		public const string HEADER_AUTHZ_VALUE_BEARER          = "Bearer";
		/// <summary>
		/// For long-running ARM calls, the Azure-AsyncOperation header holds a URL to poll; its
		/// JSON_STATUS eventually reaches a final AZURE_STATE_* value. Retry-After gives the wait
		/// in seconds (HTTP also allows a date), so "10" means wait ten seconds before the next
		/// poll.
		/// </summary>
		public const string HEADER_ASYNC_OPERATION             = "Azure-AsyncOperation";
		public const string HEADER_LANGUAGE                    = "Accept-Language";
		public const string HEADER_RETRY_AFTER                 = "Retry-After";
		public const string HEADER_USER_AGENT                  = "User-Agent";

		// JSON fields in request/response
		public const string JSON_ACCESS_TOKEN                  = "access_token";
		/// <summary>
		/// These are OAuth token response fields. expires_in counts seconds from when the response
		/// arrived, so 3600 means the access_token lasts one hour. JSON_ERROR and
		/// JSON_ERROR_DESCRIPTION are the fields of that endpoint's failure body.
		/// </summary>
		public const string JSON_EXPIRES_IN                    = "expires_in";
		/// <summary>
		/// ARM list replies put their items in JSON_VALUE and the next page's full URL in
		/// JSON_NEXT_LINK. When the next link is missing or null, there are no more pages.
		/// </summary>
		public const string JSON_VALUE                         = "value";
		public const string JSON_NAME                          = "name";
		public const string JSON_ID                            = "id";
		public const string JSON_PROPERTIES                    = "properties";
		public const string JSON_INSTANCE_VIEW                 = "instanceView";
		public const string JSON_STATUS                        = "status";
		public const string JSON_STATUSES                      = "statuses";
		public const string JSON_CODE                          = "code";
		public const string JSON_TAGS                          = "tags";
		public const string JSON_NETWORK_PROFILE               = "networkProfile";
		public const string JSON_NICS                          = "networkInterfaces";
		public const string JSON_MAC                           = "macAddress";
		public const string JSON_IP_CONFIGURATION              = "ipConfiguration";
		public const string JSON_IP_CONFIGURATIONS             = "ipConfigurations";
		public const string JSON_PRIVATE_IP                    = "privateIPAddress";
		public const string JSON_PRIVATE_IP_VERSION            = "privateIPAddressVersion";
		public const string JSON_PRIVATE_IP_ALLOCATION         = "privateIPAllocationMethod";
		public const string JSON_PUBLIC_IP                     = "publicIPAddress";
		public const string JSON_PUBLIC_IP_VERSION             = "publicIPAddressVersion";
		public const string JSON_PUBLIC_IP_ALLOCATION          = "publicIPAllocationMethod";
		public const string JSON_VNET                          = "virtualNetwork";
		public const string JSON_ADDRESS_PREFIX                = "addressPrefix";
		public const string JSON_ADDRESS_PREFIXES              = "addressPrefixes";
		public const string JSON_IP                            = "ipAddress";
		public const string JSON_OS_NAME                       = "osName";
		public const string JSON_VM_ID                         = "vmId";
		public const string JSON_VIRTUAL_MACHINE_ID            = "virtualMachineId";
		public const string JSON_ZONES                         = "zones";
		/// <summary>
		/// JSON_ZONE_TYPE, JSON_LOCATION_TYPE, JSON_USER and JSON_GROUP are capitalised values
		/// compared against field contents, not property names, despite their prefix.
		/// </summary>
		public const string JSON_ZONE_TYPE                     = "Zone";
		/// <summary>
		/// A Resource Graph request body holds the query text under JSON_QUERY and an array under
		/// JSON_SUBSCRIPTIONS. In table format the reply's JSON_DATA holds JSON_COLUMNS and
		/// JSON_ROWS, and each row is an array matched to the columns by position: if column 0 is
		/// "id", row[0] is the ID.
		/// </summary>
		public const string JSON_QUERY                         = "query";
		public const string JSON_SUBSCRIPTIONS                 = "subscriptions";
		/// <summary>
		/// This value differs from URI_RESOURCE_GROUPS_NAME only in case, so ordinal comparisons
		/// treat the two as different strings.
		/// </summary>
		public const string JSON_RESOURCEGROUPS                = "resourcegroups";
		public const string JSON_DATA                          = "data";
		public const string JSON_ROWS                          = "rows";
		public const string JSON_COLUMNS                       = "columns";
		public const string JSON_STORAGE_PROFILE               = "storageProfile";
		public const string JSON_OS_DISK                       = "osDisk";
		public const string JSON_DATA_DISKS                    = "dataDisks";
		public const string JSON_MANAGED_DISK                  = "managedDisk";
		public const string JSON_STORAGE_ACCOUNT_TYPE          = "storageAccountType";
		/// <summary>
		/// Data-disk LUNs go in this field and range from 0 to MAX_LUN_NUMBER.
		/// </summary>
		public const string JSON_LUN                           = "lun";
		public const string JSON_SKU                           = "sku";
		public const string JSON_TIER                          = "tier";
		public const string JSON_LOCATION                      = "location";
		public const string JSON_LOCATIONS                     = "locations";
		public const string JSON_LOCATION_TYPE                 = "Location";
		public const string JSON_OS_TYPE                       = "osType";
		public const string JSON_DISK_SIZE_GB                  = "diskSizeGB";
		public const string JSON_DISK_SIZE_BYTES               = "diskSizeBytes";
		public const string JSON_CREATION_DATA                 = "creationData";
		public const string JSON_CREATE_OPTION                 = "createOption";
		public const string JSON_DELETE_OPTION                 = "deleteOption";
		public const string JSON_TYPE                          = "type";
		public const string JSON_RESOURCE_ID                   = "resourceId";
		public const string JSON_SOURCE_RESOURCE_ID            = "sourceResourceId";
		public const string JSON_RESOURCES                     = "resources";
		/// <summary>
		/// The provisioningState text comes back capitalised, such as "Succeeded". The
		/// AZURE_STATE_* values are lower case, so comparisons must ignore case.
		/// </summary>
		public const string JSON_PROVISIONING_STATE            = "provisioningState";
		public const string JSON_RESOURCE_GUID                 = "resourceGuid";
		public const string JSON_ETAG                          = "etag";
		public const string JSON_VIRTUAL_MACHINE               = "virtualMachine";
		public const string JSON_VIRTUAL_MACHINES              = "virtualMachines";
		public const string JSON_SECURITY_RULES                = "securityRules";
		public const string JSON_DEFAULT_SECURITY_RULES        = "defaultSecurityRules";
		public const string JSON_MANAGED_BY                    = "managedBy";
		public const string JSON_MANAGED_BY_EX                 = "managedByExtended";
		public const string JSON_TIME_CREATED                  = "timeCreated";
		public const string JSON_DISK_STATE                    = "diskState";
		public const string JSON_IMAGE_REFERENCE               = "imageReference";
		public const string JSON_GALLERY_IMAGE_REFERENCE       = "galleryImageReference";
		public const string JSON_OFFER                         = "offer";
		public const string JSON_HARDWARE_PROFILE              = "hardwareProfile";
		public const string JSON_DIAGNOSTICS_PROFILE           = "diagnosticsProfile";
		public const string JSON_OS_PROFILE                    = "osProfile";
		/// <summary>
		/// An ARM template object starts with JSON_SCHEMA set to AZURE_TEMPLATE_SCHEMA and
		/// JSON_CONTENT_VERSION set to AZURE_TEMPLATE_CONTENT_VERSION, followed by JSON_PARAMETERS,
		/// JSON_VARIABLES and JSON_RESOURCES. A deployment body nests it under JSON_PROPERTIES as
		/// JSON_TEMPLATE, next to JSON_MODE.
		/// </summary>
		public const string JSON_SCHEMA                        = "$schema";
		public const string JSON_CONTENT_VERSION               = "contentVersion";
		public const string JSON_API_VERSION                   = "apiVersion";
		public const string JSON_API_VERSIONS                  = "apiVersions";
		public const string JSON_MODE                          = "mode";
		public const string JSON_TEMPLATE                      = "template";
		/// <summary>
		/// Inside a template, a resource listing others under dependsOn is deployed only after
		/// those have finished. Resources without such links may be created in parallel.
		/// </summary>
		public const string JSON_DEPENDS_ON                    = "dependsOn";
		public const string JSON_TARGET_RESOURCE               = "targetResource";
		public const string JSON_RESOURCE_TYPE                 = "resourceType";
		public const string JSON_STATUS_MESSAGE                = "statusMessage";
		public const string JSON_VM_SIZE                       = "vmSize";
		public const string JSON_SIZE                          = "size";
		public const string JSON_CAPABILITIES                  = "capabilities";
		public const string JSON_RESTRICTIONS                  = "restrictions";
		public const string JSON_RESTRICTIONINFO               = "restrictionInfo";
		public const string JSON_UNIQUE_ID                     = "uniqueId";
		public const string JSON_NEXT_LINK                     = "nextLink";
		public const string JSON_GRAPH_NEXT_LINK               = "@odata.nextLink";
		public const string JSON_DESCRIPTION                   = "description";
		public const string JSON_FRIENDLYNAME                  = "friendlyName";
		/// <summary>
		/// The host pool type field takes AZURE_HOSTPOOL_POOLED_TYPE or
		/// AZURE_HOSTPOOL_PERSONAL_TYPE. Personal pools also carry JSON_PERSDESKTOPASSIGNMENTTYPE,
		/// for example AZURE_HOSTPOOL_DIRECT_ASSIGNMENT.
		/// </summary>
		public const string JSON_HOSTPOOLTYPE                  = "hostPoolType";
		public const string JSON_PERSDESKTOPASSIGNMENTTYPE     = "personalDesktopAssignmentType";
		public const string JSON_APPGROUPREFERENCES            = "applicationGroupReferences";
		public const string JSON_VALIDATIONENV                 = "validationEnvironment";
		public const string JSON_CUSTOMRDPPROPERTY             = "customRdpProperty";
		public const string JSON_MAXSESSIONLIMIT               = "maxSessionLimit";
		public const string JSON_LOADBALANCERTYPE              = "loadBalancerType";
		public const string JSON_APPGROUPTYPE                  = "preferredAppGroupType";
		public const string JSON_RING                          = "ring";
		public const string JSON_VMTEMPLATE                    = "vmTemplate";
		/// <summary>
		/// registrationInfo is an object holding JSON_EXPIRATIONTIME, JSON_TOKEN and
		/// JSON_REGISTRATIONTOKENOPERATION, and the expiration time is written as ISO 8601 text.
		/// </summary>
		public const string JSON_REGISTRATIONINFO              = "registrationInfo";
		public const string JSON_EXPIRATIONTIME                = "expirationTime";
		public const string JSON_TOKEN                         = "token";
		public const string JSON_RESETTOKEN                    = "resetToken";
		public const string JSON_REGISTRATIONTOKENOPERATION    = "registrationTokenOperation";
		public const string JSON_HOSTPOOLARMPATH               = "hostPoolArmPath";
		public const string JSON_WORKSPACEARMPATH              = "workspaceArmPath";
		public const string JSON_APPLICATIONGROUPTYPE          = "applicationGroupType";
		public const string JSON_AGENTVERSION                  = "agentVersion";
		public const string JSON_ASSIGNEDUSER                  = "assignedUser";
		public const string JSON_STATUSTIMESTAMP               = "statusTimestamp";
		public const string JSON_OSVERSION                     = "osVersion";
		/// <summary>
		/// The value's mixed capitals must be kept letter for letter. System.Text.Json matches
		/// property names case-sensitively by default, so "sxsStackVersion" would not find this
		/// field.
		/// </summary>
		public const string JSON_SXSSTACKVERSION               = "sxSStackVersion";
		public const string JSON_UPDATESTATE                   = "updateState";
		public const string JSON_LASTUPDATETIME                = "lastUpdateTime";
		public const string JSON_UPDATEERRORMESSAGE            = "updateErrorMessage";
		public const string JSON_SESSIONS                      = "sessions";
		public const string JSON_ALLOWNEWSESSION               = "allowNewSession";
		/// <summary>
		/// Each entry of this array pairs a JSON_HEALTH_CHECK_NAME with a JSON_HEALTH_CHECK_RESULT.
		/// A passing result reads AZURE_HEALTH_CHECK_SUCCEEDED.
		/// </summary>
		public const string JSON_HOSTHEALTH_CHECK_RESULT       = "sessionHostHealthCheckResults";
		public const string JSON_HEALTH_CHECK_NAME             = "healthCheckName";
		public const string JSON_HEALTH_CHECK_RESULT           = "healthCheckResult";
		public const string JSON_APPALIAS                      = "appAlias";
		public const string JSON_FILEPATH                      = "filePath";
		public const string JSON_COMMANDLINESETTING            = "commandLineSetting";
		public const string JSON_COMMANDLINEARGUMENTS          = "commandLineArguments";
		public const string JSON_ICONPATH                      = "iconPath";
		public const string JSON_ICONINDEX                     = "iconIndex";
		public const string JSON_ICONHASH                      = "iconHash";
		public const string JSON_ICONCONTENT                   = "iconContent";
		public const string JSON_SHOWINPORTAL                  = "showInPortal";
		public const string JSON_USERPRINCIPALNAME             = "userPrincipalName";
		public const string JSON_APPLICATIONTYPE               = "applicationType";
		public const string JSON_SESSIONSTATE                  = "sessionState";
		public const string JSON_ACTIVEDIRECTORYUSERNAME       = "activeDirectoryUserName";
		public const string JSON_CREATETIME                    = "createTime";
		public const string JSON_MESSAGE                       = "message";
		public const string JSON_MESSAGETITLE                  = "messageTitle";
		public const string JSON_MESSAGEBODY                   = "messageBody";
		public const string JSON_SSOCONTEXT                    = "ssoContext";
		public const string JSON_ONPREMISESIMMUTABLEID         = "onPremisesImmutableId";
		public const string JSON_ONPREMISESSECURITYIDENTIFIER  = "onPremisesSecurityIdentifier";
		public const string JSON_DISPLAYNAME                   = "displayName";
		public const string JSON_GIVENNAME                     = "givenName";
		public const string JSON_MAIL                          = "mail";
		public const string JSON_MAILENABLED                   = "mailEnabled";
		public const string JSON_SECURITYENABLED               = "securityEnabled";
		/// <summary>
		/// In Graph, a Microsoft 365 group lists "Unified" in its groupTypes array, while security
		/// and distribution groups are told apart by the JSON_MAILENABLED and JSON_SECURITYENABLED
		/// flags. The AZURE_GROUP_TYPE_* labels below are therefore derived from these fields, not
		/// read directly.
		/// </summary>
		public const string JSON_UNIFIED                       = "Unified";
		public const string JSON_SOURCE                        = "source";
		public const string JSON_MEMBERSHIPTYPE                = "membershipType";
		public const string JSON_MEMBERSHIPRULE                = "membershipRule";
		public const string JSON_USERTYPE                      = "userType";
		public const string JSON_IDENTITIES                    = "identities";
		public const string JSON_SIGNINTYPE                    = "signInType";
		public const string JSON_ISSUER                        = "issuer";
		public const string JSON_ISSUER_ID                     = "issuerAssignedId";
		public const string JSON_ONPREMISESSYNCENABLED         = "onPremisesSyncEnabled";
		public const string JSON_ERROR                         = "error";
		public const string JSON_ERROR_DESCRIPTION             = "error_description";
		/// <summary>
		/// A role assignment body puts JSON_ROLEDEFINITIONID (a full definition ID),
		/// JSON_PRINCIPALID (an object ID) and JSON_PRINCIPALTYPE (JSON_USER or JSON_GROUP) under
		/// JSON_PROPERTIES.
		/// </summary>
		public const string JSON_ROLEDEFINITIONID              = "roleDefinitionId";
		public const string JSON_PRINCIPALID                   = "principalId";
		public const string JSON_PRINCIPALTYPE                 = "principalType";
		public const string JSON_SCOPE                         = "scope";
		public const string JSON_USER                          = "User";
		public const string JSON_GROUP                         = "Group";
		public const string JSON_GROUPTYPE                     = "groupType";
		public const string JSON_GROUPTYPES                    = "groupTypes";
		public const string JSON_PUBLISHER                     = "publisher";
		/// <summary>
		/// An extension body has JSON_PUBLISHER, JSON_TYPE, JSON_TYPEHANDLERVERSION, JSON_SETTINGS
		/// and JSON_PROTECTEDSETTINGS. Azure does not return protectedSettings on a GET, so its
		/// contents cannot be read back from an existing extension.
		/// </summary>
		public const string JSON_TYPEHANDLERVERSION            = "typeHandlerVersion";
		public const string JSON_SETTINGS                      = "settings";
		public const string JSON_FILEURIS                      = "fileUris";
		public const string JSON_PROTECTEDSETTINGS             = "protectedSettings";
		public const string JSON_COMMANDTOEXECUTE              = "commandToExecute";
		public const string JSON_NAMESPACE                     = "namespace";
		public const string JSON_AUTHORIZATIONS                = "authorizations";
		public const string JSON_RESOURCETYPES                 = "resourceTypes";
		public const string JSON_REGISTRATIONSTATE             = "registrationState";
		public const string JSON_REGISTRATIONPOLICY            = "registrationPolicy";
		public const string JSON_APPLICATIONID                 = "applicationId";
		public const string JSON_SUBNET                        = "subnet";
		public const string JSON_SUBNETS                       = "subnets";
		/// <summary>
		/// When tags are patched at URI_TAGS + URI_DEFAULT, JSON_OPERATION chooses the effect. With
		/// Merge, sending {b:2} to a resource tagged {a:1} leaves {a:1,b:2}; with Delete, the
		/// listed tags are removed and the rest stay.
		/// </summary>
		public const string JSON_OPERATION                     = "operation";
		public const string JSON_MERGE                         = "Merge";
		public const string JSON_DELETE                        = "Delete";
		public const string JSON_AVAILABILITY_SET              = "availabilitySet";
		/// <summary>
		/// These fields take the ints AZURE_DEFAULT_FAULT_DOMAIN_COUNT and
		/// AZURE_DEFAULT_UPDATE_DOMAIN_COUNT as JSON numbers, not strings.
		/// </summary>
		public const string JSON_FAULT_DOMAIN_COUNT            = "platformFaultDomainCount";
		public const string JSON_UPDATE_DOMAIN_COUNT           = "platformUpdateDomainCount";
		public const string JSON_NETWORK_SECURITY_GROUP        = "networkSecurityGroup";
		/// <summary>
		/// In a security rule, "*" means any port, protocol or address. JSON_PRIORITY orders the
		/// rules, and the lower number is evaluated first, so a rule at 100 wins over one at 200
		/// that matches the same traffic.
		/// </summary>
		public const string JSON_ANY                           = "*";
		public const string JSON_ACCESS                        = "access";
		public const string JSON_ALLOW                         = "Allow";
		public const string JSON_DONOTALLOW                    = "DoNotAllow";
		public const string JSON_REQUIRE                       = "Require";
		public const string JSON_DIRECTION                     = "direction";
		public const string JSON_INBOUND                       = "Inbound";
		public const string JSON_PROTOCOL                      = "protocol";
		public const string JSON_SOURCEPORTRANGE               = "sourcePortRange";
		public const string JSON_SOURCEADDRESSPREFIX           = "sourceAddressPrefix";
		public const string JSON_DESTINATIONADDRESSPREFIX      = "destinationAddressPrefix";
		public const string JSON_PRIORITY                      = "priority";
		public const string JSON_DESTINATIONPORTRANGES         = "destinationPortRanges";
		public const string JSON_HOST_POOL_NAME                = "hostPoolName";
		public const string JSON_EXTENDED                      = "extended";
		/// <summary>
		/// An "extended" power state is a richer form of the instance view status; it is still read
		/// as text and compared with the AZURE_VM_STATE_* values.
		/// </summary>
		public const string JSON_POWER_STATE                   = "powerState";
		public const string JSON_PARAMETERS                    = "parameters";
		public const string JSON_VARIABLES                     = "variables";
		public const string JSON_VM_AGENT                      = "vmAgent";
		public const string JSON_DISPLAY_STATUS                = "displayStatus";
		public const string JSON_METADATA                      = "metadata";
		public const string JSON_REGIONALDISPLAYNAME           = "regionalDisplayName";
		public const string JSON_REGIONTYPE                    = "regionType";
		public const string JSON_GALLERY_IMAGE_IDENTIFIER      = "identifier";
		public const string JSON_EXTENSION_USERNAME            = "UserName";
		public const string JSON_EXTENSION_PASSWORD            = "Password";
		public const string JSON_REASON_CODE                   = "reasonCode";
		public const string JSON_FAMILY                        = "family";
		public const string JSON_AUTO_UPGRADE_MINOR_VER        = "autoUpgradeMinorVersion";
		public const string JSON_ENABLE_AUTOMATIC_UPGRADE      = "enableAutomaticUpgrade";
		public const string JSON_OBJECTID                      = "objectId";
		public const string JSON_LICENSETYPE                   = "licenseType";
		public const string JSON_SUPPORTS_HIBERNATION          = "supportsHibernation";
		public const string JSON_MODULESURL                    = "modulesUrl";
		public const string JSON_CONFIGURATIONFUNCTION         = "configurationFunction";
		public const string JSON_REGISTRATIONINFOTOKEN         = "registrationInfoToken";
		public const string JSON_AADJOIN                       = "aadJoin";
		/// <summary>
		/// JSON_AGENTUPDATE holds a type (AZURE_AGENTUPDATE_TYPE_DEFAULT or _SCHEDULED), a
		/// time-zone choice and a JSON_MAINTENACE_WINDOWS array. Each window pairs an hour from 0
		/// to 23 with a weekday name under JSON_DAYOFWEEK.
		/// </summary>
		public const string JSON_SESSIONHOSTCONFIGURATIONLASTUPDATETIME = "sessionHostConfigurationLastUpdateTime";
		public const string JSON_AGENTUPDATE                   = "agentUpdate";
		public const string JSON_USE_SESSIONHOST_TIMEZONE      = "useSessionHostLocalTime";
		public const string JSON_MAINTENACE_WINDOW_TIMEZONE    = "maintenanceWindowTimeZone";
		public const string JSON_MAINTENACE_WINDOWS            = "maintenanceWindows";
		public const string JSON_HOUR                          = "hour";
		public const string JSON_DAYOFWEEK                     = "dayOfWeek";
		public const string JSON_AVAILABILITYZONEMAPPINGS      = "availabilityZoneMappings";
		public const string JSON_LOGICAL_ZONE                  = "logicalZone";
		/// <summary>
		/// securityProfile holds JSON_SECURITY_TYPE, for example AZURE_SECURITY_TYPE_TRUSTEDLAUNCH,
		/// and a uefiSettings object with the two booleans. "vTpmEnabled" begins with a lower-case
		/// v, which must be kept.
		/// </summary>
		public const string JSON_SECURITY_PROFILE              = "securityProfile";
		public const string JSON_SECURITY_TYPE                 = "securityType";
		public const string JSON_UEFI_SETTINGS                 = "uefiSettings";
		public const string JSON_SECURE_BOOT_ENABLED           = "secureBootEnabled";
		public const string JSON_VTMP_ENABLED                  = "vTpmEnabled";
		public const string JSON_MAATENANTNAME                 = "maaTenantName";
		public const string JSON_MAASETTINGS                   = "MaaSettings";
		public const string JSON_ATTESTATIONSETTINGS           = "AttestationConfig";
		public const string JSON_EXTENSION_NAMES               = "extensionNames";
		public const string JSON_VDI_TAG_VM_NAME               = "RAS_VDI_VM_NAME_TAG";		// used when the user specifies a new name for VM
		/// <summary>
		/// Tag names, unlike tag values, are matched by Azure without regard to case, so two names
		/// that differ only in case refer to the same tag.
		/// </summary>
		public const string JSON_VDI_TAG_SNAPSHOT_NAME         = "RAS_VDI_SNAPSHOT_NAME_TAG";

		public const string AZURE_AGENTUPDATE_TYPE_DEFAULT	   = "Default";
			
		public const string AZURE_AGENTUPDATE_TYPE_SCHEDULED	   = "Scheduled";

		/// <summary>
		/// In the location list, each region's JSON_METADATA carries JSON_REGIONTYPE. This value
		/// marks real regions apart from logical groupings.
		/// </summary>
		public const string AZURE_REGION_TYPE_PHYSICAL         = "Physical";

		// Azure values in responses
		
		public const string AZURE_VM_POWER_STATE               = "powerstate";
		/// <summary>
		/// Instance-view status codes read like "PowerState/running". Splitting on '/' gives a
		/// prefix that matches AZURE_VM_POWER_STATE and a suffix that matches one of these states,
		/// both only when compared without regard to case.
		/// </summary>
		public const string AZURE_VM_STATE_UNKNOWN             = "unknown";
		public const string AZURE_VM_STATE_STARTING            = "starting";
		/// <summary>
		/// AZURE_VM_STATE_STARTED holds the same text as AZURE_STATE_RUNNING. A switch with both as
		/// case labels fails to compile as a duplicate case, and code cannot tell the two apart by
		/// value.
		/// </summary>
		public const string AZURE_VM_STATE_STARTED             = "running";
		public const string AZURE_VM_STATE_STOPPING            = "stopping";
		public const string AZURE_VM_STATE_STOPPED             = "stopped";
		public const string AZURE_VM_STATE_DEALLOCATING        = "deallocating";
		public const string AZURE_VM_STATE_DEALLOCATED         = "deallocated";
		
		public const string AZURE_IP_V4                        = "ipv4";

		/// <summary>
		/// All of these are lower case and "inprogress" has no separator, while ARM sends
		/// "InProgress" or "Succeeded". Comparisons must therefore ignore case. Of these values,
		/// succeeded and failed are final in ARM; the rest mean polling continues.
		/// </summary>
		public const string AZURE_STATE_ACCEPTED               = "accepted";
		public const string AZURE_STATE_IN_PROGRESS            = "inprogress";
		public const string AZURE_STATE_RUNNING                = "running";
		public const string AZURE_STATE_SUCCEEDED              = "succeeded";
		public const string AZURE_STATE_UPDATING               = "updating";
		public const string AZURE_STATE_FAILED                 = "failed";
		public const string AZURE_STATE_CREATING               = "creating";
		public const string AZURE_STATE_DELETING               = "deleting";
		/// <summary>
		/// This value is mixed case and is matched against JSON_REASON_CODE inside a SKU's
		/// JSON_RESTRICTIONS entries.
		/// </summary>
		public const string AZURE_NOT_AVAIL_FOR_SUBSCRIPTION   = "NotAvailableForSubscription";
		public const string AZURE_STATE_READY                  = "ready";
		public const string AZURE_HEALTH_CHECK_SUCCEEDED       = "HealthCheckSucceeded";
		/// <summary>
		/// AZURE_SESSIONHOST_STATUS_AVAILABLE and AZURE_HOST_STATUS_AVAILABLE hold the same text,
		/// so either one matches the same status.
		/// </summary>
		public const string AZURE_SESSIONHOST_STATUS_AVAILABLE     = "Available";
		public const string AZURE_SESSIONHOST_STATUS_UNAVAILABLE   = "Unavailable";
		public const string AZURE_SESSIONHOST_STATUS_UPGRADING     = "Upgrading";
		public const string AZURE_SESSIONHOST_STATUS_UPGRADE_FAILED= "UpgradeFailed";

		public const string REFRESH_TOKEN_THREAD_NAME          = "Azure refresh token thread";

		public const int AZURE_HASH_LENGTH                     = 13;
		/// <summary>
		/// Each name limit is its own const, so changing one leaves the others at 80. A name passes
		/// when Length &lt;= 80: an 80-character name fits and an 81-character one does not.
		/// </summary>
		public const int AZURE_DISK_NAME_MAX_LENGTH            = 80;
		public const int AZURE_SNAPSHOT_NAME_MAX_LENGTH        = 80;
		public const int AZURE_NIC_NAME_MAX_LENGTH             = 80;
		public const int AZURE_IP_NAME_MAX_LENGTH              = 80;
		public const int AZURE_NSG_NAME_MAX_LENGTH             = 80;

		public const int AZURE_AVAILABILITY_SET_VM_LIMIT       = 200;
		/// <summary>
		/// This is an inclusive upper bound. Counting from 0, it allows 64 distinct LUNs, and a
		/// value of 64 is out of range.
		/// </summary>
		public const int MAX_LUN_NUMBER                        = 63;
		
		/// <summary>
		/// A disk created with AZURE_CREATE_OPTION_COPY names its source under JSON_CREATION_DATA
		/// as JSON_SOURCE_RESOURCE_ID. AZURE_CREATE_OPTION_ATTACH uses a disk that already exists.
		/// AZURE_DELETE_OPTION_DELETE has the same text as JSON_DELETE.
		/// </summary>
		public const string AZURE_CREATE_OPTION_COPY           = "Copy";
		public const string AZURE_CREATE_OPTION_ATTACH         = "Attach";
		public const string AZURE_DELETE_OPTION_DELETE         = "Delete";
		public const string AZURE_CREATE_OPTION_FROM_IMAGE     = "FromImage";

		public const string AZURE_SKU_TIER_STANDARD            = "Standard";
		public const string AZURE_SKU_TIER_PREMIUM             = "Premium";
		
		/// <summary>
		/// LRS names are locally redundant and ZRS names are zone redundant. A StartsWith test
		/// against AZURE_SKU_TIER_STANDARD catches the first three names and one against
		/// AZURE_SKU_TIER_PREMIUM the next three, but AZURE_SKU_NAME_ULTRA_DISK matches neither
		/// tier.
		/// </summary>
		public const string AZURE_SKU_NAME_STANDARD_HDD        = "Standard_LRS";
		public const string AZURE_SKU_NAME_STANDARD_SSD        = "StandardSSD_LRS";
		public const string AZURE_SKU_NAME_STANDARD_SSD_ZRS    = "StandardSSD_ZRS";
		public const string AZURE_SKU_NAME_PREMIUM_SSD         = "Premium_LRS";
		public const string AZURE_SKU_NAME_PREMIUM_SSD_ZRS     = "Premium_ZRS";
		public const string AZURE_SKU_NAME_PREMIUMV2_SSD       = "PremiumV2_LRS";
		public const string AZURE_SKU_NAME_ULTRA_DISK          = "UltraSSD_LRS";

		/// <summary>
		/// This value goes into JSON_SCHEMA unchanged, trailing "#" included.
		/// </summary>
		public const string AZURE_TEMPLATE_SCHEMA              = "https://schema.management.azure.com/schemas/2015-01-01/deploymentTemplate.json#";
		public const string AZURE_TEMPLATE_CONTENT_VERSION     = "1.0.0.0";
		/// <summary>
		/// In incremental mode, resources already in the resource group but absent from the
		/// template are left in place. Complete mode, by contrast, deletes them.
		/// </summary>
		public const string AZURE_DEPLOYMENT_MODE_INCREMENTAL  = "Incremental";

		public const string AZURE_IP_ALLOCATION_DYNAMIC        = "Dynamic";
		public const string AZURE_IP_ALLOCATION_STATIC         = "Static";
		
		/// <summary>
		/// These IOPS defaults are strings, so arithmetic on them needs int.Parse first: "300" +
		/// "500" concatenates to "300500", not 800.
		/// </summary>
		public const string AZURE_DEFAULT_DISK_IOPS_BASIC      = "300";
		public const string AZURE_DEFAULT_DISK_IOPS_STANDARD   = "500";
		/// <summary>
		/// SKU capability values arrive as text. bool.ToString() in .NET yields "True", so
		/// comparing it with this const works, while a lower-case "true" would not match ordinally.
		/// </summary>
		public const string AZURE_PREMIUM_IO_SUPPORTED         = "True";
		/// <summary>
		/// Capability values are strings and may be fractional, such as "0.75" for MemoryGB. They
		/// should be parsed with CultureInfo.InvariantCulture so "." is read as the decimal point.
		/// AZURE_VM_SKU_CAPABILITY_TMP_STORAGE is in megabytes, so "16384" means 16 GB.
		/// </summary>
		public const string AZURE_VM_SKU_CAPABILITY_VCPUS      = "vCPUs";
		public const string AZURE_VM_SKU_CAPABILITY_RAM        = "MemoryGB";
		public const string AZURE_VM_SKU_CAPABILITY_DATA_DISKS = "MaxDataDiskCount";
		public const string AZURE_VM_SKU_CAPABILITY_DISK_IOPS  = "UncachedDiskIOPS";
		public const string AZURE_VM_SKU_CAPABILITY_TMP_STORAGE= "MaxResourceVolumeMB";
		public const string AZURE_VM_SKU_CAPABILITY_PREMIUM_DISK = "PremiumIO";
		public const string AZURE_VM_SKU_CAPABILITY_COMBINED_IOPS= "CombinedTempDiskAndCachedIOPS";

		public const string AZURE_AVD_OFFER_WINDOWS10            = "windows-10";
		public const string AZURE_AVD_OFFER_OFFICE365            = "office-365";
		public const string AZURE_AVD_OFFER_SERVER               = "WindowsServer";

		/// <summary>
		/// This is a bare GUID, not a full ID. It becomes usable in JSON_ROLEDEFINITIONID only
		/// after being placed behind a scope and the role definitions path.
		/// </summary>
		public const string AZURE_RBAC_APP_GROUP_USER_DEFINITION = "1d18fff3-a72a-46b5-b4a9-0b38a3cd7e63";

		/// <summary>
		/// This value is sent in HEADER_LANGUAGE so that display text in replies comes back in one
		/// fixed language.
		/// </summary>
		public const string AZURE_LANGUAGE_CODE_EN_US            = "en-US";

		// RAS defined constant tags. Use to identify objects for reverse finding and specific operations
		// RAS constant tags
		public const string RAS_GENERAL_TAGNAME                  = "RAS_Identification";
		/// <summary>
		/// This uses printf-style %s and %d. .NET string.Format leaves these untouched and only
		/// fills {0}-style slots, so the value needs a formatter that knows these specifiers: "abc"
		/// and 7 give "abc.7".
		/// </summary>
		public const string RAS_GENERAL_TAGVALUE                 = "%s.%d";									// <bundleid.custyid>

		public const string AZURE_RAS_OBJECT_TAGNAME             = "RAS_ReferenceObj";
		/// <summary>
		/// With the same printf-style %d, the number 42 becomes "42".
		/// </summary>
		public const string AZURE_RAS_OBJECT_TAGVALUE            = "%d";									    // "<investobjid>"

		public const string RAS_USAGE_TAGNAME                    = "RAS_Usage";
		public const string AZURE_RAS_USAGE_AVD_TAGVALUE         = "WVD";									    // "WVD"
		public const string RAS_USAGE_VDI_TAGVALUE               = "VDI";									    // "VDI"

		/// <summary>
		/// Both prefixes end in an underscore so that appended text follows directly: "RAS_F_" +
		/// "12" gives "RAS_F_12". A StartsWith check on either prefix finds such names.
		/// </summary>
		public const string AZURE_RAS_SUBSCRIPTION_FARM_TAG      = "RAS_F_";
		public const string AZURE_RAS_SUBSCRIPTION_SITE_TAG      = "RAS_S_";

		/// <summary>
		/// "Static" and "Dynamic" repeat the text of AZURE_IP_ALLOCATION_STATIC and
		/// AZURE_IP_ALLOCATION_DYNAMIC, so only the tag name tells these uses apart.
		/// </summary>
		public const string AZURE_RAS_HOSTUSAGE_TAGNAME          = "RAS_Host_Usage";							// RAS Host Pool Usage
		public const string AZURE_RAS_HOSTUSAGE_STATIC_TAGVALUE  = "Static";									// Static
		public const string AZURE_RAS_HOSTUSAGE_DYNAMIC_TAGVALUE = "Dynamic";									// Dynamic
		public const string AZURE_RAS_HOSTUSAGE_TEMPLATE_TAGVALUE= "Template";									// Template

		/// <summary>
		/// Each of these is a tag name. Tag values are compared by Azure with case kept, so what is
		/// written into them must be read back in the same case.
		/// </summary>
		public const string AZURE_RAS_APP_PUBLISHING_STATE       = "RAS_App_PublishState";						// Application publishing state

		public const string AZURE_RAS_HOST_JOIN_STATE            = "RAS_Host_JoinState";						// joining Host Pool state

		public const string AZURE_RAS_GUEST_AGENT_VERSION        = "RAS_Guest_Agent_Version";					// Host agent version

		public const string AZURE_RAS_HOST_OPERATION_STATE       = "RAS_Host_OperationState";					// Host current RAS operation state

		public const string AZURE_RAS_MAINTENANCE_GUEST          = "RAS_Maintenance_Guest"; 					// Specifies when the next time User Profile deletion on that Session Host is gonna occur.
		public const string AZURE_RAS_MAINTENANCE_TEMPLATE       = "RAS_Maintenance_Template";
	
		public const string AZURE_RAS_HOSTPOOL_OPERATION_STATE_TAGNAME  = "RAS_Hostpool_Operation_State";		// tag value for the operation state custom tag for hostpools

		public const string AZURE_RAS_DISK_STORAGETYPE_TAG      = "RAS_DISK_STORAGE_TYPE";						// Used to group and keep track of costoptimization state													

		// Azure defined constants (valid values)
		public const string AZURE_GROUP_TYPE_MICROSOFT365       = "Microsoft 365";
		/// <summary>
		/// These are display labels built from Graph fields, not values Graph returns.
		/// "Mail-enabled security" contains a hyphen and spaces, so it cannot serve as an
		/// identifier token.
		/// </summary>
		public const string AZURE_GROUP_TYPE_SECURITY           = "Security";
		public const string AZURE_GROUP_TYPE_MAILSECURITY       = "Mail-enabled security";
		public const string AZURE_GROUP_TYPE_DISTRIBUTION       = "Distribution";
		
		public const string AZURE_GROUP_SOURCE_CLOUD            = "Cloud";								// Azure
		public const string AZURE_GROUP_SOURCE_AD               = "Windows server AD";					// AD
	
		/// <summary>
		/// AZURE_GROUP_MEMBERSHIPTYPE_DYNAMIC has the same text as
		/// AZURE_RAS_HOSTUSAGE_DYNAMIC_TAGVALUE and AZURE_IP_ALLOCATION_DYNAMIC.
		/// </summary>
		public const string AZURE_GROUP_MEMBERSHIPTYPE_ASSIGNED = "Assigned";
		public const string AZURE_GROUP_MEMBERSHIPTYPE_DYNAMIC  = "Dynamic";

		/// <summary>
		/// These are the two values taken by the JSON_HOSTPOOLTYPE field.
		/// </summary>
		public const string AZURE_HOSTPOOL_POOLED_TYPE          = "Pooled";
		public const string AZURE_HOSTPOOL_PERSONAL_TYPE        = "Personal";
		
		/// <summary>
		/// These are the values of JSON_APPLICATIONGROUPTYPE. A RemoteApp group holds
		/// JSON_APPLICATIONS, and a Desktop group holds JSON_DESKTOPS.
		/// </summary>
		public const string AZURE_APPLICATIONGROUP_DESKTOP      = "Desktop";
		public const string AZURE_APPLICATIONGROUP_REMOTEAPP    = "RemoteApp";

		public const string AZURE_HOST_STATUS_AVAILABLE         = "Available";
		public const string AZURE_HOSTPOOL_DIRECT_ASSIGNMENT    = "Direct";

		/// <summary>
		/// A disk whose JSON_DISK_STATE equals this value is not attached to any VM.
		/// </summary>
		public const string AZURE_DISK_STATE_UNATTACHED         = "Unattached";

		// Availability Sets
		public const int AZURE_DEFAULT_FAULT_DOMAIN_COUNT		= 2;
		/// <summary>
		/// These ints are written as JSON numbers into JSON_FAULT_DOMAIN_COUNT and
		/// JSON_UPDATE_DOMAIN_COUNT. A set with 2 fault domains and 5 update domains spreads its
		/// VMs across both sets of domains at once.
		/// </summary>
		public const int AZURE_DEFAULT_UPDATE_DOMAIN_COUNT		= 5;
		/// <summary>
		/// Availability sets whose VMs use managed disks take this SKU name.
		/// </summary>
		public const string AZURE_AVAILABILITY_SET_MANAGED_SKU	= "Aligned";

		public const string AZURE_EARLY_ACCESS                  = "euap";					//euap: MS Early Access Program: https://azure.microsoft.com/en-ca/explore/global-infrastructure/geographies/#overview 

		// Azure Extensions Types
		public const string AZURE_COMPUTE_EXTENSIONS_TYPE       = "Microsoft.Compute/virtualMachines/extensions";
		/// <summary>
		/// The type above equals AZURE_PROVIDER_COMPUTE + URI_VIRTUALMACHINES + URI_EXTENSIONS.
		/// </summary>
		public const string AZURE_DSC_EXTENSION_NAME            = "dscextension";
		public const string AZURE_DSC_EXTENSION_TYPE            = "DSC";
		/// <summary>
		/// Handler versions are kept as strings because converting them to numbers loses digits:
		/// 1.10 as a double prints as "1.1", and "1.0" would print as "1".
		/// </summary>
		public const string AZURE_DSC_EXTENSION_VERSION         = "2.73";
		public const string AZURE_GUEST_ATTESTATION             = "GuestAttestation";
		public const string AZURE_GUEST_ATTESTATION_VERSION     = "1.0";
		public const string AZURE_GUEST_ATTESTATION_PUBLISHER   = "Microsoft.Azure.Security.WindowsAttestation";
		/// <summary>
		/// This api-version is separate from AZURE_GUEST_ATTESTATION_VERSION; the first goes into
		/// the request and the second into JSON_TYPEHANDLERVERSION.
		/// </summary>
		public const string AZURE_GUEST_ATTESTATION_APIVERSION  = "2018-10-01";
		public const string AZURE_DSC_EXTENSION_CONFIG_DEFAULT  = "https://github.com/Azure/RDS-Templates/raw/refs/heads/master/ARM-wvd-templates/DSC/Configuration.zip";
		public const string AZURE_DSC_EXTENSION_CONFIG_FALLBACK = "https://download.example/ras/AVD_DSC_Configuration.zip";
		/// <summary>
		/// AZURE_RAS_EXTENSION_NAME holds the same text as AZURE_SCRIPT_TYPE_CUSTOM, so the
		/// extension's instance name and its type read the same.
		/// </summary>
		public const string AZURE_RAS_EXTENSION_NAME            = "CustomScriptExtension";
		public const string AZURE_SCRIPT_TYPE_CUSTOM            = "CustomScriptExtension";
		public const string AZURE_SCRIPT_TYPE_CUSTOM_VERSION    = "1.10";
		public const string AZURE_SCRIPT_TYPE_VMACCESS          = "VMAccessAgent";  // For setting credentials
		/// <summary>
		/// Like the other handler versions, this one stays a string so "2.4" reaches
		/// JSON_TYPEHANDLERVERSION unchanged.
		/// </summary>
		public const string AZURE_SCRIPT_TYPE_VMACCESS_VERSION  = "2.4";

		// Disk cost optimization
		public const int DISK_COSTOPTIMIZATION_ERROR_NOERROR          = 0;
		/// <summary>
		/// DISK_COSTOPTIMIZATION_ERROR_NOERROR is 0 and each failure has its own nonzero code. A
		/// new code needs a fresh value, 4 next, so results stay distinct.
		/// </summary>
		public const int DISK_COSTOPTIMIZATION_FAILED_GET_VM          = 1;
		public const int DISK_COSTOPTIMIZATION_FAILED_UPDATESTORAGETYPE= 2;
		public const int DISK_COSTOPTIMIZATION_FAILED_WAITPROVISIONSTATE= 3;
		
		/// <summary>
		/// These are the two values written into JSON_LICENSETYPE.
		/// </summary>
		public const string AZURE_VM_LICENSE_TYPE_CLIENT      = "Windows_Client";
		public const string AZURE_VM_LICENSE_TYPE_SERVER      = "Windows_Server";
		/// <summary>
		/// AZURE_SECURITY_TYPE_STANDARD has the same text as AZURE_SKU_TIER_STANDARD, so a value
		/// check alone cannot tell which meaning a field holds.
		/// </summary>
		public const string AZURE_SECURITY_TYPE_STANDARD      = "Standard";
		public const string AZURE_SECURITY_TYPE_TRUSTEDLAUNCH = "TrustedLaunch";
		/// <summary>
		/// There are five printf-style slots in path order: subscription (%S), resource group (%s),
		/// gallery (%s), image (%S) and version number (%d). The %d is followed by ".0.0", so 5
		/// becomes ".../versions/5.0.0". The formatter must handle both %S and %s, and
		/// string.Format fills neither.
		/// </summary>
		public const string AZURE_GALLERY_IMAGE_VERSION_FORMAT = "/subscriptions/%S/resourceGroups/%s/providers/Microsoft.Compute/galleries/%s/images/%S/versions/%d.0.0";
	}
}

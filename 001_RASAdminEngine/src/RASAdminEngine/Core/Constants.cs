/*
 * String constants for command verbs, command nouns and parameter-set names, plus unsigned bounds
 * for numeric parameters, grouped into static holder classes across two namespaces. The same text
 * often appears in several holders as separate literals. For example, "Id" appears in
 * ParameterSet, ListObjParameterSet, RASConstants, ModelParamSetConstants, ParameterSetNames,
 * ParameterSetId and AdminEngineConstants. Because every member is const, C# copies its value into
 * each compiled reference, so a changed value reaches callers only when they are rebuilt. No
 * holder has state or methods, and there is no call order to respect.
 */
namespace RASAdminEngine
{
    // Verbs, nouns and parameter-set names the processes are registered and bound under.
    // Each holder names a value as its member name (less a prefix or suffix such as ParameterSet, ParamName_ or _PARAM_SET),
    // unless the value is given otherwise.

    /// <summary>SignalR command verbs and nouns.</summary>
    public static class Constants
    {
        /// <summary>
        /// GET and SET have the same values as SignalRCommand.Get/Set, Verb.Get/Set and
        /// Verbs.Get/Set; only the member names here are upper case.
        /// </summary>
        public const string GET = "Get";
        public const string SET = "Set";
        public const string DEBUG = "Debug";
        public const string CURRENT_ADMIN_PERMISSIONS = "CurrentAdminPermissions";
        public const string CUSTOM_PERMISSION = "CustomPermission";
        public const string CURRENT_LANGUAGE = "CurrentLanguage";
        /// <summary>
        /// The value differs from CURRENT_LANGUAGE only by the "RAS" prefix, so the two are
        /// distinct strings and never equal under an ordinal comparison.
        /// </summary>
        public const string RAS_CURRENT_LANGUAGE = "RASCurrentLanguage";
    }

    /// <summary>SignalR command verbs and nouns.</summary>
    public static class SignalRCommand
    {
        /// <summary>
        /// This holder mixes verbs (Add to Remove) and nouns (EnrollmentServer onward); its verbs
        /// match Verbs in value, except that Verbs also has Invoke.
        /// </summary>
        public const string Add = "Add";
        public const string Get = "Get";
        public const string Set = "Set";
        public const string New = "New";
        public const string Remove = "Remove";
        public const string EnrollmentServer = "EnrollmentServer";
        public const string ExcludeADGroup = "ExcludeADGroup";
        public const string Farm = "Farm";
        public const string FSLogix = "FSLogix";
        /// <summary>
        /// "FSLogix" is a prefix of "FSLogixSettings", so a StartsWith test on FSLogix would match
        /// both values.
        /// </summary>
        public const string FSLogixSettings = "FSLogixSettings";
    }

    /// <summary>SignalR command verbs.</summary>
    public static class Verb
    {
        /// <summary>
        /// Verb has Retrieve, which Verbs lacks, and lacks Add, which Verbs has; the values they
        /// share are identical.
        /// </summary>
        public const string Get = "Get";
        public const string Set = "Set";
        public const string New = "New";
        public const string Remove = "Remove";
        public const string Invoke = "Invoke";
        public const string Retrieve = "Retrieve";
    }

    /// <summary>SignalR command verbs.</summary>
    public static class Verbs
    {
        public const string Add = "Add";
        public const string Get = "Get";
        public const string Set = "Set";
        public const string New = "New";
        public const string Remove = "Remove";
        public const string Invoke = "Invoke";
    }

    /// <summary>SignalR command nouns.</summary>
    public static class Noun
    {
        /// <summary>
        /// GW and Gateway are two separate values; nothing in this holder maps one to the other.
        /// </summary>
        public const string GW = "GW";
        public const string Gateway = "Gateway";
    }

    /// <summary>SignalR command nouns.</summary>
    public static class Nouns
    {
        /// <summary>
        /// Several pairs differ only by a "Connection" prefix (Broker/ConnectionBroker,
        /// BrokerPromote/ConnectionBrokerPromote, BrokerStatus/ConnectionBrokerStatus), and each is
        /// its own string.
        /// </summary>
        public const string AdminSession = "AdminSession";
        public const string Agent = "Agent";
        public const string AgentDiagnostic = "AgentDiagnostic";
        public const string AgentLog = "AgentLog";
        public const string AgentLogLevel = "AgentLogLevel";
        public const string Broker = "Broker";
        public const string BrokerPromote = "BrokerPromote";
        public const string BrokerStatus = "BrokerStatus";
        public const string ConnectionBroker = "ConnectionBroker";
        public const string ConnectionBrokerPromote = "ConnectionBrokerPromote";
        public const string ConnectionBrokerStatus = "ConnectionBrokerStatus";
        public const string CostInsightsSettings = "CostInsightsSettings";
        public const string EnablePrintingScanning = "EnablePrintingScanning";
        public const string InstalledApps = "InstalledApps";
        /// <summary>
        /// PerformanceMonitor is a prefix of PerformanceMonitorSettings, as Schedule is of
        /// ScheduleTarget and Agent is of AgentDiagnostic, AgentLog and AgentLogLevel.
        /// </summary>
        public const string PerformanceMonitor = "PerformanceMonitor";
        public const string PerformanceMonitorSettings = "PerformanceMonitorSettings";
        public const string PowerPermission = "PowerPermission";
        public const string ProviderRemotePCStatic = "ProviderRemotePCStatic";
        /// <summary>
        /// RemoveAgent and UpdateAgent are nouns here even though they begin with verb words.
        /// </summary>
        public const string RemoveAgent = "RemoveAgent";
        public const string ResolveDNS = "ResolveDNS";
        public const string ResolveFQDN = "ResolveFQDN";
        public const string Schedule = "Schedule";
        public const string ScheduleTarget = "ScheduleTarget";
        public const string Template = "Template";
        public const string UpdateAgent = "UpdateAgent";
    }

    /// <summary>Parameter-set names.</summary>
    public static class ParameterSet
    {
        /// <summary>
        /// Every value in ParameterSet equals its member name.
        /// </summary>
        public const string Id = "Id";
        public const string Name = "Name";
        public const string InputObject = "InputObject";
        public const string Default = "Default";
        public const string Server = "Server";
        public const string ServerCreds = "ServerCreds";
        /// <summary>
        /// ServerCreds and ServerWithCreds are different values; only ServerWithCreds also appears
        /// in ParameterSets and in ParameterSetNames (as PARAMSET_SERVER_WITH_CREDS).
        /// </summary>
        public const string ServerWithCreds = "ServerWithCreds";
        public const string ScriptCreds = "ScriptCreds";
        public const string RDSId = "RDSId";
        public const string RDSServer = "RDSServer";
        /// <summary>
        /// The six HostPool names join a host-pool selector (ID, Name or Object) with an RDS
        /// selector (ID, Server or Object); only these six of the nine combinations exist.
        /// </summary>
        public const string HostPoolIDWithRDSID = "HostPoolIDWithRDSID";
        public const string HostPoolIDWithRDSServer = "HostPoolIDWithRDSServer";
        public const string HostPoolNameWithRDSObject = "HostPoolNameWithRDSObject";
        public const string HostPoolNameWithRDSServer = "HostPoolNameWithRDSServer";
        public const string HostPoolObjectWithRDSObject = "HostPoolObjectWithRDSObject";
        public const string HostPoolObjectWithRDSServer = "HostPoolObjectWithRDSServer";
    }

    /// <summary>Parameter-set names.</summary>
    public static class ParameterSets
    {
        /// <summary>
        /// ParameterSets follows the HostPool pattern with "Group" in its place; GroupIDWithRDSID
        /// is its only ID-based RDS combination.
        /// </summary>
        public const string InputObject = "InputObject";
        public const string InputObjectWithCreds = "InputObjectWithCreds";
        public const string Server = "Server";
        public const string ServerWithCreds = "ServerWithCreds";
        public const string ServerType = "ServerType";
        public const string GroupId = "GroupId";
        public const string GroupName = "GroupName";
        public const string GroupObject = "GroupObject";
        public const string GroupIDWithRDSID = "GroupIDWithRDSID";
        public const string GroupNameWithRDSObject = "GroupNameWithRDSObject";
        public const string GroupNameWithRDSServer = "GroupNameWithRDSServer";
        public const string GroupObjectWithRDSObject = "GroupObjectWithRDSObject";
        public const string GroupObjectWithRDSServer = "GroupObjectWithRDSServer";
    }

    /// <summary>Parameter-set names of the list-object models.</summary>
    public static class ListObjParameterSet
    {
        /// <summary>
        /// Each selector (Id, Name, InputObject) has a twin whose value is the selector followed by
        /// "WithCreds".
        /// </summary>
        public const string Id = "Id";
        public const string IdWithCreds = "IdWithCreds";
        public const string Name = "Name";
        public const string NameWithCreds = "NameWithCreds";
        public const string InputObject = "InputObject";
        public const string InputObjectWithCreds = "InputObjectWithCreds";
    }

    /// <summary>Parameter-set names.</summary>
    public static class RASConstants
    {
        /// <summary>
        /// These three values equal ParameterSet.Id, Name and InputObject.
        /// </summary>
        public const string Id = "Id";
        public const string Name = "Name";
        public const string InputObject = "InputObject";
    }

    /// <summary>Parameter-set names.</summary>
    public static class ModelParamSetConstants
    {
        public const string ID_PARAM_SET = "Id";
        public const string SERVER_PARAM_SET = "Server";
        public const string INPUT_OBJECT_PARAM_SET = "InputObject";
        /// <summary>
        /// "Global" is declared by no other holder in this file.
        /// </summary>
        public const string GLOBAL_PARAM_SET = "Global";
    }


    /// <summary>Bounds of the numeric parameters; files that name them bare import this holder with <c>using static</c>.</summary>
    public static class ProcessConstants
    {
        /// <summary>
        /// MinUInt32 is 0 and MaxUInt32 is 4294967295, so every uint value lies between them.
        /// </summary>
        public const uint MinUInt32 = uint.MinValue;
        public const uint MaxUInt32 = uint.MaxValue;
        /// <summary>
        /// MinSec0 equals MinUInt32; both are 0.
        /// </summary>
        public const uint MinSec0 = 0;
        public const uint MinSec1 = 1;
        public const uint MinSec20 = 20;
        /// <summary>
        /// MinSec3600 and MaxSec3600 hold the same 3600 (one hour in seconds), so a range bounded
        /// by both admits only 3600.
        /// </summary>
        public const uint MinSec3600 = 3600;
        public const uint MaxSec3600 = 3600;
        /// <summary>
        /// 1641600 is 19 × 86400, which is 19 days in seconds.
        /// </summary>
        public const uint MaxSec1641600 = 1641600;
        /// <summary>
        /// 2592000 is 30 × 86400, which is 30 days in seconds.
        /// </summary>
        public const uint MaxSec2592000 = 2592000;
        /// <summary>
        /// 86313600 is 999 × 86400, which is 999 days in seconds; it is the largest Sec bound here
        /// and still far below MaxUInt32.
        /// </summary>
        public const uint MaxSec86313600 = 86313600;
    }

    /// <summary>Parameter-set names; files that name them bare import this holder with <c>using static</c>.</summary>
    public static class ParameterSetNames
    {
        /// <summary>
        /// Eight members hold "Id": ID, Id, IdParameterSet, IdParameterSetName, ParameterSetNameId,
        /// Param_ID, ParamName_Id and ID_PARAM_SET_NAME. A new value must be written into each of
        /// them.
        /// </summary>
        public const string ID = "Id";
        public const string Id = "Id";
        public const string Name = "Name";
        public const string InputObject = "InputObject";
        public const string IdParameterSet = "Id";
        public const string IdWithCredsParameterSet = "IdWithCreds";
        public const string InputObjectParameterSet = "InputObject";
        public const string InputObjectWithCredsParameterSet = "InputObjectWithCreds";
        public const string HostWithDesktopIdParameterSet = "HostWithDesktopId";
        public const string ProviderIdParameterSet = "ProviderId";
        public const string HostIdParameterSet = "HostId";
        /// <summary>
        /// ProviderWithVMId has no ParamName_ counterpart, unlike HostWithDesktopId, HostId,
        /// ProviderId and TemplateDesktops.
        /// </summary>
        public const string ProviderWithVMIdParameterSet = "ProviderWithVMId";
        public const string TemplateDesktopsParameterSet = "TemplateDesktops";
        public const string IdParameterSetName = "Id";
        public const string NameParameterSetName = "Name";
        public const string InputObjectParameterSetName = "InputObject";
        public const string ParameterSetNameId = "Id";
        public const string ParameterSetNameName = "Name";
        /// <summary>
        /// The member name is shortened, but the value is the full "InputObject".
        /// </summary>
        public const string ParameterSetNameInput = "InputObject";
        public const string ParameterSetNameServer = "Server";
        public const string ParameterSetNameDefault = "Default";
        public const string Param_ID = "Id";
        public const string Param_Name = "Name";
        public const string Param_InputObject = "InputObject";
        public const string ParamName_Id = "Id";
        /// <summary>
        /// ParamName_SiteId holds "Server", not "SiteId", so it yields the same value as
        /// SERVER_PARAM_SET_NAME and ParameterSetNameServer.
        /// </summary>
        public const string ParamName_SiteId = "Server";
        public const string ParamName_HostId = "HostId";
        public const string ParamName_ProviderId = "ProviderId";
        public const string ParamName_InputObject = "InputObject";
        public const string ParamName_HostWithDesktopId = "HostWithDesktopId";
        public const string ParamName_TemplateDesktops = "TemplateDesktops";
        /// <summary>
        /// These upper-case members repeat the mixed-case values, and INPUT_OBJ_PARAM_SET_NAME also
        /// holds the full "InputObject".
        /// </summary>
        public const string ID_PARAM_SET_NAME = "Id";
        public const string SERVER_PARAM_SET_NAME = "Server";
        public const string INPUT_OBJ_PARAM_SET_NAME = "InputObject";
        public const string PARAMSET_SERVER_WITH_CREDS = "ServerWithCreds";
    }

    /// <summary>Parameter-set names that processes name as <c>ParameterSetId.NAME</c>.</summary>
    public static class ParameterSetId
    {
        /// <summary>
        /// HOST_ID and PROVIDERID equal ParamName_HostId and ParamName_ProviderId in
        /// ParameterSetNames; the member names differ in underscores, but the values do not.
        /// </summary>
        public const string ID = "Id";
        public const string NAME = "Name";
        public const string INPUTOBJECT = "InputObject";
        public const string HOST_ID = "HostId";
        public const string PROVIDERID = "ProviderId";
    }
}

namespace RASAdminEngine.Core
{
    /// <summary>Parameter-set names; files that name them bare import this holder with <c>using static</c>.</summary>
    public static class AdminEngineConstants
    {
        /// <summary>
        /// This holder sits in RASAdminEngine.Core rather than RASAdminEngine, so callers reach it
        /// through that namespace.
        /// </summary>
        public const string ParameterSetName_Id = "Id";
        public const string ParameterSetName_Name = "Name";
        public const string ParameterSetName_InputObject = "InputObject";
        /// <summary>
        /// Provider and Template appear as set names only here; ParameterSetNames has ProviderId
        /// and TemplateDesktops, which are different strings.
        /// </summary>
        public const string ParameterSetName_Provider = "Provider";
        public const string ParameterSetName_Template = "Template";
    }
}

namespace RASAdminEngine.Core
{
    // Verbs, nouns and parameter-set names the processes are registered and bound under.
    // Each holder names one value as its member name, unless the value is given.

    /// <summary>SignalR command verbs and nouns.</summary>
    public static class Constants
    {
        public const string GET = "Get";
        public const string SET = "Set";
        public const string DEBUG = "Debug";
        public const string CURRENT_ADMIN_PERMISSIONS = "CurrentAdminPermissions";
        public const string CUSTOM_PERMISSION = "CustomPermission";
        public const string CURRENT_LANGUAGE = "CurrentLanguage";
        public const string RAS_CURRENT_LANGUAGE = "RASCurrentLanguage";
    }

    /// <summary>SignalR command verbs.</summary>
    public static class Verb
    {
        public const string Get = "Get";
        public const string Set = "Set";
        public const string New = "New";
        public const string Remove = "Remove";
        public const string Invoke = "Invoke";
        public const string Retrieve = "Retrieve";
    }

    /// <summary>SignalR command nouns.</summary>
    public static class Nouns
    {
        public const string AdminSession = "AdminSession";
    }

    /// <summary>Parameter-set names; files that name them bare import this holder with <c>using static</c>.</summary>
    public static class ParameterSetNames
    {
        public const string IdParameterSet = "Id";
        public const string IdWithCredsParameterSet = "IdWithCreds";
        public const string InputObjectParameterSet = "InputObject";
        public const string InputObjectWithCredsParameterSet = "InputObjectWithCreds";
    }
}

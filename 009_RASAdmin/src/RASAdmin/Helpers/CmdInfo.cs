/*
 * Holds string constants for naming cmdlets: each nested class of CmdInfo carries one noun, and
 * the top-level classes below it carry parameter-set names; no code runs here.
 */
namespace RASAdmin.Helpers
{
    // Cmdlet nouns, appended to RASStorage.CmdletPrefix.
    public static class CmdInfo
    {
        /// <summary>
        /// Each value is a const, so it is copied into calling assemblies at compile time; a
        /// changed noun reaches them only when they are rebuilt.
        /// </summary>
        public static class ClientSettings { public const string Noun = "ClientSettings"; }
        public static class CurrentAdminPermissions { public const string Noun = "CurrentAdminPermissions"; }
        public static class FarmSettings { public const string Noun = "FarmSettings"; }
        public static class HelpdeskEmailSettings { public const string Noun = "HelpdeskEmailSettings"; }
        public static class MailboxSettings { public const string Noun = "MailboxSettings"; }
        public static class PrintingAutoInstallFont { public const string Noun = "PrintingAutoInstallFont"; }
        public static class PrintingSettings { public const string Noun = "PrintingSettings"; }
        public static class ProxySettings { public const string Noun = "ProxySettings"; }
        public static class ScanningSettings { public const string Noun = "ScanningSettings"; }
        /// <summary>
        /// Unlike its siblings this class has TargetSingularNoun instead of Noun, so code expecting
        /// a Noun member here will not compile.
        /// </summary>
        public static class Schedule { public const string TargetSingularNoun = "ScheduleTarget"; }
        public static class Session { public const string Noun = "Session"; }
        public static class Site { public const string Noun = "Site"; }
        public static class SiteAccessAddresses { public const string Noun = "SiteAccessAddresses"; }
        public static class SiteStatus { public const string Noun = "SiteStatus"; }
        public static class SystemSettings { public const string Noun = "SystemSettings"; }
        public static class Template { public const string Noun = "Template"; }
        public static class TemplateStatus { public const string Noun = "TemplateStatus"; }
        public static class TestEmail { public const string Noun = "TestEmail"; }
    }

    // Parameter-set names of the engine's input models, for the cmdlets' DefaultParameterSetName.
    public static class IdParameter { public const string Body = "Id"; }
    public static class NameParameter { public const string Body = "Name"; }
    public static class CredentialsParameter { public const string Body = "Credentials"; }
    public static class ServerParameter { public const string Body = "Server"; }
    /// <summary>
    /// The one set name here that joins two parameter names, Id and TargetID, with a hyphen.
    /// </summary>
    public static class IDTargetIDParameter { public const string Body = "Id-TargetID"; }
}

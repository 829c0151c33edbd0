namespace RASAdmin.Helpers
{
    // The module's names and documentation link that the cmdlets' [Cmdlet] attributes are built from.
    public static class RASStorage
    {
        public const string CmdletPrefix = "RAS";
        public const string HelpUriPath = "https://docs.example/ras/v21/docs/en_US/RAS-v21-PowerShell-Guide/RASAdmin/index.html";
    }

    public static class ElratixDocsInfo
    {
        public const string CmdletHelpDocsLink = RASStorage.HelpUriPath;
    }

    public static class MainHelpers
    {
        public const string HELP_LINK = RASStorage.HelpUriPath;
    }
}

namespace RASAdmin.Commands
{
    // Declared in the cmdlets' own namespace: a bare "Constants" there would otherwise name an internal type of System.Management.Automation.
    public static class Constants
    {
        public const string NounPrefix = Helpers.RASStorage.CmdletPrefix;
        public const string CmdletDocPage = Helpers.RASStorage.HelpUriPath;
    }
}

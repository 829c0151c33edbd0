/*
 * Holds web console settings: enabled by default, with base path "console".
 */
namespace WebAdminService.Helpers
{
    internal class WebConsoleConfig
    {
        public bool Enable { get; set; } = true;
        public string BasePath { get; set; } = "console";
    }
}

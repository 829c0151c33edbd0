/*
 * Holds a single REST switch, which stays enabled unless set false.
 */
namespace WebAdminService.Helpers
{
    internal class RESTConfig
    {
        public bool Enable { get; set; } = true;
    }
}

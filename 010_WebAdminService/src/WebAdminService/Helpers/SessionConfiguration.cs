/*
 * Holds two session settings: Expire defaults to 20, DisconnectDelay to 3.
 */
namespace WebAdminService.Helpers
{
    internal class SessionConfiguration
    {
        public int Expire { get; set; } = 20;
        public int DisconnectDelay { get; set; } = 3;
    }
}

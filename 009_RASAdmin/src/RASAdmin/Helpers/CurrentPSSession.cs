/*
 * Process-wide static holder for the auth token and one event bus that all callers share.
 */
using RASAdminEngine.Core;

namespace RASAdmin.Helpers
{
    public static class CurrentPSSession
    {
        private static readonly EventBus _EventBus = new EventBus();

        public static string AuthToken { get; set; }

        public static EventBus EventBus { get => _EventBus; }
    }
}

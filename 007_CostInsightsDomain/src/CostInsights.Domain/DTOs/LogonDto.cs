/*
 * Logon result stating whether cached cost data is already present.
 */
namespace CostInsights.Domain.DTOs
{
    public class LogonDto
    {
        public bool IsCacheDataPresent { get; set; }
        private UserDetailsDto UserDetails { get; set; }
    }
}

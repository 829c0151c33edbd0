/*
 * Connection test result: the status of the link to this service, its version, and each provider's
 * connection status by name.
 */
using System.Collections.Generic;

namespace CostInsights.Domain.DTOs
{
    public class TestConnectionDto
    {
        public ConnectionStatus ConnectionToService { get; set; }
        public string CostInsightsVersion { get; set; }
        public IEnumerable<ProviderConnectionDetailsDto> ProviderConnectionDetails { get; set; }
    }

    public class ProviderConnectionDetailsDto
    {
        public string ProviderName { get; set; }
        public ConnectionStatus ConnectionToProvider { get; set; }
    }
}

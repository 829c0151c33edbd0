/*
 * Provider connection details with Azure credentials, which can be changed after construction only
 * from within this assembly.
 */
using CostInsights.Domain.Aggregates.Enums;
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.DTOs
{
    public class ProviderDto
    {
        /// <summary>
        /// The parameter named Type shadows the property, so this.Type is needed to assign it.
        /// </summary>
        public ProviderDto(string id, string name, ProviderType Type, string tenantID, string clientId, string clientSecret, string subscriptionId)
        {
            Id = id;
            Name = name;
            this.Type = Type;
            this.TenantId = tenantID;
            this.ClientId = clientId;
            this.ClientSecret = clientSecret;
            this.SubscriptionId = subscriptionId;
        }

        public string Id { get; internal set; }
        public string Name { get; internal set; }
        public ProviderType Type { get; internal set; }
        /// <summary>
        /// The tenant, client, secret and subscription values all carry DoNotLog, so LogObject
        /// leaves them out of log text.
        /// </summary>
        [DoNotLog]
        public string TenantId { get; internal set; }
        [DoNotLog]
        public string ClientId { get; internal set; }
        [DoNotLog]
        public string ClientSecret { get; internal set; }
        [DoNotLog]
        public string SubscriptionId { get; internal set; }
    }
}

/*
 * Builds Azure connection details from tenant, client id, client secret and subscription, starting
 * with an empty set of API version overrides.
 */
namespace CostInsights.Infrastructure.Azure;

public partial class AzureConnectionDetails
{
	public AzureConnectionDetails(string tenantId, string clientId, string clientSecret, string subscriptionId)
	{
		TenantId = tenantId;
		ClientId = clientId;
		ClientSecret = clientSecret;
		SubscriptionId = subscriptionId;
		ApiVersionOverrides = new();
	}
}

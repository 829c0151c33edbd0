// Stands in for Azure.ResourceManager.Billing (not served here): the billing property of a subscription,
// read with its REST call through the ArmClient's own pipeline, credential and endpoint.
using System.Text.Json;
using Azure.Core;
using Azure.ResourceManager.Billing.Models;

namespace Azure.ResourceManager.Billing;

public static class BillingExtensions
{
	public static BillingPropertyResource GetBillingPropertyResource(this ArmClient client, ResourceIdentifier id)
	{
		return new BillingPropertyResource(client, id);
	}
}

public class BillingPropertyResource : ArmResource
{
	private const string DefaultApiVersion = "2024-04-01";

	public BillingPropertyResource(ArmClient client, ResourceIdentifier id) : base(client, id)
	{
	}

	/// <summary>
	/// Data is null here until GetAsync fills it; the Azure SDK throws InvalidOperationException
	/// instead.
	/// </summary>
	public BillingPropertyData Data { get; private set; }

	public static ResourceIdentifier CreateResourceIdentifier(string subscriptionId)
	{
		return new ResourceIdentifier($"/subscriptions/{subscriptionId}/providers/Microsoft.Billing/billingProperty/default");
	}

	public async Task<Response<BillingPropertyResource>> GetAsync(CancellationToken cancellationToken = default)
	{
		if (!TryGetApiVersion(new ResourceType("Microsoft.Billing/billingProperty"), out string apiVersion))
			apiVersion = DefaultApiVersion;

		HttpMessage message = Pipeline.CreateMessage();
		message.Request.Method = RequestMethod.Get;
		message.Request.Uri.Reset(new Uri(Endpoint, $"{Id}?api-version={apiVersion}"));
		await Pipeline.SendAsync(message, cancellationToken);

		if (message.Response.Status != 200)
			throw new RequestFailedException(message.Response);

		using JsonDocument document = JsonDocument.Parse(message.Response.Content);
		// This stub reads only billingCurrency; the Azure SDK fills every returned property.
		var properties = new BillingPropertyProperties();
		if (document.RootElement.TryGetProperty("properties", out JsonElement props) && props.TryGetProperty("billingCurrency", out JsonElement currency))
			properties.BillingCurrency = currency.GetString();

		var resource = new BillingPropertyResource(Client, Id) { Data = new BillingPropertyData { Properties = properties } };
		return Response.FromValue(resource, message.Response);
	}
}

public class BillingPropertyData
{
	public BillingPropertyProperties Properties { get; set; }
}

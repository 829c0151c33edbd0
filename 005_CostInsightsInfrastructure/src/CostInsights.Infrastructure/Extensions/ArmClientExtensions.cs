/*
 * Fetches one page of an Azure price sheet and turns it into a PriceSheetQueryResult, or null when
 * the request fails. GetPriceSheetAsync hands the request to SetupndAndRunHttpClient, which picks
 * the endpoint from the PriceSheetType and sends a single GET. Retail calls go to the public
 * retail prices API with no authentication. Subscription calls get a bearer token from the
 * wrapper's credential and add an api-version query. Callers page through results by passing back
 * a nextLink; when one is given, the filter is ignored.
 */
using Azure.Identity;
using CostInsights.Domain.Aggregates.AzureAggregate;
using CostInsights.Infrastructure.Azure;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace CostInsights.Infrastructure.Extensions;

public static class ArmClientExtensions
{
	/// <summary>
	/// Retrieves the price sheet asynchronously using the specified ARM client.
	/// </summary>
	/// <param name="armClient">The ARM client wrapper.</param>
	/// <param name="logger">The logger.</param>
	/// <param name="filter">An optional filter string.</param>
	/// <param name="nextLink">An optional link to the next page of results.</param>
	/// <returns>The price sheet query result.</returns>
	public static async Task<PriceSheetQueryResult?> GetPriceSheetAsync(
		this ArmClientWrapper armClient, 
		PriceSheetType priceSheetType,
		ILogger logger, 
		string filter = "", 
		string nextLink = "")
	{
		logger.LogTrace("Retrieving Azure Prices.");
		// Only whether filter and nextLink are non-empty is logged, never their contents.
		logger.LogTrace("PriceSheetType: {priceSheetType}, Filter not null or empty: {filter}, NextLink: {nextLink}", priceSheetType, (!string.IsNullOrEmpty(filter)).ToString(), (!string.IsNullOrEmpty(nextLink)).ToString());
		var response = await SetupndAndRunHttpClient(armClient, priceSheetType, logger, filter, nextLink);

		if (response.IsSuccessStatusCode)
		{
			logger.LogTrace("Retrieval of Azure Prices successful.");
			var content = await response.Content.ReadAsStringAsync();
			// An empty or literal null body also yields null here, so callers cannot tell it apart
			// from a failed request.
			return (PriceSheetQueryResult?)JsonConvert.DeserializeObject(content, typeof(PriceSheetQueryResult));
		}

		// The body is read so that the service's error message appears in the logs next to the
		// status code.
		var errorContent = await response.Content.ReadAsStringAsync();

		if (priceSheetType == PriceSheetType.Subscription)
		{
			logger.LogError("Failed to retrieve Azure Prices by subscriptionId. Status Code: {StatusCode}", response.StatusCode);
        }
		else
		{
            logger.LogError("Failed to retrieve Azure Retail Prices. Status Code: {StatusCode}", response.StatusCode);
        }
		logger.LogError("Error Details: {errorContent}", errorContent);

		return null;
	}

	/// <summary>
	/// Sets up and runs an HTTP client to retrieve Azure prices.
	/// </summary>
	/// <param name="armClient">The ARM client.</param>
	/// <param name="logger">The logger.</param>
	/// <param name="filter">The filter to apply.</param>
	/// <param name="nextLink">The next link for pagination.</param>
	/// <returns>The HTTP response message.</returns>
	private static async Task<HttpResponseMessage> SetupndAndRunHttpClient(
		ArmClientWrapper armClient,
		PriceSheetType priceSheetType,
		ILogger logger,
		string filter = "",
		string nextLink = "")
    {
        using HttpClient client = new();

		string subscriptionQuery = "";

        switch (priceSheetType)
		{
			case PriceSheetType.Retail:
				logger.LogTrace("Setting up HttpClient for Azure Retail Prices.");
                client.BaseAddress = new Uri("https://prices.azure.com/api/retail/prices");
				break;
			case PriceSheetType.Subscription:
                logger.LogTrace("Setting up HttpClient for Azure Subscription Prices.");
				string apiVersion = "";
				// If no override is found, apiVersion stays empty and the query is sent as
				// "?api-version=".
				armClient.AzureConnectionDetails.TryGetAPIVersionOverride("Microsoft.Consumption/pricesheets", ref apiVersion);
                // The cast throws unless the credential is a ClientSecretCredential, and a token
                // is requested synchronously on every call.
                var token = ((ClientSecretCredential)armClient.TokenCredential).GetToken(new global::Azure.Core.TokenRequestContext(new[] { "https://management.azure.com/.default" }));
				client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token.Token);
                client.BaseAddress = new Uri($"https://management.azure.com/subscriptions/{armClient.AzureConnectionDetails.SubscriptionId}/providers/Microsoft.Consumption/pricesheets/default");
                subscriptionQuery = $"?api-version={apiVersion}";
                break;
			default:
                throw new NotImplementedException("PriceSheetType not implemented");
        }

        // The link is sent exactly as given, so neither the filter nor the api-version is added to
        // it.
        if (!string.IsNullOrEmpty(nextLink))
        {
            logger.LogTrace("Using nextLink for Azure PriceSheet retrieval.");
            return await client.GetAsync(nextLink ?? "");
        }

        if (!string.IsNullOrEmpty(filter))
		{
			// The filter is appended without a separator, so it must bring its own, for example
			// "&$filter=..." after "?api-version=x".
			subscriptionQuery = subscriptionQuery + filter;
		}

		// This relative query is resolved against BaseAddress; an empty string requests the base
		// address itself.
		return await client.GetAsync(subscriptionQuery ?? "");
	}
}

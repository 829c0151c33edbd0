using System.Collections.Generic;
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.Aggregates.AzureAggregate;

public class PriceSheetQueryResult
{
	public string BillingCurrency { get; set; }
	/// <summary>
	/// Value kept out of logs; only the property name is written.
	/// </summary>
	[DoNotLog]
	public string CustomerEntityId { get; set; }
	public string CustomerEntityType { get; set; }
	/// <summary>
	/// Holds only this page; the full sheet needs every page fetched through NextPageLink.
	/// </summary>
	public IList<PriceSheetQueryItem> Items { get; set; }

	/// <summary>
	/// URL of the next page.
	/// </summary>
	/// <remarks>
	/// Some queries return large results. To reduce the payload of the response, the results are split into pages. The nextLink value in the response can be used to get the next page of results. Repeat the call using the nextLink property, which contains a URL of the next page of results. When the nextLink property is null, you've reached the last page of the results.
	/// </remarks>
	/// <value>example: https://consumption.azure.com/v3/providers/Microsoft.Billing/billingAccounts/123/products?%24filter=billingPeriodId+eq+%27201611_2016-11-10_2017-11-10%27&%24skiptoken=ew0KICAiQmlsbGluZ1BlcmlvZElkIjogIjIwMTYxMV8yMDE2LTExLTEwXzIwMTctMTEtMTAiDQp9-2F3993%2BqK%2F6KZI8VpLE21GWcpsc9PSEMbXCibLnq942PLKcfjG1VXdulmtz9tj7wxorUP8752J9tfuV5FubTVNWntMeq6D5QBXISbpK2yQ%3D
	        /// The next product in the list of results.</value>
	[DoNotLog]
	public string NextPageLink { get; set; }
	public int Count { get; set; }
}

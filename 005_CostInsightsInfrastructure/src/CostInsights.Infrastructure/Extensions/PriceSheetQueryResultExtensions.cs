using CostInsights.Domain.Aggregates.AzureAggregate;
using System.Reflection;

namespace CostInsights.Infrastructure.Extensions;

public static class PriceSheetQueryResultExtensions
{
	/// <summary>
	/// Converts the PriceSheetQueryResult to a custom object.
	/// </summary>
	/// <typeparam name="TCustomObject">The type of the custom object.</typeparam>
	/// <param name="priceSheetQueryResult">The PriceSheetQueryResult to convert.</param>
	/// <returns>An IEnumerable of the custom object.</returns>
	public static List<TCustomObject> ToCustomObject<TCustomObject>(this PriceSheetQueryResult priceSheetQueryResult)
	{
		var response = new List<TCustomObject>();
		// Properties are read once and reused for every item. TCustomObject needs a public
		// parameterless constructor for Activator. Empty Items yields an empty list.
		PropertyInfo[] properties = typeof(TCustomObject).GetProperties();
		foreach (var item in priceSheetQueryResult.Items)
		{
			var customObject = Activator.CreateInstance<TCustomObject>();
			customObject.SetProperties(item, properties);
			response.Add(customObject);
		}

		return response;
	}
}

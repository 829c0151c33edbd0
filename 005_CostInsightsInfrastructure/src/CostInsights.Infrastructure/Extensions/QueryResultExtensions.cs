using Azure.ResourceManager.CostManagement.Models;
using System.Reflection;

namespace CostInsights.Infrastructure.Extensions;

/// <summary>
/// Provides extension methods for the QueryResult class.
/// </summary>
public static class QueryResultExtensions
{
	/// <summary>
	/// Converts the QueryResult object to a collection of custom objects.
	/// </summary>
	/// <typeparam name="TCustomObject">The type of the custom object.</typeparam>
	/// <param name="queryResult">The QueryResult object to convert.</param>
	/// <returns>An IEnumerable of the custom objects.</returns>
	public static IEnumerable<TCustomObject> ToCustomObject<TCustomObject>(this QueryResult queryResult)
	{
		var response = new List<TCustomObject>();
		// The list is built eagerly, not yielded lazily. The whole result is passed with each row,
		// and TCustomObject needs a public parameterless constructor.
		PropertyInfo[] properties = typeof(TCustomObject).GetProperties();
		foreach (var item in queryResult.Rows)
		{
			TCustomObject customObject = Activator.CreateInstance<TCustomObject>();
			customObject.SetProperties(item, properties, queryResult);
			response.Add(customObject);
		}
		return response;
	}
}

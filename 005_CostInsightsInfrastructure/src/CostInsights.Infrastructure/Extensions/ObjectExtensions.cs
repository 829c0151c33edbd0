using Azure.ResourceManager.CostManagement.Models;
using System.Reflection;
using CostInsights.Domain.Aggregates.AzureAggregate;

namespace CostInsights.Infrastructure.Extensions;

/// <summary>
/// Provides extension methods for the object type.
/// </summary>
public static class ObjectExtensions
{
	/// <summary>
	/// Sets the properties of a custom object based on the provided values.
	/// </summary>
	/// <typeparam name="TCustomObject">The type of the custom object.</typeparam>
	/// <param name="customObject">The custom object to set the properties on.</param>
	/// <param name="item">The list of values to set the properties with.</param>
	/// <param name="properties">The properties of the custom object.</param>
	/// <param name="queryResult">The query result containing the column information.</param>
	public static void SetProperties<TCustomObject>(this TCustomObject customObject, IList<BinaryData> item, PropertyInfo[] properties, QueryResult queryResult)
	{
		// Values are matched to columns by position: item[i] belongs to Columns[i], so both must
		// be in the same order. Property names are matched case-sensitively against the column
		// names.
		int i = 0;
		while (i < item.Count)
		{
			var property = properties.FirstOrDefault(p => p.Name.Equals(queryResult.Columns[i].Name));
			// Every double quote is removed, not only the enclosing pair. For example, a JSON
			// string value "\"Standard\"" becomes Standard.
			property.SetPropertyValue(customObject, item[i].ToString().Replace("\"", ""));
			i++;
		}
	}

	/// <summary>
	/// Sets the properties of a custom object based on the given item.
	/// </summary>
	/// <typeparam name="TCustomObject">The type of the custom object.</typeparam>
	/// <param name="customObject">The custom object to set the properties on.</param>
	/// <param name="item">The item containing the values for the properties.</param>
	/// <param name="properties">The properties of the custom object.</param>
	public static void SetProperties<TCustomObject>(this TCustomObject customObject, PriceSheetQueryItem item, PropertyInfo[] properties)
	{
		// Copies values by matching property names. Target properties with no same-named property
		// on the item are left unchanged.
		var itemProperties = item.GetType().GetProperties();

		foreach (var property in properties)
		{
			var value = itemProperties.FirstOrDefault(p => p.Name.Equals(property.Name));

			if (value == null)
			{
				continue;
			}

			// Convert.ChangeType requires the source value to be convertible to the target
			// property's type.
			property.SetValue(customObject, Convert.ChangeType(value.GetValue(item), property.PropertyType));
		}
	}
}

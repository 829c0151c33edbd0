using System.Reflection;

namespace CostInsights.Infrastructure.Extensions;
public static class PropertyInfoExtensions
{
    /// <summary>
    /// Sets the value of a property on a custom object.
    /// </summary>
    /// <param name="property">The property to set.</param>
    /// <param name="customObject">The custom object on which to set the property value.</param>
    /// <param name="value">The value to set for the property.</param>
    /// <remarks>
    /// As part of this extension the extension also checks for the property type and converts the value to the correct type if it's a decimal
    /// </remarks>
    public static void SetPropertyValue(this PropertyInfo property, object customObject, string value)
	{
		// A null property is skipped without error, so a lookup that found nothing leaves the
		// object unchanged.
		if(property == null)
			return;

        // Convert.ToDecimal parses with the current culture and throws FormatException on
        // non-numeric text. Every other property type is given the raw string, so it must accept a
        // string.
        if (property.PropertyType.ToString() == "System.Decimal")
            property.SetValue(customObject, Convert.ToDecimal(value));
		else
            property.SetValue(customObject, value);
    }
}

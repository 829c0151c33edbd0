using System;

namespace CostInsights.Domain.Attributes
{
	/// <summary>
	/// Use to tag a property as containing a fully qualified Azure resource ID, for this way masking the ID in logs.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class AzureResourceIdAttribute : Attribute { }
}

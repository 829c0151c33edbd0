using System;

namespace CostInsights.Domain.Attributes
{
	/// <summary>
	/// Use to annotate properties whosee value should not be logged (only the property name).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
	public class DoNotLogAttribute : Attribute { }
}

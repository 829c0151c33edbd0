/*
 * Compile-time string constants for the company name and for the display names of the product's
 * modules.
 */
namespace CSHelpers
{
	public static class Modules
	{
		public const string COMPANY = "Elratix International GmbH";
		
		public const string ELRATIXRAS = "Elratix Remote Application Server";
		public const string COSTINSIGHTSAPI = "Cost Insights API";
		public const string COSTINSIGHTSDOMAIN = "Cost Insights Domain";
		public const string COSTINSIGHTSINFRASTRUCTURE = "Cost Insights Infrastructure";
	}
}

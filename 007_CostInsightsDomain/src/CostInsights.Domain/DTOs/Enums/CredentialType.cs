namespace CostInsights.Domain.DTOs.Enums
{
	/// <summary>
	/// How a provider's credentials are given; Cost Insights reads the Entra ID (app registration) ones.
	/// </summary>
	public enum CredentialType
	{
		EntraID
	}
}

// Stands in for the billing property model of Azure.ResourceManager.Billing (not served here).
namespace Azure.ResourceManager.Billing.Models;

public class BillingPropertyProperties
{
	public string BillingCurrency { get; set; }
}

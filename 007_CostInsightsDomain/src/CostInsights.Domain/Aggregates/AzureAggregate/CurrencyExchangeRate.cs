/*
 * Rate for converting from one currency code to another; nothing has a default, so both codes
 * start null.
 */
namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class CurrencyExchangeRate
	{
		public string From { get; set; }
		public string To { get; set; }
		public decimal ExchangeRate { get; set; }
	}
}

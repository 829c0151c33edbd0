/*
 * Holds a decrypted provider value as one string; the attribute keeps that value out of logs.
 */
using CostInsights.Domain.Attributes;

namespace CostInsights.Domain.Aggregates.HistoricDBAggregate
{
	public class DecryptedProviderData
	{
		[DoNotLog]
		public string DecryptedData { get; set; }
	}
}

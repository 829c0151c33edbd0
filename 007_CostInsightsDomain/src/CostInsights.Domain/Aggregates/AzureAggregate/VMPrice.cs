/*
 * VM price with the unit it is quoted in; GetHourlyPrice passes both to the shared cost helper
 * with an optional date.
 */
using System;
using CostInsights.Domain.Helpers;

namespace CostInsights.Domain.Aggregates.AzureAggregate
{
	public class VMPrice
	{
		public decimal Price { get; set; }
		public string UnitOfPrice { get; set; }
		public VMData VMData { get; set; }

		public VMPrice()
		{

		}

		/// <summary>
		/// A tuple assignment sets all three properties in one statement.
		/// </summary>
		public VMPrice(decimal price, string unitOfPrice, VMData vmData)
			=> (Price, UnitOfPrice, VMData) = (price, unitOfPrice, vmData);

		public decimal GetHourlyPrice(DateTime? dateAt = null)
		{
			return CostCalculationHelper.CalulatePricePerHour(Price, UnitOfPrice, dateAt);
		}
	}
}

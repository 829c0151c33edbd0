/*
 * Two rate limits with the same window of 10: Global allows 1000 permits and Logon allows 100.
 */
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public class RateLimits : RASBaseGenericObj
	{
		public RateLimit Global { get; set; }
		public RateLimit Logon { get; set; }

		public RateLimits()
		{
			Global = new RateLimit(10, 1000);
			Logon = new RateLimit(10, 100);
		}

		internal override string GetObjectTableDesc()
		{
			return "Rate Limits Config";
		}
  }
}

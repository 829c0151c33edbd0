/*
 * Parameters for one rate limit: window length, permit and queue limits, auto replenishment (on by
 * default) and queue processing order (oldest first by default).
 */
using RASSerializeLib;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.WebAdminSettConfig
{
	public enum QueueProcessingOrder
	{
		OldestFirst,
		NewestFirst
	}
	public class RateLimit : RASBaseGenericObj
	{
		public uint Window { get; set; }
		public int PermitLimit { get; set; }
		public int QueueLimit { get; set; }
		public bool AutoReplenishment { get; set; } = true;

		public QueueProcessingOrder QueueProcessingOrder { get; set; } =
			QueueProcessingOrder.OldestFirst;

		public RateLimit() {}
    /// <summary>
    /// The parameterless constructor leaves Window, PermitLimit and QueueLimit at zero; this one
    /// sets only the first two.
    /// </summary>
    public RateLimit(uint window, int permitLimit)
    {
      Window = window;
      PermitLimit = permitLimit;
    }
		
		internal override string GetObjectTableDesc()
    {
      return "Rate Limiting Config";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

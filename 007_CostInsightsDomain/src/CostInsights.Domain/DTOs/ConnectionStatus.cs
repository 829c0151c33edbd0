/*
 * Outcome of a connection attempt. Success is 0, so a default value reads as success.
 */
namespace CostInsights.Domain.DTOs
{
	public enum ConnectionStatus
	{
		Success,
		Failed
	}
}

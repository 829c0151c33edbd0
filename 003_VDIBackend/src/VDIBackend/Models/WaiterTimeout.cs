/*
 * Two millisecond limits for template waits: one per retry, one overall.
 */
namespace VDIBackend.Models;

public class WaiterTimeout
{
    public int RetryTimeoutMs { get; init; }
    public int TotalTimeoutMs { get; init; }
}

using Microsoft.Extensions.Logging;

namespace CostInsights.Infrastructure.Extensions;

public static class LongExtensions
{
    /// <summary>
    /// Converts a Unix time (in milliseconds) to a DateTimeOffset object.
    /// </summary>
    /// <param name="unixTime">The Unix time in milliseconds.</param>
    /// <returns>A DateTimeOffset object representing the converted time.</returns>
    public static DateTimeOffset ToDateTimeOffset(this long unixTime, ILogger logger)
    {
        logger.LogTrace("Converting Unix time to DateTimeOffset...");
        // The input is milliseconds, not seconds, and the offset is zero. Values outside years
        // 1–9999 throw ArgumentOutOfRangeException.
        var dateTimeOffset = DateTimeOffset.FromUnixTimeMilliseconds(unixTime);
        logger.LogTrace("Converted unix time {unixTime} to DateTimeOffset {dateTimeOffset}", unixTime, dateTimeOffset);
        return dateTimeOffset;
    }
}

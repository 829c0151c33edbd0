/*
 * Holds the daily retrieval time and turns it into a TimeSpan, correcting out-of-range parts in
 * place with a log message.
 */
using System;
using Microsoft.Extensions.Logging;

namespace CostInsights.Domain.DTOs.CostInsightsSettings
{
    public class RetrievalTimeConfig
    {
        public int Hour { get; set; } = 1;

        public int Minute { get; set; }

        /// <summary>
        /// An hour outside 5 to 23 becomes 5: an hour of 3 logs the before-5am warning, while 0 or
        /// 24 logs the invalid message. A minute outside 0 to 59 becomes 0, so 7:75 yields
        /// 07:00:00.
        /// </summary>
        public TimeSpan ValidateAzureTime(ILogger logger)
        {
            if (Hour < 5 || Hour >= 24)
            {
                if (Hour > 0 && Hour < 5)
                    logger.LogWarning("Daily retrieval cannot be done before 5am!");
                else
                    logger.LogWarning("Hour value is invalid!");

                logger.LogInformation("Setting the start hour to 5am.");
                Hour = 5;
            }

            if (Minute < 0 || Minute >= 60)
            {
                logger.LogInformation("Minute value is invalid. Setting minutes to 0.");
                Minute = 0;
            }

            return new TimeSpan(Hour, Minute, 0);
        }

    }
}

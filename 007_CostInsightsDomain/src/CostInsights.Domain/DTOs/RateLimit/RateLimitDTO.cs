using System.Threading.RateLimiting;

namespace CostInsights.Domain.DTOs.RateLimit
{
    public class RateLimitDTO
    {
        /// <summary>
        /// Specifies the time window that takes in the requests.
        /// </summary>
        public uint Window { get; set; }
        /// <summary>
        /// The maximum number of requests allowed in each window.
        /// </summary>
        public int PermitLimit { get; set; }
        /// <summary>
        /// Specifies the maximum consecutive number of requests that will be queued.
        /// </summary>
        public int QueueLimit { get; set; }
        /// <summary>
        /// Determines whether queued requests are processed first-in, first-out, or last-in, first-out.
        /// </summary>
        public QueueProcessingOrder QueueProcessingOrder { get; set; }
        /// <summary>
        /// Specifies whether the limiter is automatically replenished.
        /// </summary>
        public bool AutoReplenishment { get; set; } = true;

        /// <summary>
        /// Parameterless constructor for binding. It leaves Window and PermitLimit at 0.
        /// </summary>
        public RateLimitDTO()
        {
        }

        /// <summary>
        /// QueueLimit stays 0, QueueProcessingOrder takes its default OldestFirst, and
        /// AutoReplenishment stays true.
        /// </summary>
        public RateLimitDTO(uint window, int permitLimit)
        {
            Window = window;
            PermitLimit = permitLimit;
        }
    }
}

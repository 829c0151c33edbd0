/*
 * Tags every log event written while a request is processed with a fresh JobId, using the Serilog
 * log context. UseJobId adds this middleware to the pipeline, and only middleware registered after
 * it sees the property.
 */
using Serilog.Context;

namespace CostInsights.API.Middleware
{
    public class JobIdMiddleware
    {
        private readonly RequestDelegate _next;

        public JobIdMiddleware(RequestDelegate next)
        {
            _next = next;
        }

        public async Task Invoke(HttpContext context)
        {
            var jobId = Guid.NewGuid();
            using (LogContext.PushProperty("JobId", jobId))
            {
                await _next.Invoke(context);
            }
        }
    }

    public static class JobIdMiddlewareExtensions
    {
        public static IApplicationBuilder UseJobId(this IApplicationBuilder app)
        {
            return app.UseMiddleware<JobIdMiddleware>();
        }
    }
}

/*
 * Answers 404 for /process/ routes when the web console is disabled in settings, and passes every
 * other request on unchanged. The settings are read afresh on each request, so the switch takes
 * effect without a restart.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using RASAdminEngine.Core.Exceptions;
using WebAdminService.Helpers;

namespace WebAdminService.Middleware;

public class MPEnabledMiddleware : BaseConfigMiddleware
{
    private readonly RequestDelegate next;
    public MPEnabledMiddleware(IConfiguration configuration, RequestDelegate next)
        : base(configuration)
    {
        this.next = next;
    }

    public async Task Invoke(HttpContext context)
    {
        if (context == null) { throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.NullInformation, RASAdminEngine.Core.ResourceName.HttpContext); };

        var webAdminSettings = GetAdminSettings();
        
        // The prefix includes the trailing slash, so a bare /process request is not blocked here.
        if (context.Request.Path.Value.StartsWith(@"/process/",StringComparison.CurrentCultureIgnoreCase) && !webAdminSettings.WebAdminService.WebConsole.Enable)
        {
            context.Response.StatusCode = 404;
            return;
        }
        await next(context).ConfigureAwait(true);
    }
}

/*
 * Gates the REST API on admin settings. A request under /api/ gets a 404 and skips the rest of the
 * pipeline when REST is disabled, except /api/session/logon, which stays reachable while the web
 * console is enabled. Every other request is passed to the next middleware.
 */
using Microsoft.Extensions.Configuration;
using RASAdminEngine.Core.Exceptions;
using System;
using System.Threading.Tasks;

namespace WebAdminService.Middleware
{
    public class RESTEnabledMiddleware : BaseConfigMiddleware
    {
        private readonly Microsoft.AspNetCore.Http.RequestDelegate next;

        public RESTEnabledMiddleware(IConfiguration configuration, Microsoft.AspNetCore.Http.RequestDelegate next) : base(configuration)
        {
            this.next = next;
        }

        public async Task Invoke(Microsoft.AspNetCore.Http.HttpContext context)
        {
            if (context == null)
            {
                throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.unknown, RASAdminEngine.Core.ResourceName.WebAdminService);
            }

            // Settings are read on every request, non-API paths included, before any path check.
            var adminSett = GetAdminSettings();

            // Both prefix checks ignore case, so "/API/Session/Logon" counts the same as
            // "/api/session/logon".
            if (context.Request.Path.Value.StartsWith("/api/", System.StringComparison.CurrentCultureIgnoreCase))
            {
                //Disable REST API endpoints
                if (!adminSett.WebAdminService.REST.Enable &&
                    //user has not web console enabled --> disable access
                    (!adminSett.WebAdminService.WebConsole.Enable ||
                    //else: we allow REST endpoint for logon
                    (adminSett.WebAdminService.WebConsole.Enable && !context.Request.Path.Value.StartsWith("/api/session/logon", System.StringComparison.CurrentCultureIgnoreCase))
                    ))
                {
                    // Returning without calling next ends the request here with only the status
                    // code set.
                    context.Response.StatusCode = 404;
                    return;
                }
            }

            await this.next(context).ConfigureAwait(true);
        }
    }
}

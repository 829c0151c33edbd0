/*
 * Serves the web console as a single-page app under the configured base path. Requests outside
 * that path pass straight on. Paths with uppercase letters are redirected to their lower-case
 * form, because static files are matched case-sensitively. Paths without an extension that still
 * end in 404 are retried as the console's index.html. The settings are re-read on every request.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using RASAdminEngine.Core.Exceptions;
using System.IO;

namespace WebAdminService.Middleware;

public class MP404RedirectionMiddleware : BaseConfigMiddleware
{
    private readonly RequestDelegate next;
    public MP404RedirectionMiddleware(IConfiguration configuration, RequestDelegate next)
        : base(configuration)
    {
        this.next = next;
    }

    public async Task Invoke(HttpContext context)
    {
        if (context == null) { throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.NullInformation, RASAdminEngine.Core.ResourceName.HttpContext); };

        var webAdminSettings = GetAdminSettings();
        // The segment match ignores case, e.g. with BasePath console it matches /Console/x but not
        // /consoleX.
        if (!context.Request.Path.StartsWithSegments("/" + webAdminSettings.WebAdminService.WebConsole.BasePath, System.StringComparison.CurrentCultureIgnoreCase))
        {
            await next(context).ConfigureAwait(true);
            return;
        }
        //static file serving is case-sensitive.  Catch uppercase characters and redirect to lower-case url
        if (context.Request.Path.Value.Any(char.IsUpper))
        {
            // The target is built from the path alone and sent as a permanent redirect, e.g.
            // /Console/Users becomes /console/users.
            string redirectpath = context.Request.Path.Value.ToLower(System.Globalization.CultureInfo.CurrentCulture);
            context.Response.Redirect(redirectpath, true);
            return;
        }
        await next(context).ConfigureAwait(true);

        // Only paths without an extension fall back, so /console/users/5 gets index.html while a
        // missing /console/app.js keeps its 404. The downstream pipeline then runs a second time
        // with the rewritten path.
        if (context.Response.StatusCode == 404 && !Path.HasExtension(context.Request.Path.Value))
        {
            context.Request.Path = @"/" + webAdminSettings.WebAdminService.WebConsole.BasePath + "/index.html";
            await next(context).ConfigureAwait(true);
        }
    }
}

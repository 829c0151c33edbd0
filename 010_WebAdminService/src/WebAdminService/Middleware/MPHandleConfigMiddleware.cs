/*
 * Answers requests ending in the base path plus /config.json with a generated JSON document
 * instead of a file. The document holds the WebConsole settings as they stand, plus whether a
 * license server is set and whether the caller connects from the local machine. All other requests
 * pass on.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.Exceptions;
using WebAdminService.Helpers;

namespace WebAdminService.Middleware;

public class MPHandleConfigMiddleware : BaseConfigMiddleware
{
    private readonly RequestDelegate next;
    public MPHandleConfigMiddleware(IConfiguration configuration, RequestDelegate next)
        : base(configuration)
    {
        this.next = next;
    }

    public async Task Invoke(HttpContext context)
    {
        if (context == null) { throw new RASOperationException(RASAdminEngine.Core.Exceptions.ErrorCode.NullInformation, RASAdminEngine.Core.ResourceName.HttpContext); };

        var webAdminSettings = GetAdminSettings();
        // EndsWith accepts any prefix, so with BasePath console both /console/config.json and
        // /other/console/config.json are answered here.
        if (context.Request.Path.Value.EndsWith(webAdminSettings.WebAdminService.WebConsole.BasePath + "/config.json", System.StringComparison.CurrentCultureIgnoreCase))
        {
            context.Response.ContentType = "application/json";
            // no-store keeps clients from caching the document, whose values can change with
            // settings or with the caller.
            context.Response.Headers["Cache-Control"] = new StringValues("no-store,max-age=0");
            var config = JObject.FromObject(webAdminSettings.WebAdminService.WebConsole);
            // JObject.Add throws if the serialized settings already contain a property with the
            // same name.
            config.Add("initialised", !string.IsNullOrEmpty(webAdminSettings.WebAdminService.RASServer.LicenseServer));
            config.Add("isLocalHost", IPAddress.IsLocalhostConnection(context.Connection));
            await context.Response.WriteAsync(config.ToString()).ConfigureAwait(false);
            return;
        }
        await next(context).ConfigureAwait(true);
    }
}

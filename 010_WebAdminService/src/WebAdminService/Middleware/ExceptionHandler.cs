/*
 * Sits in the request pipeline around every middleware registered after it and turns any exception
 * they throw into a JSON error body with a matching HTTP status. Engine exceptions are localized
 * into the caller's session language, logged, and mapped to a status by GetStatusCode by way of
 * HandleExceptionAsync. JSON errors become status 400 with the parser message, and anything else
 * becomes status 500 with fixed text. The content type is set to JSON on each path before the body
 * is written.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.WebAdminSettConfig;
using WebAdminService.API.REST.Core.Models;

namespace WebAdminService.Middleware;

public class ExceptionHandler
{
    private readonly RequestDelegate next;
    private readonly ILogger<ExceptionHandler> logger;
    private readonly ILocalizationService localizationService;

    /// <summary>
    /// Leaves the pipeline delegate, the logger and the localization service all null.
    /// </summary>
    internal ExceptionHandler()
    {
    }

    public ExceptionHandler(RequestDelegate requestDelegate, ILogger<ExceptionHandler> logger, ILocalizationService localizationService)
    {
        next = requestDelegate;
        this.logger = logger;
        this.localizationService = localizationService;
    }

    public async Task InvokeAsync(HttpContext httpContext)
    {
        try
        {
            // Any exception thrown further down the pipeline surfaces here; RASException and
            // JsonException must be caught before the general Exception clause or they would get
            // the generic 500.
            await next(httpContext).ConfigureAwait(true);
        }
        catch (RASException ex)
        {

            // English is used unless the request carries an auth_token header, in which case the
            // language of the session context for that token is used.
            Language language = Language.English;
            string auth_token = (string)httpContext.Request.Headers["auth_token"];
            if (!string.IsNullOrEmpty(auth_token))
                language = ContextManager.Context(auth_token).Language;

            // The localized exception supplies both the message and the error code sent to the
            // client, while the logged stack trace comes from the original exception.
            RASException localizedException = localizationService.LocalizeException(ex, language, null);
            if (logger != null)
            {
                var errMesg = localizedException.Message + "\nStackTrace " + ex.StackTrace + "\n";
                logger.LogError(errMesg);
            }
            httpContext.Response.ContentType = "application/json";

            await HandleExceptionAsync(httpContext, localizedException.ErrorCode, localizedException.Message).ConfigureAwait(true);
        }
        catch (JsonException ex)
        {
            httpContext.Response.ContentType = "application/json";
            httpContext.Response.StatusCode = 400;
            // The parser message follows the text "Bad Request. ", so a malformed body gets status
            // 400 with that text and no error code.
            await httpContext.Response.WriteAsync(JObject.FromObject(new ErrorResponse("Bad Request. " + ex.Message)).ToString()).ConfigureAwait(true);
        }
        catch (Exception ex)
        {
            // Only the log receives the exception details; the client always sees the same fixed
            // text with status 500.
            logger?.LogError(ex, "Internal Server error.");
            httpContext.Response.ContentType = "application/json";
            httpContext.Response.StatusCode = 500;
            await httpContext.Response.WriteAsync(JObject.FromObject(new ErrorResponse("Internal Server error.")).ToString()).ConfigureAwait(true);
        }
    }

    /// <summary>
    /// Checks the lists in a fixed order and returns the first one that contains the code, so a
    /// code listed under both 400 and 404 maps to 400. A code in no list maps to 500, and a code in
    /// the 200 list gets a success status even though the body is an error.
    /// </summary>
    internal static uint GetStatusCode(ErrorCode errorCode)
    {
        var statusCodes = StatusCodeAssignments.instance;
        if (statusCodes.Status400BadRequest.Contains(errorCode))
        {
            return 400;
        }
        else if (statusCodes.Status401Unauthorized.Contains(errorCode))
        {
            return 401;
        }
        else if (statusCodes.Status403Forbidden.Contains(errorCode))
        {
            return 403;
        }
        else if (statusCodes.Status404NotFound.Contains(errorCode))
        {
            return 404;
        }
        else if (statusCodes.Status408RequestTimeout.Contains(errorCode))
        {
            return 408;
        }
        else if (statusCodes.Status409Conflict.Contains(errorCode))
        {
            return 409;
        }
        else if (statusCodes.Status412PreconditionFailed.Contains(errorCode))
        {
            return 412;
        }
        else if (statusCodes.Status200OK.Contains(errorCode))
        {
            return 200;
        }
        else
        {
            return 500;
        }
    }

    Task HandleExceptionAsync(HttpContext context, ErrorCode errorCode, string message)
    {
        // The numeric error code is written next to the message so that clients can branch on it
        // as well as on the status.
        context.Response.StatusCode = (int)GetStatusCode(errorCode);
        logger.LogError(message);
        return context.Response.WriteAsync(JObject.FromObject(new ErrorResponse(message, (int)errorCode)).ToString());
    }
}

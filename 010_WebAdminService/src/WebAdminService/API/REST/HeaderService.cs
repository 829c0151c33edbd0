using Microsoft.AspNetCore.Http;
using WebAdminService.API.REST.Core.Interfaces;
using RASAdminEngine.Core.Interfaces;

namespace WebAdminService.API.REST;

public class HeaderService(IHttpContextAccessor httpContextAccessor) : IHeaderService
{
    private readonly IHttpContextAccessor HttpContextAccessor = httpContextAccessor;

    /// <summary>
    /// Get Auth Token from headers, may be set by client, in which case we should respect it.
    /// </summary>
    public string GetAuthToken()
    {
        // A missing header casts to null, and repeated values are joined with commas. This needs a
        // live request: outside one, HttpContext is null.
        return (string)HttpContextAccessor.HttpContext.Request.Headers["auth_token"];
    }

    public APIVersion GetAPIVersion()
    {
        // Falls back to Latest when nothing earlier in the request stored a version under
        // "APIVersion".
        if (HttpContextAccessor.HttpContext.Items.Keys.Contains("APIVersion")) return (APIVersion)HttpContextAccessor.HttpContext.Items["APIVersion"];
        else return APIVersion.Latest;
    }
}

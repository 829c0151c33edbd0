/*
 * Rejects a request with 401 unless the action allows anonymous access or the auth_token header
 * names a context that ContextManager knows. Setting Result stops the rest of the pipeline.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Authorization;

namespace WebAdminService.API.REST.Core.Filters
{
    public class RASAuthenicationFilter : IAuthorizationFilter
    {
        public void OnAuthorization(AuthorizationFilterContext context)
        {
            if(context == null) throw new RASOperationException(ErrorCode.InvalidParameters, ResourceName.ContextObject);

            if(context.Filters.Any(item => item is IAllowAnonymousFilter)) return;

            // A missing header converts to null, and several values arrive joined with commas.
            string authToken = (string)context.HttpContext.Request.Headers["auth_token"];

            if(authToken == null || !ContextManager.ContextExists(authToken)) {
                context.Result = new StatusCodeResult(401);
            }
        }
    }
}

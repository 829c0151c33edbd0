/*
 * Exposes administrator session operations under "api/Session": logon, logoff, listing admin
 * sessions, logging off a chosen session, and reading the current admin's permissions. Logon is
 * the one action with a body. It runs the session proc itself and can set an auth cookie from the
 * returned session. The other actions have empty bodies and declare their proc types and parameter
 * sets through RASOperation.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.RateLimiting;
using WebAdminService.API.REST.Core;
using WebAdminService.API.REST.Core.Attributes;
using WebAdminService.API.REST.Core.Filters;
using WebAdminService.API.REST.Core.Interfaces;
using WebAdminService.Helpers;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.AdminPermissionsProc;
using RASAdminEngine.Processes.AdminSessionProc;
using RASAdminEngine.Processes.SessionProc;

namespace WebAdminService.API.REST
{
    [Route("api/[controller]")]
    [ApiController]
    [RASGroupController("1-Farm settings", "Administrator Sessions")]
    public class SessionController : RASBaseController
    {
        public SessionController(IHeaderService headerService) : base(headerService)
        {
        }

        #region Session Functions
        /// <summary>
        /// AllowAnonymous lets callers reach logon before they hold a session, and the
        /// "logonLimiter" policy throttles it. Unlike the empty actions, it sets
        /// OverrideExecuteProcess to false and calls ProcessRequest itself.
        /// </summary>
        [AllowAnonymous]
        [RASOperation(typeof(NewSessionProc), "Credentials", OverrideExecuteProcess = false)]

        [HttpPost("logon")]
        [EnableRateLimiting("logonLimiter")]
        [ProducesResponseType(typeof(Session), 200)]
        public async Task<IActionResult> Logon([InputModel] NewAPISessionProcModel procModel,[BindFromQuery(nameof(localAuth))] bool localAuth)
        {
            var res = await this.ProcessRequest<NewSessionProc>(procModel).ConfigureAwait(true);
            // The cookie is written only when the input model's AuthToken is non-null, and its
            // value comes from the returned result. The cast throws InvalidCastException if that
            // result is not a Session.
            if (procModel.AuthToken != null)
            {
                // HttpOnly hides the cookie from page scripts, Secure limits it to HTTPS, and
                // Strict SameSite withholds it on cross-site requests.
                var option = new CookieOptions { HttpOnly = true, Secure = true, SameSite = SameSiteMode.Strict };
                // The expiry is seven days from the server's local time.
                option.Expires = DateTime.Now.AddDays(7);
                Response.Cookies.Append( "auth_token",((Session)res).AuthToken, option );
            }
            return Ok(res);
        }

        
        /// <summary>
        /// Logoff and LogOff differ only in letter case. This one posts to "logoff" and uses
        /// RemoveSessionProc. LogOff posts to "{SessionId}/logoff" and uses InvokeAdminSessionProc.
        /// </summary>
        [HttpPost("logoff")]
        [ProducesResponseType(typeof(string),200)]
        [ProducesResponseType(401)]
        [RASOperation(typeof(RemoveSessionProcModel), typeof(RemoveSessionProc), "__AllParameterSets")]
        public void Logoff()
        { }

        [RASOperation(typeof(GetAdminSessionProcModel),typeof(GetAdminSessionProc), "__AllParameterSets")]

        [HttpGet()]
        [ProducesResponseType(typeof(AdminSession[]), 200)]
        [ProducesResponseType(401)]
        [ProducesResponseType(404)]
        public void Get()
        { }

        /// <summary>
        /// The bound LogOff command tells InvokeAdminSessionProc which action to apply to the
        /// session named by SessionId.
        /// </summary>
        [BindFromControllerAttribute<RASAdminSessionProcessCmd>(RASAdminSessionProcessCmd.LogOff)]
        [RASOperation(typeof(InvokeAdminSessionProcModel), typeof(InvokeAdminSessionProc), "__AllParameterSets")]

        [HttpPost("{SessionId}/logoff")]

        [ProducesResponseType(204)]
        [ProducesResponseType(401)]
        public void LogOff(uint SessionId)
        { }
        #endregion

        #region Administrator Permissions
        [RASOperation(typeof(GetCurrentAdminPermissionsProcModel), typeof(GetCurrentAdminPermissionsProc), "__AllParameterSets")]

        [HttpGet("CurrentAdminPermissions")]
        [ProducesResponseType(typeof(CurrentAdminPermissions), 200)]
        [ProducesResponseType(401)]
        public void GetCurrentAdminPerm()
        { }
        #endregion
    }
}

/*
 * Manages API sessions. Logon is anonymous and rate-limited: it passes an optional token and the
 * current HttpContext to ISessionUnitOfWork and returns the user profile it produces. Logoff and
 * token refresh require an authenticated caller. Logoff signs out of the "Cookies" scheme, and
 * refresh delegates to the session unit of work with the HttpContext. TestConnection is anonymous
 * and returns the connectivity result from ITestConnectionUnitOfWork. The "Successfully" log lines
 * come after the awaited call, so they are written only if that call does not throw.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.RateLimiting;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;

namespace CostInsights.API.Controllers
{
    /// <summary>
    /// The route resolves to api/Sessions, giving api/Sessions/Logon, Logoff, refresh-token and
    /// TestConnection.
    /// </summary>
    [ApiController]
    [Route("api/[controller]")]
    public class SessionsController(ILogger<SessionsController> logger, ITestConnectionUnitOfWork testConnectionUnitOfWork, ISessionUnitOfWork sessionUnitOfWork) : Controller
    {
        /// <summary>
        /// The primary-constructor parameters are kept in readonly fields that the actions use.
        /// </summary>
        private readonly ILogger<SessionsController> logger = logger;
        private readonly ITestConnectionUnitOfWork testConnectionUnitOfWork = testConnectionUnitOfWork;
        private readonly ISessionUnitOfWork sessionUnitOfWork = sessionUnitOfWork;


        /// <summary>
        /// API Endpoint authorizes the user.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     POST /SessionsController/Logon
        ///</remarks> 
        /// <returns><see cref="Task_IActionResult"/>Ok with user profile</returns>
        
        [AllowAnonymous]
        [HttpPost("Logon")]
        [EnableRateLimiting("logonLimiter")]
        [ProducesResponseType(typeof(LogonDto), 200)]
        public async Task<IActionResult> Logon(string? token)
        {
            logger.LogInformation("Attempting to log on.");
            // Only a true/false presence flag is logged, so the token value itself never reaches
            // the log.
            logger.LogTrace("Logon token present: {token}", !string.IsNullOrEmpty(token));
            // The token may be null or empty here, and the HttpContext is handed over so the unit
            // of work acts on the current request.
            var userProfile = await sessionUnitOfWork.LogonAsync(token, HttpContext);
            logger.LogInformation("Successfully Logged on!");
            return Ok(userProfile);
        }

        /// <summary>
        /// API Endpoint logs off.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     POST /SessionsController/Logoff
        ///</remarks> 
        /// <returns><see cref="Task_IActionResult"/>Ok</returns>

        [HttpPost("Logoff")]
        [Authorize]
        [ProducesResponseType(200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        public async Task<IActionResult> Logoff()
        {
            logger.LogInformation("Attempting to log off.");
            // The scheme is named by string, so it must match an authentication handler registered
            // under "Cookies"; if no handler has that name, the call throws.
            await HttpContext.SignOutAsync("Cookies");
            logger.LogInformation("Successfully logged off!");
            return Ok();
        }

        /// <summary>
        /// API Endpoint to refresh user token.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     POST /SessionsController/refresh-token
        ///</remarks> 
        /// <returns><see cref="Task_IActionResult"/>Ok</returns>
        
        [HttpPost("refresh-token")]
        [Authorize]
        [ProducesResponseType(200)]
        [ProducesResponseType(typeof(ProblemDetails), 401)]
        public async Task<IActionResult> RefreshToken()
        {
            logger.LogInformation("Attempting to refresh token.");
            // The current HttpContext is passed so the refresh applies to this caller's request.
            await sessionUnitOfWork.RefreshToken(HttpContext);
            logger.LogInformation("Successfully refreshed token!");
            // Returns an empty 200; refreshed data is not placed in the body by this action.
            return Ok();
        }

        /// <summary>
        /// Test connectivity with ours mssql server.
        /// </summary>
        /// <remarks>
        /// Sample request:
        ///
        ///     GET /SessionsController/TestConnection
        ///</remarks> 
        /// <returns>Result whether test was succefull</returns>

        [AllowAnonymous]
        [HttpGet("TestConnection")]
        [ProducesResponseType(typeof(TestConnectionDto), 200)]
        public async Task<IActionResult> TestConnection() => Ok(await this.testConnectionUnitOfWork.TestConnection());
    }
}

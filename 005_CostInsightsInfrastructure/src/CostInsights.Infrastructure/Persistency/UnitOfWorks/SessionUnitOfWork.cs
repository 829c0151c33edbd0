/*
 * Handles logon and token refresh for the web session. LogonAsync throws UnauthorizedException
 * when the token does not authorize; otherwise it reports whether any cost cache rows exist and
 * issues a session cookie. RefreshToken signs the current cookie out and issues a new one. Each
 * cookie carries a single random SessionId claim and expires thirty minutes after it is issued.
 */
using CostInsights.Domain.DTOs;
using CostInsights.Infrastructure.Interfaces;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System.Security.Claims;
using RAS.KernelLib.Exceptions;

namespace CostInsights.Infrastructure.Persistency.UnitOfWorks;

public class SessionUnitOfWork : ISessionUnitOfWork
{
    private ITokenAuthorization _tokenAuthorization;
    private ICostInsightsCacheRepository _costInsightsRepository;
    private ILogger<SessionUnitOfWork> _logger;

    #region Constructors
    public SessionUnitOfWork(
        ITokenAuthorization tokenAuthorization,
        ICostInsightsCacheRepository costInsightsRepository,
        ILogger<SessionUnitOfWork> logger)
    {
        _tokenAuthorization = tokenAuthorization;
        _costInsightsRepository = costInsightsRepository;
        _logger = logger;
    }
    #endregion

    #region Public methods
    public async Task<LogonDto?> LogonAsync(string base64Token, HttpContext context)
    {
        // Only whether the token and context are present is logged, not their values.
        _logger.LogTrace("Token not null: {token}, HttpContext not null: {context}",
            (!string.IsNullOrEmpty(base64Token)).ToString(),
            (context is not null).ToString()
        );

        // Check user's authorization
        if (await _tokenAuthorization.AuthorizeToken(base64Token) is null)
        {
            // Thrown before the cache lookup and the cookie setup, so a caller that fails
            // authorization receives no cookie.
            throw new UnauthorizedException("Invalid Token");
        }

        // IsCacheDataPresent keeps the DTO's default value unless the check below finds at least
        // one cache.
        var logonDto = new LogonDto();

        // Check the availability of cache data to determine if the webpage need to construct charts
        var costInsightsCaches = await _costInsightsRepository.GetAllCostInsightsCaches();
        // A null result and an empty result both leave the flag unset.
        if (costInsightsCaches is not null && costInsightsCaches.Any())
        {
            logonDto.IsCacheDataPresent = true;
        }

        SetupCookie(context);

        return logonDto;
    }

    public async Task RefreshToken(HttpContext context)
    {
        // The same cookie scheme is used for sign-out here and for sign-in in SetupCookie, so the
        // old cookie is replaced.
        _logger.LogTrace("HttpContext not null: {HttpContext}", (context is not null).ToString());

        // Disable the current cookie
        await context.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);

        // Set a new one
        SetupCookie(context);
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Setup a cookie.
    /// </summary>
    /// <param name="context"></param>
    private void SetupCookie(HttpContext context)
    {
        _logger.LogInformation("Setting up new cookie.");

        // A new GUID on every call, so each logon or refresh yields a distinct session id.
        var sessionId = Guid.NewGuid().ToString();
        var claims = new List<Claim>
        {
            new Claim("SessionId", sessionId)
        };

        var identity = new ClaimsIdentity(claims, CookieAuthenticationDefaults.AuthenticationScheme);
        // IsPersistent keeps the cookie across browser restarts. ExpiresUtc is computed from the
        // current UTC time, so every refresh grants another thirty minutes.
        var authProperties = new AuthenticationProperties
        {
            IsPersistent = true,
            ExpiresUtc = DateTimeOffset.UtcNow.AddMinutes(30)
        };

        // Wait blocks until sign-in completes, so the cookie is issued before the method returns;
        // a failure surfaces wrapped in an AggregateException.
        context.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme, new ClaimsPrincipal(identity), authProperties).Wait();

        _logger.LogInformation("Cookie setup sucessfully!");
    }
    #endregion
}

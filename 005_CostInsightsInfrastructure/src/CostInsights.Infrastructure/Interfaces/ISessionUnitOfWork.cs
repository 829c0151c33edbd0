/*
 * Logs on from a base64 token within an HTTP context, and refreshes the token in that context.
 */
using CostInsights.Domain.DTOs;
using Microsoft.AspNetCore.Http;

namespace CostInsights.Infrastructure.Interfaces
{
    public interface ISessionUnitOfWork
    {
        Task<LogonDto> LogonAsync(string base64Token, HttpContext context);
        Task RefreshToken(HttpContext context);
    }
}

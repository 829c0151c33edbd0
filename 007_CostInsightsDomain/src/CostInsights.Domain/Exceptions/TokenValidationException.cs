/*
 * Exception for a failed token validation that becomes an HTTP 401 problem response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;
using RAS.KernelLib.Exceptions;

namespace CostInsights.Domain.Exceptions
{
    public class TokenValidationException : PvadException
    {
        public const string TokenValidationError = "token-validation-error";

        public TokenValidationException(string message) : base(message)
        {
            // TryAdd registers the shared title only once; later instances keep the existing
            // entry, and CreateProblemDetails reads it back by key.
            ProblemDetailsTypes.Titles.TryAdd(TokenValidationError, "Token validation Error");
        }

        public override ProblemDetails CreateProblemDetails()
        {
            return new ProblemDetails
            {
                Type = TokenValidationError,
                Title = ProblemDetailsTypes.Titles[TokenValidationError],
                Status = StatusCodes.Status401Unauthorized,
                Detail = Message
            };
        }
    }
}

/*
 * Exception for missing or failed authentication, reported as 401 with the unauthorized type.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

public class UnauthorizedException : PvadException
{
    /// <summary>
    /// Set only by the constructors that take an object; the problem details leave it out.
    /// </summary>
    public object? UnauthorizedObject { get; }

    public UnauthorizedException()
    {
    }

    public UnauthorizedException(string? message)
        : base(message)
    {
    }

    public UnauthorizedException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public UnauthorizedException(string message, object unauthorizedObject)
        : base(message)
    {
        UnauthorizedObject = unauthorizedObject;
    }

    public UnauthorizedException(string message, Exception innerException, object unauthorizedObject)
        : base(message, innerException)
    {
        UnauthorizedObject = unauthorizedObject;
    }

    /// <summary>
    /// The helper assigns the same type to any 401 body it remaps, so both paths give clients one
    /// type for 401.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.UnAuthorized,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.UnAuthorized],
            Status = StatusCodes.Status401Unauthorized,
            Detail = Message
        };
    }
}

/*
 * Exception for denied access, reported as 403 with the forbidden type and the exception message
 * as detail.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

public class ForbiddenException : PvadException
{
    /// <summary>
    /// Set only by the constructors that take an object; it stays on the exception and is not
    /// written to the response.
    /// </summary>
    public object? ForbiddenObject { get; }

    public ForbiddenException()
    {
    }

    public ForbiddenException(string? message)
        : base(message)
    {
    }

    public ForbiddenException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public ForbiddenException(string message, object forbiddenObject)
        : base(message)
    {
        ForbiddenObject = forbiddenObject;
    }

    public ForbiddenException(string message, Exception innerException, object forbiddenObject)
        : base(message, innerException)
    {
        ForbiddenObject = forbiddenObject;
    }
    

    /// <summary>
    /// The type matches what the helper assigns to any 403 body, so responses built either way
    /// carry the same type and title.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.Forbidden,
            Title = ProblemDetailsTypes.Titles [ProblemDetailsTypes.Forbidden],
            Status = StatusCodes.Status403Forbidden,
            Detail = Message
        };
    }
}

/*
 * Exception for conflicting requests, which the factory turns into a 409 response through
 * CreateProblemDetails.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

[Serializable]
public class ConflictException : PvadException
{
    /// <summary>
    /// Set only by the constructors that take a conflict object, and not copied into the problem
    /// details, so only code catching the exception sees it.
    /// </summary>
    public object? Conflict { get; }

    public ConflictException()
    {
    }

    public ConflictException(string? message)
        : base(message)
    {
    }

    public ConflictException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public ConflictException(string message, object conflict)
        : base(message)
    {
        Conflict = conflict;
    }

    public ConflictException(string message, Exception innerException, object conflict)
        : base(message, innerException)
    {
        Conflict = conflict;
    }

    /// <summary>
    /// Uses the generic conflict type, the same one the helper gives to 409 bodies whose type names
    /// no more specific exception.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.ConflictError,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ConflictError],
            Status = StatusCodes.Status409Conflict,
            Detail = Message
        };
    }
}

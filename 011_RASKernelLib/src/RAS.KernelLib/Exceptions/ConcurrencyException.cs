/*
 * Exception for concurrency failures; the factory also builds it when the database reports a
 * concurrency conflict.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

[Serializable]
public class ConcurrencyException : PvadException
{
    public ConcurrencyException()
    {
    }

    public ConcurrencyException(string message)
        : base(message)
    {
    }

    public ConcurrencyException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    /// <summary>
    /// Status is 503 rather than 409, so callers see a service error with the concurrency-error
    /// type and the exception message as detail.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.ConcurrencyError,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ConcurrencyError],
            Status = StatusCodes.Status503ServiceUnavailable,
            Detail = Message
        };
    }
}

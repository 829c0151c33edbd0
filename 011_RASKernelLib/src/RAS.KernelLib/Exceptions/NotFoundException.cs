/*
 * Exception for a missing resource, reported as 404 with the resource-not-found type.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

[Serializable]
public class NotFoundException : PvadException
{
    /// <summary>
    /// May be null even when passed explicitly; it is kept on the exception only and is not placed
    /// in the response.
    /// </summary>
    public object? MissingObject { get; }

    public NotFoundException()
    {
    }

    public NotFoundException(string? message)
        : base(message)
    {
    }

    public NotFoundException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
    
    public NotFoundException(string message, object? missingObject)
        : base(message)
    {
        MissingObject = missingObject;
    }

    public NotFoundException(string message, Exception innerException, object? missingObject)
        : base(message, innerException)
    {
        MissingObject = missingObject;
    }

    /// <summary>
    /// The exception message becomes the detail text, so the middleware sends it to the client as
    /// written.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.ResourceNotFound,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ResourceNotFound],
            Status = StatusCodes.Status404NotFound,
            Detail = Message
        };
    }
}

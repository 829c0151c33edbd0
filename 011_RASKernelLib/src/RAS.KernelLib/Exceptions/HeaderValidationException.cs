/*
 * Exception for a bad request header, carrying the header's name into the response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

public class HeaderValidationException : PvadException
{
    private string? HeaderName { get; set; }

    public HeaderValidationException(string? message, string? headerName)
        : base(message)
    {
        HeaderName = headerName;
    }

    /// <summary>
    /// Returns the header-validation subclass so HeaderName is serialized as an extra field; that
    /// subclass's attribute maps the type back to it when the converter reads the body.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new HeaderValidationProblemDetails()
        {
            Type = ProblemDetailsTypes.HeaderValidationError,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.HeaderValidationError],
            Status = StatusCodes.Status400BadRequest,
            Detail = Message,
            HeaderName = HeaderName
        };
    }
}

/*
 * Exception for failed input validation, reported as 400 with error messages grouped by field.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

public class PvadValidationException : PvadException
{
    /// <summary>
    /// Must not be null, because CreateProblemDetails reads its Count before anything else.
    /// </summary>
    private IDictionary<string, string[]> Errors { get; set; }

    public PvadValidationException(string? message, IDictionary<string, string[]> errors)
        : base(message)
    {
        Errors = errors;
    }

    public override ProblemDetails CreateProblemDetails()
    {
        var validationProblemDetail = new ValidationProblemDetails()
        {
            Type = ProblemDetailsTypes.ValidationError,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ValidationError],
            Status = StatusCodes.Status400BadRequest,
            Detail = Message
        };

        // With any field errors, the detail becomes the generic validation title instead of the
        // message. For example, errors {"name": ["Required"]} give that title as the detail and
        // the name entry under Errors.
        if (Errors.Count > 0)
        {
            validationProblemDetail.Detail = ProblemDetailsTypes.Titles[ProblemDetailsTypes.ValidationError];
        }

        foreach (var k in Errors)
        {
            validationProblemDetail.Errors.Add(k);
        }

        return validationProblemDetail;

    }
}  

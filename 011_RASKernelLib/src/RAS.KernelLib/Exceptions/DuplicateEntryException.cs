/*
 * Exception for an entry that already exists, reported as 409 with the duplicate-entry type.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

[Serializable]
public class DuplicateEntryException : PvadException
{
    /// <summary>
    /// Set only by the constructors that take the duplicate object; the problem details do not
    /// include it.
    /// </summary>
    public object? DuplicateEntry { get; }

    public DuplicateEntryException()
    {
    }

    public DuplicateEntryException(string? message)
        : base(message)
    {
    }

    public DuplicateEntryException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public DuplicateEntryException(string message, object duplicateEntry)
        : base(message)
    {
        DuplicateEntry = duplicateEntry;
    }

    public DuplicateEntryException(string message, Exception innerException, object duplicateEntry)
        : base(message, innerException)
    {
        DuplicateEntry = duplicateEntry;
    }
    
    /// <summary>
    /// Shares status 409 with conflicts, so only the type separates them; the helper maps a 409
    /// body typed "DuplicateEntryException" to this same type.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new ProblemDetails()
        {
            Type = ProblemDetailsTypes.DuplicateEntry,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.DuplicateEntry],
            Status = StatusCodes.Status409Conflict,
            Detail = Message
        };
    }
}

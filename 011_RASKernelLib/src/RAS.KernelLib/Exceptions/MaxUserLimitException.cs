/*
 * Exception for reaching the user limit; the limit reaches the client as a field of the response.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using RAS.KernelLib.Constants;

namespace RAS.KernelLib.Exceptions;

public class MaxUserLimitException : PvadException
{
    private int MaxUserLimit { get; set; }

    public MaxUserLimitException(string? message, int maxUserLimit)
        : base(message)
    {
        MaxUserLimit = maxUserLimit;
    }

    /// <summary>
    /// The limit is written only when it is non-zero, because the serializer options skip default
    /// values.
    /// </summary>
    public override ProblemDetails CreateProblemDetails()
    {
        return new MaxUserLimitProblemDetails
        {
            Type = ProblemDetailsTypes.MaxUserLimitReached,
            Title = ProblemDetailsTypes.Titles[ProblemDetailsTypes.MaxUserLimitReached],
            Status = StatusCodes.Status409Conflict,
            Detail = Message,
            MaxUserLimit = MaxUserLimit
        };
    }
}

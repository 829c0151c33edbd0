/*
 * Exception wrapping a ProblemDetails built elsewhere; the factory returns that same object,
 * unchanged, as the response body.
 */
using Microsoft.AspNetCore.Mvc;

namespace RAS.KernelLib.Exceptions;

public class ProblemDetailsException: Exception
{
    private readonly ProblemDetails _problemDetails;

    public ProblemDetailsException(ProblemDetails problemDetails)
    {
        _problemDetails = problemDetails;
    }
    
    public ProblemDetails CreateProblemDetails()
    {
        return _problemDetails;
    }
}

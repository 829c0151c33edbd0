/*
 * Abstract base for the library's exceptions; each subclass builds its own ProblemDetails, which
 * the factory uses in place of a generic 500 body.
 */
using Microsoft.AspNetCore.Mvc;
using System;

namespace RAS.KernelLib.Exceptions;



public abstract class PvadException : Exception
{
    protected PvadException()
    {
    }

    protected PvadException(string? message)
        : base(message)
    {
    }

    protected PvadException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public abstract ProblemDetails CreateProblemDetails();
}

/*
 * Common base of the backend exceptions, so callers can catch them as one type.
 */
using System;

namespace VDIBackend.Exceptions;

public class VDIBackendException : Exception
{
    internal VDIBackendException(string message) : base(message)
    {
    }
}

/*
 * Backend error type for authentication failures, constructible only inside this assembly.
 */
namespace VDIBackend.Exceptions;

public class VDIAuthenticationException : VDIBackendException
{
    internal VDIAuthenticationException(string message) : base(message)
    {
    }
}

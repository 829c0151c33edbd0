/*
 * Backend error type for client failures, constructible only inside this assembly.
 */
namespace VDIBackend.Exceptions;

public class VDIClientException : VDIBackendException
{
    internal VDIClientException(string message) : base(message)
    {
    }
}

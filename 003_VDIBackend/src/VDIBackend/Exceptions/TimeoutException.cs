/*
 * Backend timeout error, distinct from System.TimeoutException; thrown when guest waits expire.
 */
namespace VDIBackend.Exceptions;

public class TimeoutException : VDIBackendException
{
    internal TimeoutException(string message) : base(message)
    {
    }
}

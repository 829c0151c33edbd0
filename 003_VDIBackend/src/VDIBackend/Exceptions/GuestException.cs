/*
 * Backend error thrown by guest collectors for unexpected guests or exceeded limits.
 */
namespace VDIBackend.Exceptions;

public class GuestException : VDIBackendException
{
    internal GuestException(string message) : base(message)
    {
    }
}

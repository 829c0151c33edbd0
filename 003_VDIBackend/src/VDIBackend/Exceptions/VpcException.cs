/*
 * Backend error type for VPC failures, constructible only inside this assembly.
 */
namespace VDIBackend.Exceptions;

public class VpcException : VDIBackendException
{
    internal VpcException(string message) : base(message)
    {
    }
}

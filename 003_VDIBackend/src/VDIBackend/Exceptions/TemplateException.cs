/*
 * Backend error type for template failures, constructible only inside this assembly.
 */
namespace VDIBackend.Exceptions;

public class TemplateException : VDIBackendException
{
    internal TemplateException(string message) : base(message)
    {
    }
}

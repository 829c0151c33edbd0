/*
 * Declares an interface with no members in the Azure namespace.
 */
namespace VDIBackend.Azure;

public interface IFactory
{
}

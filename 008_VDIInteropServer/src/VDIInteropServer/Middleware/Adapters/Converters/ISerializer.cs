/*
 * Contract for an object that serializes itself to a string.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters;

public interface ISerializer
{
    string Serialize();
}

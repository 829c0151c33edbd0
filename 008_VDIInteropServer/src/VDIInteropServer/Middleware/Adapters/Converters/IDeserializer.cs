/*
 * Contract for an object that deserializes into a value of type T.
 */
namespace VDIInteropServer.Middleware.Adapters.Converters;

public interface IDeserializer<T>
{
    T Deserialize();
}

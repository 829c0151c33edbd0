/*
 * Asynchronous connect using backend-specific settings, and synchronous disconnect.
 */
using System.Threading.Tasks;

namespace VDIBackend;

public interface IVDIConnection<in T>
{
    Task Connect(T settings);
    void Disconnect();
}

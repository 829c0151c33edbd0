/*
 * Registers the Invoke ImportProviderRemotePCStatic command for API v5, pairing this process with
 * its input model; the class adds no logic of its own, so all behaviour comes from
 * BaseSetProviderProc with RemotePCStaticProvider as the provider type.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Provider;

namespace RASAdminEngine.Processes.ProviderProc
{
    [SignalRCommand("Invoke", "ImportProviderRemotePCStatic", typeof(InvokeImportProviderRemotePCStaticProc), typeof(InvokeImportProviderRemotePCStaticProcModel), APIVersion.v5)]
    public class InvokeImportProviderRemotePCStaticProc : BaseSetProviderProc<InvokeImportProviderRemotePCStaticProcModel, RemotePCStaticProvider>
    {
        public InvokeImportProviderRemotePCStaticProc(Context context) : base(context)
        {
        }
    }
}

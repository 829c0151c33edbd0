/*
 * Specializes the shared provider set model and process for RemotePCStatic providers. Here the
 * "Server" parameter set selects the provider through a Server property that writes the shared
 * name field, which the base BeginProcess reads for lookup by name.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class BaseSetProviderRemotePCStaticProcModel : BaseSetProviderProcModel<RemotePCStaticProvider>
    {
        public BaseSetProviderRemotePCStaticProcModel() : base(ProviderMajorType.RemotePCStatic) { }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Server")]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public string Server
        {
            // Server is a second name over m_Name, so BaseSetProviderProc resolves it exactly as
            // it resolves Name.
            get => m_Name;
            set => m_Name = value;
        }
    }

    /// <summary>
    /// Adds only the RemotePCStaticProvider constraint to the base process.
    /// </summary>
    public class BaseSetProviderRemotePCStaticProc<T> : BaseSetProviderProc<T, RemotePCStaticProvider> where T : BaseSetProviderProcModel<RemotePCStaticProvider> { public BaseSetProviderRemotePCStaticProc(Context context) : base(context) { } }
}

/*
 * Specializes the shared provider set model and process for custom-type providers. The model fixes
 * the major type to Custom for error messages, and it exposes the provider Name under the "Server"
 * parameter set that the base process resolves by name.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Provider;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class BaseSetProviderCustomProcModel : BaseSetProviderProcModel<CustomProvider>
    {
        public BaseSetProviderCustomProcModel() : base(ProviderMajorType.Custom) { }

        [Parameter(Mandatory = true, Position = 0, ParameterSetName = "Server")]
        [ValidateServer]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get => m_Name;
            set => m_Name = value;
        }
    }

    /// <summary>
    /// Adds nothing of its own; the constraint narrows the model to custom providers.
    /// </summary>
    public class BaseSetProviderCustomProc<T> : BaseSetProviderProc<T, CustomProvider> where T : BaseSetProviderProcModel<CustomProvider> { public BaseSetProviderCustomProc(Context context) : base(context) { } }
}

/*
 * Removes a provider selected by name with an optional site, by ID, or by a piped object.
 * Credential parameter sets also require a user name and password. Model properties hide base
 * members so they can carry several parameter sets, while still using the inherited backing
 * fields. NoUninstall is stored inverted in m_Uninstall. For a provider, SubProcess takes the
 * agent name from its VDI agent and turns uninstalling off for AVD providers or ones without a
 * dedicated VDI agent.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;
using SwitchParameter = System.Management.Automation.SwitchParameter;
using System.Security;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class RemoveProviderProcModel : ListObjInputModel<Provider>
    {
        /// <summary>
        /// Two attributes put Name in both the plain and the credential name sets, mandatory at
        /// position 0 in each.
        /// </summary>
        [Parameter(ParameterSetName = ListObjParameterSet.Name, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = ListObjParameterSet.NameWithCreds, Mandatory = true, Position = 0)]
        [ValidateNotNullOrEmpty]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new string Name {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [Parameter(ParameterSetName = ListObjParameterSet.Name, Mandatory = false, Position = 1)]
        [Parameter(ParameterSetName = ListObjParameterSet.NameWithCreds, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        [Parameter(ParameterSetName = ListObjParameterSet.Id, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = ListObjParameterSet.IdWithCreds, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// Offered only in the sets without credentials. It is stored inverted, so passing
        /// NoUninstall sets m_Uninstall to false, and the converter lets REST JSON carry the
        /// switch.
        /// </summary>
        [Parameter(ParameterSetName = ListObjParameterSet.Name, Mandatory = false)]
        [Parameter(ParameterSetName = ListObjParameterSet.Id, Mandatory = false)]
        [Parameter(ParameterSetName = ListObjParameterSet.InputObject, Mandatory = false)]
        [RASAdminEngine.Core.Attributes.RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter NoUninstall { get { return !m_Uninstall; } set { m_Uninstall = !value; } }
        /// <summary>
        /// Mandatory in every credential set and absent from the others, so supplying a user name
        /// selects a WithCreds set.
        /// </summary>
        [Parameter(ParameterSetName = ListObjParameterSet.NameWithCreds, Mandatory = true)]
        [Parameter(ParameterSetName = ListObjParameterSet.IdWithCreds, Mandatory = true)]
        [Parameter(ParameterSetName = ListObjParameterSet.InputObjectWithCreds, Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASAdminEngine.Core.Attributes.RASOptions(HiddenInREST = true)]
        public string Username { get { return m_Username; } set { m_Username = value; } }
        /// <summary>
        /// Held as a SecureString. SecureStringConverter handles it in JSON, and it is hidden from
        /// REST like the user name.
        /// </summary>
        [Parameter(ParameterSetName = ListObjParameterSet.NameWithCreds, Mandatory = true)]
        [Parameter(ParameterSetName = ListObjParameterSet.IdWithCreds, Mandatory = true)]
        [Parameter(ParameterSetName = ListObjParameterSet.InputObjectWithCreds, Mandatory = true)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        [RASAdminEngine.Core.Attributes.RASOptions(HiddenInREST = true)]
        public SecureString Password { get { return m_Password; } set { m_Password = value; } }
        /// <summary>
        /// Reads the inherited m_InputObject field and casts it back to Provider.
        /// </summary>
        [Parameter(ParameterSetName = ListObjParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = ListObjParameterSet.InputObjectWithCreds, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASAdminEngine.Core.Attributes.RASOptions(ObjectSelector = true)]
        public new Provider InputObject { get { return (Provider)m_InputObject; } set { m_InputObject = value; } }


        /// <summary>
        /// Id is the default set when no parameters resolve another one.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    public class RemoveProviderProc : RemoveListObjProc<RemoveProviderProcModel, Provider>
    {
        public RemoveProviderProc(RASAdminEngine.Core.Context context)
        : base(context, RASObject.Provider) { }

        protected override void SubProcess(RASListObj obj)
        {
            // A null object is ignored, leaving AgentName and m_Uninstall untouched.
            if (obj == null) return;

            var provider = (Provider)obj;

            // AgentName is overwritten only when the provider names a VDI agent. Otherwise it
            // keeps its existing value.
            if (!string.IsNullOrEmpty(provider.VDIAgent))
            {
                AgentName = provider.VDIAgent;
            }

            // Because || short-circuits, AVD providers are never cast to BaseVDIProvider. For AVD
            // providers or non-dedicated agents, uninstall is turned off even if the caller asked
            // for it.
            if (provider.Type == ProviderMajorType.AVD || !((BaseVDIProvider)provider).UseDedicatedVDIAgent)
            {
                InputModel.m_Uninstall = false;
            }
        }
    }
}

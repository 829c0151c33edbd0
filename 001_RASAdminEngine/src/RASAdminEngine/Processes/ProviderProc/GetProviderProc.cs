/*
 * Defines the input model and base process shared by the provider Get commands, plus the plain
 * Get-Provider command. Name, SiteId and Id are all optional, so a call with no arguments falls
 * back to the "Name" parameter set. Actual retrieval happens in GetListObjProc; derived Get
 * commands call BeginProcess and reshape its result.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Name and SiteId belong to the "Name" set and Id to the "Id" set, so a caller selects by one
    /// or the other but never mixes them.
    /// </summary>
    public class GetProviderProcModel : ListObjInputModel<Provider>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get => m_Id;
            set => m_Id = value;
        }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    public class BaseGetProviderProc<T> : GetListObjProc<T, Provider> where T : GetProviderProcModel
    {
        public BaseGetProviderProc(IContext context) : base(context, RASObject.Provider) { }

        /// <summary>
        /// Passes the base result through unchanged, with an explicit null return; derived commands
        /// cast it to Provider.
        /// </summary>
        protected override object BeginProcess()
        {
            object ret = base.BeginProcess();

            if (ret == null)
                return null;

            return ret;
        }
    }

    /// <summary>
    /// Returns whatever GetListObjProc yields for the given selector, with no extra filtering.
    /// </summary>
    [SignalRCommand("Get", "Provider", typeof(GetProviderProc), typeof(GetProviderProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetProviderProc : BaseGetProviderProc<GetProviderProcModel>
    {
        public GetProviderProc(IContext context) : base(context) { }
    }
}

/*
 * Lists site access addresses: the process builds a SiteAccessAddressProcessHelper from the
 * context's session and returns its GetListOfAccessAddresses result for the model's Id, which
 * defaults to 0 when not supplied.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SiteAccessAddressProc
{
    public class GetSiteAccessAddressesProcModel : BaseInputModel<SiteAccessAddress>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; } = 0;
    }

    [SignalRCommand("Get", "SiteAccessAddress", typeof(GetSiteAccessAddressesProc), typeof(GetSiteAccessAddressesProcModel), APIVersion.v5)]
    public sealed class GetSiteAccessAddressesProc : BaseProcess<GetSiteAccessAddressesProcModel>
    {
        /// <summary>
        /// Built once per process instance from context.Session rather than the CurrentSession
        /// property used elsewhere.
        /// </summary>
        private SiteAccessAddressProcessHelper m_SiteAccessAddressProcessHelper;

        public GetSiteAccessAddressesProc(Context context) : base(context)
        {
            m_SiteAccessAddressProcessHelper = new SiteAccessAddressProcessHelper(context.Session);
        }

        protected override object BeginProcess()
        {
            // The Id is passed as given, 0 included; what 0 selects is up to the helper.
            return m_SiteAccessAddressProcessHelper.GetListOfAccessAddresses(InputModel.Id);
        }
    }

}

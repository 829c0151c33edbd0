/*
 * Reports whether a site is joined to a tenant broker. The process picks the target site and hands
 * the lookup to a TenantBrokerProcessHelper built from the current session. If no site id is
 * given, it uses the session's current site before calling the helper. The helper's result is
 * returned as it is.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;

namespace RASAdminEngine.Processes.TenantBrokerProc
{
    public class GetJoinedBrokerStatusProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand("Get", "JoinedBrokerStatus", typeof(GetJoinedBrokerStatusProc), typeof(GetJoinedBrokerStatusProcModel), APIVersion.v5)]
    public class GetJoinedBrokerStatusProc : BaseProcess<GetJoinedBrokerStatusProcModel>
    {
        #region Constructors
        public GetJoinedBrokerStatusProc(IContext context) : base(context)
        {
            // The helper is created once per process instance and is bound to the session that is
            // current at construction time.
            TenantBrokerProcessHelper = new TenantBrokerProcessHelper(CurrentSession);
        }
        #endregion
        #region Fields
        private readonly TenantBrokerProcessHelper TenantBrokerProcessHelper;
        #endregion

        protected override object BeginProcess()
        {
            // SiteId is a uint, so zero means the caller gave no site. For example, an unset
            // SiteId on a session whose current site is 3 queries site 3.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            return TenantBrokerProcessHelper.GetJoinedBrokerStatus(InputModel.SiteId);
        }
    }
}

/*
 * Creates a tenant record in the Tenants table through the shared list-object New process. The
 * model holds the new tenant's values and copies them onto the Tenant object that the base process
 * builds. The boolean flags are always written, so an omitted flag becomes false. Name,
 * description and public addresses are copied only when non-empty; otherwise the object keeps its
 * existing values.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;

namespace RASAdminEngine.Processes.TenantProc
{
    public class NewTenantProcModel : ListObjInputModel<Tenant>
    {
        public NewTenantProcModel()
        {
            // m_Install starts false for every tenant created through this model.
            m_Install = false;
        }
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool Enabled { get; set; }

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string PublicAddresses { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool ConnectByServerIP { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool HideBillingInfo { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string Description { get; set; }

        public override bool UpdateObject(Tenant model)
        {
            if (model == null)
                return false;

            // These plain bools cannot tell omitted from false, so the model always receives the
            // parameter's value.
            model.Enabled = Enabled;
            model.ConnectByServerIP = ConnectByServerIP;

            if (!string.IsNullOrEmpty(Name))
                model.Name = Name;
            if (!string.IsNullOrEmpty(Description))
                model.Description = Description;
            // HideBillingInfo is always written as well, for example false when the caller leaves
            // it out.
            model.HideBillingInfo = HideBillingInfo;
            if (!string.IsNullOrEmpty(PublicAddresses))
                model.PublicAddresses = PublicAddresses;
            return true;
        }
    }

    [SignalRCommand("New", "Tenant", typeof(NewTenantProc), typeof(NewTenantProcModel), APIVersion.v5)]
    public class NewTenantProc : NewListObjProc<NewTenantProcModel, Tenant>
    {
        #region ctor
        public NewTenantProc(Core.Context context)
            : base(context, Core.RASObject.Tenants)
        { }
        #endregion
    }
}

/*
 * Edits an existing tenant, picked by name or id, through the shared list-object Set process. The
 * model's UpdateObject applies only the values the caller supplied. It uses nullable bools and
 * empty-string checks to tell an omitted value from a given one. It then makes sure no other
 * tenant holds the same public addresses. That check loads the full tenant list through a
 * ListsProcessHelper built from the parent process's session and throws on the first clash.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;
using RASAdminEngine.Core;

namespace RASAdminEngine.Processes.TenantProc
{
    public class SetTenantProcModel : ListObjInputModel<Tenant>
    {
        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 0)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string NewName { get; set; }

        /// <summary>
        /// Nullable so that an omitted flag leaves the stored value alone; ConnectByServerIP and
        /// HideBillingInfo work the same way.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? Enabled { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public string PublicAddresses { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? ConnectByServerIP { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNull]
        public bool? HideBillingInfo { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public string Description { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public override bool UpdateObject(Tenant model)
        {
            if (model == null)
                return false;

            // HasValue has already been checked, so the fallback to the current value in
            // GetValueOrDefault is not reached here.
            if (Enabled.HasValue)
                model.Enabled = Enabled.GetValueOrDefault(model.Enabled);
            if (ConnectByServerIP.HasValue)
                model.ConnectByServerIP = ConnectByServerIP.GetValueOrDefault(model.ConnectByServerIP);
            if (!string.IsNullOrEmpty(NewName))
                model.Name = NewName;
            if (!string.IsNullOrEmpty(Description))
                model.Description = Description;
            if (HideBillingInfo.HasValue)
                model.HideBillingInfo = HideBillingInfo.GetValueOrDefault(model.HideBillingInfo);
            if (!string.IsNullOrEmpty(PublicAddresses))
                model.PublicAddresses = PublicAddresses;
            // The check compares other tenants against the PublicAddresses parameter itself, not
            // the model's resulting value. It runs whether or not the parameter was supplied.
            IsPublicAddressBeingUsed(model.Id, PublicAddresses);
            return true;
        }
        /// <summary>
        /// Skips the tenant being edited by id. It throws with the clashing tenant's id when
        /// another tenant's PublicAddresses equals publicAddress under an ordinal, case-sensitive
        /// comparison. For example, editing tenant 4 with an address already held by tenant 7
        /// throws with 7.
        /// </summary>
        private void IsPublicAddressBeingUsed(uint id, string publicAddress)
        {
            var listHelper = new ListsProcessHelper(ParentProcess.GetSession());
            var tenantlist = listHelper.GetListOfListObj(Core.RASObject.Tenants, 0).Cast<Tenant>().ToList();
            foreach (var item in tenantlist)
            {
                if (item.Id == id)
                {
                    continue;
                }
                else if (item.PublicAddresses.Equals(publicAddress))
                {
                    throw new Core.Exceptions.RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_TENANT_PUBLICADDRESS_IS_IN_USE, item.Id);
                }
            }
        }
    }

    [SignalRCommand("Set", "Tenant", typeof(SetTenantProc), typeof(SetTenantProcModel), APIVersion.v5)]
    public class SetTenantProc : SetListObjProc<SetTenantProcModel, Tenant>
    {
        #region ctor
        public SetTenantProc(Core.Context context)
            : base(context, Core.RASObject.Tenants)
        { }
        #endregion
    }
}

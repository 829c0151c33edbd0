/*
 * Deletes a tenant from the Tenants table through the shared list-object Remove process. The model
 * only selects the target, either by Name or by Id. Id is mandatory in its set and is the default
 * parameter set.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Tenant;

namespace RASAdminEngine.Processes.TenantProc
{
    public class RemoveTenantProcModel : ListObjInputModel<Tenant>
    {
        [Parameter(Mandatory = false, ParameterSetName = "Name")]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        [Parameter(Mandatory = true, ParameterSetName = "Id")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// When the parameters do not point to a set, the Id set is used.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    [SignalRCommand("Remove", "Tenant", typeof(RemoveTenantProc), typeof(RemoveTenantProcModel), APIVersion.v5)]
    public class RemoveTenantProc : RemoveListObjProc<RemoveTenantProcModel, Tenant>
    {
        public RemoveTenantProc(IContext context) : base(context, Core.RASObject.Tenants)
        {
        }
    }
}

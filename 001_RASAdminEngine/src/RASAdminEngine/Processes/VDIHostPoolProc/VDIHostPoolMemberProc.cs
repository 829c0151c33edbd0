/*
 * Provides a shared input model and a generic base process for commands that target a single VDI
 * host pool. The model picks the pool by VDIHostPoolName with an optional SiteId, by
 * VDIHostPoolId, or by a piped VDIHostPool. Each selector maps onto the inherited name, site, id
 * and input-object fields, and the model defaults to the Id parameter set.
 * VDIHostPoolMemberProc<T> fixes the object kind to RASObject.VDIHostPool and accepts any model
 * derived from VDIHostPoolMemberProcModel.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;
using static RASAdminEngine.Core.AdminEngineConstants;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
    public class VDIHostPoolMemberProcModel : ListObjInputModel<VDIHostPool>
    {
        [Parameter(ParameterSetName = AdminEngineConstants.ParameterSetName_Name, Mandatory = true, Position = 0)]
        [ValidateLength()]
        [RASOptions(ObjectSelector = true)]
        public new string VDIHostPoolName { get => m_Name; set => m_Name = value; }

        [Parameter(ParameterSetName = AdminEngineConstants.ParameterSetName_Name, Mandatory = false, Position = 1)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = AdminEngineConstants.ParameterSetName_Id, Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public new uint VDIHostPoolId { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = ParameterSetName_InputObject, Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public new VDIHostPool InputObject { get => (VDIHostPool)m_InputObject; set => m_InputObject = value; }

        public override string DefaultParameterSetName()
        {
            // This model defaults to the Id set, unlike SetVDIHostPoolProcModel, which defaults to
            // the Name set.
            return AdminEngineConstants.ParameterSetName_Id;
        }
    }

    public class VDIHostPoolMemberProc<T> : SetListObjProc<T, VDIHostPool> where T : VDIHostPoolMemberProcModel
    {
        /// <summary>
        /// Takes a concrete Context rather than IContext and passes it to SetListObjProc along with
        /// the host pool object kind.
        /// </summary>
        public VDIHostPoolMemberProc(Context context) : base(context, RASObject.VDIHostPool)
        {
        }
    }
}

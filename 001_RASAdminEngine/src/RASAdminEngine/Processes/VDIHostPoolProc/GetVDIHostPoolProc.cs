/*
 * Reads VDI host pool objects, selected either by name with an optional site or by id, with every
 * selector optional. The model maps these parameters onto the shared base fields m_Name, m_SiteId
 * and m_Id. The process adds no logic of its own and leaves the lookup to the GetListObjProc base
 * for the VDIHostPool object kind.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
    /// <summary>
    /// Its properties hide the base ones with new and store into the base's m_ fields, which the
    /// generic list process reads.
    /// </summary>
    public class GetVDIHostPoolProcModel : ListObjInputModel<VDIHostPool>
    {
        /// <summary>
        /// These set names stay private to this model, unlike the Add model whose process switches
        /// on them.
        /// </summary>
        private const string NameParemeterSetName = "Name";
        private const string IdParemeterSetName = "Id";

        /// <summary>
        /// Optional name filter in the Name set, stored in m_Name.
        /// </summary>
        [ValidateLength]
        [Parameter(Position = 0, ParameterSetName = NameParemeterSetName, Mandatory = false)]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        /// <summary>
        /// Optional site id, paired with the name, stored in m_SiteId.
        /// </summary>
        [ValidateRange]
        [Parameter(ParameterSetName = NameParemeterSetName, Mandatory = false, Position = 1)]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }

        /// <summary>
        /// Optional id filter in the Id set, stored in m_Id.
        /// </summary>
        [ValidateRange]
        [Parameter(ParameterSetName = IdParemeterSetName, Mandatory = false, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return this.m_Id; }
            set { this.m_Id = value; }
        }

        /// <summary>
        /// Without an explicit parameter set, parameters are read as the Name set, so a call with
        /// no arguments uses the name path with every filter left unset.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return NameParemeterSetName;
        }

    }

    /// <summary>
    /// Gets Host Pool properties
    /// </summary>
    /// <exception cref="RASOperationException"></exception>
    [SignalRCommand("Get", "VDIHostPool", typeof(GetVDIHostPoolProc), typeof(GetVDIHostPoolProcModel), APIVersion.v5)]
    public class GetVDIHostPoolProc : GetListObjProc<GetVDIHostPoolProcModel, VDIHostPool>
    {
        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="context">Manager</param>
        public GetVDIHostPoolProc(IContext context) : base(context, RASObject.VDIHostPool) { }
    }
}

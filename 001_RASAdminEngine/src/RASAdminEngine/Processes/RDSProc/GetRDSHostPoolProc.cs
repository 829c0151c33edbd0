/*
 * Exposes the "Get RDSHostPool" command. The model maps Name, SiteId and Id onto the base
 * list-object fields. All lookup work is inherited from GetListObjProc, which is told to fetch
 * RDSHostPool objects. No parameter is mandatory, so a call with none falls into the default
 * "Name" set.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSHostPoolProcModel : ListObjInputModel<RDSHostPool>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = false)]
        [ValidateLength] // 0 allowed (get all / default)
        [RASOptions(ObjectSelector = true)]
        public new string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>
        /// In the Id set the id can arrive from the pipeline, so a stream of ids can drive repeated
        /// lookups.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <see cref="BaseInputModel.DefaultParameterSetName()" />
        public override string DefaultParameterSetName() => "Name";
    }

    /// <summary>
    /// Processor class to Get an RDSHostPool based on provided parameters
    /// </summary>
    [SignalRCommand("Get", "RDSHostPool", typeof(GetRDSHostPoolProc), typeof(GetRDSHostPoolProcModel), v5)]
    public class GetRDSHostPoolProc : GetListObjProc<GetRDSHostPoolProcModel, RDSHostPool>
    {
        public const string ParameterSet_Name = "Name";
        /// <summary>
        /// Passing RASObject.RDSHostPool is the only thing that ties this processor to host pools;
        /// selection and retrieval come from the base.
        /// </summary>
        public GetRDSHostPoolProc(IContext context) : base(context, RASObject.RDSHostPool)
        {
        }
    }
}

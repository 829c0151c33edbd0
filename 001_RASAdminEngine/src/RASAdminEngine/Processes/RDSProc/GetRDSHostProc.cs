/*
 * Exposes the "Get RDSHost" command. The model maps Server, SiteId and Id onto the base
 * list-object fields. GetListObjProc does all lookup work for RDSHost objects. Unlike the pool and
 * status commands, this model declares no piped-input-object parameter.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSHostProcModel : ListObjInputModel<RDSHost>
    {
        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = false)]
        [ValidateServer]    // Empty IP/name is OK
        [RASOptions(ObjectSelector = true)]
        public new string Server { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>
        /// Id is mandatory only in the Id set; the Server set needs neither Server nor SiteId.
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <see cref="BaseInputModel.DefaultParameterSetName()" />
        public override string DefaultParameterSetName() => "Server";
    }

    /// <summary>
    /// Processor class to Get an RDSHost based on provider parameters
    /// </summary>
    [SignalRCommand("Get", "RDSHost", typeof(GetRDSHostProc), typeof(GetRDSHostProcModel), v5)]
    public class GetRDSHostProc : GetListObjProc<GetRDSHostProcModel, RDSHost>
    {
        public const string ParameterSet_Server = "Server";
        /// <summary>
        /// RASObject.RDSHost tells the inherited lookup which object kind to fetch.
        /// </summary>
        public GetRDSHostProc(IContext context) : base(context, RASObject.RDSHost)
        {
        }
    }
}

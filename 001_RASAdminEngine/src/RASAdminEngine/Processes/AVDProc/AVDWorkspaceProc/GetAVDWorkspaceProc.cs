/*
 * Lists or selects AVD workspaces. The model offers a Name/SiteId parameter set and an Id
 * parameter set. Its properties read and write fields inherited from ListObjInputModel rather than
 * fields of their own. The process is GetListObjProc specialised with RASObject.AVDWorkspace and
 * adds no logic.
 */
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels.AVD;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc
{
    public class GetAVDWorkspaceProcModel : ListObjInputModel<AVDWorkspace>
    {
        [Parameter(Position = 0, ParameterSetName = ParameterSetId.NAME, Mandatory = false)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = ParameterSetId.NAME, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>
        /// Id belongs to its own parameter set, so it cannot be combined with Name or SiteId.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetId.ID, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// With no arguments the Name set applies, and both of its parameters are optional.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSetId.NAME;
        }
    }
    [SignalRCommand("Get", "AVDWorkspace", typeof(GetAVDWorkspaceProc), typeof(GetAVDWorkspaceProcModel), APIVersion.v5)]
    public class GetAVDWorkspaceProc : GetListObjProc<GetAVDWorkspaceProcModel, AVDWorkspace>
    {
        /// <summary>
        /// Passes the object kind to the base class, which does all the work.
        /// </summary>
        public GetAVDWorkspaceProc(IContext context) : base(context, RASObject.AVDWorkspace)
        {
        }
    }
}

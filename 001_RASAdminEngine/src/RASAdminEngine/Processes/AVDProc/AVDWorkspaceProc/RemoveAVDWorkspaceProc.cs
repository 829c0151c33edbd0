/*
 * Defines the Remove AVDWorkspace command. It selects the workspace by name with an optional site
 * id, by id, or by an AVDWorkspace object taken from the pipeline. The model only stores these
 * selectors in inherited fields for the generic remove process, which is tagged with
 * RASObject.AVDWorkspace.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc
{
    public class RemoveAVDWorkspaceProcModel : ListObjInputModel<AVDWorkspace>
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// SiteId belongs only to the Name set and qualifies a name lookup. It cannot be bound
        /// together with Id or InputObject.
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get
            {
                return m_SiteId;
            }
            set
            {
                m_SiteId = value;
            }
        }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new AVDWorkspace InputObject
        {
            get
            {
                return (AVDWorkspace)m_InputObject;
            }
            set
            {
                m_InputObject = value;
            }
        }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        public RemoveAVDWorkspaceProcModel() : base()
        {
            m_Uninstall = false;
        }
    }

    [SignalRCommand("Remove", "AVDWorkspace", typeof(RemoveAVDWorkspaceProc), typeof(RemoveAVDWorkspaceProcModel), APIVersion.v5)]
    public class RemoveAVDWorkspaceProc : RemoveListObjProc<RemoveAVDWorkspaceProcModel, AVDWorkspace>
    {
        public RemoveAVDWorkspaceProc(IContext context) : base(context, Core.RASObject.AVDWorkspace)
        {
        }
    }
}

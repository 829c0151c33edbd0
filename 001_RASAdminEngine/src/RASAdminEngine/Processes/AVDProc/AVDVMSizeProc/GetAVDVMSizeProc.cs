/*
 * Defines the Get AVDVMSize command, which lists VM sizes either for a provider and location or
 * for a workspace and VM Azure id. The two parameter sets share storage: ProviderId and
 * WorkspaceId both write m_Id, and Location and VMAzureId both write m_ExtraParam. PreProcess
 * reads the parameter set name and records the matching resource type on the model. That way the
 * shared fields are sent along with a value that says which pair they came from.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDVMSizeProc
{
    public class GetAVDVMSizeProcModel : VirtualListObjInputModel<AVDVMSize>
    {
        [Parameter(Mandatory = true, ParameterSetName = "AVDProvider")]
        [RASOptions(ObjectSelector = true)]
        public uint ProviderId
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

        [Parameter(Mandatory = true, ParameterSetName = "AVDProvider")]
        [RASOptions(ObjectSelector = true)]
        public string Location
        {
            get
            {
                return m_ExtraParam;
            }
            set
            {
                m_ExtraParam = value;
            }
        }

        /// <summary>
        /// WorkspaceId writes the same m_Id as ProviderId. Only one of the two can be bound in a
        /// call, because they sit in different parameter sets.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "AVDWorkspace")]
        [RASOptions(ObjectSelector = true)]
        public uint WorkspaceId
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

        [Parameter(Mandatory = true, ParameterSetName = "AVDWorkspace")]
        [RASOptions(ObjectSelector = true)]
        public string VMAzureId
        {
            get
            {
                return m_ExtraParam;
            }
            set
            {
                m_ExtraParam = value;
            }
        }

        public override string DefaultParameterSetName()
        {
            return "AVDProvider";
        }
        public GetAVDVMSizeProcModel() : base() { }
    }
    
    /// <summary>
    /// This model reports AVDWorkspace as its default set name and inherits every parameter. It
    /// gives the workspace reading of the shared fields a model type of its own.
    /// </summary>
    public class GetAVDWorkspaceVMSizeProcModel : GetAVDVMSizeProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "AVDWorkspace";
        }
    }

    [SignalRCommand("Get", "AVDVMSize", typeof(GetAVDVMSizeProc), typeof(GetAVDVMSizeProcModel), APIVersion.v5)]
    public class GetAVDVMSizeProc : GetVirtualListObjProc<GetAVDVMSizeProcModel, AVDVMSize>
    {
        public GetAVDVMSizeProc(IContext context) : base(context, Core.RASObject.AVDVMSize)
        {
        }

        protected override void PreProcess()
        {
            base.PreProcess();
            switch (InputModel.GetParameterSetName())
            {
                case "AVDProvider":
                    InputModel.m_ResourceType = Core.ResourceType.AVDProvider;
                    break;
                // Any set name other than AVDProvider, including AVDWorkspace, maps to the
                // workspace resource type.
                default:
                    InputModel.m_ResourceType = Core.ResourceType.AVDWorkspace;
                    break;
            }
        }
    }
}

/*
 * Defines the Set AVDWorkspace command. The workspace is chosen by name with an optional site id,
 * by id, or by a piped AVDWorkspace, and UpdateObject applies the optional FriendlyName,
 * Description and Enable values. The selectors live in inherited fields for the generic set
 * process, which is tagged with RASObject.AVDWorkspace.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.AVDProc.AVDWorkspaceProc
{
    public class SetAVDWorkspaceProcModel : ListObjInputModel<AVDWorkspace>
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

        /// <summary>
        /// These options are not tied to a parameter set, so FriendlyName, Description and Enable
        /// can be combined with any selector.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string FriendlyName { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Enable { get; set; }

        /// <summary>
        /// The strings are applied only when they are not null, so an empty string still replaces
        /// the existing value. Enable falls back to the current Enabled; for example, omitting it
        /// leaves a disabled workspace disabled. A null model returns false.
        /// </summary>
        public override bool UpdateObject(AVDWorkspace model)
        {
            if (model != null)
            {
                if (FriendlyName != null) model.FriendlyName = this.FriendlyName;
                if (Description != null) model.Description = this.Description;
                model.Enabled = this.Enable.GetValueOrDefault(model.Enabled);
                return true;
            }
            return false;
        }
    }

    [SignalRCommand("Set", "AVDWorkspace", typeof(SetAVDWorkspaceProc), typeof(SetAVDWorkspaceProcModel), APIVersion.v5)]
    public class SetAVDWorkspaceProc : SetListObjProc<SetAVDWorkspaceProcModel, AVDWorkspace>
    {
        public SetAVDWorkspaceProc(IContext context) : base(context, Core.RASObject.AVDWorkspace)
        {
        }
    }
}

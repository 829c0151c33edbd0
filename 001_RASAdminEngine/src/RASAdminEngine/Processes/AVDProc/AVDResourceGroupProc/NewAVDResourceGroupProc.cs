/*
 * Defines the New AVDResourceGroup command. Its model takes a provider id, a name without spaces
 * and a non-empty location, and UpdateObject copies all three onto the AVDResourceGroup it is
 * given. The process passes RASObject.AVDResourceGroup to the generic create process and replaces
 * ListsProcessHelper with a virtual list helper bound to the current session.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDResourceGroupProc
{
    public class NewAVDResourceGroupProcModel : VirtualListObjInputModel<AVDResourceGroup>
    {
        [Parameter(Mandatory = true)]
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

        [Parameter(Mandatory = true)]
        [ValidateNameWithNoSpaces]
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

        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        public string Location { get; set; }

        public NewAVDResourceGroupProcModel() : base()
        {
            // m_Install is cleared in the constructor, so this command starts with it set to
            // false.
            m_Install = false;
        }

        /// <summary>
        /// Always returns true. The provider id goes to m_ProviderId on the output object, even
        /// though the model itself keeps it in m_Id.
        /// </summary>
        public override bool UpdateObject(AVDResourceGroup model)
        {
            model.m_ProviderId = m_Id;
            model.Name = m_Name;
            model.Location = Location;
            return true;
        }
    }

    [SignalRCommand("New", "AVDResourceGroup", typeof(NewAVDResourceGroupProc), typeof(NewAVDResourceGroupProcModel), APIVersion.v5)]
    public class NewAVDResourceGroupProc : NewVirtualListObjProc<NewAVDResourceGroupProcModel, AVDResourceGroup>
    {
        public NewAVDResourceGroupProc(IContext context) : base(context, Core.RASObject.AVDResourceGroup)
        {
            ListsProcessHelper = new VirtualListsProcessHelper(CurrentSession);
        }
    }
}

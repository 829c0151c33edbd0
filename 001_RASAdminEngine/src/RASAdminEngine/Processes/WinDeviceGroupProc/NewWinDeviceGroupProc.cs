/*
 * Creates a Windows device group from a mandatory Name, an optional Description and an optional
 * SiteId. The generic new-list-object process supplies the group object, and UpdateObject copies
 * the name and description onto it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class NewWinDeviceGroupProcModel : ListObjInputModel<WinDeviceGroup>
    {
        public NewWinDeviceGroupProcModel() : base()
        {
            // Every new model starts with the base m_Install field cleared, before any parameter
            // is bound.
            m_Install = false;
        }


        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(Mandatory = true)]
        [ValidateLength]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Description{ get; set; }

        public override bool UpdateObject(WinDeviceGroup model)
        {
            // A null group returns false without touching any field.
            if (model == null) return false;

            model.Name = Name;
            // Description is copied even when it was not supplied, so leaving it out sets the
            // group's Description to null.
            model.Description = Description;

            return true;
        }
    }

    [SignalRCommand("New", "WinDeviceGroup", typeof(NewWinDeviceGroupProc), typeof(NewWinDeviceGroupProcModel), Core.Interfaces.APIVersion.v5)]
    public class NewWinDeviceGroupProc : NewListObjProc<NewWinDeviceGroupProcModel, WinDeviceGroup>
    {
        public NewWinDeviceGroupProc(Core.Context context) : base(context, RASObject.WinDeviceGroup)
        {
        }
    }
}

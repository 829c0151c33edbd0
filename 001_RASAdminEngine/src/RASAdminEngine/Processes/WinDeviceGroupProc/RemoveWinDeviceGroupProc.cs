/*
 * Deletes a Windows device group through the generic remove list-object process. The target is
 * chosen by Name with an optional SiteId, by Id, or by a WinDeviceGroup piped in as InputObject.
 * No selector is mandatory in any set. The model names the Id set as its default.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class RemoveWinDeviceGroupProcModel : ListObjInputModel<WinDeviceGroup>
    {
        public RemoveWinDeviceGroupProcModel() : base()
        {
            // Every model instance starts with the base m_Uninstall field cleared, before
            // parameters are bound.
            m_Uninstall = false;
        }

        [Parameter(ParameterSetName = ParameterSetNames.Name, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        /// <summary>
        /// Name is optional here, unlike in the inbound port commands, and binds at position 1 in
        /// the Name set.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNames.Name, Mandatory = false, Position = 1)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = ParameterSetNames.ID, Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// [Get-WinDeviceGroup] object
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNames.InputObject, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new WinDeviceGroup InputObject
        {
            // The explicit cast throws when the stored object is not a WinDeviceGroup.
            get { return (WinDeviceGroup)m_InputObject; }
            set { m_InputObject = value; }
        }

        /// <summary>
        /// This default differs from the Get command, which defaults to the Name set.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSetNames.Id;
        }
    }

    [SignalRCommand("Remove", "WinDeviceGroup", typeof(RemoveWinDeviceGroupProc), typeof(RemoveWinDeviceGroupProcModel), Core.Interfaces.APIVersion.v5)]
    public class RemoveWinDeviceGroupProc : RemoveListObjProc<RemoveWinDeviceGroupProcModel, WinDeviceGroup>
    {
        public RemoveWinDeviceGroupProc(Core.Context context) : base(context, RASObject.WinDeviceGroup)
        {
        }
    }
}

/*
 * Retrieves Windows device groups through the generic list-object get process. Every selector
 * parameter is optional, so the caller may give a Name, with or without SiteId, or an Id. No
 * InputObject parameter is re-declared here, so only those two parameter sets are defined in this
 * model. The model names the Name set as its default.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class GetWinDeviceGroupProcModel : ListObjInputModel<WinDeviceGroup>
    {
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
        /// Returning Name means a call that gives only SiteId, or nothing, is treated as a Name-set
        /// selection.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSetNames.Name;
        }
    }

    [SignalRCommand("Get", "WinDeviceGroup", typeof(GetWinDeviceGroupProc), typeof(GetWinDeviceGroupProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetWinDeviceGroupProc : GetListObjProc<GetWinDeviceGroupProcModel, WinDeviceGroup>
    {
        public GetWinDeviceGroupProc(Core.Interfaces.IContext context) : base(context, RASObject.WinDeviceGroup)
        {
        }
    }

}

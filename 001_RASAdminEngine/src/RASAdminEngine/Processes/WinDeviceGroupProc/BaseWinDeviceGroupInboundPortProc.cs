/*
 * Shared input model for the inbound port commands. It re-declares the inherited Name, SiteId, Id
 * and InputObject members with PowerShell parameter attributes over the base backing fields. Three
 * parameter sets choose the target group: Name with an optional SiteId, ID, or a WinDeviceGroup
 * piped in as InputObject.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.WinDeviceGroup;
using System.Management.Automation;

namespace RASAdminEngine.Processes.WinDeviceGroupProc
{
    public class BaseWinDeviceGroupInboundPortProc : ListObjInputModel<WinDeviceGroup>
    {
        /// <summary>
        /// Name is mandatory only in the Name set, where it binds at position 1.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNames.Name, Mandatory = true, Position = 1)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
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
        /// Id is mandatory in the ID set and binds at position 0 there.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSetNames.ID, Mandatory = true, Position = 0)]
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
            // The explicit cast throws if the base field holds an object that is not a
            // WinDeviceGroup, and returns null when the field is null.
            get { return (WinDeviceGroup)m_InputObject; }
            set { m_InputObject = value; }
        }
    }

}

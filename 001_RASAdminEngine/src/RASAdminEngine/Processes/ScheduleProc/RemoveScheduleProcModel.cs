/*
 * Defines how a schedule to remove is selected: by name with an optional site, by id, or by a
 * schedule piped in as InputObject. The name and id sets also require ObjType, and Id is the
 * default set. Each selector property reads and writes a base field (m_Name, m_SiteId, m_Id,
 * m_InputObject), which lets RemoveScheduleProc fill them from a piped object.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.Schedule;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ScheduleProc
{
    public class RemoveScheduleProcModel : BaseScheduleProcModel
    {
        [Parameter(Mandatory = false, ParameterSetName = ParameterSet.Name, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public UInt32 SiteId { get => m_SiteId; set { m_SiteId = value; } }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public UInt32 Id { get => m_Id; set { m_Id = value; } }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set { m_Name = value; } }

        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Name)]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.Id)]
        [RASOptions(ObjectSelector = true)]
        public ScheduleObjType ObjType { get; set; }

        /// <summary>
        /// Hides the base InputObject with a Schedule-typed view of the same m_InputObject field.
        /// The getter's cast throws if that field holds another type.
        /// </summary>
        [ValidateNotNull]
        [Parameter (ParameterSetName = ParameterSet.InputObject, Mandatory = true,ValueFromPipeline =true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new Schedule InputObject { get => (Schedule)m_InputObject; set { m_InputObject = value; } }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Id;
        }

        public RemoveScheduleProcModel()
        { }
    }
}

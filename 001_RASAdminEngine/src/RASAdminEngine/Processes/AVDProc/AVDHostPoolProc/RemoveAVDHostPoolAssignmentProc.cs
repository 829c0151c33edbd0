/*
 * Removes an assignment from an AVD host pool. The pool is selected by Name with an optional
 * SiteId, by Id, or by a piped AVDHostPool object, all marked as object selectors. UpdateObject
 * replaces the pool's assignment list with the result of Assignment.Remove for the given Account
 * and SID. The process is exposed as the SignalR command "Remove AVDHostPoolAssignment" at
 * APIVersion.v5 and runs as a set operation on the existing pool.
 */
using Parameter = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels.AVD;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class RemoveAVDHostPoolAssignmentProcModel : ListObjInputModel<AVDHostPool>
    {
        [ValidateLength]
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public string Name { get => m_Name; set => m_Name = value; }

        /// <summary>
        /// Account and SID are both optional and are passed unchanged, possibly null, to
        /// Assignment.Remove.
        /// </summary>
        [ValidateLength]
        [Parameter(Mandatory = false)]
        public string Account { get; set; }

        [ValidateLength]
        [Parameter(Mandatory = false)]
        public string SID { get; set; }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get => m_Id; set => m_Id = value; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public AVDHostPool InputObject { get => (AVDHostPool)m_InputObject; set => m_InputObject = value; }

        public override bool UpdateObject(AVDHostPool model)
        {
            if (model == null) return false;

            // The whole Assignments collection is reassigned from the returned value rather than
            // being edited in place.
            model.Assignments = Assignment.Remove(ParentProcess.GetSession(), model.Assignments, Account, SID);
            return true;
        }

        /// <summary>
        /// With no selector set resolved, lookup by Id is assumed.
        /// </summary>
        public override string DefaultParameterSetName() => "Id";
    }

    [SignalRCommand("Remove", "AVDHostPoolAssignment", typeof(RemoveAVDHostPoolAssignmentProc), typeof(RemoveAVDHostPoolAssignmentProcModel), APIVersion.v5)]
    public class RemoveAVDHostPoolAssignmentProc : SetListObjProc<RemoveAVDHostPoolAssignmentProcModel, AVDHostPool>
    {
        public RemoveAVDHostPoolAssignmentProc(IContext context) : base(context, RASObject.AVDHostPool) { }
    }
}

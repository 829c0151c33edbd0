/*
 * Assigns an account or SID to one AVD host pool. The model selects the pool by Id, by Name with
 * an optional SiteId, or by a passed host pool object. The process resolves that pool through the
 * inherited list-object lookup, then hands its Id and the identity to
 * ListsProcessHelper.AssignUserToAVDHostPool. The model hides the base selector properties with
 * new ones, so each parameter set carries its own attributes while still storing into the base
 * fields.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class AddAVDHostPoolAssignmentProcModel : ListObjInputModel<AVDHostPool>
    {
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        [ValidateLength]
        public new string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        public new uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new AVDHostPool InputObject
        {
            // Stores into the shared base field and casts on the way back out, so the base lookup
            // sees the same object the caller passed.
            get { return (AVDHostPool) m_InputObject; }
            set { m_InputObject = value; }
        }

        [ValidateLength]
        [Parameter(Mandatory = false)]
        public string Account { get; set; }
        [ValidateLength]
        [Parameter(Mandatory = false)]
        public string SID { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        public override bool ValidateInputModel()
        {
            // At least one of Account or SID must be non-empty. With both empty it throws before
            // base validation runs, so a call that names no identity fails here rather than inside
            // the assignment.
            if (String.IsNullOrEmpty(Account) && String.IsNullOrEmpty(SID)) throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_SID_OR_ACCOUNT);
            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Add", "AVDHostPoolAssignment", typeof(AddAVDHostPoolAssignmentProc), typeof(AddAVDHostPoolAssignmentProcModel), APIVersion.v5)]
    public class AddAVDHostPoolAssignmentProc : GetListObjProc<AddAVDHostPoolAssignmentProcModel, AVDHostPool>
    {
        public AddAVDHostPoolAssignmentProc(IContext context) :
            base(context, RASObject.AVDHostPool)
        {

        }
        protected override Object BeginProcess()
        {
            // The cast requires the base process to yield a single AVDHostPool for the active
            // parameter set, not a list.
            var avdHostPool = (AVDHostPool)base.BeginProcess();
            ListsProcessHelper.AssignUserToAVDHostPool(avdHostPool.Id, InputModel.Account, InputModel.SID);
            // Returns null, so the command emits no output on success.
            return null;
        }
    }
}

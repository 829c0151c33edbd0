/*
 * Reads an RDS schedule by name or by Id and returns its messages. With no message Id it returns
 * the whole list. With a message Id it returns the single message whose Id matches. A schedule
 * that is not found yields null, and an Id that matches no message raises an InvalidOperation
 * error.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class GetRDSScheduleMessageProcModel : BaseRDSScheduleMessageProcModel
    {
        /// <summary>
        /// Zero, the value when the parameter is unbound, means all messages. ValidateRange keeps
        /// any explicit value at 1 or more.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, uint.MaxValue)]
        public uint Id { get; set; }
    }

    public class GetRDSScheduleMessageProc : BaseProcess<GetRDSScheduleMessageProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetRDSScheduleMessageProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            Core.OutputModels.RDSSchedItem schedObjResult;
            switch (InputModel.ParameterSetName)
            {
                // Only the name and Id sets are handled, because this model derives from the base
                // without the schedule-object set.
                case "RDSSchedName":
                    schedObjResult = (Core.OutputModels.RDSSchedItem)ListsProcessHelper.GetListObjByName(RASObjects.RDSSchedule,
                        InputModel.SiteId, InputModel.RDSSchedName);
                    break;
                case "RDSSchedId":
                    schedObjResult = (Core.OutputModels.RDSSchedItem)ListsProcessHelper.GetListObjByID(RASObjects.RDSSchedule,
                        InputModel.RDSSchedId);
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // A schedule that is not found returns null instead of an error, and this check comes
            // before the Id test.
            if (schedObjResult == null)
                return null;

            if (InputModel.Id == 0)
                return schedObjResult.Messages;

            // Linear search that returns the first message whose Id matches.
            foreach (Core.OutputModels.RDSSchedMsg msg in schedObjResult.Messages)
            {
                if (InputModel.Id == msg.Id)
                    return msg;
            }

            throw new RASOperationException("Cannot find Message with ID:" + InputModel.Id + ".",
                           RASErrorCategory.InvalidOperation);
        }
    }
}

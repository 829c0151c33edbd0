/*
 * Removes one message, chosen by Id, from an RDS schedule. UpdateObject deletes the first match
 * and throws InvalidOperation when there is none, leaving the list unchanged.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class RemoveRDSScheduleMessageProcModel : BaseRDSScheduleMessageWithObjProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateRange(1, uint.MaxValue)]
        public uint Id { get; set; }

        public override bool UpdateObject(Core.OutputModels.RDSSchedItem model)
        {
            foreach (Core.OutputModels.RDSSchedMsg msg in model.Messages)
            {
                if (Id == msg.Id)
                {
                    // Removing inside the foreach works here only because the method returns at
                    // once, before the enumerator moves on again.
                    model.Messages.Remove(msg);
                    return true;
                }
            }

            throw new RASOperationException("Cannot find Message with ID:" + Id + ".",
                RASErrorCategory.InvalidOperation);
        }

        public override string DefaultParameterSetName()
        {
            return "RDSSchedId";
        }
    }
}

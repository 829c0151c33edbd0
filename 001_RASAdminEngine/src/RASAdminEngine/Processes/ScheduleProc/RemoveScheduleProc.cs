/*
 * Registers the "Remove Schedule" command for API v5 and guards the removal with a target-type
 * check. PreProcess resolves the object type, site and id, taking them from a piped schedule when
 * one is given, and then sets the table. BeginProcess loads the stored schedule and lets the base
 * class remove it only when its target type matches the request.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;

namespace RASAdminEngine.Processes.ScheduleProc
{
    [RASAdminEngine.Core.Attributes.SignalRCommand(Verbs.Remove, Nouns.Schedule, typeof(RemoveScheduleProc), typeof(RemoveScheduleProcModel), APIVersion.v5)]
    public class RemoveScheduleProc : RemoveListObjProc<RemoveScheduleProcModel, Schedule>
    {
        public RemoveScheduleProc(Context context) : base(context, RASObject.NoTable)
        { }

        /// <summary>
        /// ObjType must be filled from the input object before m_TableId is computed. Otherwise a
        /// piped request would take its table from an ObjType that was never set.
        /// </summary>
        protected override void PreProcess()
        {
            if (InputModel.m_InputObject != null)
            {
                InputModel.ObjType = (ScheduleObjType)InputModel.InputObject.GetDBTableID();
                InputModel.m_SiteId = InputModel.m_InputObject.GetObjectSiteId();
                InputModel.m_Id = InputModel.m_InputObject.Id;
            }
            m_TableId = (RASObject)InputModel.ObjType;
        }
        protected override object BeginProcess()
        {
            Schedule schedule = new Schedule();
            // A name selects the schedule within the given site; without a name, the id is used.
            if (InputModel.Name != null)
                schedule = (Schedule)ListsProcessHelper.GetListObjByName(m_TableId, InputModel.SiteId, InputModel.Name, InputModel.APLock);
                else
                schedule = (Schedule)ListsProcessHelper.GetListObjByID(m_TableId, InputModel.Id, InputModel.APLock);

            // A null TargetType in the request skips the check. A mismatch throws instead of
            // removing the schedule.
            if (schedule.TargetType == InputModel.TargetType || InputModel.TargetType == null)
                base.BeginProcess();
            else
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType, ResourceName.IDS_SCHEDULE_SCHEDULE_TYPE_MISMATCH);
            return null;
        }
    }
}

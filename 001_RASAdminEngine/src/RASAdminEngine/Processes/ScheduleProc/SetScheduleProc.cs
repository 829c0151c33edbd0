/*
 * Registers the "Set Schedule" command for API v5. Before processing, a piped schedule supplies
 * the Id and ObjType, and ObjType then selects the table the update works on.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;

namespace RASAdminEngine.Processes.ScheduleProc
{
    [RASAdminEngine.Core.Attributes.SignalRCommand(Verbs.Set, Nouns.Schedule, typeof(SetScheduleProc), typeof(SetScheduleProcModel), APIVersion.v5)]
    public class SetScheduleProc : SetListObjProc<SetScheduleProcModel, Schedule>
    {
        public SetScheduleProc(Context context) : base(context, RASObject.NoTable)
        { }
        protected override void PreProcess()
        {
            if (InputModel.InputObject != null)
            {
                InputModel.Id = InputModel.InputObject.Id;
                InputModel.ObjType = InputModel.InputObject.ObjType;
            }
            // Must come after the copy above, so that a piped schedule's own object type picks the
            // table.
            m_TableId = (RASObject)InputModel.ObjType;
        }
    }
}

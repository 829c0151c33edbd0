/*
 * Registers the "New Schedule" command for API v5. Before processing, it replaces the fixed
 * starting table with the one named by the request's ObjType.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;

namespace RASAdminEngine.Processes.ScheduleProc
{
    [RASAdminEngine.Core.Attributes.SignalRCommand(Verbs.New, Nouns.Schedule, typeof(NewScheduleProc), typeof(NewScheduleProcModel), APIVersion.v5)]
    public class NewScheduleProc : NewListObjProc<NewScheduleProcModel, Schedule>
    {
        public NewScheduleProc(Context context) : base(context, RASObject.NoTable)
        { }
        protected override void PreProcess()
        {
            // The base constructor was given RASObject.NoTable. Here the object-type enum value is
            // cast straight to the table id that the create logic uses.
            m_TableId = (RASObject)InputModel.ObjType;
        }
    }
}

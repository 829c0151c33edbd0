/*
 * Settings for the messages of one schedule, found by id by default or by name and optional site.
 * The model keeps the target-type check of BaseScheduleProcModel and the inherited update. After
 * that it refuses any schedule whose Options carry no Messages collection, naming its object type,
 * target type and action in the error. The process only maps ObjType onto the table to write, then
 * leaves the rest to SetListObjProc.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using System;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ScheduleProc
{
    public class BaseSetScheduleMessageProcModel : BaseScheduleProcModel
    {
        #region Name
        [Parameter(Mandatory = true, ParameterSetName = "Name", Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        #endregion

        #region SiteId
        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return m_SiteId; }
            set { m_SiteId = value; }
        }
        #endregion

        #region Id
        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        #endregion

        [Parameter(Mandatory = true)]
        [RASOptions(ObjectSelector = true)]
        public ScheduleObjType ObjType { get; set; }

        public override string DefaultParameterSetName()
        {
            // Id is the default set here, unlike the get model, and Name is mandatory whenever the
            // Name set is used.
            return "Id";
        }

        public override bool UpdateObject(Schedule model)
        {
            // A false result from the base update is returned before Messages is touched, so the
            // messages check only runs on schedules the base accepted.
            if (!base.UpdateObject(model)) return false;
            if (model.Options.Messages == null)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_RETRIEVE_SCHEDULE_MESSAGE_NOT_SUPPORTED, model.ObjType, model.TargetType, model.Action);
            }

            return true;
        }
    }

    public class BaseSetScheduleMessageProc<T> : SetListObjProc<T, Schedule>
        where T : BaseSetScheduleMessageProcModel
    {
        public BaseSetScheduleMessageProc(Context context) : base(context, Core.RASObject.NoTable) { }

        protected override void PreProcess()
        {
            // Same direct enum cast as the get process: ScheduleObjType values must match
            // RASObject table ids.
            m_TableId = (Core.RASObject)InputModel.ObjType;
        }
    }
}

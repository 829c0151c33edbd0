/*
 * Schedule lookups by name and site or by numeric id, narrowed to one target type when a filter is
 * set. BaseScheduleProcModel holds that optional filter and rejects a mismatching schedule before
 * the inherited update runs. BaseGetScheduleProc first turns the requested ScheduleObjType into
 * the table to read. It then lets the base list process fetch the data and, when the filter is
 * set, keeps only matching schedules. An empty fetch is an error, but a filter that matches
 * nothing in a list is not.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.Schedule;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ScheduleProc
{
    public abstract class BaseScheduleProcModel : ListObjInputModel<Schedule>
    {
        /// <summary>
        /// Null turns target-type checking off, both in UpdateObject below and in BeginProcess of
        /// the get process.
        /// </summary>
        internal ScheduleTargetType? TargetType { get; set; } = null;
        public override bool UpdateObject(Schedule model)
        {
            // Comparing a nullable enum with a value is false when TargetType is null, so the
            // explicit null test only makes the skip obvious; with a filter, any schedule of
            // another type stops the update with an exception.
            if (TargetType != null && model.TargetType != TargetType)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_INCORRECT_TARGET_TYPE, model.Id, model.TargetType);
            }
            return base.UpdateObject(model);
        }
    }

    public class BaseGetScheduleProcModel : BaseScheduleProcModel
    {
        #region Name
        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 0)]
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

        /// <summary>
        /// With no selector parameter bound, the Name set applies, where Name and SiteId are both
        /// optional.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Name";
        }
    }

    public class BaseGetScheduleProc<T> : GetListObjProc<T, Schedule> where T : BaseGetScheduleProcModel
    {
        /// <summary>
        /// NoTable is only a placeholder; PreProcess replaces it before any data is read.
        /// </summary>
        public BaseGetScheduleProc(Context context) : base(context, Core.RASObject.NoTable) { }

        protected override void PreProcess()
        {
            // The enum is cast straight to RASObject, so each ScheduleObjType member must carry
            // the numeric value of the table it selects.
            m_TableId = (Core.RASObject)this.InputModel.ObjType;
        }

        protected override object BeginProcess()
        {
            var resultObj = base.BeginProcess();
            if (resultObj == null)
            {
                // No schedules with name/id found 
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType,
                    ResourceName.IDS_FAILED_TO_RETRIEVE_SCHEDULE, InputModel.ObjType, null);
            }

            if (InputModel.TargetType != null)
            {
                // Filter schedules based on target type
                if (resultObj is IList && resultObj.GetType().IsGenericType && resultObj.GetType().GetGenericTypeDefinition()
                    .IsAssignableFrom(typeof(List<>)))
                {
                    var schedules = new List<Schedule>();
                    foreach (var schedule in (dynamic)resultObj)
                        schedules.Add(schedule);
                    // A list with no matching schedule comes back empty rather than raising an
                    // error.
                    return schedules.Where(s => s.TargetType == InputModel.TargetType).ToList();
                }
                else if(((Schedule)resultObj).TargetType == InputModel.TargetType)
                {
                    // A single schedule is returned unchanged only when its type equals the
                    // filter.
                    return resultObj;
                }
                else
                {
                    // The schedule with given parameters found has incorrect target type
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidType,
                        ResourceName.IDS_SCHEDULE_SCHEDULE_TYPE_MISMATCH);
                }
            }

            return resultObj;
        }
    }
}

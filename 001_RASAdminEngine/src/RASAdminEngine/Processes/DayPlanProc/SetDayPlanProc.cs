/*
 * Writes part of the weekly permitted-hour plan held by another list object. The model picks the
 * owner by name and site, by Id, or from a piped RASListObj, and takes the weekdays, the hour plan
 * and whether it permits or denies; ValidateInputModel refuses an empty weekday set. PreProcess
 * runs ExtractDataFromInputObject for DayPlanObjType, and BeginProcess hands every accepted
 * parameter set to UpdateRASBaseListObj. The UpdateRASBaseObj override applies the model to the
 * owner's PermittedHourPlan and then saves the owner.
 */
using System.Management.Automation;

using RASAdminEngine;
using RASAdminEngine.Processes;
using RASAdminEngine.Processes.SubListObjProc;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.DayPlanProc
{
    public class SetDayPlanProcModel : SetSubListObjProcModel<PermittedHourPlan>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name { get { return m_Name; } set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// Unlike the Name and Id sets, this set does not require ObjType, because the owner comes
        /// straight from the pipeline.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new RASListObj InputObject { get { return m_InputObject; } set { m_InputObject = value; } }

        [Parameter(Mandatory = true, ParameterSetName = "Name")]
        [Parameter(Mandatory = true, ParameterSetName = "Id")]
        public DayPlanObjType ObjType { get { return (DayPlanObjType)m_ObjType; } set { m_ObjType = (RASObject)value; } }

        /// <summary>
        /// Defaults to Permit, so HourPlan is used as given unless Deny is requested.
        /// </summary>
        [Parameter(Mandatory = false)]
        public Permission Permission { get; set; } = Permission.Permit;
        [Parameter(Mandatory = true)]
        public WeekDays WeekDays { get; set; }
        [Parameter(Mandatory = true)]
        public HourPlan HourPlan { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

        /// <summary>
        /// With Deny, the plan is inverted by PermittedHourPlan.InvertHP, and the result replaces
        /// the HourPlan property itself, not a local copy. The same plan is then written to each
        /// day whose flag is set in WeekDays, and other days are left untouched: WeekDays = Monday
        /// | Friday changes only model.Monday and model.Friday. Returns false on a null model.
        /// </summary>
        public override bool UpdateObject(PermittedHourPlan model)
        {
            if (model == null)
                return false;

            if (Permission == Permission.Deny)
                HourPlan = PermittedHourPlan.InvertHP(HourPlan);
            if (WeekDays.HasFlag(WeekDays.Sunday))
                model.Sunday = HourPlan;
            if (WeekDays.HasFlag(WeekDays.Monday))
                model.Monday = HourPlan;
            if (WeekDays.HasFlag(WeekDays.Tuesday))
                model.Tuesday = HourPlan;
            if (WeekDays.HasFlag(WeekDays.Wednesday))
                model.Wednesday = HourPlan;
            if (WeekDays.HasFlag(WeekDays.Thursday))
                model.Thursday = HourPlan;
            if (WeekDays.HasFlag(WeekDays.Friday))
                model.Friday = HourPlan;
            if (WeekDays.HasFlag(WeekDays.Saturday))
                model.Saturday = HourPlan;
            return true;
        }

        /// <summary>
        /// WeekDays.None would make UpdateObject change no day, so it is rejected with
        /// IDS_INCORRECT_WEEKDAY before the base validation runs.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (WeekDays.Equals(WeekDays.None))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INCORRECT_WEEKDAY);

            return base.ValidateInputModel();
        }
    }

    [SignalRCommand("Set", "DayPlan", typeof(SetDayPlanProc), typeof(SetDayPlanProcModel), APIVersion.v5)]
    public class SetDayPlanProc : SetSubListObjProc<SetDayPlanProcModel, PermittedHourPlan>
    {
        public SetDayPlanProc(IContext context) : base(context)
        {
        }

        /// <summary>
        /// The owner is cast to LogonHours and its plan is changed in place before SetListObj
        /// writes the whole owner back with the model's APLock. Any other ObjType throws before
        /// SetListObj, so nothing is saved.
        /// </summary>
        protected override void UpdateRASBaseObj(RASListObj rasBaseObj)
        {
            switch (InputModel.ObjType)
            {
                case DayPlanObjType.LogonHours:
                    InputModel.UpdateObject(((LogonHours)rasBaseObj).PermittedHourPlan);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
            listsProcessHelper.SetListObj(rasBaseObj, (uint)0, InputModel.APLock);
        }

        protected override void PreProcess()
        {
            ExtractDataFromInputObject<DayPlanObjType>();
        }

        /// <summary>
        /// Returns null, so a successful run yields no output object.
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                case "InputObject":
                    UpdateRASBaseListObj();
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            return null;
        }

    }
}

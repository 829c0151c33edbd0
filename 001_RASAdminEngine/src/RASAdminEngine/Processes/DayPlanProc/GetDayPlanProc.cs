/*
 * Reads the permitted-hour plan that belongs to another list object. The model picks the owner by
 * name and site or by Id and requires ObjType to say which kind of owner it is. BeginProcess
 * accepts only those two parameter sets and calls GetRASBaseObjByNameOrID, while the GetRASBaseObj
 * override maps an owner to its PermittedHourPlan, handling LogonHours as the only owner kind.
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
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.DayPlanProc
{
    public class GetDayPlanProcModel : SubListObjProcModel<PermittedHourPlan>
    {
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public new string Name { get { return m_Name; } internal set { m_Name = value; } }

        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public new uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// The value is kept in the inherited m_ObjType as a RASObject; the enum casts keep the
        /// underlying number, so a DayPlanObjType value reads back unchanged.
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = "Name")]
        [Parameter(Mandatory = true, ParameterSetName = "Id")]
        public DayPlanObjType ObjType { get { return (DayPlanObjType)m_ObjType; } set { m_ObjType = (RASObject)value; } }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }

    public class GetDayPlanProc : GetSubListObjProc<GetDayPlanProcModel, PermittedHourPlan>
    {
        public GetDayPlanProc(IContext context) : base(context)
        {
        }

        /// <summary>
        /// Throws InvalidData on a null owner and InvalidArgument on any ObjType other than
        /// LogonHours. For LogonHours the owner is cast and its PermittedHourPlan returned, and the
        /// cast throws InvalidCastException if the object is not a LogonHours.
        /// </summary>
        protected override object GetRASBaseObj(RASListObj rasBaseObj)
        {
            if (rasBaseObj == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            switch (InputModel.ObjType)
            {
                case DayPlanObjType.LogonHours:
                    return ((LogonHours)rasBaseObj).PermittedHourPlan;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_SERVER_OBJECT_TYPE);
            }
        }

        /// <summary>
        /// Any parameter set other than Name or Id is rejected with IDS_BAD_PARAMETER_SET_NAME.
        /// </summary>
        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Id":
                    return GetRASBaseObjByNameOrID();
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}

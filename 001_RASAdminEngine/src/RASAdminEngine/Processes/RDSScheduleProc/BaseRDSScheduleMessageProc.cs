/*
 * Shared input and process for commands that change the messages of one RDS schedule. The base
 * input model selects the schedule by name with an optional SiteId, or by Id. The derived WithObj
 * model adds a third set that takes a schedule object from the pipeline.
 * BaseRDSScheduleMessageWithObjProc passes the whole input model, whose UpdateObject override
 * carries the actual edit, to the lists helper together with the schedule's name or Id. The base
 * UpdateObject and Validate accept everything, so derived models supply the real changes and
 * checks.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class BaseRDSScheduleMessageProcModel : BaseInputModel<RDSSchedItem>
    {
        [Parameter(Mandatory = true, ParameterSetName = "RDSSchedName", Position = 0)]
        [ValidateLength(1, 255)]
        public string RDSSchedName { get; set; }

        /// <summary>
        /// Optional. When it is not bound it stays 0, and 0 is what the helper receives as the site
        /// for the name lookup.
        /// </summary>
        [Parameter(Mandatory = false, ParameterSetName = "RDSSchedName", Position = 1)]
        [ValidateRange(1, uint.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "RDSSchedId", Position = 0)]
        [ValidateRange(1, uint.MaxValue)]
        public uint RDSSchedId { get; set; }

        public override bool UpdateObject(RDSSchedItem model)
        {
            return true;
        }

        /// <summary>
        /// Names RDSSchedId as the set used by default.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "RDSSchedId";
        }

        public override bool Validate()
        {
            return true;
        }
    }

    public class BaseRDSScheduleMessageWithObjProcModel : BaseRDSScheduleMessageProcModel
    {
        /// <summary>
        /// Adds the pipeline set, and ValidateNotNull rejects a null schedule object.
        /// </summary>
        [Parameter(ParameterSetName = "RDSSchedObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [ValidateNotNull]
        public RDSSchedItem RDSSchedObject { get; set; }
    }

    public class BaseRDSScheduleMessageWithObjProc : BaseProcess<BaseRDSScheduleMessageWithObjProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public BaseRDSScheduleMessageWithObjProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "RDSSchedName":
                    ListsProcessHelper.UpdateRASObjByName(InputModel, RASObjects.RDSSchedule,
                        InputModel.SiteId, InputModel.RDSSchedName);
                    return null;
                case "RDSSchedId":
                case "RDSSchedObject":
                    // Uses the object's Id when an object was supplied, and RDSSchedId otherwise.
                    // This lets two parameter sets share one lookup by Id.
                    uint vdiSchedId = InputModel.RDSSchedObject != null ? InputModel.RDSSchedObject.Id : InputModel.RDSSchedId;
                    ListsProcessHelper.UpdateRASObjByID(InputModel, RASObjects.RDSSchedule, vdiSchedId);
                    return null;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}

/*
 * Deletes one RDS schedule found by Name within a site, by Id, or taken from the pipeline. Derived
 * processes set the internal actionType in PreProcess. BeginProcess refuses to delete a schedule
 * whose Action differs from it, while null allows any action. Nothing is returned.
 */
using System;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class BaseRemoveRDSScheduleProcModel : BaseInputModel
    {
        [Parameter(Mandatory = true, ParameterSetName = "Name", Position = 0)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = "Id", Position = 0)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [ValidateNotNull]
        public RDSSchedItem InputObject { get; set; }

        /// <summary>
        /// Not a parameter. It is set by the derived process and is null for the generic removal.
        /// </summary>
        internal ActionType? actionType;

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        public override bool Validate()
        {
            return true;
        }
    }
    public class BaseRemoveRDSScheduleProc : BaseProcess<BaseRemoveRDSScheduleProcModel>
    {
        internal ListsProcessHelper ListsProcessHelper;
        public BaseRemoveRDSScheduleProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RDSSchedItem schedItem;
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // SiteId is 0 when not given and is passed on as is.
                    schedItem = (RDSSchedItem)ListsProcessHelper.GetListObjByName(RASObjects.RDSSchedule, InputModel.SiteId, InputModel.Name);
                    break;
                case "Id":
                    schedItem = (RDSSchedItem)ListsProcessHelper.GetListObjByID(RASObjects.RDSSchedule, InputModel.Id);
                    break;
                case "InputObject":
                    // The pipeline object is used directly, without fetching it again.
                    schedItem = InputModel.InputObject;
                    break;
                default:
                    throw new RASOperationException("Invalid parameters", RASErrorCategory.InvalidArgument);
            };
            // When the lookup yields null, nothing is deleted and no error is raised here.
            if (schedItem != null)
            {
                // For example, the Reboot removal process given a schedule with Action Disable
                // throws before anything is deleted.
                if (InputModel.actionType != null && schedItem.Action != InputModel.actionType)
                {
                    throw new RASOperationException("You are trying to remove an RDS schedule with a different action type.", RASErrorCategory.InvalidArgument);
                }
                // The table id comes from the item itself rather than the RDSSchedule constant,
                // and the delete is addressed by both its Name and its Id.
                ListsProcessHelper.DelListObj(
                    object_id: (RASObjects)schedItem.GetDBTableID(),
                    name: schedItem.Name,
                    id: schedItem.Id
                    );
            }
            return null;
        }
    }
}

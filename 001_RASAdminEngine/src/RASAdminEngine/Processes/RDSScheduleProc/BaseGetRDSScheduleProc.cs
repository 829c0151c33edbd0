/*
 * Looks up RDS schedule entries by Id, by Name within a site, or lists all of them for a site,
 * then optionally narrows the result to one action type. The input model carries the parameters
 * plus an internal actionType that the derived Get processes set in PreProcess. BeginProcess reads
 * it after the lookup, so it must be set before BeginProcess runs. A single match is returned on
 * its own and anything else as a list.
 */
using System;
using System.Collections.Generic;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.RDSScheduleProc
{
    public class BaseGetRDSScheduleProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 0)]
        [ValidateLength(1, 255)]
        public string Name { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Name", Position = 1)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false, ParameterSetName = "Id", Position = 0)]
        [ValidateRange((uint)1, (uint)UInt32.MaxValue)]
        public uint Id { get; set; }

        /// <summary>
        /// Not a command parameter. Null means no action filter, while Disable or Reboot keeps only
        /// schedules whose Action matches.
        /// </summary>
        internal ActionType? actionType;

        public override string DefaultParameterSetName()
        {
            return "Name";
        }
        public override bool Validate()
        {
            return true;
        }
    }
    public class BaseGetRDSScheduleProc : BaseProcess<BaseGetRDSScheduleProcModel>
    {
        internal ListsProcessHelper ListsProcessHelper;
        public BaseGetRDSScheduleProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            var items = new List<RASBaseObj>();
            switch (InputModel.ParameterSetName)
            {
                case "Id":
                    {
                        items.Add((RASBaseObj)ListsProcessHelper.GetListObjByID(RASObjects.RDSSchedule, InputModel.Id));
                    }
                    break;
                case "Name":
                    {
                        // With no Name in the Name set, the whole list for SiteId is fetched.
                        // SiteId stays 0 when not given, and that 0 is what the helper receives.
                        if (InputModel.Name == null)
                        {
                            items = ListsProcessHelper.GetListOfListObj(RASObjects.RDSSchedule, InputModel.SiteId);
                        }
                        else
                        {
                            items.Add((RASBaseObj)ListsProcessHelper.GetListObjByName(RASObjects.RDSSchedule, InputModel.SiteId, InputModel.Name));
                        }
                    }
                    break;
                default:
                    throw new RASOperationException("Invalid parameters", RASErrorCategory.InvalidArgument);
            };

            if (!InputModel.actionType.HasValue)
            {//This is a get-RDSSchedule call without any filters
                // One item is returned unwrapped, so callers get an object for one match and a
                // list for zero or several matches.
                if (items.Count == 1)
                    return items[0];
                return items;//return as a list of RASBaseObj
            }
            else //Otherwise we specify the action type
            {//This is a get-RDSScheduleDisable/get-RDSScheduleReboot command
                var returnItems = new List<RDSSchedItem>();
                foreach (var obj in items)
                {
                    // The cast assumes every fetched schedule is an RDSSchedItem. With a Disable
                    // filter, two matches return a two-item list and one match returns the item
                    // itself.
                    var schedItem = (RDSSchedItem)obj;
                    if (schedItem.Action == InputModel.actionType)
                        returnItems.Add(schedItem);
                }
                if (returnItems.Count == 1)
                    return returnItems[0];

                return returnItems;//return as a list of RDSSchedItem
            }
        }
    }
}

/*
 * Moves a non-master PA one step up or down in priority order by swapping it with its neighbour.
 * All PAs of the site are loaded once. The selected PA is found by server name or Id, or taken as
 * piped. The neighbour is the PA whose Priority is one lower (up) or one higher (down), and
 * ReorderObjectsPriority then receives both Ids and the direction.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PAProc
{
    public class SetPAPriorityProcModel : BaseInputModel
    {
        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = true)]
        [ValidateLength(1, 255)]
        [HiddenInREST]
        public string Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange(1, uint.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public PA InputObject { get; set; }

        [Parameter(Mandatory = true)]
        public MoveDirection? Direction { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
        public override bool Validate()
        {
            return true;
        }
    }

    public class SetPAPriorityProc : BaseProcess<SetPAPriorityProcModel>
    {

        StatusProcessHelper StatusProcessHelper;
        public SetPAPriorityProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A deferred query over the helper's list; it is enumerated again by each Where and
            // Count below.
            var PAs = from PA pa in (IEnumerable)StatusProcessHelper.GetListOfListObj(RASObjects.PA, InputModel.SiteId) select pa;
            PA selectedPA = null;
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    // The Server match ignores case and takes the first hit if several PAs share a
                    // name.
                    selectedPA = PAs.Where(x => x.Server.Equals(InputModel.Server, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    break;
                case "Id":
                    // SingleOrDefault throws InvalidOperationException if two PAs share this Id.
                    selectedPA = PAs.Where(x => x.Id == InputModel.Id).SingleOrDefault();
                    break;
                case "InputObject":
                    // The piped object is used as is, not matched against the loaded list, so its
                    // own Priority drives the neighbour search.
                    selectedPA = InputModel.InputObject;
                    break;
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }

            // Refuses when nothing matched, when the site has fewer than two PAs, or when the
            // selection is the master at Priority 0.
            if (selectedPA == null || PAs.Count() <= 1 || selectedPA.Priority == 0)
                throw new RASOperationException("Cannot change priority of RAS Publishing Agent.", RASErrorCategory.InvalidOperation);
            if (selectedPA.MarkedForDeletion)
                throw new RASOperationException("Cannot change priority of selected RAS Publishing Agent '" + selectedPA.Server + "' - It is 'MarkedForDeletion'.", RASErrorCategory.InvalidOperation);

            PA affectedPA = null;
            // A null Direction is not equal to Up and so is handled as down.
            bool isUp = InputModel.Direction == MoveDirection.Up;
            // For a selected Priority 2, up looks for Priority 1 and down for Priority 3; from
            // Priority 1, up finds the master at 0, which the check below refuses.
            if (isUp)
                affectedPA = PAs.Where(x => x.Priority == selectedPA.Priority - 1).SingleOrDefault();
            else
                affectedPA = PAs.Where(x => x.Priority == selectedPA.Priority + 1).SingleOrDefault();

            if(affectedPA == null || affectedPA.Priority == 0)
                throw new RASOperationException("Cannot move selected Publishing Agent " + (isUp ? "up" : "down") + ".", RASErrorCategory.InvalidOperation);
            // A neighbour marked for deletion blocks only moves down; moving up past one is
            // allowed.
            if (!isUp && affectedPA.MarkedForDeletion)
                throw new RASOperationException("Cannot change priority of affected RAS Publishing Agent '" + affectedPA.Server + "' - It is 'MarkedForDeletion'.", RASErrorCategory.InvalidOperation);

            StatusProcessHelper.ReorderObjectsPriority(RASObjects.PA, selectedPA.Id, affectedPA.Id, InputModel.SiteId, isUp);
            return null;
        }
    }
}

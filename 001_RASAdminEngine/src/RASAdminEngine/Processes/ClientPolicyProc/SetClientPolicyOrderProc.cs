/*
 * Changes the position of a client policy in the policy order. The model offers three ways to pick
 * the policy (name, Id or piped object) plus a mandatory direction. BeginProcess first turns
 * whichever selector was used into an Id. It then asks RASListObjWithOrder.ChangeOrder to move
 * that policy up or down.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ClientPolicyProc
{
    public class SetClientPolicyOrderProcModel : BaseInputModel
    {
        [Parameter(Position = 0, ParameterSetName = "Name", Mandatory = true)]
        [ValidateNotNullOrEmpty()]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0)]
        [ValidateRange()]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public ClientRules InputObject { get; set; }

        [Parameter(Mandatory = true)]
        public MoveDirection? Direction { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }


    [SignalRCommand("Set", "ClientPolicyOrder", typeof(SetClientPolicyOrderProc), typeof(SetClientPolicyOrderProcModel), APIVersion.v5)]
    public class SetClientPolicyOrderProc : BaseProcess<SetClientPolicyOrderProcModel>
    {
        public SetClientPolicyOrderProc(Core.Context context) : base(context)
        {
        }

        protected override object BeginProcess()
        {
            // Each case below either assigns id or throws, so id is always set when it is used
            // after the switch.
            uint id;
            switch (this.InputModel.ParameterSetName)
            {
                case "Name":
                    // Only the Name set needs a lookup in the ClientRules list; the other two sets
                    // already carry the Id.
                    id = new ListsProcessHelper(CurrentSession).GetListObjByName(RASObject.ClientRules, 0, this.InputModel.Name).Id;
                    break;
                case "Id":
                    id = this.InputModel.Id;
                    break;
                case "InputObject":
                    id = this.InputModel.InputObject.Id;
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Only MoveDirection.Up takes the first call. Any other direction value goes to the
            // second call, which has the two boolean flags swapped.
            if (this.InputModel.Direction == MoveDirection.Up)
                RASListObjWithOrder.ChangeOrder(CurrentSession, RASObject.ClientRules, 0, id, 0, true, false);
            else
                RASListObjWithOrder.ChangeOrder(CurrentSession, RASObject.ClientRules, 0, id, 0, false, true);

            // Returns no object; the move is the only effect.
            return null;

        }
    }
}

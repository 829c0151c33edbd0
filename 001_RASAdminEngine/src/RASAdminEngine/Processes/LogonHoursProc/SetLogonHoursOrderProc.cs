/*
 * Moves a logon hours rule up or down in its ordered list. The caller picks the rule by name and
 * site, by id, or by a piped object. The process reduces each of these to an id, then calls
 * RASListObjWithOrder.ChangeOrder with the chosen direction, and returns no output.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.LogonHoursProc
{
    public class SetLogonHoursOrderProcModel : ListObjInputModel<LogonHours>
    {
        [Parameter(Position = 0, ParameterSetName = RASConstants.Name, Mandatory = true)]
        [ValidateLength, RASOptions(ObjectSelector = true)]
        public string Name { get; set; }

        [Parameter(ParameterSetName = RASConstants.Name, Mandatory = false, Position = 1)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            get { return this.m_SiteId; }
            set { this.m_SiteId = value; }
        }

        [Parameter(ParameterSetName = RASConstants.Id, Mandatory = true, Position = 0)]
        [ValidateRange, RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = RASConstants.InputObject, Mandatory = true, ValueFromPipeline = true,
            Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public new LogonHours InputObject { get; set; }

        /// <summary>
        /// Mandatory, although nullable; BeginProcess only compares it with Up.
        /// </summary>
        [Parameter(Mandatory = true)]
        public MoveDirection? Direction { get; set; }

        public override string DefaultParameterSetName()
        {
            // Id is the default set here, whereas the other logon hours commands default to Name.
            return RASConstants.Id;
        }
    }

    [SignalRCommand("Set", "LogonHoursOrder", typeof(SetLogonHoursOrderProc), typeof(SetLogonHoursOrderProcModel), APIVersion.v5)]
    public class SetLogonHoursOrderProc : BaseProcess<SetLogonHoursOrderProcModel>
    {
        public SetLogonHoursOrderProc(Context context) : base(context)
        {
        }
        protected override object BeginProcess()
        {
            uint id;
            switch (InputModel.ParameterSetName)
            {
                case RASConstants.Name:
                    // Looks up the rule by name inside SiteId through a helper created only for
                    // this call.
                    id = new ListsProcessHelper(CurrentSession).GetListObjByName(RASObject.LogonHours, InputModel.SiteId, InputModel.Name).Id;
                    break;
                case RASConstants.Id:
                    id = InputModel.Id;
                    break;
                case RASConstants.InputObject:
                    id = InputModel.InputObject.Id;
                    break;
                default:
                    // Any other parameter set name is rejected with an invalid-argument error.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Up passes true, false as the last two flags and any other value passes false, true.
            // SiteId is passed in every set, even though only the Name set exposes it as a
            // parameter.
            if (InputModel.Direction == MoveDirection.Up)
                RASListObjWithOrder.ChangeOrder(CurrentSession, RASObject.LogonHours, InputModel.SiteId, id, 0, true, false);
            else
                RASListObjWithOrder.ChangeOrder(CurrentSession, RASObject.LogonHours, InputModel.SiteId, id, 0, false, true);
            return null;
        }
    }
}

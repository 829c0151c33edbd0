using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    /// <summary>
    /// <para type="synopsis">Changes the priority order of connection brokers.</para>
    /// <para type="description">
    /// The Set-RASConnectionBrokerPriority cmdlet changes the priority order of Remote Desktop connection brokers.
    /// </para>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerPriority -Server "server1.contoso.com" -Direction Up</para>
    ///   <para>Raises the priority of the connection broker with host name server1.contoso.com.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Set",
        "BrokerPriority",
        typeof(SetConnectionBrokerPriorityProc),
        typeof(SetConnectionBrokerPriorityProcModel),
        APIVersion.v4
    )]
    [SignalRCommand(
        "Set",
        "ConnectionBrokerPriority",
        typeof(SetConnectionBrokerPriorityProc),
        typeof(SetConnectionBrokerPriorityProcModel),
        APIVersion.v5
    )]
    public class SetConnectionBrokerPriorityProc : BaseProcess<SetConnectionBrokerPriorityProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public SetConnectionBrokerPriorityProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Swaps the priority of the selected broker with its neighbour one step up or down within
        /// the site.
        /// </summary>
        protected override object BeginProcess()
        {
            // brokers is a lazy Cast over the fetched list. Each Where and Count below
            // re-enumerates that list rather than fetching it again.
            var brokers = ListsProcessHelper.GetListOfListObj(RASObject.ConnectionBroker, InputModel.SiteId).Cast<ConnectionBroker>();

            ConnectionBroker selectedBroker = null;
            // The Server match ignores case and takes the first hit. The Id lookup uses
            // SingleOrDefault, which throws if two brokers share an Id. InputObject is used as
            // passed and is not looked up in the list, so its Priority and MarkedForDeletion come
            // from the caller's copy.
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    selectedBroker = brokers.Where(x => x.Server.Equals(InputModel.Server, StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                    break;
                case "Id":
                    selectedBroker = brokers.Where(x => x.Id == InputModel.Id).SingleOrDefault();
                    break;
                case "InputObject":
                    selectedBroker = InputModel.InputObject;
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Rejects three cases: no broker matched the selector, the site has only one broker so
            // there is nobody to swap with, or the selected broker has priority 0, which this
            // command never moves.
            if (selectedBroker == null || brokers.Count() <= 1 || selectedBroker.Priority == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_CHANGE_PRIORITY_OF_RAS_CONNECTION_BROKER);

            if (selectedBroker.MarkedForDeletion)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_CHANGE_PRIORITY_OF_SELECTED_RAS_CONNECTION_BROKER, selectedBroker.Server);

            // Direction is mandatory. Any value other than Up moves the broker down.
            bool up = InputModel.Direction == MoveDirection.Up;
            ConnectionBroker affectedBroker = null;

            // The neighbour is the broker whose priority is one lower when moving up, or one
            // higher when moving down. For example, priority 2 moving up pairs with 1, and moving
            // down pairs with 3. SingleOrDefault throws if two brokers share that priority.
            if (up)
                affectedBroker = brokers.Where(x => x.Priority == selectedBroker.Priority - 1).SingleOrDefault();
            else
                affectedBroker = brokers.Where(x => x.Priority == selectedBroker.Priority + 1).SingleOrDefault();


            // Moving up into priority 0 is refused, so 1 is the highest slot reachable here.
            // Moving down past the last broker finds no neighbour. A neighbour marked for deletion
            // blocks only a downward move.
            if (affectedBroker == null || affectedBroker.Priority == 0)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_MOVE_SELECTED_CONNECTION_BROKER, up ? "up" : "down");
            else if (!up && affectedBroker.MarkedForDeletion)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_CHANGE_PRIORITY_OF_AFFECTED_RAS_CONNECTION_BROKER, affectedBroker.Server);

            // up tells the helper which way the selected broker moves relative to the affected
            // one.
            ListsProcessHelper.ReorderObjectsPriority(RASObject.ConnectionBroker, selectedBroker.Id, affectedBroker.Id, InputModel.SiteId, up);

            return null;
        }
    }

    public class SetConnectionBrokerPriorityProcModel : BaseInputModel
    {
        /// <summary>
        /// <para type="description">The <c>Server</c> parameter specifies the host name of the
        /// target RAS Connection Broker.</para>
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Server", Mandatory = true), ValidateServer, RASOptions(ObjectSelector = true)]
        public string Server { get; set; }
        /// <summary>
        /// <para type="description">The <c>SiteId</c> parameter specifies the target site.
        /// By default, this cmdlet configures the settings for the local site if you don't
        /// specify this parameter.</para>
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1), ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        /// <summary>
        /// <para type="description">
        /// <para>The <c>Id</c> parameter specifies the identifier of the target connection broker.</para>
        /// <para>If you specify this parameter, don't specify either the <c>Server</c> or the <c>InputObject</c> parameters.</para>
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0), ValidateRange, RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
        /// <summary>
        /// <para type="description">
        /// <para>The InputObject parameter specifies the Connection broker object to move. To pass an OutputModels.ConnectionBroker object into this parameter, specify a variable that contains the model (action), or use a command to get the model.</para>
        /// <para>If you specify this parameter, don't specify either the <c>Server</c> or the <c>Id</c> parameters.</para>
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0), RASOptions(ObjectSelector = true)]
        public ConnectionBroker InputObject { get; set; }
        /// <summary>
        /// <para type="description">
        /// <para>The <c>Direction</c> parameter specifies the change in priority order as a value of the MoveDirection enumeration.</para> 
        /// <para>Up specifies that a broker with priority 2 moves up to a priority of 1, and a broker with priority of 1 is moved down to a priority of 2.</para> 
        /// <para>Down specifies that a broker with priority 1 moves down to a priority of 2, and a broker with a priority of 2 is moved up to a priority of 1.</para> 
        /// </para>
        /// </summary>
        [Parameter(Mandatory = true)]
        public MoveDirection? Direction { get; set; }

        /// <summary>
        /// With no selector given, the Id parameter set is assumed.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Id";
        }
    }
}

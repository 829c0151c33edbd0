/*
 * Sends one command to every RDS host in a host pool. The model picks the pool by name with an
 * optional site, by id (the default set), or as a piped pool object, and Command is required in
 * all of them. BeginProcess resolves the pool, then looks up each member id and runs the command
 * with that host's own id and site. A missing pool or a missing member raises an object-not-found
 * error. When a member is missing partway through, commands already sent to earlier members stay
 * sent.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;


namespace RASAdminEngine.Processes.RDSProc
{
    public class InvokeRDSHostPoolCmdProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = true, Position = 0)]
        [ValidateServer]
        [RASOptions(HiddenInREST = true)]
        public string Name { set; get; }

        /// <summary>
        /// When omitted, SiteId keeps the uint default of 0, and that 0 is what the name lookup
        /// receives.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.Name, Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { set; get; }

        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { set; get; }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHostPool InputObject { set; get; }

        /// <summary>
        /// No ParameterSetName is given, so Command belongs to every parameter set.
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public RDSHostPoolCmd Command { set; get; }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.Id;
        }
    }

    [SignalRCommand("Invoke", "RDSHostPoolCmd", typeof(InvokeRDSHostPoolCmdProc), typeof(InvokeRDSHostPoolCmdProcModel), APIVersion.v5)]
    public class InvokeRDSHostPoolCmdProc : BaseProcess<InvokeRDSHostPoolCmdProcModel>
    {
        public const string ParameterSet_Id = "Id";
        private readonly ListsProcessHelper ListsProcessHelper;

        public InvokeRDSHostPoolCmdProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            RDSHostPool RDSHostPoolObj = null;
            switch (InputModel.ParameterSetName)
            {
                case ParameterSet.Name:
                    RDSHostPoolObj = (RDSHostPool)ListsProcessHelper.GetListObjByName(RASObject.RDSHostPool, InputModel.SiteId, InputModel.Name);
                    break;

                case ParameterSet.Id:
                case ParameterSet.InputObject:
                    // The Id and InputObject sets share this branch: a piped object's Id takes
                    // precedence, and otherwise the Id parameter is used. The pool is fetched
                    // again, so the member list comes from the lookup rather than from the piped
                    // copy.
                    uint Id = InputModel.InputObject == null ? InputModel.Id : InputModel.InputObject.Id;
                    RDSHostPoolObj = (RDSHostPool)ListsProcessHelper.GetListObjByID(RASObject.RDSHostPool, Id);
                    break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
            // A null lookup from either branch ends here with a not-found error naming
            // RDSHostPool.
            if (RDSHostPoolObj == null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FAILED_TO_RETRIEVE, "RDSHostPool");

            // Fetching all RDS ids
            foreach( uint RDSListId in RDSHostPoolObj.RDSIds)
            {
                RDSHost RDSHostObj = (RDSHost)ListsProcessHelper.GetListObjByID(RASObject.RDSHost, RDSListId);
                // The error carries the member id that could not be found.
                if (RDSHostObj == null)
                    throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_FAILED_TO_RETRIEVE, "RDS", RDSListId);

                // The cast keeps the numeric value, so each RDSHostPoolCmd value is sent as the
                // RDSCmd with the same number.
                ListsProcessHelper.ExecuteRDSCmd(RDSHostObj.Id, RDSHostObj.SiteId, (RDSCmd)InputModel.Command);
            }
            return null;
        }
    }
}

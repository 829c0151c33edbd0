/*
 * Returns status records for RDS host pools. BeginProcess switches on the parameter set the caller
 * used. A given name, an id or a piped pool asks StatusProcessHelper for that one pool's status.
 * The Name set with no name instead fills a list with every pool status for the SiteId. The helper
 * is bound at construction to the RDSHostPool server type, so it only needs the status type and
 * selector on each call.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections;
using System.Collections.Generic;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;
using static RASAdminEngine.Core.Interfaces.APIVersion;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSHostPoolStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        [ValidateLength] // 0 for all
        public string Name { get; set; }
        
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [ValidateRange] // 0 for all
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
        
        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public RDSHostPool InputObject { get; set; }

        /// <see cref="BaseInputModel.DefaultParameterSetName()" />
        public override string DefaultParameterSetName() => "Name";
    }

    /// <summary>
    /// Processor class to Get status of an RDSHostPool based on provided parameters
    /// </summary>
    [SignalRCommand("Get", "RDSHostPoolStatus", typeof(GetRDSHostPoolStatusProc), typeof(GetRDSHostPoolStatusProcModel), v5)]
    public class GetRDSHostPoolStatusProc : BaseProcess<GetRDSHostPoolStatusProcModel>
    {
        public const string ParameterSet_Name = "Name";
        readonly StatusProcessHelper StatusProcessHelper;

        public GetRDSHostPoolStatusProc(Context context) : base(context)
        {
            // RASServerType.RDSHostPool fixes which server kind every status call below queries.
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.RDSHostPool);
        }

        protected override object BeginProcess()
        {
            // The list serves two purposes. Its generic argument, RDSHostPoolStatus, is read
            // through reflection as the status type for the single-object calls. In the listing
            // case the helper fills this same instance, which is then returned.
            IList status = new List<RDSHostPoolStatus>();
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // Only a null Name reaches the listing path after the switch. Any non-null
                    // value is looked up as one pool within SiteId, and that result is returned
                    // directly.
                    if (InputModel.Name != null)
                        return StatusProcessHelper.GetObjStatusByServerAndName(status.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Name, "");
                    break;
                case "Id":
                    return StatusProcessHelper.GetObjStatusByID(status.GetType().GenericTypeArguments[0], InputModel.Id, "");
                case "InputObject":
                    // Only the piped pool's Id is used, so the status is fetched fresh rather than
                    // read from the object.
                    return StatusProcessHelper.GetObjStatusByID(status.GetType().GenericTypeArguments[0], InputModel.InputObject.Id, "");
                default:
                    // Any set name other than the three handled above is rejected with an
                    // invalid-argument error.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Reached only from the Name set with a null Name; SiteId narrows which pools are
            // listed.
            StatusProcessHelper.GetListOfObjStatus(status, InputModel.SiteId);
            return status;
        }
    }
}

/*
 * Returns runtime status for RDS servers at a detail level picked by StatusLevel. BeginProcess
 * first builds an empty typed list whose element type stands for the level: Level2 uses
 * RDSSysInfoSession, Level3 uses RDSSSysInfoSessionApp and any other value uses RDSSysInfo. That
 * element type is handed to StatusProcessHelper for single lookups by server name, by id or by a
 * piped RDS object. The site-wide query fills the list itself and returns it, and an unknown
 * parameter set throws.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSStatusProcModel : BaseInputModel<RDSSysInfo>
    {
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 0)]
        [ValidateLength(1, 255)]
        public String Server { get; set; }

        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        public RDS InputObject { get; set; }

        /// <summary>
        /// Applies to every parameter set and defaults to Level1, which falls to the RDSSysInfo
        /// branch below.
        /// </summary>
        [Parameter(Mandatory = false)]
        public StatusLevel StatusLevel { get; set; } = StatusLevel.Level1;

        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        public override bool UpdateObject(RDSSysInfo model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "RDSStatus", typeof(GetRDSStatusProc), typeof(GetRDSStatusProcModel))]
    public class GetRDSStatusProc : BaseProcess<GetRDSStatusProcModel>
    {
        StatusProcessHelper StatusProcessHelper;

        public GetRDSStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The list does two jobs: its generic argument tells the helper which status type to
            // produce, and in the site-wide case it is the container the helper fills.
            System.Collections.IList infoList = null;
            switch (InputModel.StatusLevel)
            {
                case StatusLevel.Level2:
                    infoList = new System.Collections.Generic.List<RDSSysInfoSession>();
                    break;
                case StatusLevel.Level3:
                    infoList = new System.Collections.Generic.List<RDSSSysInfoSessionApp>();
                    break;
                default:
                    infoList = new System.Collections.Generic.List<RDSSysInfo>();
                    break;

            }

            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    if (InputModel.Server != null)
                        return StatusProcessHelper.GetObjStatusByServerAndName(infoList.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server, "");
                    StatusProcessHelper.GetListOfObjStatus(infoList, InputModel.SiteId);
                    return infoList;
                case "Id":
                    return StatusProcessHelper.GetObjStatusByID(infoList.GetType().GenericTypeArguments[0], InputModel.Id);
                case "InputObject":
                    // Only the Id of the piped RDS is used, so the object must not be null.
                    return StatusProcessHelper.GetObjStatusByID(infoList.GetType().GenericTypeArguments[0], InputModel.InputObject.Id);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}

/*
 * Defines the input model and process that return status records (PASysInfo) for PAs. In the
 * Server set, a null Server returns the status of every PA in the site and a given Server returns
 * the status of the one PA so named. The Id and InputObject sets both look status up by Id, the
 * latter taking it from the piped PA. Other set names are rejected as invalid arguments.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PAProc
{
    public class GetPAStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 0)]
        [ValidateLength(1, 255)]
        public string Server { get; set; }

        /// <summary>
        /// Both range attributes accept only values from 1 upward when a value is given; left
        /// unset, SiteId keeps the uint default 0.
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1)]
        [ValidateRange(1, uint.MaxValue)]        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange(1, uint.MaxValue)]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        public PA InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Server";
        }
        public override bool Validate()
        {
            return true;
        }
    }

    [SignalRCommand("Get", "PAStatus", typeof(GetPAStatusProc), typeof(GetPAStatusProcModel))]
    public class GetPAStatusProc : BaseProcess<GetPAStatusProcModel>
    {
        StatusProcessHelper StatusProcessHelper;
        public GetPAStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Server":
                    List<PASysInfo> listOfListObj = new List<PASysInfo>();
                    if (InputModel.Server == null)
                    {
                        // The list is passed in and then returned as the result, so the caller
                        // receives whatever the helper has added to it.
                        StatusProcessHelper.GetListOfObjStatus(listOfListObj, InputModel.SiteId);
                        return listOfListObj;
                    }
                    else
                        return StatusProcessHelper.GetObjStatusByServerAndName(listOfListObj.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Server);
                case "Id":
                    return StatusProcessHelper.GetObjStatusByID(typeof(PASysInfo), InputModel.Id);
                case "InputObject":
                    return StatusProcessHelper.GetObjStatusByID(typeof(PASysInfo), InputModel.InputObject.Id);
                default:
                    throw new RASOperationException("Bad ParameterSet Name", RASErrorCategory.InvalidArgument);
            }
        }
    }
}

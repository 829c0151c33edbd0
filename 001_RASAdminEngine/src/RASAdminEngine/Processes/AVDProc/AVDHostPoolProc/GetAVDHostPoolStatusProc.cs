/*
 * Reports the status of AVD host pools through a StatusProcessHelper bound to
 * RASServerType.AVDHostPool. In the Name set it returns one pool's status when a name is given, or
 * otherwise the status list for the site. The Id and InputObject sets resolve a single pool id and
 * fetch that pool's status by id. Any other parameter set name raises an invalid-argument error.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.AVD;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using System.Collections;
using System.Collections.Generic;
using RASAdminEngine.Core.Exceptions;
using System;

namespace RASAdminEngine.Processes.AVDProc.AVDHostPoolProc
{
    public class GetAVDHostPoolStatusProcModel : BaseInputModel
    {
        [ValidateLength]
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        public string Name { get; set; }

        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        public uint SiteId { get; set; }

        [RASOptions(ObjectSelector = true)]
        [ValidateRange]
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        public uint Id { get; set; }

        /// <summary>
        /// The only pipeline-bound selector. A host pool object piped in supplies its own Id, so
        /// Name and Id are not needed.
        /// </summary>
        [RASOptions(ObjectSelector = true)]
        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        public AVDHostPool InputObject { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Name";
        }

    }
    [SignalRCommand("Get", "AVDHostPoolStatus", typeof(GetAVDHostPoolStatusProc), typeof(GetAVDHostPoolStatusProcModel), APIVersion.v5)]
    public class GetAVDHostPoolStatusProc : BaseProcess<GetAVDHostPoolStatusProcModel>
    {
        private readonly StatusProcessHelper StatusProcessHelper;

        public GetAVDHostPoolStatusProc(Context context) : base(context)
        {
            StatusProcessHelper = new StatusProcessHelper(CurrentSession, RASServerType.AVDHostPool);
        }

        protected override Object BeginProcess()
        {
            // Typed as List<AVDHostPoolStatus> so its generic argument supplies the status type
            // passed to the helper. In the no-name case the helper also fills this same list in
            // place.
            IList statusList = new List<AVDHostPoolStatus>();
            uint objId;
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    // if no name then we know it is aggregate object and we need to set it
                    if (InputModel.Name != null)
                        return StatusProcessHelper.GetObjStatusByServerAndName(statusList.GetType().GenericTypeArguments[0], InputModel.SiteId, InputModel.Name, "");
                    // Passes 0 as the last argument and returns the list the helper filled for
                    // SiteId, which is 0 when not given.
                    StatusProcessHelper.GetListOfObjStatus(statusList, InputModel.SiteId, 0);
                    return statusList;
                case "Id":
                case "InputObject":
                    // A piped object takes precedence: its Id is used when present, otherwise the
                    // Id parameter, which is 0 when not given.
                    objId = InputModel.InputObject == null ? InputModel.Id : InputModel.InputObject.Id;
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument,
                        ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Only the Id and InputObject sets reach this line, because the Name case always
            // returns and the default case throws.
            return StatusProcessHelper.GetObjStatusByID(statusList.GetType().GenericTypeArguments[0], objId, "");
        }
    }
}

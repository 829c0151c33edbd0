/*
 * Returns runtime status records for sites. The parameter set decides the path. A Name call with
 * no name fills a list with the status of every site. A Name call with a name looks up one record
 * by name. The Id and InputObject sets look up one record by numeric id. All lookups go through
 * one StatusProcessHelper, built in the constructor from the current session for the Site server
 * type.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.SiteProc
{
    public class GetSiteStatusProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Name { get; set; }
        /// <summary>
        /// SiteId belongs to no parameter set, so it may accompany any of them. Only the Name
        /// branch passes it on.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }
        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Site InputObject { get; set; }
        public override string DefaultParameterSetName() { return "Name"; }
    }

    [SignalRCommand("Get", "SiteStatus", typeof(GetSiteStatusProc), typeof(GetSiteStatusProcModel), APIVersion.v5)]
    public class GetSiteStatusProc : BaseProcess<GetSiteStatusProcModel>
    {
        private StatusProcessHelper StatusProcessHelper;

        public GetSiteStatusProc(Context context) : base(context)
        {
            this.StatusProcessHelper = new StatusProcessHelper(this.CurrentSession, RASServerType.Site);
        }

        protected override object BeginProcess()
        {
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                    List<SiteSysInfo> status = new List<SiteSysInfo>();
                    if (InputModel.Name == null)
                    {
                        // GetListOfObjStatus fills the list in place, so the empty list created
                        // above is what gets returned.
                        this.StatusProcessHelper.GetListOfObjStatus(status, InputModel.SiteId, 0);
                    }
                    else
                    {
                        // GenericTypeArguments[0] of List<SiteSysInfo> is typeof(SiteSysInfo), so
                        // this passes the same record type that the Id branches name directly. The
                        // list itself stays unused here.
                        return StatusProcessHelper.GetObjStatusByServerAndName(status.GetType().GenericTypeArguments[0], InputModel.SiteId, "", InputModel.Name);
                    }
                    return status;

                case "Id":
                    return this.StatusProcessHelper.GetObjStatusByID(typeof(SiteSysInfo), InputModel.Id, "");
                case "InputObject":
                    // A piped Site is reduced to its Id, so this set behaves exactly like the Id
                    // set.
                    return this.StatusProcessHelper.GetObjStatusByID(typeof(SiteSysInfo), InputModel.InputObject.Id, "");
                default:
                    // Reached only if the model reports a set name other than the three handled
                    // above.
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }
}

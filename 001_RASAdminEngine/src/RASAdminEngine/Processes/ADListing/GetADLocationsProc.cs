/*
 * Serves a Get command that lists AD locations. The model's site id, search type and optional
 * starting location go straight to AdminRuntimeProcessHelpers.GetADLocations, and the process
 * returns that call's result.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.ADListing
{
    public class GetADLocationsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// SearchType is mandatory and the first positional argument, so a PowerShell caller can
        /// pass it without naming it.
        /// </summary>
        [Parameter(Mandatory = true, Position = 0)]
        public ADLocationType SearchType { get; set; }

        /// <summary>
        /// Location may be left out entirely, but if it is supplied it must not be null or empty.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public String Location { get; set; }

    }

    [SignalRCommand("Get", "ADLocations", typeof(GetADLocationsProc), typeof(GetADLocationsProcModel), new Type[] { typeof(ADLocationsResult) }, APIVersion.v5)]
    public class GetADLocationsProc : BaseProcess<GetADLocationsProcModel>
    {
        private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

        public GetADLocationsProc(Context context) : base(context) { adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession); }

        protected override object BeginProcess()
        {
            // All three inputs go through unchanged. Filtering and lookup happen entirely inside
            // GetADLocations.
            return adminRuntimeProcessHelpers.GetADLocations(InputModel.SiteId, InputModel.SearchType, InputModel.Location);
        }
    }
}

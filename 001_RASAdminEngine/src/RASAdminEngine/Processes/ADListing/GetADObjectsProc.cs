/*
 * Serves a Get command that lists AD objects. The model gathers a site id, an optional location,
 * mandatory attribute and filter flag sets, and optional name and SID filters. BeginProcess
 * forwards all of them to AdminRuntimeProcessHelpers.GetADObjects and returns its result.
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
    public class GetADObjectsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public String Location { get; set; }

        /// <summary>
        /// Attributes and Filters are flag enums and both are required, so the caller always states
        /// which attributes to fetch and which object kinds to match.
        /// </summary>
        [Parameter(Mandatory = true)]
        public ADAttributeFlags Attributes { get; set; }

        [Parameter(Mandatory = true)]
        public ADFilterFlags Filters { get; set; }

        /// <summary>
        /// NameFilter and ObjectSIDFilter are optional, but an empty string is rejected when either
        /// one is given.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public String NameFilter { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        public String ObjectSIDFilter { get; set; }

    }

    [SignalRCommand("Get", "ADObjects", typeof(GetADObjectsProc), typeof(GetADObjectsProcModel), new Type[] { typeof(ADObjectsResult) }, APIVersion.v5)]
    public class GetADObjectsProc : BaseProcess<GetADObjectsProcModel>
    {
        private readonly AdminRuntimeProcessHelpers adminRuntimeProcessHelpers;

        public GetADObjectsProc(Context context) : base(context) { adminRuntimeProcessHelpers = new AdminRuntimeProcessHelpers(CurrentSession); }

        protected override object BeginProcess()
        {
            // The final argument is always false on this command path. Its meaning is defined by
            // GetADObjects.
            return adminRuntimeProcessHelpers.GetADObjects(InputModel.SiteId, InputModel.Location, InputModel.Attributes, InputModel.Filters, InputModel.NameFilter, InputModel.ObjectSIDFilter, false);
        }
    }
}

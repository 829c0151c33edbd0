/*
 * Input for changing a published item's user filter through optional flags aliased Enable and
 * Replicate, with UpdateObject copying only supplied values onto the PubItem. Unlike the IP and
 * MAC filter models, Validate accepts a call with neither flag set; UpdateObject then changes
 * nothing.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using System.Security;

namespace RASAdminEngine.Processes.PubFilterProc
{
    public sealed class SetPubItemUserFilterProcModel : SetPubItemFilterProcModel
    {
        [Parameter(Mandatory = false), Alias("Enable")]
        public bool? UserFilterEnabled { get; set; }

        [Parameter(Mandatory = false), Alias("Replicate")]
        public bool? UserFilterReplicate { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (UserFilterEnabled.HasValue)
                model.UserFilterEnabled = UserFilterEnabled.Value;
            if (UserFilterReplicate.HasValue)
                model.UserFilterReplicate = UserFilterReplicate.Value;

            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}

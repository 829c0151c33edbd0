/*
 * Input for changing a published item's MAC filter through two optional nullable flags, also
 * reachable as Enable and Replicate. UpdateObject copies only the flags that hold a value onto the
 * PubItem. Validate throws when neither flag was given.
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
    public sealed class SetPubItemMACFilterProcModel : SetPubItemFilterProcModel
    {
        [Parameter(Mandatory = false), Alias("Enable")]
        public bool? MACFilterEnabled { get; set; }

        [Parameter(Mandatory = false), Alias("Replicate")]
        public bool? MACFilterReplicate { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (MACFilterEnabled.HasValue)
                model.MACFilterEnabled = MACFilterEnabled.Value;
            if (MACFilterReplicate.HasValue)
                model.MACFilterReplicate = MACFilterReplicate.Value;

            return true;
        }

        public override bool Validate()
        {
            // Example: MACFilterEnabled = false alone passes and disables only the filter; both
            // null throws.
            if (!MACFilterEnabled.HasValue && !MACFilterReplicate.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }
}

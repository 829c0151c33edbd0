/*
 * Input for changing a published item's client filter through two optional nullable flags, also
 * reachable as Enable and Replicate. UpdateObject copies only the flags that hold a value onto the
 * PubItem and leaves the others as they were. Validate throws when both are null, so every call
 * must change at least one setting.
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
    public sealed class SetPubItemClientFilterProcModel : SetPubItemFilterProcModel
    {
        [Parameter(Mandatory = false), Alias("Enable")]
        public bool? ClientFilterEnabled { get; set; }

        [Parameter(Mandatory = false), Alias("Replicate")]
        public bool? ClientFilterReplicate { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (ClientFilterEnabled.HasValue)
                model.ClientFilterEnabled = ClientFilterEnabled.Value;
            if (ClientFilterReplicate.HasValue)
                model.ClientFilterReplicate = ClientFilterReplicate.Value;

            return true;
        }

        public override bool Validate()
        {
            // With both flags null, UpdateObject would apply nothing, so the call is refused here.
            if (!ClientFilterEnabled.HasValue && !ClientFilterReplicate.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }
}

/*
 * Input for changing a published item's IP filter through two optional nullable flags, also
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
    public sealed class SetPubItemIPFilterProcModel : SetPubItemFilterProcModel
    {
        [Parameter(Mandatory = false), Alias("Enable")]
        public bool? IPFilterEnabled { get; set; }

        [Parameter(Mandatory = false), Alias("Replicate")]
        public bool? IPFilterReplicate { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (IPFilterEnabled.HasValue)
                model.IPFilterEnabled = IPFilterEnabled.Value;
            if (IPFilterReplicate.HasValue)
                model.IPFilterReplicate = IPFilterReplicate.Value;

            return true;
        }

        public override bool Validate()
        {
            // Example: IPFilterReplicate = true alone passes and changes only the replicate
            // setting; both null throws.
            if (!IPFilterEnabled.HasValue && !IPFilterReplicate.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }
}

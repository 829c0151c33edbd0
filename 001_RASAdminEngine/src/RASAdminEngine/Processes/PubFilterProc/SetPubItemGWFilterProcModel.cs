/*
 * Input for turning a published item's GW filter on or off through one parameter, GWFilterEnabled
 * (alias Enable), declared mandatory. UpdateObject writes it to the PubItem only when it holds a
 * value, and Validate adds no checks.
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
    public sealed class SetPubItemGWFilterProcModel : SetPubItemFilterProcModel
    {
        [Parameter(Mandatory = true), Alias("Enable")]
        public bool? GWFilterEnabled { get; set; }

        public override bool UpdateObject(PubItem model)
        {
            if (this.GWFilterEnabled.HasValue) model.GWFilterEnabled = this.GWFilterEnabled.Value;

            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}

/*
 * Input for changing a published item's client OS filter. Every parameter is an optional nullable
 * bool: two for the filter itself (aliases Enable and Replicate) and nine that allow or block
 * single client platforms. UpdateObject copies each supplied value onto the PubItem, the platform
 * values into its AllowedOSes object, and keeps every unsupplied setting. Validate throws unless
 * at least one of the eleven values is set.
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
    public sealed class SetPubItemClientOSFilterProcModel : SetPubItemFilterProcModel
    {
        [Parameter(Mandatory = false), Alias("Enable")]
        public bool? OSFilterEnabled { get; set; }

        [Parameter(Mandatory = false), Alias("Replicate")]
        public bool? OSFilterReplicate { get; set; }

        /// <summary>
        /// Each AllowClient property maps to one member of AllowedOSes: null keeps the current
        /// setting, while true or false overwrites it.
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? AllowClientChrome { get; set; }


        [Parameter(Mandatory = false)]
        public bool? AllowClientAndroid { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientHTML5 { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientIOS { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientLinux { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientMAC { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientWebPortal { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientWindows { get; set; }

        [Parameter(Mandatory = false)]
        public bool? AllowClientWyse { get; set; }


        /// <summary>
        /// Each assignment targets a separate member, so order does not matter. Example:
        /// AllowClientIOS = false with all else null changes only AllowedOSes.iOS.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (this.OSFilterEnabled.HasValue) model.OSFilterEnabled = this.OSFilterEnabled.Value;
            if (this.OSFilterReplicate.HasValue) model.OSFilterReplicate = this.OSFilterReplicate.Value;
            if (this.AllowClientWyse.HasValue) model.AllowedOSes.Wyse = this.AllowClientWyse.Value;
            if (this.AllowClientWindows.HasValue) model.AllowedOSes.Windows = this.AllowClientWindows.Value;
            if (this.AllowClientWebPortal.HasValue) model.AllowedOSes.WebPortal = this.AllowClientWebPortal.Value;
            if (this.AllowClientMAC.HasValue) model.AllowedOSes.Mac = this.AllowClientMAC.Value;
            if (this.AllowClientLinux.HasValue) model.AllowedOSes.Linux = this.AllowClientLinux.Value;
            if (this.AllowClientIOS.HasValue) model.AllowedOSes.iOS = this.AllowClientIOS.Value;
            if (this.AllowClientHTML5.HasValue) model.AllowedOSes.HTML5 = this.AllowClientHTML5.Value;
            if (this.AllowClientChrome.HasValue) model.AllowedOSes.Chrome = this.AllowClientChrome.Value;
            if (this.AllowClientAndroid.HasValue) model.AllowedOSes.Android = this.AllowClientAndroid.Value;

            return true;
        }

        public override bool Validate()
        {
            // The condition lists all eleven properties; a property added to the class must also
            // be added here, or a call that sets only that property is rejected.
            if (!OSFilterEnabled.HasValue && !OSFilterReplicate.HasValue && !AllowClientAndroid.HasValue &&
                !AllowClientChrome.HasValue && !AllowClientHTML5.HasValue && !AllowClientWyse.HasValue &&
                !AllowClientIOS.HasValue && !AllowClientLinux.HasValue && !AllowClientMAC.HasValue &&
                !AllowClientWebPortal.HasValue && !AllowClientWindows.HasValue)
                throw new RASOperationException("Missing parameters", RASErrorCategory.InvalidOperation);

            return true;
        }
    }
}

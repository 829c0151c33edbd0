/*
 * Defines the input for a VDI host status query. Hosts are picked by provider, by provider plus
 * HostId, or by a VDIHost piped in, with optional site, user and detail level. Attributes on each
 * property shape the parameter sets and validate values.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    public class GetVDIHostStatusProcModel : BaseInputModel
    {
        /// <summary>
        /// ProviderId is optional only in the provider set; the host-id and input-object sets both
        /// require it, so a piped VDIHost still needs its provider named.
        /// </summary>
        [Parameter(Position = 0, Mandatory = false, ParameterSetName = ParamName_ProviderId)]
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = ParamName_HostId)]
        [Parameter(Mandatory = true, ParameterSetName = ParamName_InputObject)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? ProviderId { get; set; }

        [Parameter(Position = 1, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = true, ParameterSetName = ParamName_HostId)]
        [ValidateNotNullOrEmpty]
        [RASOptions(ObjectSelector = true)]
        public String HostId { get; set; }

        [Parameter(Position = 0, Mandatory = true, ParameterSetName = ParamName_InputObject, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public VDIHost InputObject { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        public string User { get; set; }

        /// <summary>
        /// Level1 is used when the caller gives no level.
        /// </summary>
        [Parameter(Mandatory = false)]
        public StatusLevel StatusLevel { get; set; } = StatusLevel.Level1;

        /// <summary>
        /// Calls that fit no other set resolve to the provider set, where every parameter is
        /// optional.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParamName_ProviderId;
        }
    }
}

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Resources;
using System;
using System.Management.Automation;
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;

namespace RASAdminEngine.Processes.CmdsProc
{
    /// <summary>
    /// Details is hidden from REST and read from JSON through SwitchParameterConverter, so a switch
    /// can still be given in a JSON body.
    /// </summary>
    public class GetVersionProcModel : BaseInputModel
    {
        /// <summary>
        /// <para type="description">
        /// The <c>Details</c> parameter specifies whether to get the full information of version
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), RASOptions(HiddenInREST = true), JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Details { get; set; }
    }
}

using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// Input for invoking a command on VDI hosts. SiteId, VDITemplateId, User and Command belong to
    /// no parameter set, so they apply in every set. ProviderId is mandatory only in
    /// HostWithDesktopIdParameterSet, where Id is also required.
    /// </summary>
    public class InvokeVDIHostProcModel : BaseInputModel
    {
        #region parameters

        /// <summary>
        /// ProviderName
        /// </summary>
        [Parameter(Position = 0, Mandatory = false, ParameterSetName = ProviderIdParameterSet)]
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = HostWithDesktopIdParameterSet)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? ProviderId { get; set; }

        /// <summary>
        /// Get VDI host Sites filtered by VDI Host site id
        /// </summary>
        [Parameter(Position = 1, Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// HostId parameter
        /// </summary>
        [Parameter(Mandatory = true, ParameterSetName = HostWithDesktopIdParameterSet)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string Id { get; set; }

        /// <summary>
        /// Host Desktops TemplateObj parameter
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = TemplateDesktopsParameterSet)]
        [RASOptions(HiddenInREST = true)]
        public Template VDITemplateObj { get; set; }

        /// <summary>
        /// Host Desktops TemplateId parameter
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint? VDITemplateId { get; set; }

        /// <summary>
        /// User parameter
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateLength]
        [RASOptions(HiddenInREST = true)]
        public string User { get; set; }

        /// <summary>
        /// VM Id parameter
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = ProviderWithVMIdParameterSet)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string VMId { get; set; }

        /// <summary>
        /// VDI Host input object
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = InputObjectParameterSet, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public VDIHost InputObject { get; set; }

        /// <summary>
        /// Command parameter
        /// </summary>
        [Parameter(Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        public VDICommand Command { get; set; }

        #endregion
        /// <summary>
        /// Overrides DefaultParameterSetName to define default parameterset for get command, 
        /// </summary>
        public override string DefaultParameterSetName()
        {
            // With no set chosen, ProviderIdParameterSet applies. There every set-specific
            // parameter is optional, so hosts are selected only by whatever filters were supplied.
            return ProviderIdParameterSet;
        }



    }
}

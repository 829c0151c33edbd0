using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

using static RASAdminEngine.ParameterSetNames;

namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// This class gets parameters(ProviderId and VDIHostId) for removing a persistent VDI host.
    /// </summary>
    public class RemoveVDIPersistentHostProcModel : BaseInputModel
    {
        #region parameters

        /// <summary>
        /// ProviderId parameter
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = IdParameterSet)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint ProviderId { get; set; }

        /// <summary>
        /// VDIHostId parameter
        /// </summary>
        [Parameter(Position = 1, Mandatory = true, ParameterSetName = IdParameterSet)]
        [RASOptions(HiddenInREST = true)]
        public string VDIHostId { get; set; }

        /// <summary>
        /// InputObject parameter
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = InputObjectParameterSet, ValueFromPipeline = true)]
        [RASOptions(HiddenInREST = true)]
        public VDIPersistentHost InputObject { get; set; }

        /// <summary>
        /// Get VDI host Sites filtered by the VDI Host site
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        #endregion
        /// <summary>
        /// Overrides DefaultParameterSetName to define default parameterset 
        /// </summary>
        public override string DefaultParameterSetName()
        {
            // The default set requires ProviderId and VDIHostId. SiteId belongs to every set and
            // defaults to 0.
            return IdParameterSet;
        }
    }
}

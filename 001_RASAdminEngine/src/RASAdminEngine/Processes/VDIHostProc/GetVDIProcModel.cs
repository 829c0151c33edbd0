using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;
using System.Management.Automation;


namespace RASAdminEngine.Processes.VDIHostProc
{
    /// <summary>
    /// SiteId is not mandatory, so when it is not given it keeps the uint default of zero.
    /// </summary>
    public class GetVDIProcModel : BaseInputModel
    {

        /// <summary>
        /// Get VDI host Sites filtered by VDI Host site id
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

    }
}

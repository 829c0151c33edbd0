/*
 * Input for the persistent-host query; it adds nothing beyond the inherited SiteId filter.
 */
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;

namespace RASAdminEngine.Processes.VDIHostProc
{
    public class GetVDIPersistentHostProcModel : GetVDIProcModel
    {
    }
}

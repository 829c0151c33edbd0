/*
 * Registers a Remove command for the MFARadiusAttr target under API version 5. The class adds only
 * the "RadiusAttr" label it passes to the shared base process.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;

namespace RASAdminEngine.Processes.MFAProc
{
    [SignalRCommand("Remove", "MFARadiusAttr", typeof(RemoveMFARadiusAttrProc), typeof(RemoveMFARadiusAttrProcModel), APIVersion.v5)]
    public class RemoveMFARadiusAttrProc : BaseSetMFARadiusProc<RemoveMFARadiusAttrProcModel>
    {
        public RemoveMFARadiusAttrProc(Context context) : base(context, "RadiusAttr")
        {
        }
    }
}

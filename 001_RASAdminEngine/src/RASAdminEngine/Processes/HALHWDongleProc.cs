/*
 * Registers a Remove command for a HALB device on the HALB table. The class derives from the
 * generic set process and exposes that process's list helper.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes
{
    [SignalRCommand("Remove", "HALBDevice", typeof(RemoveHALBDeviceProc), typeof(RemoveHALBDeviceProcModel), APIVersion.v5)]
    public class RemoveHALBDeviceProc : SetListObjProc<RemoveHALBDeviceProcModel, HALBSettings>
    {
        public RemoveHALBDeviceProc(IContext context) : base(context, Core.RASObject.HALB) { }

        /// <summary>
        /// Returns the inherited helper. Because the method is virtual, an override can supply a
        /// different helper.
        /// </summary>
        internal virtual Core.Process.ListsProcessHelper GetListsProcessHelper()
        {
            return this.ListsProcessHelper;
        }
    }
}

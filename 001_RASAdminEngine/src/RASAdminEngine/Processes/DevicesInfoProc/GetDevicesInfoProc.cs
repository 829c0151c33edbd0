/*
 * Returns device information for a site by passing the model's SiteId and Timeout to
 * ListsProcessHelper.GetDevicesInfo, whose result becomes the command's output.
 */
using System.Management.Automation;

using RASAdminEngine;
using RASAdminEngine.Processes;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.DevicesInfoProc
{
    public class GetDevicesInfoProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// Timeout must lie between 60 and 300 and defaults to 60 when omitted.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(60, 300)]
        public uint Timeout { get; set; } = 60;
    }

    [SignalRCommand("Get", "DevicesInfo", typeof(GetDevicesInfoProc), typeof(GetDevicesInfoProcModel), APIVersion.v5)]
    public class GetDevicesInfoProc : BaseProcess<GetDevicesInfoProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetDevicesInfoProc(IContext context) : base(context)
        {
            // The helper is built once per process from the current session, so each call goes
            // through that session.
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            return ListsProcessHelper.GetDevicesInfo(InputModel.SiteId, InputModel.Timeout);
        }
    }
}

/*
 * Returns the scheduled messages stored in the auto-upgrade settings. The base BeginProcess
 * supplies the settings object, and this command then returns either the whole Messages list or
 * the single message whose Id matches MessageId.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.HostPool;
using RASAdminEngine.Core.OutputModels.Schedule;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AutoUpgradeProc.MessagesProc
{
    public class GetAutoUpgradeMessageProcModel : BaseGetAutoUpgradeProcModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange()]
        public uint MessageId { get; set; }
    }
    [SignalRCommand("Get", "AutoUpgradeMessage", typeof(GetAutoUpgradeMessageProc), typeof(GetAutoUpgradeMessageProcModel), Core.Interfaces.APIVersion.v5)]
    public class GetAutoUpgradeMessageProc : BaseGetAutoUpgradeProc<GetAutoUpgradeMessageProcModel>
    {
        public GetAutoUpgradeMessageProc(Core.Context context) : base(context)
        {

        }

        /// <summary>
        /// base.BeginProcess must run first because it is what yields the AutoUpgradeSettings
        /// object.
        /// </summary>
        protected override object BeginProcess()
        {

            var rasBaseObj = (AutoUpgradeSettings)base.BeginProcess();
            // Missing settings produce a null result rather than an error.
            if (rasBaseObj == null) return null;

            var messsagesLsit =  rasBaseObj.Messages;

            // MessageId 0, the default when the parameter is omitted, returns every message.
            if (InputModel.MessageId == 0) return messsagesLsit;

            var sheduledMsg = messsagesLsit.Where(Sm => Sm.Id == InputModel.MessageId).FirstOrDefault();
            if (sheduledMsg != null) return sheduledMsg;

            // An unmatched id raises ObjectNotFound, with the requested id included in the message
            // parameters.
            throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_CANNOT_FIND_MESSAGE, InputModel.MessageId);
        }
    }
}

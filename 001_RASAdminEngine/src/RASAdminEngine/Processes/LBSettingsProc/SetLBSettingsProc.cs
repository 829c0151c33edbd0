/*
 * Updates a site's load-balancing settings. Every setting parameter is nullable, so only the
 * values the caller supplied are copied. UpdateObject merges them into the model and then requires
 * that resource-based balancing keeps at least one counter enabled. BeginProcess resolves site 0
 * to the current site and passes the input and an empty LBSettings to the list helper for the
 * update.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Management.Automation;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.LBSettingsProc
{
    public class SetLBSettingsProcModel : BaseInputModel<LBSettings>
    {
        [RASOptions(ObjectSelector = true)]
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint SiteId { get; set; }
        [Parameter(Mandatory = false)]
        public LBMethod? Method { get; set; }
        [Parameter(Mandatory = false)]
        public bool? CPUCounter { get; set; }
        [Parameter(Mandatory = false)]
        public bool? MemoryCounter { get; set; }
        [Parameter(Mandatory = false)]
        public bool? SessionsCounter { get; set; }
        [Parameter(Mandatory = false)]
        public bool? ReconnectDisconnect { get; set; }
        [Parameter(Mandatory = false)]
        public bool? ReconnectUsingIPOnly { get; set; }
        [Parameter(Mandatory = false)]
        public bool? ReconnectUser { get; set; }
        [Parameter(Mandatory = false)]
        public bool? DisableRDSLB { get; set; }
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(20, 300)]
        public uint? DeadTimeout { get; set; }
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange(1, 10)]
        public uint? RefreshTimeout { get; set; }
        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }
        [Parameter(Mandatory = false)]
        [Core.Attributes.ValidateRange]
        public uint? MaxConnectionRequests { get; set; }


        public override bool UpdateObject(LBSettings model)
        {
            if (model == null)
                return false;

            // Each HasValue test keeps the stored value when the parameter is omitted. For
            // example, passing only CPUCounter = false leaves Method and the other counters as
            // they were stored.
            if (Method.HasValue)
                model.Method = Method.GetValueOrDefault();

            if (CPUCounter.HasValue)
                model.CPUCounter = CPUCounter.GetValueOrDefault();

            if (MemoryCounter.HasValue)
                model.MemoryCounter = MemoryCounter.GetValueOrDefault();

            if (SessionsCounter.HasValue)
                model.SessionsCounter = SessionsCounter.GetValueOrDefault();

            if (ReconnectDisconnect.HasValue)
                model.ReconnectDisconnect = ReconnectDisconnect.GetValueOrDefault();

            if (ReconnectUsingIPOnly.HasValue)
                model.ReconnectUsingIPOnly = ReconnectUsingIPOnly.GetValueOrDefault();

            if (ReconnectUser.HasValue)
                model.ReconnectUser = ReconnectUser.GetValueOrDefault();

            if (DisableRDSLB.HasValue)
                model.DisableRDSLB = DisableRDSLB.GetValueOrDefault();

            if (DeadTimeout.HasValue)
                model.DeadTimeout = DeadTimeout.GetValueOrDefault();

            if (RefreshTimeout.HasValue)
                model.RefreshTimeout = RefreshTimeout.GetValueOrDefault();

            if (Replicate.HasValue)
                model.Replicate = Replicate.GetValueOrDefault();

            if (MaxConnectionRequests.HasValue)
                model.MaxConnectionRequests = MaxConnectionRequests.GetValueOrDefault();

            // This check runs on the merged values. If Method is ResourceBased and the CPU,
            // sessions and memory counters all end up false, the update fails. For example, with
            // ResourceBased stored and only the CPU counter enabled, setting CPUCounter to false
            // on its own is rejected.
            if (model.Method == LBMethod.ResourceBased && !model.CPUCounter && !model.SessionsCounter && !model.MemoryCounter)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_NOT_ALL_CAN_BE_SET_TO_FALSE);

            return true;
        }
    }

    [SignalRCommand("Set", "LBSettings", typeof(SetLBSettingsProc), typeof(SetLBSettingsProcModel), APIVersion.v5)]
    public class SetLBSettingsProc : BaseProcess<SetLBSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetLBSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // Site 0 means the session's current site; the resolved id is written back into the
            // input model.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            LBSettings LBSettings = new LBSettings();
            // LBSettings starts empty and is handed to the helper together with the input model,
            // the site and the lock flag. Nothing is returned to the caller.
            this.ListsProcessHelper.UpdateDefaultListObject(InputModel, LBSettings, InputModel.SiteId, InputModel.APLock);
            CurrentSession.Log("RAS LoadBalancing settings updated", LogLevel.Verbose);
            return null;
        }
    }
}

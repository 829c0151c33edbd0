/*
 * Updates a site's load-balancing settings from optional parameters. Validate first rejects a call
 * that sets nothing. BeginProcess then resolves the site, fetches the current RASLBSettings and
 * lets SetRASLBSettingsProcModel.UpdateObject copy only the supplied values onto it. It writes the
 * object back through GenericProcessHelper. Any failure after the fetch calls UnlockTable on the
 * object and rethrows as RASOperationException, so callers see one exception type.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RASLBSettingsProc
{
    /// <summary>
    /// A null nullable property or list means leave the stored value unchanged; only supplied
    /// values overwrite the stored settings.
    /// </summary>
    public class SetRASLBSettingsProcModel : BaseInputModel<RASLBSettings>
    {

        [Parameter(Mandatory = false)]
        public List<String> CPUExcludeList
        {
            get; set;
        }

        /// <summary>
        /// SiteId must be 1 or more when given, so the unset value 0 tells BeginProcess to use the
        /// current site. Validate does not count it, so a call giving only SiteId is rejected.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public UInt32 SiteId { get; set; }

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
        public bool? DisableRDSLB
        {
            get; set;
        }

        /// <summary>
        /// The ranges, DeadTimeout 20 to 300 and RefreshTimeout 1 to 10, are enforced by the
        /// parameter attributes, not by UpdateObject.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(20, 300)]
        public UInt32? DeadTimeout { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange(1, 10)]
        public UInt32? RefreshTimeout { get; set; }

        /// <summary>
        /// Can also be passed under the alias TrigValue; likewise Replicate accepts RepLB.
        /// </summary>
        [Alias("TrigValue")]
        [Parameter(Mandatory = false)]
        public bool? EnableCPULB { get; set; }

        [Alias("RepLB")]
        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        /// <summary>
        /// Copies each supplied value onto the fetched settings; e.g. with only DeadTimeout = 60
        /// given, just model.DeadTimeout changes. An empty CPUExcludeList is treated like an
        /// omitted one, so this path cannot set the list to empty. Returns true.
        /// </summary>
        public override bool UpdateObject(RASLBSettings model)
        {
            if (CPUExcludeList != null && CPUExcludeList.Count != 0)
                model.CPUExcludeList = CPUExcludeList;

            if (Method.HasValue)
                model.Method = (LBMethod)Method;

            if (CPUCounter.HasValue)
                model.CPUCounter = (bool)CPUCounter;

            if (MemoryCounter.HasValue)
                model.MemoryCounter = (bool)MemoryCounter;

            if (SessionsCounter.HasValue)
                model.SessionsCounter = (bool)SessionsCounter;

            if (ReconnectDisconnect.HasValue)
                model.ReconnectDisconnect = (bool)ReconnectDisconnect;

            if (ReconnectUsingIPOnly.HasValue)
                model.ReconnectUsingIPOnly = (bool)ReconnectUsingIPOnly;

            if (ReconnectUser.HasValue)
                model.ReconnectUser = (bool)ReconnectUser;

            if (DisableRDSLB.HasValue)
                model.DisableRDSLB = (bool)DisableRDSLB;

            if (DeadTimeout.HasValue)
                model.DeadTimeout = (UInt32)DeadTimeout;

            if (RefreshTimeout.HasValue)
                model.RefreshTimeout = (UInt32)RefreshTimeout;

            if (EnableCPULB.HasValue)
                model.EnableCPULB = (bool)EnableCPULB;

            if (Replicate.HasValue)
                model.Replicate = (bool)Replicate;


            return true;
        }

        /// <summary>
        /// Throws when no setting is supplied. These conditions must stay in step with
        /// UpdateObject, so that any value it would copy also counts here.
        /// </summary>
        public override bool Validate()
        {
            if (
                     (CPUExcludeList == null || CPUExcludeList.Count == 0)
                  && !Method.HasValue
                  && !CPUCounter.HasValue
                  && !MemoryCounter.HasValue
                  && !SessionsCounter.HasValue
                  && !ReconnectDisconnect.HasValue
                  && !ReconnectUsingIPOnly.HasValue
                  && !ReconnectUser.HasValue
                  && !DisableRDSLB.HasValue
                  && !DeadTimeout.HasValue
                  && !RefreshTimeout.HasValue
                  && !EnableCPULB.HasValue
                  && !Replicate.HasValue
              )
                throw new RASOperationException("Missing parameters.", RASErrorCategory.InvalidOperation);

            return true;
        }
    }

    public class SetRASLBSettingsProc : BaseProcess<SetRASLBSettingsProcModel>
    {
        private GenericProcessHelper GenericProcessHelper;
        public SetRASLBSettingsProc(Context context) : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();


            // Passes true as a third argument, unlike the fetch in GetRASLBSettingsProc.
            RASLBSettings RASLBObj = (RASLBSettings)GenericProcessHelper.GetGenObjSettings(typeof(RASLBSettings), InputModel.SiteId, true);

            // A null result means no settings object was found; nothing has been changed yet and
            // no unlock is attempted.
            if (RASLBObj == null)
                throw new RASOperationException("RAS LoadBalancing settings not found", RASErrorCategory.ObjectNotFound);

            try
            {

                InputModel.UpdateObject(RASLBObj);

                GenericProcessHelper.SetGenObjSettings(RASLBObj, InputModel.SiteId);

                CurrentSession.Log("RAS LoadBalancing settings updated", LogLevel.Verbose);
            }
            catch (RASOperationException e)
            {
                // Release the table before rethrowing; the original error category is kept and the
                // exception is attached as the inner exception.
                GenericProcessHelper.UnlockTable(RASLBObj);

                throw new RASOperationException("Error occured", e.ErrorCategory, e);
            }
            catch (Exception e)
            {
                // Any other exception is reported with category InvalidResult, again after
                // unlocking.
                GenericProcessHelper.UnlockTable(RASLBObj);

                throw new RASOperationException("Error occured", RASErrorCategory.InvalidResult, e);
            }

            // Nothing is returned on success; the update is only logged at Verbose level.
            return null;
        }

    }
}

/*
 * Updates a published RDS application. PreProcess marks the input as RDSApp. SubProcess applies
 * the model and saves through PubProcessHelper.SetPubObj. Every model property is optional, and a
 * null value leaves the stored setting unchanged. UpdateObject first runs the common application
 * update, then applies server, file extension, display, license and publish-source settings in
 * that order. Last, it logs warnings when display or license values were supplied but the app
 * inherits those defaults.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Template;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Processes.PublishingProc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;

namespace RASAdminEngine.Processes.PubAppProc
{
    [SignalRCommand("Set", "PubRDSApp", typeof(SetPubRDSAppProc), typeof(SetPubRDSAppProcModel), APIVersion.v5)]
    public sealed class SetPubRDSAppProc : BasePubItemUpdateProc<SetPubRDSAppProcModel>
    {
        public SetPubRDSAppProc(Context context) : base(context, true)
        {
        }
        protected override void PreProcess()
        {
            InputModel.PubType = RASPubObject.RDSApp;
        }

        /// <summary>
        /// The boolean result of UpdateObject is not checked here, so SetPubObj runs after it in
        /// every case that does not throw.
        /// </summary>
        protected override void SubProcess(PubItem model, bool APLock)
        {
            InputModel.UpdateObject(model);
            PubProcessHelper.SetPubObj(model, APLock);
        }
    }

    public class SetPubRDSAppProcModel : BaseSetPubAppProcModel
    {
        [Parameter(Mandatory = false)]
        public PublishFrom? PublishFrom { get; set; }

        /// <summary>
        /// Host pool objects are reduced to their Id values in UpdateObject. PublishFromHostPoolIds
        /// is the id-based form of the same list.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public RDSHostPool[] PublishFromGroup { get; set; }

        /// <summary>
        /// list of pools
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint[] PublishFromHostPoolIds { get; set; }

        /// <summary>
        /// Host objects are reduced to their Id values. PublishFromServerIds is the id-based form.
        /// </summary>
        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public RDSHost[] PublishFromServer { get; set; }

        /// <summary>
        /// list of servers
        /// </summary>
        [Parameter(Mandatory = false)]
        public uint[] PublishFromServerIds { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateDisplaySettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? StartMaximized { get; set; }

        [Parameter(Mandatory = false)]
        public bool? StartFullscreen { get; set; }

        [Parameter(Mandatory = false)]
        public bool? WaitForPrinters { get; set; }

        /// <summary>
        /// Accepts 0 through 99999.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 99999)]
        public uint? WaitForPrintersTimeout { get; set; }

        [Parameter(Mandatory = false)]
        public ColorDepth? ColorDepth { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritDisplayDefaultSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateLicenseSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? DisableSessionSharing { get; set; }

        [Parameter(Mandatory = false)]
        public bool? OneInstancePerUser { get; set; }

        /// <summary>
        /// Accepts 0 through 9999999.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(0, 9999999)]
        public uint? ConCurrentLicenses { get; set; }

        [Parameter(Mandatory = false)]
        public LimitNotify? LicenseLimitNotify { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritLicenseDefaultSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? EnableFileExtensions { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateFileExtensionSettings { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateDefaultServerSettings { get; set; }

        /// <summary>
        /// A comma-separated list of extensions to add. Existing entries are never removed through
        /// this property.
        /// </summary>
        [Parameter(Mandatory = false)]
        public string FileExtensions { get; set; }

        [Parameter(Mandatory = false)]
        public uint? ServerId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "Id";
        }

        /// <summary>
        /// Returns false for a null model or when the base update fails. Otherwise the model is
        /// cast to PubRDSApp.
        /// </summary>
        public override bool UpdateObject(PubItem model)
        {
            if (model == null)
            {
                return false;
            }
            else if (!base.UpdateObject(model))
            {
                return false;
            }

            // These flags record whether any display-specific or license-specific value was
            // supplied, so the warnings at the end can fire.
            bool setDisplaySetting = false;
            bool setLicenseSetting = false;
            PubRDSApp PubModel = (PubRDSApp)model;
            if (ServerId.HasValue)
            {
                PubModel.ServerId = ServerId.GetValueOrDefault();
            }
            if (EnableFileExtensions.HasValue)
            {
                PubModel.EnableFileExtensions = EnableFileExtensions.GetValueOrDefault();
            }
            if (ReplicateFileExtensionSettings.HasValue)
            {
                PubModel.ReplicateFileExtensionSettings = ReplicateFileExtensionSettings.GetValueOrDefault();
            }
            if (ReplicateDefaultServerSettings.HasValue)
            {
                PubModel.ReplicateDefaultServerSettings = ReplicateDefaultServerSettings.GetValueOrDefault();
            }
            // Split does not trim, so ".txt, .log" adds " .log" with its leading space. An
            // extension already present, in any case, is skipped. Because each addition is checked
            // against the updated list, ".txt,.TXT" adds only one entry.
            if (!string.IsNullOrEmpty(FileExtensions))
            {
                string[] extensions = FileExtensions.Split(',');
                foreach (var extension in extensions)
                {
                    if (PubModel.FileExtensions.Where(x => x.Extension.Equals(extension, StringComparison.CurrentCultureIgnoreCase)).Any())
                        continue;

                    // New entries start enabled, with the parameter string "%1" in quotes.
                    PubModel.FileExtensions.Add(new PubFileExtSettings()
                    {
                        Extension = extension,
                        Enabled = true,
                        Parameters = "\"%1\""
                    });
                }
            }
            // The inherit switch itself does not set setDisplaySetting, since it is not one of the
            // values it would override.
            if (InheritDisplayDefaultSettings.HasValue)
            {
                PubModel.InheritDisplayDefaultSettings = InheritDisplayDefaultSettings.GetValueOrDefault();
            }
            if (ReplicateDisplaySettings.HasValue)
            {
                PubModel.ReplicateDisplaySettings = ReplicateDisplaySettings.GetValueOrDefault();
                setDisplaySetting = true;
            }
            if (StartMaximized.HasValue)
            {
                PubModel.StartMaximized = StartMaximized.GetValueOrDefault();
                setDisplaySetting = true;
            }
            if (StartFullscreen.HasValue)
            {
                PubModel.StartFullscreen = StartFullscreen.GetValueOrDefault();
                setDisplaySetting = true;
            }
            if (WaitForPrinters.HasValue)
            {
                PubModel.WaitForPrinters = WaitForPrinters.GetValueOrDefault();
                setDisplaySetting = true;
            }
            if (WaitForPrintersTimeout.HasValue)
            {
                PubModel.WaitForPrintersTimeout = WaitForPrintersTimeout.GetValueOrDefault();
                setDisplaySetting = true;
            }
            if (ColorDepth.HasValue)
            {
                PubModel.ColorDepth = ColorDepth.GetValueOrDefault();
                setDisplaySetting = true;
            }
            // The inherit switch itself does not set setLicenseSetting, for the same reason as the
            // display switch.
            if (InheritLicenseDefaultSettings.HasValue)
            {
                PubModel.InheritLicenseDefaultSettings = InheritLicenseDefaultSettings.GetValueOrDefault();
            }
            if (ReplicateLicenseSettings.HasValue)
            {
                PubModel.ReplicateLicenseSettings = ReplicateLicenseSettings.GetValueOrDefault();
                setLicenseSetting = true;
            }
            if (OneInstancePerUser.HasValue)
            {
                PubModel.OneInstancePerUser = OneInstancePerUser.GetValueOrDefault();
                setLicenseSetting = true;
            }
            if (DisableSessionSharing.HasValue)
            {
                PubModel.DisableSessionSharing = DisableSessionSharing.GetValueOrDefault();
                setLicenseSetting = true;
            }
            if (LicenseLimitNotify.HasValue)
            {
                PubModel.LicenseLimitNotify = LicenseLimitNotify.GetValueOrDefault();
                setLicenseSetting = true;
            }
            if (ConCurrentLicenses.HasValue)
            {
                PubModel.ConCurrentLicenses = ConCurrentLicenses.GetValueOrDefault();
                setLicenseSetting = true;
            }
            // Replaces the stored pool list with the ids of the given pool objects.
            if (PublishFromGroup != null)
            {
                PubModel.PublishFromHostPool.Clear();
                foreach (var it in PublishFromGroup)
                    PubModel.PublishFromHostPool.Add(it.Id);
            }
            // Applied after PublishFromGroup, so when both are given the explicit ids win. For
            // example, group objects with ids 1 and 2 plus ids [4] leave [4].
            if (PublishFromHostPoolIds != null)
            {
                PubModel.PublishFromHostPool = PublishFromHostPoolIds.ToList();
            }
            // Replaces the stored server list with the ids of the given host objects.
            if (PublishFromServer != null)
            {
                PubModel.PublishFromServer.Clear();
                foreach (var it in PublishFromServer)
                    PubModel.PublishFromServer.Add(it.Id);
            }
            // Applied after PublishFromServer, so the explicit ids win when both are supplied.
            if (PublishFromServerIds != null)
            {
                PubModel.PublishFromServer = PublishFromServerIds.ToList();
            }
            // This check runs after the pool and server lists are updated, so lists supplied in
            // the same call count. HostPool needs at least one pool and Host needs at least one
            // server. Any other value is stored without a check.
            if (PublishFrom != null)
            {
                switch (PublishFrom)
                {
                    case RASAdminEngine.Core.OutputModels.PublishFrom.HostPool:
                        if (PubModel.PublishFromHostPool == null || PubModel.PublishFromHostPool.Count == 0)
                            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_HOSTPOOLS_ARE_FOUND_TO_PUBLISH_RDS_APP);
                        break;
                    case RASAdminEngine.Core.OutputModels.PublishFrom.Host:
                        if (PubModel.PublishFromServer == null || PubModel.PublishFromServer.Count == 0)
                            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_NO_SERVERS_FOUND_TO_PUBLISH_RDS_APP);
                        break;
                }
                PubModel.PublishFrom = PublishFrom.Value;
            }
            // Uses the model's final inherit flag. The warning also fires when inheritance was
            // already stored and only a display value was sent.
            if (setDisplaySetting && PubModel.InheritDisplayDefaultSettings)
            {
                ParentProcess.GetSession().Log("Some properties are not used since their value is inherited from Published RDS App default display settings", LogLevel.Warning);
            }
            // Same rule for license values, checked against the final
            // InheritLicenseDefaultSettings.
            if (setLicenseSetting && PubModel.InheritLicenseDefaultSettings)
            {
                ParentProcess.GetSession().Log("Some properties are not used since their value is inherited from Published RDS App default license settings", LogLevel.Warning);
            }

            return true;
        }
    }
}

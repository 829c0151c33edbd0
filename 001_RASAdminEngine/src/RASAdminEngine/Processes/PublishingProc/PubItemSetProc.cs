/*
 * Shared input models for changing published items. The update model exposes Id and InputObject
 * over the shared selector fields, and for models whose class name contains "Set" it demands at
 * least one parameter beyond the selector. The set model turns on locking by default and holds the
 * common editable properties. Its UpdateObject copies only supplied values onto a fetched item,
 * creates icons through a helper, and enforces the preferred-routing precondition last.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Parameter = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PublishingProc
{
    public abstract class BasePubItemUpdateProcModel : BasePubItemGetUpdateProcModel
    {
        [Parameter(ParameterSetName = ParameterSet.Id, Mandatory = true, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        [Parameter(ParameterSetName = ParameterSet.InputObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public Core.OutputModels.PubItem InputObject
        {
            get { return m_InputObject; }
            set { m_InputObject = value; }
        }

        public override bool ValidateInputModel()
        {
            // The class-name test limits this check to Set models, so the remove model passes with
            // only a selector.
            if (GetType().Name.Contains("Set"))
            {
                var currParams = GetBoundParameters();

                // Only one selector is taken out, Id first; for example, a Set call binding only
                // -Id leaves a count of 0 and throws.
                if (currParams.Contains("Id")) currParams.Remove("Id");
                else if (currParams.Contains("InputObject")) currParams.Remove("InputObject");

                // When bound parameters are zero
                if (currParams.Count == 0)
                {
                    // Missing Parameter exception
                    throw new RASOperationException(
                        ErrorCode.AdminEngine_InvalidData,
                        ResourceName.IDS_MISSING_PARAMETERS);
                }
            }

            // Returns true directly, without calling any base validation.
            return true;
        }
    }

    public abstract class BasePubItemSetProcModel : BasePubItemUpdateProcModel
    {
        /// <summary>
        /// Holds the icon path after environment-variable expansion.
        /// </summary>
        private string _icon = null;

        public BasePubItemSetProcModel()
        {
            // Set models lock by default, so the get flow fetches items locked and unlocks one if
            // its update fails.
            bLock = true;
        }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Name { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength(1, 260)]
        [RASOptions(HiddenInREST = true)]
        [FilePath(".exe", ".dll", ".ico")]
        public string Icon
        {
            get { return _icon; }
            set
            {
                // Assigning null is ignored and keeps the previous value; any other value is
                // stored with %VAR% references expanded.
                if (value != null)
                    _icon = Environment.ExpandEnvironmentVariables(value);
            }
        }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public uint? IconIndex { get; set; }

        [Parameter(Mandatory = false)]
        public bool? ReplicateMaintenance { get; set; }

        [Parameter(Mandatory = false)]
        public bool? InheritMaintenance { get; set; }

        [Parameter(Mandatory = false)]
        public PubResourceEnabledMode? EnabledMode { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_en_US { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_ja_JP { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_fr_FR { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_es_ES { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_it_IT { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_pt_BR { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_nl_NL { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_de_DE { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_zh_TW { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_zh_CN { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string MaintenanceMessage_ko_KR { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateDescription]
        public string Description { get; set; }

        [Parameter(Mandatory = false)]
        [RASOptions(HiddenInREST = true)]
        public Site[] PublishToSite { get; set; }

        [Parameter(Mandatory = false)]
        public uint[] PublishToSiteIds { get; set; }

        [Parameter(Mandatory = false)]
        public bool? PreferredRoutingEnabled { get; set; }

        /// <summary>
        /// Each language is applied only when non-null; an empty string is not null, so it is
        /// applied and can clear a message.
        /// </summary>
        private void SetMaintenanceMessages(Core.OutputModels.PubItem model)
        {
            if (model == null) return;

            // Messages are changed on the item's own MaintenanceMessages object, which must be
            // non-null.
            MaintenanceMessages maintMsgs = model.MaintenanceMessages;

            if (MaintenanceMessage_en_US != null)
            {
                maintMsgs.SetMaintenanceMessage_EN_US(MaintenanceMessage_en_US);
            }
            if (MaintenanceMessage_de_DE != null)
            {
                maintMsgs.SetMaintenanceMessage_DE_DE(MaintenanceMessage_de_DE);
            }
            if (MaintenanceMessage_es_ES != null)
            {
                maintMsgs.SetMaintenanceMessage_ES_ES(MaintenanceMessage_es_ES);
            }
            if (MaintenanceMessage_fr_FR != null)
            {
                maintMsgs.SetMaintenanceMessage_FR_FR(MaintenanceMessage_fr_FR);
            }
            if (MaintenanceMessage_it_IT != null)
            {
                maintMsgs.SetMaintenanceMessage_IT_IT(MaintenanceMessage_it_IT);
            }

            if (MaintenanceMessage_ja_JP != null)
            {
                maintMsgs.SetMaintenanceMessage_JA_JP(MaintenanceMessage_ja_JP);
            }
            if (MaintenanceMessage_ko_KR != null)
            {
                maintMsgs.SetMaintenanceMessage_KO_KR(MaintenanceMessage_ko_KR);
            }
            if (MaintenanceMessage_nl_NL != null)
            {
                maintMsgs.SetMaintenanceMessage_NL_NL(MaintenanceMessage_nl_NL);
            }
            if (MaintenanceMessage_pt_BR != null)
            {
                maintMsgs.SetMaintenanceMessage_PT_BR(MaintenanceMessage_pt_BR);
            }

            if (MaintenanceMessage_zh_CN != null)
            {
                maintMsgs.SetMaintenanceMessage_ZH_CN(MaintenanceMessage_zh_CN);
            }
            if (MaintenanceMessage_zh_TW != null)
            {
                maintMsgs.SetMaintenanceMessage_ZH_TW(MaintenanceMessage_zh_TW);
            }
        }

        /// <summary>
        /// True only when all eleven language messages were supplied.
        /// </summary>
        protected bool ValidateMaintenanceMessages()
        {
            return (MaintenanceMessage_en_US != null &&
                     MaintenanceMessage_de_DE != null &&
                     MaintenanceMessage_es_ES != null &&
                     MaintenanceMessage_fr_FR != null &&
                     MaintenanceMessage_it_IT != null &&
                     MaintenanceMessage_ja_JP != null &&
                     MaintenanceMessage_ko_KR != null &&
                     MaintenanceMessage_nl_NL != null &&
                     MaintenanceMessage_pt_BR != null &&
                     MaintenanceMessage_zh_CN != null &&
                     MaintenanceMessage_zh_TW != null);
        }

        public override bool UpdateObject(Core.OutputModels.PubItem model)
        {
            if (model == null)
                return false;

            // GetValueOrDefault with the current value keeps the item's setting when the parameter
            // was omitted.
            model.InheritMaintenance = InheritMaintenance.GetValueOrDefault(model.InheritMaintenance);
            model.ReplicateMaintenance = ReplicateMaintenance.GetValueOrDefault(model.ReplicateMaintenance);

            SetMaintenanceMessages(model);

            // An empty Name is ignored, so a name cannot be cleared this way.
            if (!string.IsNullOrEmpty(Name))
                model.Name = Name;

            if (!string.IsNullOrEmpty(Icon))
            {
                // The resource index defaults to 0 when IconIndex is not given.
                uint resourceIndex = 0;
                if (IconIndex.HasValue)
                    resourceIndex = IconIndex.Value;

                uint iconId = 0, hdIconId = 0;
                // CreateIcon fills both ids through ref, and both then replace the item's current
                // icon ids.
                PubProcessHelper pubProcessHelper = new PubProcessHelper(ParentProcess.GetSession());

                pubProcessHelper.CreateIcon(Icon, resourceIndex, ref iconId, ref hdIconId, true);

                model.IconId = iconId;
                model.HDIconId = hdIconId;
            }
            else if (IconIndex.HasValue)
            {
                // IconIndex without Icon changes nothing and only logs a warning.
                ParentProcess.GetSession().Log("IconIndex value is ignored, since the Icon parameter was not passed.", LogLevel.Warning);
            }

            if (EnabledMode.HasValue)
                model.EnabledMode = EnabledMode.GetValueOrDefault();

            // Unlike Name, an empty Description is applied, which clears it.
            if (Description != null)
                model.Description = Description;

            if (PublishToSite != null)
            {
                // Site objects are reduced to their ids and replace the whole list.
                model.PublishToSite.Clear();
                foreach (Core.OutputModels.Site characteristic in PublishToSite)
                    model.PublishToSite.Add(characteristic.Id);
            }

            // Applied after PublishToSite, so when both are given the id array wins.
            if (PublishToSiteIds != null)
            {
                model.PublishToSite = PublishToSiteIds.ToList<uint>();
            }

            // The check uses the resulting value, so an item already enabled with no preferred
            // routes also throws even when the parameter was omitted.
            model.PreferredRoutingEnabled = PreferredRoutingEnabled.GetValueOrDefault(model.PreferredRoutingEnabled);
            if (model.PreferredRoutingEnabled && model.PreferredRoutes.Count == 0)
                throw new RASOperationException(
                                ErrorCode.AdminEngine_InvalidData,
                                ResourceName.IDS_PREFERRED_ROUTING_CANNOT_BE_ENABLED);

            return true;
        }
    }
}

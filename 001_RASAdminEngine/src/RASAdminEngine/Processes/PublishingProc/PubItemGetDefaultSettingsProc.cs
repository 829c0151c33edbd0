/*
 * Reads the publishing default settings for a site through the generic settings helper and returns
 * that object as the process result.
 */
using System;
using Parameter = System.Management.Automation.ParameterAttribute;

using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;

namespace RASAdminEngine.Processes.PublishingProc
{
    public class GetPubDefaultSettingsProcModel : Core.Process.BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    [SignalRCommand("Get", "PubDefaultSettings", typeof(GetPubDefaultSettingsProc), typeof(GetPubDefaultSettingsProcModel), APIVersion.v5)]
    public sealed class GetPubDefaultSettingsProc : Core.Process.BaseProcess<GetPubDefaultSettingsProcModel>
    {
        private readonly Core.Process.GenericProcessHelper GenericProcessHelper;

        public GetPubDefaultSettingsProc(Core.Context context) : base(context)
        {
            GenericProcessHelper = new Core.Process.GenericProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // The type token tells the generic helper which settings class to read; the site comes
            // straight from the input model.
            Type pubSettings = typeof(PubDefaultSettings);

            return GenericProcessHelper.GetGenObjSettings(pubSettings, InputModel.SiteId, false, false, new object[] { });
        }
    }
}

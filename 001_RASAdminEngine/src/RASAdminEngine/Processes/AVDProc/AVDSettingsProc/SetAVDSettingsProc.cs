/*
 * Defines the Set AVDSettings command. The model holds optional nullable values for Enabled,
 * ClientFeatureSet and Replicate, plus a site id. BeginProcess passes the model and a fresh
 * AVDFeaturesSettings to the helper's UpdateDefaultListObject, along with the site id and APLock.
 * It returns null, so the command produces no output object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDSettingsProc
{
    public class SetAVDSettingsProcModel : BaseInputModel<AVDFeaturesSettings>
    {
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false)]
        public ClientFeatureSetType? ClientFeatureSet { get; set; }

        [Parameter(Mandatory = false)]
        public bool? Replicate { get; set; }

        /// <summary>
        /// Each nullable parameter falls back to the model's current value, so only the options the
        /// caller supplied change. For example, if only Enabled is given as false, ClientFeatureSet
        /// and Replicate keep the values the model already held. A null model returns false and
        /// changes nothing.
        /// </summary>
        public override bool UpdateObject(AVDFeaturesSettings model)
        {
            if (model != null)
            {
                model.Enabled = this.Enabled.GetValueOrDefault(model.Enabled);
                model.ClientFeatureSet = this.ClientFeatureSet.GetValueOrDefault(model.ClientFeatureSet);
                model.Replicate = this.Replicate.GetValueOrDefault(model.Replicate);
                return true;
            }
            return false;
        }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Set", "AVDSettings", typeof(SetAVDSettingsProc), typeof(SetAVDSettingsProcModel), APIVersion.v5)]
    public class SetAVDSettingsProc : BaseProcess<SetAVDSettingsProcModel>
    {
        protected ListsProcessHelper ListsProcessHelper { get; private set; }
        public SetAVDSettingsProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            AVDFeaturesSettings setting = new AVDFeaturesSettings();
            
            ListsProcessHelper.UpdateDefaultListObject(
                InputModel,
                setting,
                InputModel.SiteId,
                InputModel.APLock);
      
            return null;
        }
    }
}

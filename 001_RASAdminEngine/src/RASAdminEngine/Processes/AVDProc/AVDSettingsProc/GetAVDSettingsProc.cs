/*
 * Defines the Get AVDSettings command, which reads the AVD feature settings for a site.
 * BeginProcess creates an empty AVDFeaturesSettings and passes it to the helper's
 * GetDefaultListObject together with the site id and the model's APLock. It then returns that same
 * object, so the result is whatever the helper wrote into it.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.AVDProc.AVDSettingsProc
{
    public class GetAVDSettingsProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand("Get", "AVDSettings", typeof(GetAVDSettingsProc), typeof(GetAVDSettingsProcModel), APIVersion.v5)]
    public class GetAVDSettingsProc : BaseProcess<GetAVDSettingsProcModel>
    {
        protected ListsProcessHelper ListsProcessHelper { get; private set; }
        public GetAVDSettingsProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            AVDFeaturesSettings setting = new AVDFeaturesSettings(); 
            
            ListsProcessHelper.GetDefaultListObject(
                setting,
                InputModel.SiteId,
                InputModel.APLock,
                false);

            return setting;
        }
    }
}

/*
 * Reads the excluded AD groups of a site. The model takes only an optional SiteId. BeginProcess
 * fills a new ExcludeADGroupsSettings through ListsProcessHelper.GetDefaultListObject and returns
 * it as the command's result.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ExcludeADGroupProc
{
    public class GetExcludeADGroupProcModel : BaseInputModel
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; } = 0;
    }

    [SignalRCommand(SignalRCommand.Get, SignalRCommand.ExcludeADGroup, typeof(GetExcludeADGroupProc), typeof(GetExcludeADGroupProcModel), APIVersion.v5)]
    public class GetExcludeADGroupProc : BaseProcess<GetExcludeADGroupProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public GetExcludeADGroupProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // 0, the default, stands for the session's current site.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var Settings = new ExcludeADGroupsSettings();
            // The helper fills Settings in place, and that same object is then returned.
            ListsProcessHelper.GetDefaultListObject(Settings, InputModel.SiteId, InputModel.APLock, false);

            return Settings;
        }
    }
}

/*
 * Shared base for commands that change a site's excluded AD groups. Its model adds only SiteId.
 * Its process resolves the site and hands the input model, a fresh ExcludeADGroupsSettings and the
 * APLock value to ListsProcessHelper.UpdateDefaultListObject. The derived models supply
 * UpdateObject overrides that add or remove the entry.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ExcludeADGroupProc
{
    public class BaseSetExcludeADGroupProcModel : BaseInputModel<ExcludeADGroupsSettings>
    {
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
    }

    public class BaseSetExcludeADGroupProc<T> : BaseProcess<T> where T : BaseSetExcludeADGroupProcModel
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public BaseSetExcludeADGroupProc(IContext context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // A SiteId of 0 means no site was given, so the session's current site is used.
            if (InputModel.SiteId == 0)
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();

            var Settings = new ExcludeADGroupsSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, Settings, InputModel.SiteId, InputModel.APLock);

            // Returns null because the change produces no output object.
            return null;
        }
    }
}

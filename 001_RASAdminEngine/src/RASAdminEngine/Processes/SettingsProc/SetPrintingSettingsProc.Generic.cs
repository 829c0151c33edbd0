/*
 * Generic process that updates printing settings for any input model derived from
 * BasePrintingSettingsProcModel, so several model types can share one implementation.
 */
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Processes.SettingsProc
{
    public class SetPrintingSettingsProc<T> : BaseProcess<T> where T : BasePrintingSettingsProcModel
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetPrintingSettingsProc(Context context)
            : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>

        protected override object BeginProcess()
        {
            // Zero means no site was given, so the session's current site is used instead and then
            // passed to the helper.
            if (InputModel.SiteId == 0)
            {
                InputModel.SiteId = CurrentSession.GetCurrentSiteId();
            }
            var model = new PrintingSettings();

            ListsProcessHelper.UpdateDefaultListObject(InputModel, 
                model,
                InputModel.SiteId,
                InputModel.APLock);
            // Returns null and, unlike the other settings processes, writes no log entry.
            return null;

        }
    }
}

/*
 * Updates site-wide RDS default settings. It creates an empty settings object and has the list
 * helper fill it with the current defaults for SiteId. The input model then applies the supplied
 * changes and saves them, or unlocks the defaults when applying fails.
 */
using System;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;


namespace RASAdminEngine.Processes.RDSProc
{
    public class SetRDSDefaultsProc:BaseProcess<SetRDSDefaultsProcModel>
    {
        private ListsProcessHelper ListsProcessHelper;

        public SetRDSDefaultsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override Object BeginProcess()
        {
            var TmpObj = new RDSDefaultSiteSettings();
            ListsProcessHelper.GetDefaultListObject(TmpObj,InputModel.SiteId,
                true);
            InputModel.UpdateObject(TmpObj);

            return null;
        }

    }
}

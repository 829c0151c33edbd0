/*
 * Returns the default RDS settings of one site. An empty RDSDefaultSiteSettings object is created,
 * filled in place by the lists helper for the requested SiteId, and returned. The SignalRCommand
 * attribute pairs the "Get RDSDefaultSettings" command with this process and its input model.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    [SignalRCommand("Get", "RDSDefaultSettings", typeof(GetRDSDefaultsSiteProc), typeof(GetRDSDefaultsSiteProcModel))]
    public class GetRDSDefaultsSiteProc : BaseProcess<GetRDSDefaultsSiteProcModel>
    {
        ListsProcessHelper ListsProcessHelper;

        public GetRDSDefaultsSiteProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region BeginProcess
        protected override object BeginProcess()
        {
            RDSDefaultSiteSettings l_RDSDefaultSiteSettings = new RDSDefaultSiteSettings();    
                        
            // The object is filled in place; the helper's own return value is not used.
            ListsProcessHelper.GetDefaultListObject(l_RDSDefaultSiteSettings, InputModel.SiteId,false);

            return l_RDSDefaultSiteSettings;
        }
        #endregion
    }
}

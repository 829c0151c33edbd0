/*
 * Creates a VDI pool by passing the input model, the pool name and SiteId, and the Win32 agent OS
 * type to the lists helper's add call, and returns whatever that call returns.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.VDIPoolProc
{
    public class NewVDIPoolProc : BaseProcess<NewVDIPoolProcModel>
    {
        ListsProcessHelper ListsProcessHelper;
        public NewVDIPoolProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        #region Methods
        protected override object BeginProcess()
        {
            return ListsProcessHelper.AddListObj(InputModel,RASObjects.VDIPool,InputModel.SiteId,InputModel.Name,RASAgentOSType.Win32,false,"","",true);
        }
        #endregion
    }
}

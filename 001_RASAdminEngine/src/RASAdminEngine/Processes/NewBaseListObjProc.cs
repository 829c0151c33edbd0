/*
 * Adds a list object: it runs the base step, converts the input model's password to a plain
 * string, and passes the site, name, install flags, RDS user SIDs, username and password to
 * ListsProcessHelper.AddListObj, returning its result.
 */
using System.Security;
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes
{
    public class NewBaseListObjProc<TInputModel, T> : BaseListObjProc<TInputModel, T> where TInputModel : BaseListObjInputModel<T> where T : RASBaseObjWithTableId
    {
        #region properties
        /// <summary>
        /// Defaults to 0 and is passed through to AddListObj as its last argument.
        /// </summary>
        protected uint m_Type { get; set; } = 0;
        #endregion

        #region construction
        public NewBaseListObjProc(IContext context, RASObject tableId) : base(context, tableId)
        {
        }
        #endregion

        #region IProcess Impl

        protected override object BeginProcess()
        {
            base.BeginProcess();

            string password = null;
            // A null or zero-length SecureString leaves password null rather than an empty string.
            if (InputModel.m_Password != null && InputModel.m_Password.Length > 0)
                password = ProcessHelpers.SecureStringToString(InputModel.m_Password);

            return ListsProcessHelper.AddListObj(InputModel, m_TableId, InputModel.m_SiteId, InputModel.m_Name, InputModel.GetInstallFlags(),
                InputModel.m_arrRDSUsersSIDs, InputModel.m_Username, password, m_Type);
        }
        #endregion
    }
}

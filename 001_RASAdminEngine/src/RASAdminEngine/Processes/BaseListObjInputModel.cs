/*
 * Holds the fields shared by list-object input models: object id, site id, name, credentials and a
 * pipeline input object, on top of the install options inherited from InstallObjInputModel.
 */
using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;

namespace RASAdminEngine.Processes
{
    public abstract class BaseListObjInputModel<T> : InstallObjInputModel<T> where T : RASBaseObjWithTableId
    {
        #region properties


        #region (primary) ByID
        internal uint m_SiteId = 0;
        #endregion

        #region (primary)ByName
        internal uint m_Id = 0;
        #endregion

        #region (secondary)

        /// <summary>
        /// Defaults to true, so removal also uninstalls unless a derived model clears it.
        /// </summary>
        internal bool m_Uninstall = true;
        internal string m_Name = null;
        internal string m_Username = null;
        internal SecureString m_Password = null;
        internal RASListObj m_InputObject = null;

        #endregion
        #endregion
    }
}

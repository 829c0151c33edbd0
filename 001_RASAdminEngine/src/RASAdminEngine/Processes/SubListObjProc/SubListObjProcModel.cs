/*
 * Carries the resolved target of a sub-list process. Set-style processes can fill the type, site
 * and ID from a piped object, and the get and set lookups read them from here; the site defaults
 * to 0.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.SubListObjProc
{
    public abstract class SubListObjProcModel<T> : BaseInputModel<T> where T : RASSerilazableObj
    {
        internal uint m_SiteId { get; set; } = 0;
        internal string m_Name { get; set; }
        internal uint m_Id { get; set; }
        internal RASListObj m_InputObject { get; set; }
        internal RASObject m_ObjType { get; set; }
        internal RASDefaultObject m_DefObjType { get; set; }
    }
}

/*
 * Specializes the base new-list-object process to input models derived from
 * VirtualListObjInputModel and objects derived from VirtualRASListObj, and passes the context and
 * table id straight to the base.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes
{
    public class NewVirtualListObjProc<TInputModel, T> : NewBaseListObjProc<TInputModel, T>
        where TInputModel : VirtualListObjInputModel<T>
        where T : VirtualRASListObj
    {
        public NewVirtualListObjProc(IContext context, RASObject tableId) : base(context, tableId)
        {
        }
    }
}

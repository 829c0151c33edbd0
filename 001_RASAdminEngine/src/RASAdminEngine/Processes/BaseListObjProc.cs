/*
 * Base for list-object processes: the constructor creates a ListsProcessHelper bound to the
 * current session and records which table the process works on.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes
{
    public abstract class BaseListObjProc<TInputModel, T> : BaseProcess<TInputModel> where TInputModel : BaseListObjInputModel<T> where T : RASBaseObjWithTableId
    {
        #region properties
        protected ListsProcessHelper ListsProcessHelper { get; set; }

        /// <summary>
        /// Starts as NoTable and is overwritten by the constructor's tableId argument.
        /// </summary>
        protected RASObject m_TableId { get; set; } = RASObject.NoTable;

        #endregion

        #region construction
        public BaseListObjProc(IContext context, RASObject tableId)
            : base(context)
        {
            this.ListsProcessHelper = new ListsProcessHelper(CurrentSession);
            m_TableId = tableId;
        }
        #endregion

        #region IProcess Impl

        /// <summary>
        /// Returns null and does nothing else, so derived processes can call it first and then
        /// return their own result.
        /// </summary>
        protected override object BeginProcess()
        {
            //no further actions by default
            return null;
        }
        #endregion
    }
}

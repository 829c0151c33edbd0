using System.Management.Automation;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes
{
    /// <summary>
    /// A generic class for a cmdlet base model that retrieves information from the remote system
    /// For backward compatibility sake we inherit from BaseCollectionProcess -> BaseProcess.
    /// </summary> 
    public abstract class VirtualListObjInputModel<T> : BaseListObjInputModel<T>
        where T : Core.OutputModels.VirtualRASListObj
    {
        /// <summary>
        /// NotFound until a derived model sets it, and cast to uint when sent. m_ExtraParam starts
        /// empty, not null.
        /// </summary>
        internal ResourceType m_ResourceType = ResourceType.NotFound;
        internal string m_ExtraParam = "";
    }

    /// <summary>
    /// A generic class to process GetVirtualListObj cmdlets
    /// </summary> 
    public class GetVirtualListObjProc<TInputModel, T> : BaseListObjProc<TInputModel, T>
        where TInputModel : VirtualListObjInputModel<T>
        where T : Core.OutputModels.VirtualRASListObj
    {
        public GetVirtualListObjProc(IContext context, Core.RASObject tableId) : base(context, tableId) { }
        /// <summary>
        /// base.BeginProcess runs first. The list is then fetched using m_Id, the resource type and
        /// the extra parameter.
        /// </summary>
        protected override object BeginProcess()
        {
            base.BeginProcess();
            return ListsProcessHelper.GetListOfVirtualListObj(m_TableId, InputModel.m_Id, (uint)InputModel.m_ResourceType, InputModel.m_ExtraParam);
        }
    }
}

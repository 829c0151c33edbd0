/*
 * Defines the generic new, get, set and remove processes that list-object cmdlets derive from,
 * each bound to the table id given to its constructor. Every BeginProcess runs the base step
 * first, then picks a branch from the parameter set name and hands the work to ListsProcessHelper.
 * Remove builds on Get: it reuses Get's selection to find a single object, lets a subclass hook
 * see it, and then deletes it by name and id. Unrecognised parameter set names raise an
 * invalid-argument error.
 */
using System;
using System.Linq;
using System.Management.Automation;
using System.Security.Cryptography.X509Certificates;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using Newtonsoft.Json;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes
{
    /// <summary>
    /// A generic class for a cmdlet base model that retrieves information from the remote system
    /// For backward compatibility sake we inherit from BaseCollectionProcess -> BaseProcess.
    /// </summary> 
    public abstract class ListObjInputModel<T> : BaseListObjInputModel<T>
        where T : Core.OutputModels.RASListObj
    {
        /// <summary>
        /// Positions of the parameters that select the object.
        /// </summary>
        public enum PositionIdx
        {
            First = 0,
            Second = 1
        }
    }

    /// <summary>
    /// A generic class to process NewListObj cmdlets
    /// </summary>
    public class NewListObjProc<TInputModel, T> : NewBaseListObjProc<TInputModel, T>
        where TInputModel : ListObjInputModel<T>
        where T : Core.OutputModels.RASListObj
    {
        public NewListObjProc(IContext context, Core.RASObject tableId) : base(context, tableId) { }
    }

    /// <summary>
    /// A generic class to process GetListObj cmdlets
    /// </summary> 
    public class GetListObjProc<TInputModel, T> : BaseListObjProc<TInputModel, T>
        where TInputModel : ListObjInputModel<T>
        where T : Core.OutputModels.RASListObj
    {
        public GetListObjProc(IContext context, Core.RASObject tableId) : base(context, tableId) { }

        protected override object BeginProcess()
        {
            base.BeginProcess();
            // Compares the full set name without trimming, so the credential variants such as
            // NameWithCreds need their own case labels.
            switch (InputModel.ParameterSetName)
            {
                case "Name":
                case "Server":
                case "NameWithCreds":
                case "ServerWithCreds":
                    // When no name is supplied, the Name and Server sets return every object of
                    // the table in the given site instead of a single match.
                    if (InputModel.m_Name == null) return ListsProcessHelper.GetListOfListObj(m_TableId, InputModel.m_SiteId);
                    return ListsProcessHelper.GetListObjByName(m_TableId, InputModel.m_SiteId, InputModel.m_Name, InputModel.APLock);

                case "Id":
                case "IdWithCreds":
                case "InputObject":
                case "InputObjectWithCreds":
                    // InputModel.m_InputObject will override Id selection if supplied.
                    uint id = (InputModel.m_InputObject == null) ? InputModel.m_Id : InputModel.m_InputObject.Id;
                    // Id and InputObject sets resolve to one id and fetch that single object,
                    // passing the model's APLock setting through.
                    return ListsProcessHelper.GetListObjByID(m_TableId, id, InputModel.APLock, false, 0, false);

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }
        }
    }

    /// <summary>
    /// A generic class to process SetListObj cmdlets
    /// </summary> 
    public class SetListObjProc<TInputModel, T> : BaseListObjProc<TInputModel, T>
        where TInputModel : ListObjInputModel<T>
        where T : Core.OutputModels.RASListObj
    {
        /// <summary>
        /// Passed unchanged to both update calls. It stays zero unless a derived class assigns it.
        /// </summary>
        protected uint m_Flags { get; set; } = 0;

        public SetListObjProc(IContext context, Core.RASObject tableId) : base(context, tableId) { }

        protected override object BeginProcess()
        {
            base.BeginProcess();
            string paramSetName;
            // If no set name was bound, the model is asked to supply one through
            // GetParameterSetName.
            if (string.IsNullOrEmpty(InputModel.ParameterSetName))
            { 
                paramSetName = InputModel.GetParameterSetName();
            }
            else
            {
                // Only the text before the first hyphen counts, so Id-WithCreds is treated as Id.
                paramSetName = InputModel.ParameterSetName.Split(new char[] { '-' }).First();
            }
            switch (paramSetName)
            {
                case "Name":
                case "Server":
                    // Server shares the name branch: the target is looked up by name within the
                    // site, and the input model is handed to the helper along with the flags.
                    ListsProcessHelper.UpdateRASObjByName(InputModel, m_TableId, InputModel.m_SiteId, InputModel.m_Name, m_Flags);
                    break;
                case "Id":
                case "InputObject":
                    uint id = (InputModel.m_InputObject == null) ? InputModel.m_Id : InputModel.m_InputObject.Id;
                    // As in Get, a supplied input object takes precedence over the Id value.
                    ListsProcessHelper.UpdateRASObjByID(InputModel, m_TableId, id, m_Flags);
                    break;
                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            // Set writes nothing to the pipeline; only a thrown error signals failure.
            return null;
        }
    }

    /// <summary>
    /// A generic class to process RemoveListObj cmdlets
    /// </summary> 
    public class RemoveListObjProc<TInputModel, T> : GetListObjProc<TInputModel, T>
        where TInputModel : ListObjInputModel<T>
        where T : Core.OutputModels.RASListObj
    {
        protected string AgentName { get; set; } // gets filled while deleting. Agent does not exist as object after deletion!
        public RemoveListObjProc(IContext context, Core.RASObject tableId) : base(context, tableId) { }

        /// <summary>
        /// Hook that receives the found object before deletion. It does nothing by default.
        /// </summary>
        protected virtual void SubProcess(Core.OutputModels.RASListObj a) { }

        protected override object BeginProcess()
        {
            // The secure password is converted to plain text before the lookup so it can be passed
            // to the delete call. A null or zero-length secure string leaves it null.
            string password = null;
            if (InputModel.m_Password != null && InputModel.m_Password.Length > 0)
                password = ProcessHelpers.SecureStringToString(InputModel.m_Password);

            // Reuses Get's parameter-set switch to find the object. A null result skips deletion
            // without raising an error.
            Core.OutputModels.RASListObj item = (Core.OutputModels.RASListObj)base.BeginProcess();
            if (item != null)
            {
                // Assigned before SubProcess runs, so the hook can already read it.
                AgentName = item.GetObjectName();
                SubProcess(item);
                // The uninstall flag and credentials travel with the name and id. The username is
                // passed even when the password stayed null.
                ListsProcessHelper.DelListObj(m_TableId, item.GetObjectName(), item.Id, InputModel.m_Uninstall, AgentName, InputModel.m_Username, password);
            }

            return null;
        }
    }
}

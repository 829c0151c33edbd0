/*
 * Provides a generic input model and process for running an action on a single list object chosen
 * by Id or by input object. The process first resolves the target id from the parameter set.
 * InvokeAction then branches on the model's switches. Only the duplicate switch is handled: it
 * asks the list helper to copy the object. Any other case raises a bad-parameter-set error. When
 * duplicating, the model's UpdateObject also replaces the copy's name with one the session reports
 * as unique.
 */
using System;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes
{
    /// <summary>
    /// A generic class for a cmdlet model that calls appropriate methods of a ListObj to modify state
    /// </summary> 
    public abstract class InvokeListObjInputModel<T> : ListObjInputModel<T> where T : Core.OutputModels.RASListObj
    {
        internal SwitchParameter m_Duplicate { get; set; }
        internal SwitchParameter m_Import { get; set; }
        internal SwitchParameter m_Export { get; set; }

        /// <summary>
        /// Returns false only for a null model. Otherwise the model is accepted, and it is renamed
        /// only when the duplicate switch is present.
        /// </summary>
        public override bool UpdateObject(T model)
        {
            if (model == null) return false;
            if (m_Duplicate.IsPresent)
            {
                IRemoteSettings session = ParentProcess.GetSession();
                UInt32 err = 0;
                // The session derives a name from the current one that is unique within the
                // object's own table.
                model.m_Name = session.GetUniqueName(model.GetDBTableID(), model.m_Name, ref err);
            }
            return true;
        }
    }

    /// <summary>
    /// A generic class to process InvokeListObj cmdlets
    /// </summary> 
    public class InvokeListObjProc<TInputModel, T> : BaseListObjProc<TInputModel, T>
        where TInputModel : InvokeListObjInputModel<T>
        where T : Core.OutputModels.RASListObj
    {
        public InvokeListObjProc(IContext context, Core.RASObject tableId) : base(context, tableId) { }

        /// <summary>
        /// Duplicate is the only action wired here. Without that switch the call fails, even though
        /// the id was resolved.
        /// </summary>
        private object InvokeAction(uint id)
        {
            if (InputModel.m_Duplicate.IsPresent)
                return ListsProcessHelper.DuplicateListObj(InputModel, m_TableId, id);
            else
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
        }

        /// <summary>
        /// Keeps the text before the first hyphen, so InputObject-WithCreds resolves to InputObject
        /// and shares its selector case.
        /// </summary>
        protected virtual string GetObjectSelectorParameterSetName()
        {
            // Get the object selector name used for updating objects.
            if (InputModel.ParameterSetName.Contains("-")) // E.g. InputObject-WithCreds or Name-WithCreds
                return InputModel.ParameterSetName.Split(new char[] { '-' })[0];
            else
                return InputModel.ParameterSetName;
        }

        protected override object BeginProcess()
        {
            // The base result is discarded; the id selection below decides the outcome.
            base.BeginProcess();

            uint id;
            switch (GetObjectSelectorParameterSetName())
            {
                case "Id":
                // A supplied input object takes precedence over the Id value. The Name set is not
                // accepted here and falls through to the error.
                case "InputObject": id = (InputModel.m_InputObject == null) ? InputModel.m_Id : InputModel.m_InputObject.Id; break;

                default:
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_BAD_PARAMETER_SET_NAME);
            }

            return InvokeAction(id);
        }
    }
}

/*
 * Describes a registered process: its process type, an optional input-model type, and a model
 * instance supplied later through InitializeModel. The constructor rejects a null process type or
 * one that does not implement IProcess, and rejects a model type that does not implement
 * IInputModel. A null model type is allowed and makes UsesInputModel return false. The generic
 * subclass takes both types from its type arguments.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using System;
using System.Reflection;
using System.Resources;

namespace RASAdminEngine.Core
{
    internal class ProcessInfo : IProcessInfo
    {
        protected Type modelType;
        protected Type processType;
        protected IInputModel context;
        public ProcessInfo(Type processType, Type modelType)
        {
            if (processType == null || !typeof(IProcess).IsAssignableFrom(processType))
                throw new RASAdminEngineException(ResourceName.IDS_MODEL_TYPE_IS_NOT_VALID, processType, "IProcess");

            // Null passes this check and means the process has no input model.
            if (modelType != null && !typeof(IInputModel).IsAssignableFrom(modelType))
                throw new RASAdminEngineException(ResourceName.IDS_MODEL_TYPE_IS_NOT_VALID, modelType, "IInputModel");

            this.modelType = modelType;
            this.processType = processType;
        }

        public Type GetProcessType()
        {
            return processType;
        }

        public Type GetModelType()
        {
            return modelType;
        }

        public void InitializeModel(IInputModel context)
        {
            this.context = context;
        }

        public bool UsesInputModel()
        {
            return modelType != null;
        }
    }

    internal class ProcessInfo<TInputModel, TProcess> : ProcessInfo
        where TInputModel : IInputModel, new()
        where TProcess : IProcess
    {
        public ProcessInfo() : base(typeof(TProcess), typeof(TInputModel)) { }
    }
}

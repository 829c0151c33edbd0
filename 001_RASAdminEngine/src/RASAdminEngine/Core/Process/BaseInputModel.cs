using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// The BaseInputModel class defines a base skeleton input model used by
    /// the Process Execution Interface (PEI) layer of Admin Engine.
    /// </summary>
    /// <remarks>
    /// Object of specific BaseInputModel type must be created and configured prior to use as a parameter when calling
    /// RunProcess functions in the PEI. For more information, see the documentation for the Process Execution
    /// Interface.        
    /// </remarks>
    public abstract class BaseInputModel : IInputModel
    {
        /// <summary>
        /// APLock is only stored and returned by GetAPLock. It has no effect inside this class.
        /// </summary>
        public bool APLock { get; set; } = false;

        protected bool CheckForMissingParameters { get; set; } = false;

        /// <summary>
        /// This is the name PowerShell gives to parameters declared without a set. ValidateInput
        /// uses it as the fallback set.
        /// </summary>
        public const string AllParameterSets = "__AllParameterSets";
        /// <summary>
        /// An alias with the identical value, so both spellings resolve to the same string.
        /// </summary>
        public const string __AllParameterSets = AllParameterSets;

        public string ParameterSetName { get; protected set; }

        private bool RemoveLegacyFromParameterSetName { get; set; } = false;

        protected IProcess ParentProcess { get; set; }

        internal BoundParams BoundParameters { get; private set; }

        public BaseInputModel()
        {
            this.BoundParameters = new BoundParams();
        }

        /// <summary>
        /// Gets the parameterbinding passed into the cmdlet to be used during validation of invokations that are to be perfomed by this
        /// input model.
        /// </summary>
        /// <returns>BoundParams object instance</returns>
        public BoundParams GetBoundParameters()
        {
            return this.BoundParameters;
        }

        /// <summary>
        /// The ParameterSetRequired method can be overridden to indicate that all instances of a
        /// model that inherits from this base class must provide a parameterset name before the model
        /// can be used in a call to RunProcess.
        /// </summary>
        /// <returns>Boolean value of true obtained by default.</returns>
        public virtual bool ParameterSetRequired() { return true; }

        /// <summary>
        /// Gets the current parameterset name for this model
        /// </summary>
        /// <returns>Parameterset name as string.</returns>
        public virtual string GetParameterSetName() { return ParameterSetName; }

        /// <summary>
        /// Sets the parameterset name for this model
        /// </summary>
        /// <param name="name">name of the parameterset to be set</param>
        public virtual void SetParameterSetName(string name) { ParameterSetName = name; }

        /// <summary>
        /// Sets the parameterset name of the model to the specified name
        /// stripping off unnecessary legacy paramters found in the name
        /// </summary>
        /// <param name="name">name of the parameterset</param>
        public virtual void SetParameterSetNameWithFilterLegacy(string name)
        {
            if (RemoveLegacyFromParameterSetName)
                name = name.Replace("-Legacy", "");

            ParameterSetName = name;
        }

        /// <summary>
        /// Filters out legacy parameters from the parameterset name
        /// </summary>
        public virtual void FilterOutLegacyFromParameterSetName()
        {
            RemoveLegacyFromParameterSetName = true;
        }

        /// <summary>
        /// This appends, it does not replace. Appending "B" to "A" gives "AB". Appending to an
        /// unset (null) name gives just the argument.
        /// </summary>
        public virtual void AddToParameterSetName(string name)
        {
            ParameterSetName += name;
        }

        /// <summary>
        /// The DefaultParameterSetName method can be overridden to return the default parameterset name
        /// for an instance of this model in a situation where the consuming application has not required
        /// an explicit parameterset name.
        /// </summary>
        /// <returns>Default parameterset name as string</returns>
        /// <remarks>If the implementing class has overriden this method then it is a very good idea to return the parameterset name that has been 
        /// used while performing tests for this model. 
        /// This way the inheriting classes have a useful default fallback throughout the Admin Engine's consumers.</remarks>
        public virtual string DefaultParameterSetName() { return AllParameterSets; }

        /// <summary>
        /// The ValidateInputModel method can be overridden to perform general validation steps 
        /// leveraging model-specific knowledge. This method is called as a part of the processing
        /// pipeline after the InputModel preprocessor has initialized the model respecting
        /// runtime parameters. For example, a cmdlet that can return a range of server objects
        /// and has a skip parameter to skip returning some of the objects in the range 
        /// must have validation to ensure that the skip parameter specified does not exceed the total number 
        /// of objects within the range based on other parameters specified in the invocation.
        /// </summary>
        /// <returns>Returns true</returns>
        public virtual bool ValidateInputModel() { return Validate(); }

        /// <summary>
        /// The Validate method is the name the models of the older process API override for the same check.
        /// </summary>
        /// <returns>Returns true</returns>
        public virtual bool Validate() { return true; }

        /// <summary>
        /// Rejects a call that binds only object-selector parameters, naming the object to change
        /// but no value to change. It applies only to models with CheckForMissingParameters or
        /// whose type name starts with "Set" (any case). Example: bound {Id, Name} where Id is a
        /// selector leaves {Name} and passes. Bound {Id} leaves nothing and throws.
        /// </summary>
        public virtual bool ValidateMissingParameters()
        {
            if (!CheckForMissingParameters && !GetType().Name.StartsWith("Set", StringComparison.CurrentCultureIgnoreCase))
                return true;

            // ParentProcess must already be set, since it is dereferenced here. _PreProcess sets
            // it before this runs. WebConsole logons skip the check.
            if (this.ParentProcess.GetContext().LogonType == LogonType.WebConsole)
                return true;

            // Removals are made on this separate BoundParams so the model's own BoundParameters
            // are not altered by the check.
            var boundParam = new BoundParams(GetBoundParameters().Get());

            var properties = GetType().GetProperties().ToList();
            var missingParams = properties.Where(x => x.GetCustomAttribute(typeof(RASOptionsAttribute)) != null && ((RASOptionsAttribute)x.GetCustomAttribute(typeof(RASOptionsAttribute))).ObjectSelector);

            foreach (var param in missingParams)
                boundParam.Remove(param.Name);

            if (boundParam.Count == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_MISSING_PARAMETERS);

            return true;
        }

        public bool UpdateObject(RASSerilazableObj model)
        {
            return true;
        }

        public void SetParentProcess(IProcess process)
        {
            ParentProcess = process;
        }

        /// <summary>
        /// Null or empty names are rejected, so an empty string never enters the bound set.
        /// </summary>
        public void AddBoundParameter(string boundParameter)
        {
            if (string.IsNullOrEmpty(boundParameter))
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_BOUND_PARAMATER);
            this.BoundParameters.Add(boundParameter);
        }

        public void AddBoundParameters(IList<string> boundParameters)
        {
            if (boundParameters == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_BOUND_PARAMATERS);
            this.BoundParameters.AddRange(boundParameters);
        }

        public void AddBoundParameters(BoundParams boundParameters)
        {
            if (boundParameters == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_BOUND_PARAMATERS);

            this.BoundParameters.AddRange(boundParameters.Get());
        }

        /// <summary>
        /// This replaces the reference rather than merging, so earlier AddBoundParameter calls are
        /// discarded.
        /// </summary>
        public void SetBoundParameters(BoundParams boundParameters) {
            if (boundParameters == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,ResourceName.IDS_INVALID_BOUND_PARAMATERS);

            this.BoundParameters = boundParameters;
        }

        /// <summary>
        /// Only null is rejected here. An empty string is passed on to Remove.
        /// </summary>
        public bool RemoveBoundParameter(string boundParameter)
        {
            if (boundParameter == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_BOUND_PARAMATER);
            return this.BoundParameters.Remove(boundParameter);
        }

        public IProcess GetParentProcess()
        {
            return this.ParentProcess;
        }
        /// <summary>
        ///  Returns true if the operation is called on AP
        /// </summary>
        /// <returns></returns>
        public bool GetAPLock()
        {
            return APLock;
        }

    }

    /// <summary>
    /// The BaseInputModel class defines a base skeleton input model used by
    /// the Process Execution Interface (PEI) layer of Admin Engine.
    /// </summary>
    /// <remarks>
    /// Object of specific BaseInputModel type must be created and configured prior to use as a parameter when calling
    /// RunProcess functions in the PEI. For more information, see the documentation for the Process Execution
    /// Interface.        
    /// </remarks>
    public abstract class BaseInputModel<T> : BaseInputModel, IInputModel<T>, IInputModel where T : RASSerilazableObj
    {
        protected BaseInputModel() : base()
        {
        }
        protected virtual void Log(string message, LogLevel level)
        {
            NativeMethods.RemoteSettDll.Logger?.Log(message, level);
        }
        public virtual bool UpdateObject(T model)
        {
            return true;
        }

        /// <summary>
        /// The explicit interface entry casts to T. A model of another type throws
        /// InvalidCastException before the typed override runs.
        /// </summary>
        bool IInputModel.UpdateObject(RASSerilazableObj model)
        {
            return UpdateObject((T)model);
        }
    }

    /// <summary>
    /// The BaseSetInputModel class defines a base skeleton input model for 
    /// set type operations in Cmdlets. The validation of missing parameter will be
    /// enforced for cmdlets after being executed via one of the PEI constructs.
    /// </summary>
    /// <remarks>
    /// Object of specific BaseInputModel type must be created and configured prior to use as a parameter when calling
    /// RunProcess functions in the PEI. For more information, see the documentation for the Process Execution
    /// Interface.        
    /// </remarks>
    public abstract class BaseSetInputModel<T> : BaseInputModel<T> where T : RASSerilazableObj
    {
        public BaseSetInputModel() : base()
        {
            // Set models always run the missing-parameter check, whatever their type name.
            CheckForMissingParameters = true;
        }
    }
}

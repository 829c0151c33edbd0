using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Reflection;

namespace RASAdminEngine.Core.Process
{
    /// <summary>
    /// The Process Execution Interface (PEI) uses BaseProcess as the base
    /// type for all processes data collectors come in. 
    /// </summary>
    public abstract class BaseProcess : IProcess, IValidateInput
    {
        /// <summary>
        /// This stays null when the context passed to the constructor is null.
        /// </summary>
        protected readonly IRemoteSettings CurrentSession;

        protected IProcessHandler Handler { get; set; }

        protected IInputModel m_inputModel { get; set; }

        protected IContext PEContext { get; private set; }
        protected abstract Object BeginProcess();

        protected bool AllowLocalAuthentication { get; set; } = false;

        public BaseProcess(IContext context)
        {
            this.PEContext = context;
            if(this.PEContext != null)
                this.PEContext.GetSession(out CurrentSession);
        }
        /// <summary>
        /// Use this method to set certain tasks that need to take place before
        /// process can commence.
        /// </summary>
        protected virtual void PreProcess()
        {
            return;
        }

        /// <summary>
        /// Use this method to carry out tasks after a process is run, before returning
        /// it to PEI layers.
        /// </summary>
        protected virtual void PostProcess()
        {
            return;
        }

        internal virtual bool AllowOffline()
        {
            return false;
        }

        /// <summary>
        /// Checks run in this order: an offline-capable process, then an online context, then a
        /// local-auth context, but only when the process opts in via AllowLocalAuthentication.
        /// </summary>
        internal bool AllowProcess()
        {
            //allow offline operations if the API supports it
            //when working in Online-Mode, all APIs are allowed
            //when working in Offline-Mode, LocalAuth-enabled APIs are allowed
            if (AllowOffline())
            {
                return true;
            }
            else if (PEContext.IsOnline())
            {
                return true;
            }
            else 
            {
                if (AllowLocalAuthentication)
                {
                    if (PEContext.IsLocalAuth())
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// A null model skips parent wiring and both validations, and the process still runs.
        /// </summary>
        private void _PreProcess(IInputModel model)
        {
            if (model == null)
                return;

            // The parent must be wired before ValidateMissingParameters, which reads the context
            // through ParentProcess.
            model.SetParentProcess(this);
            this.m_inputModel = model;

            if (!model.ValidateMissingParameters())
                throw new RASInputModelValidationException(ResourceName.IDS_MODEL_IS_INVALID);
            //specific pre-process
            PreProcess();

            if (!model.ValidateInputModel())
                throw new RASInputModelValidationException(ResourceName.IDS_MODEL_IS_INVALID);
        }

        private void _PostProcess()
        {
            //specific post-process
            PostProcess();
        }

        public virtual void PostExecuteProcess()
        {
        }

        /// <summary>
        /// Validates the bound values against their PowerShell validation attributes, then requires
        /// every mandatory parameter of the active set to be bound. A null model or binding skips
        /// all checks.
        /// </summary>
        public void ValidateInput(IInputModel model, BoundParams parameterBinding)
        {
            if ((model == null) || (parameterBinding == null))
                return;

            Dictionary<string, bool> parameters = new Dictionary<string, bool>();
            PropertyInfo[] properties = model.GetType().GetProperties(
                BindingFlags.Public | //Specifies that public members are to be included in the search
                BindingFlags.Instance | //Specifies that instance members are to be included in the search
                BindingFlags.IgnoreCase //Specifies that case is to be ignored when binding to members
            );

            //
            // capture parameter names in the subject cmdlet model
            //
            string parameterSetName = model.GetParameterSetName();
            // A model with no set name is validated against the all-sets declarations only.
            if (string.IsNullOrEmpty(parameterSetName))
            {
                parameterSetName = BaseInputModel.AllParameterSets;
            }

            foreach (var property in properties)
            {
                // Among attributes for the current set or all sets, OrderBy puts the set-specific
                // one first (false sorts before true). Example: Mandatory=true in "ByName" and
                // Mandatory=false in all sets gives mandatory for "ByName".
                ParameterAttribute parameterAttr = property.GetCustomAttributes<ParameterAttribute>().Where(a => a.ParameterSetName.Equals(parameterSetName, StringComparison.CurrentCultureIgnoreCase) || a.ParameterSetName.Equals(BaseInputModel.AllParameterSets, StringComparison.CurrentCultureIgnoreCase)).OrderBy(a => a.ParameterSetName.Equals(BaseInputModel.AllParameterSets, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault();
                if (parameterAttr != null)
                {
                    // Names are compared lowercased, so the first property per lowercased name
                    // decides whether it is mandatory.
                    string pName = property.Name.ToLower(System.Globalization.CultureInfo.CurrentCulture);
                    if (!parameters.ContainsKey(pName))
                    {
                        parameters.Add(pName, parameterAttr.Mandatory);
                    }
                }
            }

            //
            // remove given parameter names as they are already visited and identified as valid/invalid
            //
            parameterBinding.ForEach(paramName =>
            {
                // A bound name is struck off the list of unbound parameters, whether or not it is
                // mandatory.
                if (parameters.ContainsKey(paramName.ToLower(System.Globalization.CultureInfo.CurrentCulture)))
                    parameters.Remove(paramName.ToLower(System.Globalization.CultureInfo.CurrentCulture));

                //
                // perform attribute validation
                //
                Type type = model.GetType();
                IEnumerable<PropertyInfo> property = type
                    .GetProperties(BindingFlags.Instance | BindingFlags.Public)
                    .Where(x => x.Name.Equals(paramName, StringComparison.CurrentCultureIgnoreCase));
                if ((property != null) && (property.Any()))
                {
                    PropertyInfo pi = property.First();
                    if (pi != null)
                    {
                        IEnumerable<ParameterValidationAttribute> attrs = GetParameterValidationAttributes(pi);
                        foreach (ParameterValidationAttribute attr in attrs)
                        {
                            // Only RASException is wrapped with the parameter name. Any other
                            // exception from Validate propagates as it is.
                            try
                            {
                                //
                                // test current "value" with criteria encapsulated inside ParameterValidationAttribute.
                                // exception is thrown for invalid parameter(s) value(s).
                                //
                                attr.Validate(pi.GetValue(model));
                            }
                            catch (RASException rx)
                            {
                                throw new RASAttributeValidationException(
                                    rx,
                                    ResourceName.IDS_VALIDATION_FAILED_FOR_PARAMATER,
                                    new Object[] { paramName }
                                );
                            }
                        } /* foreach( PropertyInfo pi ... ) */
                    }
                }
            }
            );

            //
            // complete validation - see for missing, required parameters
            //
            foreach (var kv in parameters)
            {
                if (kv.Value)
                    throw new RASAttributeValidationException(ResourceName.IDS_KEY_IS_A_MANDATORY_PARAMETER, new Object[] { kv.Key });
            }

            parameters.Clear();
        }

        /// <summary>
        /// This is virtual so subclasses can narrow or extend which attributes are applied.
        /// </summary>
        protected virtual IEnumerable<ParameterValidationAttribute> GetParameterValidationAttributes(PropertyInfo pInfo)
        {
            return pInfo.GetCustomAttributes<ParameterValidationAttribute>();
        }

        /// <summary>
        /// Launches a Process against the supplied IInputModel. This invokes specific
        /// pre-processing, core-processing and post-processing tasks by invoking PreProcess(), BeginProcess()
        /// and PostProcess() respectively.
        /// </summary>
        /// <param name="model">IInputModel instance specific to a process</param>
        /// <returns></returns>
        /// <exception cref="RASException">if the provided model is of wrong type specific to process or the process fails</exception>
        public virtual object BeginProcess(IInputModel model)
        {
            // Order matters here. The access check runs first, then model wiring and validation,
            // then the core process, then PostProcess, which runs only if the core process
            // returned normally.
            try
            {
                if (!AllowProcess())
                    throw new RASAuthenitcationException(ResourceName.IDS_SESSION_NOT_CONNECTED);

                //pre-process the model
                _PreProcess(model);

                //invoke process
                Object obj = BeginProcess();

                //post-process
                _PostProcess();

                return obj;

            }
            catch (RASException)
            {
                throw;
            }
            catch (Exception ex)
            {
                //Error in BeginProcess
                throw new RASException(RASAdminEngine.Core.Exceptions.ErrorCode.AdminEngine_WriteError, ResourceName.IDS_UNKNOWN_EXCEPTION_OCCURRED, new Object[] { ex });
            }
        }

        /// <summary>
        /// This method is invoked from the process class by the engine
        /// right after creation so that additional information that is normally
        /// not known by process instances can be supplied by the engine.
        /// </summary>
        /// <param name="handler">IProcessHandler instance specific to the process</param>
        public void SetProcessHandler(IProcessHandler handler)
        {
            Handler = handler;
        }

        protected void RemoveCurrentSession()
        {
            // The id is read for the log line before the context is removed from ContextManager.
            string message = "Removing the session: " + PEContext.GetContextId().ToString();
            NativeMethods.Sett_NativeLog(0u, 0x10000001u, message);

            ContextManager.RemoveContext(PEContext);
        }

        public IContext GetContext()
        {
            return this.PEContext;
        }

        public IRemoteSettings GetSession()
        {
            return this.CurrentSession;
        }


    }

    /// <summary>
    /// The Process Execution Interface (PEI) uses BaseProcess as the base
    /// type for all processes data collectors come in. This base new generic type allows
    /// for adding specific InputModel contracts for data collectors. A data collector is expected
    /// to inherit from this type so that specific model type information can be exposed to consumers
    /// by default.
    /// </summary>
    public abstract class BaseProcess<TInputModel> : BaseProcess, IProcess
        where TInputModel : IInputModel
    {
        /// <summary>
        /// This cast throws if the model passed to BeginProcess is not a TInputModel. It is null
        /// before BeginProcess wires a model.
        /// </summary>
        protected TInputModel InputModel => (TInputModel)m_inputModel;

        /// <summary>
        /// This is valid only after _PreProcess has set the model's parent process.
        /// </summary>
        protected APIVersion APIVersion => InputModel.GetParentProcess().GetContext().APIVersion;

        protected BaseProcess(IContext context) : base(context)
        {
        }

        /// <summary>
        /// Augmentation runs on the result only when a handler with a type augmenter is present.
        /// Otherwise the base result is returned unchanged.
        /// </summary>
        public override object BeginProcess(IInputModel model)
        {
            object retVal = base.BeginProcess(model);

            if(Handler == null)
            {
                return retVal;
            }

            ITypeAugmenter augmenter = Handler.GetTypeAugmenter();

            if (augmenter == null)
            {
                return retVal;
            }

            return augmenter.Augment(retVal, Handler.GetApiVersion());
        }
    }

    /// <summary>
    /// This class only implements the minimal behavior defined in
    /// ITypeAugmenter. The object to augment is left unchanged.
    /// </summary>
    /// <seealso cref="RASAdminEngine.Core.Interfaces.ITypeAugmenter" />
    public class EmptyTypeAugmenter : ITypeAugmenter
    {
        /// <summary>
        /// Augment the given object to the <paramref name="apiVersion" /> argument value. This implementation
        /// leaves the supplied object unchanged.
        /// </summary>
        /// <param name="instance">instance to augment</param>
        /// <param name="apiVersion">API version that the object needs to be augmented to.</param>
        /// <returns>
        /// Augmented <paramref name="instance" /> instance
        /// </returns>
        public object Augment(object instance, APIVersion apiVersion)
        {
            // The same reference is returned and no copy is made.
            return instance;
        }
    }

    /// <summary>
    /// This class imbibes discovering to the set of properties
    /// that contain a value that is a prospective candidate for augmentation
    /// of a given instance.
    /// </summary>
    class InstancePreprocessor
    {
        /// <summary>
        /// The instance.
        /// </summary>
        private readonly object instance;
        /// <summary>
        /// The API version.
        /// </summary>
        private readonly APIVersion apiVersion;
        /// <summary>
        /// The type factory.
        /// </summary>
        private ITypeFactory typeFactory;
        /// <summary>
        /// The collection.
        /// </summary>
        private System.Collections.IList collection;

        /// <summary>
        /// Initializes a new instance of the <see cref="InstancePreprocessor" /> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="version">The version.</param>
        /// <param name="typeFactory">The type factory.</param>
        internal InstancePreprocessor(object instance, APIVersion version, ITypeFactory typeFactory)
        {
            this.instance = instance;
            this.typeFactory = typeFactory;
            this.apiVersion = version;
        }

        /// <summary>
        /// Preprocesses the collection typed properties in the given instance.
        /// </summary>
        public void Execute()
        {
            PreprocessCollectionTypeProperties();
        }

        /// <summary>
        /// Preprocesses the collection type properties.
        /// </summary>
        private void PreprocessCollectionTypeProperties()
        {
            IEnumerable<PropertyInfo> collectionProperties = GetCollectionPropertiesFrom(instance);
            foreach (var pi in collectionProperties)
            {
                PreprocessCollectionProperty(pi);
            }
        }

        /// <summary>
        /// Preprocesses the collection property.
        /// </summary>
        /// <param name="property">The property.</param>
        /// <returns></returns>
        private void PreprocessCollectionProperty(PropertyInfo property)
        {
            // Properties whose collection does not implement IList, or whose value is null, are
            // skipped.
            collection = property.GetValue(instance) as System.Collections.IList;
            if (collection == null)
            {
                return;
            }

            PreprocessCollection(apiVersion);
        }

        /// <summary>
        /// Preprocesses the collection.
        /// </summary>
        /// <param name="apiVersion">The API version.</param>
        /// <returns></returns>
        private void PreprocessCollection(APIVersion apiVersion)
        {
            // Elements are replaced in place, so the original instance's list is mutated. Copies
            // go one level deep, and elements' own collections are not walked.
            for (var i = 0; i < collection.Count; i++)
            {
                var candidate = collection[i];
                var copyOfCandidateType = typeFactory.CopyType(candidate.GetType(), apiVersion);
                // Elements whose type has no copy for this API version keep the original object.
                if (copyOfCandidateType == null)
                {
                    continue;
                }

                // The copied type must have a constructor taking the original element.
                var copyOfInstance = Activator.CreateInstance(copyOfCandidateType, candidate);
                ReplaceElementAt(i, copyOfInstance);
            }
        }

        /// <summary>
        /// Replaces the element at.
        /// </summary>
        /// <param name="i">The i.</param>
        /// <param name="newElement">The new element.</param>
        private void ReplaceElementAt(int i, object newElement)
        {
            this.collection[i] = newElement;
        }

 /// <summary>
        /// Gets the collection properties from given instance.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <returns>Collection properties</returns>
        private static IEnumerable<PropertyInfo> GetCollectionPropertiesFrom(object instance)
        {
            var instanceType = instance.GetType();
            // Non-public and inherited properties are included, and any ICollection-typed property
            // qualifies.
            var collectionProperties = instanceType
                .GetProperties(
                    BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy)
                .Where(p => typeof(System.Collections.ICollection).IsAssignableFrom(p.PropertyType));
            return collectionProperties;
        }
    }

    /// <summary>
    /// This implementation of the ITypeAugmenter interface inspects the object
    /// to be augmented and adds elements one by one in the given object by
    /// creating copy instances of elements and replacing them with the elements
    /// itself.
    /// </summary>
    /// <seealso cref="RASAdminEngine.Core.Interfaces.ITypeAugmenter" />
    public class DefaultTypeAugmenter : ITypeAugmenter
    {
        /// <summary>
        /// The type factory.
        /// </summary>
        private readonly ITypeFactory typeFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultTypeAugmenter" /> class.
        /// </summary>
        /// <param name="typeFactory">The type factory.</param>
        public DefaultTypeAugmenter(ITypeFactory typeFactory)
        {
            this.typeFactory = typeFactory;
        }

        /// <summary>
        /// Augment the given object to the <paramref name="apiVersion" /> argument value. If the object is of type IEnumerable,
        /// it is iterated. Constructor of type of the instance object is identified and then preprocessed,
        /// which finds all the collections and replaces objects inside them with create copy instances of them respectively.
        /// </summary>
        /// <param name="instance">instance to augment</param>
        /// <param name="apiVersion">API version that the object needs to be augmented to.</param>
        /// <returns>
        /// Augmented <paramref name="instance" /> instance
        /// </returns>
        public object Augment(object instance, APIVersion apiVersion)
        {
            if (instance == null)
            {
                return instance;
            }

            var type = instance.GetType();
            // Arrays are cloned shallowly, so the caller's array keeps its original slots. Other
            // lists are rebuilt through the parameterless constructor of the same type.
            if (type.IsListOrArray()) {
                var collection1 = (System.Collections.IList)instance;
                if (type.IsArray)
                {
                    var array = (System.Collections.IList)((Array)instance).Clone();
                    for (var i = 0; i < array.Count; i++)
                    {
                        array[i] = AugmentAndCreateInstance(array[i], apiVersion);
                    }
                    return array;
                }
                var collection2 = (System.Collections.IList)Activator.CreateInstance(type);
                foreach (var child in collection1)
                {
                    collection2.Add(AugmentAndCreateInstance(child, apiVersion));
                }
                return collection2;
            }
            else
            {
                return AugmentAndCreateInstance(instance, apiVersion);
            }
        }

        /// <summary>
        /// Augments the and creates instance of given object.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="apiVersion">API version.</param>
        /// <returns>Augmented instance of given object.</returns>
        private object AugmentAndCreateInstance(object instance, APIVersion apiVersion)
        {
            // Nested collections are processed first, so a copy built from the instance sees the
            // already replaced elements. The instance's own lists are changed even when no copy
            // type exists.
            var preproc = new InstancePreprocessor(instance, apiVersion, typeFactory);
            preproc.Execute();

            var copy = typeFactory.CopyType(instance.GetType(), apiVersion);
            if (copy != null)
            {
                instance = typeFactory.CreateInstance(copy, instance);
            }

            return instance;
        }
    }
}

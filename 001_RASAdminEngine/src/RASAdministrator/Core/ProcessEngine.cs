/*
 * Keeps a static registry of process descriptions keyed by lowercased name, a table of non-default
 * API versions, and a type-keyed service table. The static constructor fills the service table
 * with a TypeFactory over a collectible dynamic module, a ResourceManager over the engine's string
 * resources, and a LocalizationService. Register, GetProcessByName and GetProcessVersion all
 * lowercase keys with the current culture, so lookups must go through them. ResolveParameterSet
 * chooses a PowerShell parameter set from the bound parameter names and the model's
 * ParameterAttribute metadata. Initialize only checks SignalRCommandAttribute consistency, and
 * Shutdown empties the registry.
 */
using RASAdminEngine.Core.CodeEmission;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;

namespace RASAdminEngine.Core
{
    public static class ProcessEngine
    {
        private static ConcurrentDictionary<string, IProcessInfo> registry = new ConcurrentDictionary<string, IProcessInfo>();
        /// <summary>
        /// Holds only versions other than v5, because GetProcessVersion returns v5 for any name
        /// missing here.
        /// </summary>
        private static ConcurrentDictionary<string, APIVersion> versionRegistry = new ConcurrentDictionary<string, APIVersion>();
        /// <summary>
        /// Holds one object per type key, and a later AddSingleton for the same type replaces the
        /// earlier entry.
        /// </summary>
        internal static ConcurrentDictionary<Type, object> Services = new ConcurrentDictionary<Type, object>();
        internal static AssemblyBuilder assemblyBuilder;
        internal static bool Saved = false;
        public static bool DisableRegister = false;
        static ProcessEngine()
        {
            // CreateModuleBuilder also sets the static assemblyBuilder as a side effect. The
            // returned ModuleBuilder is passed to the TypeFactory constructor through Activator.
            AddSingleton<ITypeFactory, TypeFactory>(CreateModuleBuilder("RASAdminLegacy"));
            AddSingleton<ResourceManager, ResourceManager>("RASAdminEngine.Resources.strings", Assembly.GetExecutingAssembly());

            // Set up services for the process engine
            AddSingleton<ILocalizationService, LocalizationService>();
                        
        }

        /// <summary>
        /// RunAndCollect lets the runtime unload the dynamic assembly once nothing references it.
        /// </summary>
        private static ModuleBuilder CreateModuleBuilder(string assemblyNameStr)
        {
            AppDomain currentDomain = AppDomain.CurrentDomain;
            AssemblyName assemblyName = new AssemblyName(assemblyNameStr);
            assemblyBuilder = AssemblyBuilder.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.RunAndCollect);
            // the emitted model types copy the engine's internal members (TypeFactory): let them reach them
            assemblyBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(System.Runtime.CompilerServices.IgnoresAccessChecksToAttribute).GetConstructor(new[] { typeof(string) }), new object[] { typeof(ProcessEngine).Assembly.GetName().Name }));

            return assemblyBuilder.DefineDynamicModule(assemblyNameStr);
        }

        public static ConcurrentDictionary<string, IProcessInfo> GetRegistry()
        {
            return registry;
        }

        /// <summary>
        /// Builds the implementation at once, with Activator choosing a constructor that matches
        /// args. If no constructor matches, Activator throws, and inside the static constructor
        /// that surfaces as a TypeInitializationException.
        /// </summary>
        public static void AddSingleton<TInterface, TImplementation>(params object[] args)
            where TInterface : class
            where TImplementation : class, TInterface
        {
            Services[typeof(TInterface)] = Activator.CreateInstance(typeof(TImplementation),args);
        }

        public static void AddSingleton<TInterface>(object pObj)
        {
            Services[typeof(TInterface)] = pObj;                     
        }

        /// <summary>
        /// Returns default(T), null for reference types, instead of throwing when nothing is
        /// registered. Lookup is by exact type, so an object registered under an interface is not
        /// found by its class type.
        /// </summary>
        public static T GetService<T>()
        {
            var type = typeof(T);
            if (!Services.ContainsKey(type))
            {
                return default(T);
            }

            return (T)Services[type];
        }

        /// <summary>
        /// Registers nothing. For every type in the assembly assignable to IProcess other than
        /// IProcess itself, abstract types and derived interfaces included, the first
        /// SignalRCommandAttribute must name that same type, or an exception is thrown.
        /// </summary>
        public static void Initialize(Assembly asm = null)
        {
            var assembly = asm ?? Assembly.GetExecutingAssembly();
            var processTypes = assembly.GetTypes().Where(t => typeof(IProcess).IsAssignableFrom(t) && t != typeof(IProcess));
            foreach (var pType in processTypes)
            {
                var processAttributes = pType.GetCustomAttributes<SignalRCommandAttribute>();
                if (processAttributes?.FirstOrDefault() is SignalRCommandAttribute pAttribute)
                {
                    if (pType != pAttribute.ProcessType)
                    {
                        throw new Exception("Failed to register process '" + pType.Name + "'. Specified type '" + pAttribute.ProcessType.Name
                        + "' does not match process type.");
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing while DisableRegister is set. The first registration of a key wins, and
        /// later calls with the same key are dropped together with their version.
        /// </summary>
        internal static void Register(string key, IProcessInfo info, APIVersion apiVersion)
        {
            if (DisableRegister)
                return;

            key = key.ToLower(CultureInfo.CurrentCulture);

            var result = registry.ContainsKey(key);

            if (!result)
            {
                var writeResult = registry.TryAdd(key, info);
                // v5 is the fallback GetProcessVersion returns, so it is never stored.
                if (apiVersion != APIVersion.v5)
                    versionRegistry.TryAdd(key, apiVersion);
            }
            
        }

        /// <summary>
        /// Null or empty keys and unknown names both throw with AdminEngine_InvalidArgument.
        /// </summary>
        public static IProcessInfo GetProcessByName(string key)
        {
            if (!string.IsNullOrEmpty(key) && registry.ContainsKey(key.ToLower(CultureInfo.CurrentCulture)))
            {
                return registry[key.ToLower(CultureInfo.CurrentCulture)];
            }
            else
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_REGISTRY_DOES_NOT_CONTAIN_PROCESS, key);
            }
        }

        public static APIVersion GetProcessVersion(string key)
        {
            if (!string.IsNullOrEmpty(key) && versionRegistry.ContainsKey(key.ToLower(CultureInfo.CurrentCulture)))
            {
                return versionRegistry[key.ToLower(CultureInfo.CurrentCulture)];
            }

            return APIVersion.v5;
        }

        public static string ResolveParameterSet(BoundParams boundParams, IInputModel model)
        {
            if (boundParams == null || model == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);
            }

            // With nothing bound, the model's default set is the answer.
            if (boundParams.Count == 0)
            {
                return model.DefaultParameterSetName();
            }

            var pInfos = new List<PropertyInfo>();
            // Bound names are matched case-insensitively against public instance properties. Names
            // that match no property, or a property without ParameterAttribute, are ignored.
            boundParams.ForEach(pinfoName =>
            {
                var pInfo = model.GetType().GetProperty(pinfoName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (pInfo != null && pInfo.GetCustomAttributes<System.Management.Automation.ParameterAttribute>().Any())
                {
                    pInfos.Add(pInfo);
                }
            });

            // Every bound name was ignored, so the literal wildcard name is returned, not the
            // model's default set.
            if (pInfos.Count == 0)
            {
                return "__AllParameterSets";
            }

            // Starts as the wildcard. The first property that names specific sets replaces it, and
            // each later one intersects with it. A property declared only under __AllParameterSets
            // leaves the list unchanged. Example: bound A in {S1,S2} and bound B in {S2,S3} gives
            // [S1,S2], then [S2].
            List<string> psNames = new List<string>() { "__AllParameterSets" };
            foreach (var propInfo in pInfos)
            {
                var propPsNames = new List<string>();

                foreach (var param in propInfo.GetCustomAttributes<System.Management.Automation.ParameterAttribute>())
                {
                    // All Parameter Sets is not considered here.
                    if (param.ParameterSetName != "__AllParameterSets")
                        propPsNames.Add(param.ParameterSetName);
                }

                if (propPsNames.Count > 0)
                {
                    if (psNames.Contains("__AllParameterSets"))
                    {
                        psNames = propPsNames;
                    }
                    else
                    {
                        var commonPsName = new List<string>();
                        foreach (var ps in propPsNames)
                        {
                            if (psNames.Contains(ps))
                                commonPsName.Add(ps);
                        }
                        psNames = commonPsName;
                        if (commonPsName.Count == 0)
                        {
                            // No set accepts every bound parameter; the empty list fails the count
                            // check below.
                            break;
                        }
                    }
                }
            }

            // Example: bound A appears in S1 and S2, so psNames is [S1,S2]. If S2 has a mandatory
            // property that was not bound, only S1 survives.
            if (psNames.Count > 1)
            {
                // secondary pass to check all mandatory parameters if more than one parameter set is resolved.
               
                var newPsName = new List<string>();                
                foreach (var parameterSetName in psNames)
                {
                    var mandatoryParams = new List<PropertyInfo>();
                    // Consider only mandatory parameters in a parameter set
                    foreach (var parameter in model.GetType().GetProperties(BindingFlags.IgnoreCase | BindingFlags.Public | BindingFlags.Instance))
                    {                                                
                        // A property counts as mandatory only when an attribute names this exact
                        // set (case-insensitive) with Mandatory true. Mandatory attributes under
                        // __AllParameterSets are not counted here.
                        if(parameter.GetCustomAttributes(false).OfType<System.Management.Automation.ParameterAttribute>().Where(p => p.ParameterSetName.Equals(parameterSetName, System.StringComparison.CurrentCultureIgnoreCase) && p.Mandatory.Equals(true)).Any())                            
                            mandatoryParams.Add(parameter);                            
                    }

                    var missingMandatory = false;

                    // Iterate over the mandatory params and check if each one was bound
                    foreach (var mandatoryInfo in mandatoryParams)
                    {
                        if (!pInfos.Contains(mandatoryInfo))
                        {
                            missingMandatory = true;
                            break;
                        }
                    } 
                    if (!missingMandatory)
                    {
                        newPsName.Add(parameterSetName);                        
                    }
                    
                }
                // If multiple PS can be resolved keep it common..
                if (newPsName.Count > 0)
                    psNames = newPsName;

            }

            // Throws both when no set matched and when several sets still fit.
            if (psNames.Count != 1)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_PARAMETER_SET_NAME_COULD_NOT_BE_RESOLVED);

            var psName = psNames[0];

            // Reached when every recognised bound property is declared only under
            // __AllParameterSets.
            if (psName == "__AllParameterSets")
                psName = model.DefaultParameterSetName();
            
            return psName;
        }

        /// <summary>
        /// Only the process registry is cleared; versionRegistry and Services keep their entries.
        /// </summary>
        public static void Shutdown()
        {
            registry.Clear();
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>Lets the dynamic assembly of the emitted model types reach the engine's internal members (honoured by the runtime by name).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    internal sealed class IgnoresAccessChecksToAttribute : Attribute
    {
        public IgnoresAccessChecksToAttribute(string assemblyName) { AssemblyName = assemblyName; }
        public string AssemblyName { get; }
    }
}

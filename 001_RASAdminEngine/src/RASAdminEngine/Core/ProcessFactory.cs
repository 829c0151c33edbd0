/*
 * Creates process instances by reflection, after checking that the requested type implements
 * IProcess.
 */
using System;
using System.Reflection;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core
{
    public class ProcessFactory
    {
        public virtual IProcess CreateProcess(Type procType, params object[] ctorArgs)
        {
            // A null type also fails this check, so callers get the engine's exception instead of
            // an error from Activator.
            if (procType == null || !typeof(IProcess).IsAssignableFrom(procType))
                throw new RASAdminEngineException(ResourceName.IDS_TYPE_IS_NOT_VALID, procType, "IProcess");

            return (IProcess)Activator.CreateInstance(procType, ctorArgs);           
        }
    }
}

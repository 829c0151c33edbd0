/*
 * Removes one custom variable, selected by name, from a provider. UpdateObject resolves the
 * provider object through the base model's GetProviderObject. It finds the variable with a
 * case-insensitive current-culture name match and removes it, throwing when no variable matches.
 * The process class only binds this model to BaseSetProviderCustomProc.
 */
using System;
using System.Collections.Generic;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Process;
using Parameter = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class RemoveProviderCustomVariableProcModel : BaseSetProviderCustomProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string VariableName { get; set; }

        public override bool UpdateObject(Provider model)
        {
            if (model == null)
            {
                return false;
            }

            var provider = GetProviderObject(model);

            // Find returns the first match only, so "path" matches a variable named "PATH" and any
            // later duplicate is kept.
            var variable = provider.Variables.Find(x => x.Name.Equals(VariableName, StringComparison.CurrentCultureIgnoreCase));

            // A missing variable throws ObjectNotFound rather than returning false, which leaves
            // the list unchanged.
            if (variable == null)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound,
                    ResourceName.IDS_ENTRY_NOT_IN_LIST);
            }

            provider.Variables.Remove(variable);

            return true;
        }
    }

    [RASAdminEngine.Core.Attributes.SignalRCommand("Remove", "ProviderCustomVariable", typeof(RemoveProviderCustomVariableProc), typeof(RemoveProviderCustomVariableProcModel), RASAdminEngine.Core.Interfaces.APIVersion.v5)]
    public class RemoveProviderCustomVariableProc : BaseSetProviderCustomProc<RemoveProviderCustomVariableProcModel>
    {
        public RemoveProviderCustomVariableProc(RASAdminEngine.Core.Context context) : base(context) { }
    }
}

/*
 * Adds a named customization variable to a custom-type provider. The input must carry exactly one
 * of a plain Value or a SecureValue, and ValidateInputModel enforces this before any update.
 * UpdateObject runs the shared base update, checks that the provider is a CustomProvider, and
 * rejects a name already in its variable list. It then creates the variable and stores the value
 * through the current session. Provider lookup by server name or Id comes from the
 * BaseSetProviderCustomProc base classes.
 */
using System;
using RASAdminEngine.Core;
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.Parsing;
using System.Management.Automation;
using System.Security;

namespace RASAdminEngine.Processes.ProviderProc
{
    /// <summary>
    /// Both Value and SecureValue are optional at the parameter level; the one-of-two rule is
    /// checked in code below.
    /// </summary>
    public class AddProviderCustomVariableProcModel : BaseSetProviderCustomProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateLength]
        public string VariableName { set; get; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string Value { set; get; }

        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString SecureValue { set; get; }

        /// <summary>
        /// A value counts as given only when it is non-empty, so Value "" together with an empty
        /// SecureValue throws the "value or secure value" error, and setting both throws the "value
        /// and secure value" error.
        /// </summary>
        public override bool ValidateInputModel()
        {
            bool validateNormalValue = false;
            bool validateSecureValue = false;

            if (!string.IsNullOrEmpty(Value))
                validateNormalValue = true;

            if (SecureValue != null && SecureValue.Length > 0)
                validateSecureValue = true;

            if (!validateNormalValue && !validateSecureValue)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_VALUE_OR_SECUREVALUE);

            if (validateNormalValue && validateSecureValue)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_VALUE_AND_SECUREVALUE);

            return base.ValidateInputModel();
        }

        public override bool UpdateObject(Provider model)
        {
            if (model == null)
                return false;

            // Its result is ignored; this method returns true whenever it finishes without
            // throwing.
            base.UpdateObject(model);

            // Check if type is custom
            CustomProvider provider = GetProviderObject(model);
            // The name match ignores case under the current culture, so "Path" blocks a later
            // "PATH".
            CustomizationVariable variable = provider.Variables.Find(v => v.Name.Equals(VariableName, StringComparison.CurrentCultureIgnoreCase));
            if (variable != null)
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_ResourceExists, ResourceName.IDS_KEY_ALREADY_IN_LIST, "Variable");

            variable = new CustomizationVariable(VariableName);
            // The value is set after construction, and the session is passed along with both
            // inputs, only one of which is set after validation.
            variable.UpdateValue(Value, SecureValue, ParentProcess.GetSession());
            provider.Variables.Add(variable);
            return true;
        }
    }

    [SignalRCommand("Add", "ProviderCustomVariable", typeof(AddProviderCustomVariableProc), typeof(AddProviderCustomVariableProcModel), Core.Interfaces.APIVersion.v5)]
    public class AddProviderCustomVariableProc : BaseSetProviderCustomProc<AddProviderCustomVariableProcModel>
    {
        public AddProviderCustomVariableProc(Context context) : base(context) { }
    }
}

/*
 * Renames a provider's custom variable and updates its value. Validation rejects input that
 * carries both a plain Value and a non-empty SecureValue before the base checks run. UpdateObject
 * gets the provider through GetProviderObject, looks the variable up by name, and renames it if
 * asked. It then passes both values, together with the parent process's session, to UpdateValue.
 * The process class registers the command for API v5 and adds nothing to its base.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using Newtonsoft.Json;
using System.Security;
using RASAdminEngine.Core.Interfaces;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.ProviderProc
{
    public class SetProviderCustomVariableProcModel : BaseSetProviderCustomProcModel
    {
        [Parameter(Mandatory = true)]
        [ValidateNotNullOrEmpty]
        [RASOptions(HiddenInREST = true)]
        public string VariableName { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 40)]
        public string NewVariableName { get; set; }
        [Parameter(Mandatory = false)]
        [ValidateLength(0, 250)]
        public string Value { get; set; }
        /// <summary>
        /// Read from JSON through SecureStringConverter; ValidatePassword limits it to 250
        /// characters.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidatePassword(MaxLength = 250)]
        [JsonConverter(typeof(SecureStringConverter))]
        public SecureString SecureValue { get; set; }
        /// <summary>
        /// Value "abc" with a null or empty SecureValue passes; "abc" with a non-empty SecureValue
        /// throws.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (!string.IsNullOrEmpty(Value) && SecureValue != null && SecureValue.Length > 0)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_PARAMETERS_FOR_VALUE_AND_SECUREVALUE);

            return base.ValidateInputModel();
        }
        public override bool UpdateObject(Core.OutputModels.Provider.Provider model)
        {
            if (model == null)
                return false;
            var provider = GetProviderObject(model);
            // The name match ignores case under the current culture, and List.Find returns the
            // first match in list order.
            var variable = provider.Variables.Find(v => v.Name.Equals(this.VariableName, System.StringComparison.CurrentCultureIgnoreCase));
            if (variable == null)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
            if (!string.IsNullOrEmpty(this.NewVariableName))
                variable.Name = this.NewVariableName;
            // Both values are passed even when null or empty; UpdateValue decides which one
            // applies.
            variable.UpdateValue(this.Value, this.SecureValue, this.ParentProcess.GetSession());
            return true;
        }
    }
    [SignalRCommand("Set", "ProviderCustomVariable", typeof(SetProviderCustomVariableProc), typeof(SetProviderCustomVariableProcModel), APIVersion.v5)]
    public class SetProviderCustomVariableProc : BaseSetProviderCustomProc<SetProviderCustomVariableProcModel>
    {
        public SetProviderCustomVariableProc(Context context) : base(context)
        {
        }
    }
}

/*
 * Defines the input for invoking AD integration settings validation, either the general form or
 * the AWS form. The two mandatory switches, Validate and ValidateAWS, sit in separate parameter
 * sets, so a PowerShell caller picks exactly one. The AWS credential and region properties belong
 * only to the ValidateAWS set. Properties with no ParameterSetName belong to every set. The
 * derived model changes nothing except its default set name, so callers that build it land on the
 * AWS path.
 */
using System.Management.Automation;
using System.Security;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Interfaces;

namespace RASAdminEngine.Processes.ADIntegrationSettingsProc
{
    public class InvokeADIntegrationSettingsProcModel : BaseInputModel<ADIntegrationSettings>
    {
        /// <summary>
        /// This mandatory switch selects the general validation set. It is hidden from REST clients
        /// and read from JSON through SwitchParameterConverter.
        /// </summary>
        [Parameter(ParameterSetName = "Validate", Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter Validate { get; set; }

        [Parameter(ParameterSetName = "ValidateAWS", Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SwitchParameterConverter))]
        public SwitchParameter ValidateAWS { get; set; }

        /// <summary>
        /// This property takes part in PowerShell binding but is kept out of the REST surface by
        /// HiddenInREST.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(HiddenInREST = true)]
        public uint EnrollmentServerId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string CertificateAuthority { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string EnrollmentAgentUsername { get; set; }

        /// <summary>
        /// The SecureStringConverter lets the password arrive as JSON while being held as a
        /// SecureString in memory.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidatePassword]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SecureStringConverter))]
        public SecureString EnrollmentAgentPassword { get; set; }

        [Parameter(Mandatory = false)]
        [ValidateLength]
        public string NLAUsername { get; set; }

        /// <summary>
        /// This property has no Parameter attribute, so PowerShell binding does not expose it as a
        /// cmdlet parameter. It still carries password validation and the SecureString JSON
        /// converter.
        /// </summary>
        [ValidatePassword]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SecureStringConverter))]
        public SecureString NLAPassword { get; set; }

        /// <summary>
        /// AccessKeyId, SecretAccessKey and Region bind only when the ValidateAWS set is active,
        /// and each of them is optional within that set.
        /// </summary>
        [Parameter(ParameterSetName = "ValidateAWS", Mandatory = false)]
        [ValidateLength]
        public string AccessKeyId { get; set; }

        [Parameter(ParameterSetName = "ValidateAWS", Mandatory = false)]
        [ValidatePassword]
        [Newtonsoft.Json.JsonConverter(typeof(RASAdminEngine.Core.Parsing.SecureStringConverter))]
        public SecureString SecretAccessKey { get; set; }

        [Parameter(ParameterSetName = "ValidateAWS", Mandatory = false)]
        [ValidateLength]
        public string Region { get; set; }

        /// <summary>
        /// This set name is used when the caller's arguments do not settle the set, which makes
        /// general validation the fallback.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Validate";
        }
    }

    /// <summary>
    /// This subclass overrides only DefaultParameterSetName, which moves the fallback to the AWS
    /// parameter set.
    /// </summary>
    public class InvokeValidateAWSADIntegrationSettingsProcModel : InvokeADIntegrationSettingsProcModel
    {
        public override string DefaultParameterSetName()
        {
            return "ValidateAWS";
        }
    }
}

/*
 * Declares the input for removing a farm: a mandatory Username at position 0 and a mandatory
 * Password at position 1, both in the ServerCreds set. The password goes to and from JSON through
 * SecureStringConverter.
 */
using System.Management.Automation;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Attributes;
using Newtonsoft.Json;
using RASAdminEngine.Core.Parsing;
using System.Security;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Processes.FarmProc
{
    public class RemoveRASFarmProcModel : BaseInputModel
    {

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ServerCreds, Position = 0)]
        public string Username { get; set; } = string.Empty;

        [ValidateNotNullOrEmpty]
        [Parameter(Mandatory = true, ParameterSetName = ParameterSet.ServerCreds, Position = 1)]
        [Newtonsoft.Json.JsonConverter(typeof(SecureStringConverter))]
        public SecureString Password { get; set; }


        /// <summary>
        /// Returns AllParameterSets as the default set, and Validate below adds no checks beyond
        /// the attributes.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}

using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels.MFA;
using RASAdminEngine.Core.Parsing;

namespace RASAdminEngine.Processes.MFAProc
{
    /// <summary>
    /// Extends <see cref="InvokeListObjInputModel{MFA}"/> to encapsulate the input parameters for <see cref="InvokeMFAProc"/>.
    /// </summary>
    public class InvokeMFAProcModel : InvokeListObjInputModel<MFA>
    {
        /// <summary>
        /// Gets or sets the unique ID of an existing <see cref="MFA"/> object.
        /// </summary>
        [Parameter(ParameterSetName = "Id-Duplicate", Position = 0, Mandatory = true)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id
        {
            // Stored in the inherited m_Id field, which the base duplicate process uses to select
            // the source object.
            get => m_Id;
            set => m_Id = value;
        }

        /// <summary>
        /// Gets or sets the existing <see cref="MFA"/> object.
        /// </summary>
        [Parameter(ParameterSetName = "InputObject-Duplicate", Position = 0, Mandatory = true, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public new MFA InputObject
        {
            // If the inherited field holds something that is not an MFA, this cast throws
            // InvalidCastException.
            get => (MFA) (object) m_InputObject;
            // Stored in the inherited m_InputObject field, which is the alternative to Id for
            // choosing the object to duplicate.
            set => m_InputObject = value;
        }

        /// <summary>
        /// Indicates that this command will duplicate the object.
        /// </summary>
        [Parameter(ParameterSetName = "Id-Duplicate", Mandatory = true)]
        [Parameter(ParameterSetName = "InputObject-Duplicate", Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter Duplicate
        {
            // Backed by the inherited m_Duplicate field. InvokeMFAProc checks this switch only
            // after CheckConnection, ValidateADAccess and ImportVendor.
            get => m_Duplicate;
            set => m_Duplicate = value;
        }

        /// <summary>
        /// Gets or sets the <see cref="SwitchParameter"/> to validate MFA connection.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter CheckConnection { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="SwitchParameter"/> to validate AD Access for MFA.
        /// </summary>
        [Parameter(ParameterSetName = nameof(ValidateADAccess), Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter ValidateADAccess { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="SwitchParameter"/> to import vendor file for MFA.
        /// </summary>
        [Parameter(ParameterSetName = nameof(ImportVendor), Mandatory = true)]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter ImportVendor { get; set; }

        /// <summary>
        /// Gets or sets the server identification.
        /// It is an IP address of the MFA server to validate the connection.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        [ValidateServer]
        public string Server { get; set; }

        /// <summary>
        /// Gets or sets the server identification of the backup MFA server.
        /// It is an IP address of backup MFA server to validate the connection.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        [ValidateServer]
        public string BackupServer { get; set; }

        /// <summary>
        /// Gets or sets the port number of the MFA server through which to communicate and validate MFA connection.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        [ValidateRange(0, 65535)]
        [ValidateNotNullOrEmpty]
        public uint Port { get; set; }

        /// <summary>
        ///  Gets or sets the server identification to connect and validate connection status against a High Availability configured server.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        public HAMode HAMode { get; set; }

        /// <summary>
        /// Gets or sets the time in seconds, to connect and validate connection status of MFA server.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        [ValidateRange(0, 999)]
        [ValidateNotNullOrEmpty]
        public uint Timeout { get; set; }

        /// <summary>
        /// Gets or sets the retry count, to connect and validate connection status of MFA server.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        [ValidateRange(0, 999)]
        [ValidateNotNullOrEmpty]
        public uint Retries { get; set; }

        /// <summary>
        /// Gets or sets the password encoding that we use as we communicate with MFA server.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        public PasswordEncoding PasswordEncoding { get; set; }

        /// <summary>
        /// Gets or sets the MFA attribute that defines how to validate the connection of MFA server.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        public List<MFARadiusAttr> AttributeInfoList { get; set; }

        /// <summary>
        /// Indicates that the MFA check connection operation will enforce a message authenticator.
        /// </summary>
        [Parameter(ParameterSetName = nameof(CheckConnection), Mandatory = false)]
        public bool EnforceMessageAuthenticator { get; set; }

        /// <summary>
        /// Gets or sets the site ID through which to validate MFA AD access.
        /// </summary>
        [Parameter(ParameterSetName = nameof(ValidateADAccess), Mandatory = false, Position = 1)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId
        {
            // Writes the inherited m_SiteId, which InvokeMFAProc reads directly. If the parameter
            // is omitted it stays 0, and the current session's site is filled in before AD access
            // is validated.
            get => m_SiteId;
            set => m_SiteId = value;
        }

        /// <summary>
        /// Gets or sets the name of the custom AD attribute through which to validate MFA AD access.
        /// </summary>
        [Parameter(ParameterSetName = nameof(ValidateADAccess), Mandatory = false)]
        [ValidateLength(1, 200)]
        public string ADCustomAttribute { get; set; }

        /// <summary>
        /// Gets or sets the user name of the MFA user.
        /// </summary>
        [Parameter(ParameterSetName = nameof(ValidateADAccess), Mandatory = true)]
        public string UserPrincipalName { get; set; }

        /// <summary>
        /// Gets or sets the path of the vendor file that is to be imported.
        /// </summary>
        [Parameter(ParameterSetName = nameof(ImportVendor), Mandatory = true)]
        [ValidateLength(0, 255)]
        // 255 is to restrict filePath length
        [RASOptions(HiddenInREST = true)]
        [FilePath(".ini", ".def")]
        public string VendorFile
        {
            // Returns the path with environment variables already expanded, because expansion
            // happens when the value is set.
            get => _vendorFile;
            set
            {
                // Null is ignored, so an earlier path is kept instead of being cleared. For
                // example, %TEMP%\vendors.ini becomes the full temp folder path. Variables that
                // are not defined stay in their %NAME% form.
                if (value != null) _vendorFile = Environment.ExpandEnvironmentVariables(value);
            }
        }

        /// <summary>
        /// Holds only the expanded path, never the raw text that was passed in.
        /// </summary>
        private string _vendorFile { get; set; }

        /// <see cref="InputModel.DefaultParameterSetName"/>
        public override string DefaultParameterSetName()
        {
            // Used when no parameter set can be resolved. In that set both Id and Duplicate are
            // mandatory, so the default action is duplicating by ID.
            return "Id-Duplicate";
        }
    }
}

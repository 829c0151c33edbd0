using System.Management.Automation;
using System.Security;
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Processes.SettingsProc
{
    /// <summary>
    /// The class starts with the Auto Generated Param Class.
    /// </summary>

    public class SetProxySettingsProcModel : BaseInputModel<RASProxySettings>
    {
        /// <summary>
        /// This is an object selector, not a setting: UpdateObject never copies it. When omitted it
        /// is 0.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        [Parameter(Mandatory = false)]
        public ProxyMode? HTTPProxyMode { get; set; } = null;

        [Parameter(Mandatory = false)]
        //Can be IP address too. PS not general enough for this type of named union(string or IPAddress)
        public string HttpProxyAddress { get; set; } = null;

        /// <summary>
        /// Null keeps the current port. Otherwise it must be 1 to 65535.
        /// </summary>
        [Parameter(Mandatory = false)]
        [ValidateRange(1, 65535)]
        public uint? HttpProxyPort { get; set; } = null;

        [Parameter(Mandatory = false)]
        [ValidateNotNullOrEmpty]
        [JsonConverterAttribute(typeof(SecureStringConverter))]
        public SecureString HttpProxyPwd { get; set; } = null;

        [Parameter(Mandatory = false)]
        public string HttpProxyUser { get; set; } = null;

        [Parameter(Mandatory = false)]
        public bool? HttpProxyRequiresAuth { get; set; } = null;

        /// <summary>
        /// Override method to update object properties with custom
        /// code. This method will be called by default object serializer.
        /// \return The method must return false if any of the object
        /// properties is failed to overwrite with input value or if any
        /// error occurred while updating the properties.
        /// </summary>
        public override bool UpdateObject(RASProxySettings model)
        {
            if (model == null) return false;

            if (HTTPProxyMode != null)
                model.HttpProxyMode = HTTPProxyMode.GetValueOrDefault();
            if (HttpProxyAddress != null)
                model.HttpProxyAddress = HttpProxyAddress;
            if (HttpProxyPort != null)
                model.HttpProxyPort = HttpProxyPort.GetValueOrDefault();
            if (HttpProxyUser != null)
                model.HttpProxyUser = HttpProxyUser;
            // The model stores the hash from GetHashedPassword, never the SecureString itself.
            // ValidateNotNullOrEmpty rejects an empty value at PowerShell binding, so this path
            // has no way to clear the password.
            if (HttpProxyPwd != null)
                model.HttpProxyPwd = new CommonProcessHelper(ParentProcess.GetSession()).GetHashedPassword(HttpProxyPwd, RASObject.System);
            // Written on every call, but GetValueOrDefault falls back to the current value, so
            // null still means "unchanged".
            model.HttpProxyRequiresAuth = HttpProxyRequiresAuth.GetValueOrDefault(model.HttpProxyRequiresAuth);

            return true;
        }
    }

    [SignalRCommand("Set", "ProxySettings", typeof(SetProxySettingsProc), typeof(SetProxySettingsProcModel), Core.Interfaces.APIVersion.v5)]
    public class SetProxySettingsProc : BaseProcess<SetProxySettingsProcModel>
    {
        private readonly GenericProcessHelper GenericProcessHelper;

        public SetProxySettingsProc(Context context)
            : base(context)
        {
            GenericProcessHelper = new GenericProcessHelper(CurrentSession);
        }

        /// <summary>
        /// Invokes the cmdlet to make function calls.
        /// </summary>
        protected override object BeginProcess()
        {
            var newModel = new RASProxySettings();

            GenericProcessHelper.UpdateGenObjSettings(InputModel, newModel, typeof(RASProxySettings));
            CurrentSession.Log("RAS proxy settings updated.", Core.LogLevel.Verbose);
            return null;
        }
    }
}

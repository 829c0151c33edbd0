using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.OutputModels.ConnectionBrokers;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    /// <summary>
    /// <para type="synopsis">Sets the default connection broker settings.</para>
    /// <para type="description">
    /// The Set-RASConnectionBrokerDefaultSettings cmdlet sets the default settings for connection brokers.
    /// <para>If connection brokers were migrated from RAS Session Broker 3.4 on Windows
    /// Server 2016 using the <c>-MigrateFrom</c> option of the Install-RASConnectionBroker
    /// cmdlet, you can replicate default site settings using the <c>-ReplicateDefaultSettings</c>
    /// option of the Install-RASConnectionBroker cmdlet.</para>
    /// <para>If you don't want to replicate settings to one or more connection brokers,
    /// for example, because you want to enable the API on some but not all brokers, you can
    /// migrate default settings using the Get-RASConnectionBrokerDefaultSettings cmdlet with
    /// the Migrate parameter specified. The Get-RASConnectionBrokerDefaultSettings cmdlet
    /// produces a deserialized object, which you can modify to suit your needs before passing
    /// to the Set-RASConnectionBrokerDefaultSettings cmdlet to specify each broker's default
    /// site settings.</para>
    /// </para>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerDefaultSettings -EnableAPI $True</para>
    ///   <para>Sets enable API to true for the default site in the connection broker repository.</para>
    /// </example>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBrokerDefaultSettings $migratedSettings</para>
    ///   <para>Transfers connection broker settings from RAS Session Broker on Windows Server 2016
    /// to the connection broker repository for the local site.</para>
    /// </example>
    /// </summary>
    [SignalRCommand(
        "Set",
        "ConnectionBrokerDefaultSettings",
        typeof(SetConnectionBrokerDefaultSettingsProc),
        typeof(SetConnectionBrokerDefaultSettingsProcModel),
        APIVersion.v5
    )]
    public class SetConnectionBrokerDefaultSettingsProc : BaseProcess<SetConnectionBrokerDefaultSettingsProcModel>
    {
        private readonly ListsProcessHelper ListsProcessHelper;

        public SetConnectionBrokerDefaultSettingsProc(Context context) : base(context)
        {
            ListsProcessHelper = new ListsProcessHelper(CurrentSession);
        }

        protected override object BeginProcess()
        {
            // SiteId is passed as given, including 0. Unlike the API and auto-promotion procs,
            // this one does not substitute the current site itself.
            var model = new ConnectionBrokerDefaultSiteSettings();
            ListsProcessHelper.UpdateDefaultListObject(InputModel, model, InputModel.SiteId, InputModel.APLock);

            return null;
        }
    }

    /// <summary>
    /// Input for the default site settings. Every setting is nullable or null by default, so an
    /// omitted parameter leaves the stored value unchanged.
    /// </summary>
    public class SetConnectionBrokerDefaultSettingsProcModel : BaseInputModel<ConnectionBrokerDefaultSiteSettings>
    {
        /// <summary>
        /// <para type="description">The <c>SiteId</c> parameter specifies the target site.
        /// By default, this cmdlet sets the settings for the local site if you don't
        /// specify this parameter.</para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateRange, RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }
        /// <summary>
        /// <para type="description">
        /// <para>The <c>EnableAPI</c> parameter specifies whether to enable or disable the RAS Connection Broker REST API.</para>
        /// <para>If specified value of this flag is different from current setting value, SettingsPropagationFlags bit mask is set to PENDING.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? EnableAPI { get; set; }

        /// <summary>
        /// <para type="description">
        /// The <c>APIPort</c> parameter specifies the TCP port for communicating with the
        /// RAS Connection Broker REST API.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateRange(1, 65535)]
        public uint? APIPort { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>MinSSLVersion</c> parameter specifies the minimum acceptable
        /// Secure Sockets Layer (SSL) encryption protocol version as a value of the
        /// <c>AcceptedSSLVersion</c> enumeration.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public AcceptedSSLVersion? MinSSLVersion { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>CipherStrength</c> parameter specifies the broker cipher-strength level
        /// as a value of the <c>OutputModels.CipherStrength</c> enumeration.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public CipherStrength? CipherStrength { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>Cipher</c> parameter specifies the list of acceptable cryptographic
        /// algorithms as a cipher string.</para>
        /// <para>If you specify this parameter without also specifying the <c>CipherStrength</c>
        /// parameter with a valid value, the cipher-strength level is changed to
        /// <c>Custom</c>.</para>
        /// <para>By default, if you don't specify this parameter, the existing cipher string is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateLength(0, 255)]
        public string Cipher { get; set; } = null;

        /// <summary>
        /// <para type="description">
        /// <para>The <c>CipherPreference</c> parameter specifies whether the SSL encryption
        /// protocol uses server ciphers instead of client ciphers. $True uses server ciphers,
        /// $False uses client ciphers.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? CipherPreference { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>CertificateId</c> parameter specifies the identifier of the digital
        /// signing certificate used by the RAS Connection Broker REST API.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateRange(0, uint.MaxValue)]
        public uint? CertificateId { get; set; }
        /// <summary>
        /// <para type="description">
        /// The APIToken parameter specifies the token used to secure communication with the
        /// REST API. If this parameter is omitted, the existing value is kept unchanged.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateLength(1, 40)]
        public string APIToken { get; set; }

        /// <summary>
        /// Applies only the supplied parameters to the default site's API settings and returns
        /// false only for a null model. The order matters: CipherStrength is settled before
        /// SetCipherStr runs, so the cipher string is rebuilt against the final strength.
        /// </summary>
        public override bool UpdateObject(ConnectionBrokerDefaultSiteSettings model)
        {
            if (model == null)
                return false;

            // Each ?? below keeps the stored value when that parameter was omitted.
            model.APISettings.EnableAPI = EnableAPI ?? model.APISettings.EnableAPI;

            model.APISettings.APIPort = APIPort ?? model.APISettings.APIPort;

            model.APISettings.MinSSLVersion = MinSSLVersion ?? model.APISettings.MinSSLVersion;

            model.APISettings.CipherPreference = CipherPreference ?? model.APISettings.CipherPreference;

            model.APISettings.CertificateId = CertificateId ?? model.APISettings.CertificateId;

            // Cipher text without CipherStrength forces Custom. Cipher text with a CipherStrength
            // keeps the given strength. An empty Cipher counts as omitted. For example, -Cipher
            // "X" alone gives Custom, while -Cipher "X" -CipherStrength High gives High.
            if (!string.IsNullOrEmpty(Cipher) && !CipherStrength.HasValue)
                model.APISettings.CipherStrength = RASAdminEngine.Core.OutputModels.CipherStrength.Custom;
            else
                model.APISettings.CipherStrength = CipherStrength ?? model.APISettings.CipherStrength;

            // The cipher string is rebuilt whenever anything it depends on was given: the SSL
            // version, the strength or cipher text. Cipher can be null here when only the version
            // or strength changed. A false result throws, but the assignments above have already
            // been applied to this model object.
            if (MinSSLVersion.HasValue || CipherStrength.HasValue || !string.IsNullOrEmpty(Cipher))
            {
                if (!model.SetCipherStr(Cipher))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_UPDATE_CIPHER_STRING);
            }

            // Only a non-empty token replaces the stored one, so this path never clears an
            // existing token.
            if (!string.IsNullOrEmpty(APIToken))
            {
                model.APISettings.APIToken = APIToken;
            }

            return true;
        }
    }
}

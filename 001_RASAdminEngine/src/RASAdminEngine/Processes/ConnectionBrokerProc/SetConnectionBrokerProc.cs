using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Net;
using System.Management.Automation;

namespace RASAdminEngine.Processes.ConnectionBrokerProc
{
    /// <summary>
    /// <para type="synopsis">Updates connection broker settings.</para>
    /// <para type="description">
    /// <para>The Set-RASConnectionBroker cmdlet updates a Remote Desktop connection broker in the broker repository.</para>
    /// <example>
    ///   <para>PS C:\> Set-RASConnectionBroker -Server "server1.contoso.com" -Description "new_desc"</para>
    ///   <para>Sets the description text for the standby connection broker with the host name server1.contoso.com to "new_desc".</para> 
    /// </example>
    /// </para>
    /// </summary>
    [SignalRCommand(
        "Set",
        "Broker",
        typeof(SetConnectionBrokerProc),
        typeof(SetConnectionBrokerProcModel),
        APIVersion.v4
    )]
    [SignalRCommand(
        "Set",
        "ConnectionBroker",
        typeof(SetConnectionBrokerProc),
        typeof(SetConnectionBrokerProcModel),
        APIVersion.v5
    )]
    public class SetConnectionBrokerProc : SetListObjProc<SetConnectionBrokerProcModel, ConnectionBroker>
    {
        /// <summary>
        /// Lookup, selection and saving are inherited from SetListObjProc. This class only fixes
        /// the object type to ConnectionBroker.
        /// </summary>
        public SetConnectionBrokerProc(Context context) : base(context, RASObject.ConnectionBroker) { }
    }

    /// <summary>
    /// Server, SiteId, Id and InputObject hide the base members with new to attach broker-specific
    /// parameter sets. They read and write the base m_ fields, so the base class sees the same
    /// values.
    /// </summary>
    public class SetConnectionBrokerProcModel : ListObjInputModel<ConnectionBroker>
    {
        //Server
        /// <summary>
        /// <para type="description">
        /// The <c>Server</c> parameter specifies the host name of the target broker.
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = true, Position = 0), ValidateServer, RASOptions(ObjectSelector = true)]
        public new string Server { get => m_Name; set => m_Name = value; }
        /// <summary>
        /// <para type="description">
        /// <para>The <c>SiteId</c> parameter specifies the target site.</para>
        /// <para>By default, this cmdlet configures the settings for the local site
        /// if you don't specify this parameter.</para>
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "Server", Mandatory = false, Position = 1), ValidateRange, RASOptions(ObjectSelector = true)]
        public new uint SiteId { get => m_SiteId; set => m_SiteId = value; }

        //Id
        /// <summary>
        /// <para type="description">
        /// <para>The <c>Id</c> parameter specifies the identifier of the target broker.</para>
        /// <para>If you specify this parameter, don't specify either the
        /// <c>Server</c> or the <c>InputObject</c> parameters.</para>
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = true, Position = 0), ValidateRange, RASOptions(ObjectSelector = true)]
        public new uint Id { get => m_Id; set => m_Id = value; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>InputObject</c> parameter specifies a connection broker object to modify.</para>
        /// <para>To pass an OutputModels.ConnectionBroker object into this parameter, specify a variable 
        /// that contains the model (action) or use a command to get the model.</para>
        /// <para>If you specify this parameter, don't specify either the 
        /// <c>Server</c> or <c>Id</c> parameters.</para>
        /// </para>
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = true, ValueFromPipeline = true, Position = 0), RASOptions(ObjectSelector = true)]
        public new ConnectionBroker InputObject { get => (ConnectionBroker)m_InputObject; set => m_InputObject = value; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>Enabled</c> parameter specifies whether to enable or disable this connection broker. $True enables the connection broker(s); $False disables the connection broker(s).</para>
        /// <para>If you disable a connection broker, it might not be able to distribute sessions. If you specify $False, ensure that at least one connection broker in the site is enabled.</para>
        /// <para>If specified value of this flag is different from current setting value, SettingsPropagationFlags bit mask is set to PENDING.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Enabled { get; set; }

        [Parameter(Mandatory = false), ValidateDescription]
        public string Description { get; set; }

        /// <summary>
        /// <para type="description">The <c>IP</c> parameter specifies the IP address of the connection broker.</para>
        /// </summary>        
        [Parameter(Mandatory = false), ValidateLength(0, 255)]
        public string IP { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>AlternativeIPs</c> parameter specifies one or more alternative IP addresses; for example, 192.168.2.100,192.168.3.100 for addresses 192.168.2.100 and 192.168.3.100. 
        /// It is strongly recommended that you specify all alternative IP addresses when you first install the RAS Connection Broker; adding alternative IP addresses later is not recommended.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateLength(0, 255)]
        public string AlternativeIPs { get; set; }

        /// <summary> 
        /// <para type="description">The <c>Standby</c> parameter specifies whether to put this connection broker in standby mode. $True 
        /// puts the connection broker(s) in standby mode, and does not allow the connection broker to run as a primary broker connection.</para>
        /// <para>If you specify $True, ensure that at least one connection broker in the
        /// site is not in standby mode.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? Standby { get; set; }

        /// <summary>
        /// <para type="description">
        /// Specifies whether to inherit or use the API settings value defined in a connection broker's default site settings
        /// or set API settings for this connection broker. To inherit (or use) API settings for this connection broker, use $True. 
        /// To set API settings for this connection broker, use $False.  When this parameter is set to $False, specify other parameters, 
        /// such as EnableAPI and APIPort, to set up unique API settings for this connection broker. 
        /// If you do not specify API settings parameters, the function uses the settings value already set for the connection broker.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? InheritAPISettings { get; set; }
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
        /// The <c>APIPort</c> parameter specifies the TCP port for communicating with the RAS Connection Broker REST API.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateRange(1, 65535)]
        public uint? APIPort { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>MinSSLVersion</c> parameter specifies the minimum acceptable Secure Sockets Layer (SSL) encryption protocol version.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public AcceptedSSLVersion? MinSSLVersion { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>CipherStrength</c> parameter specifies the broker's cipher-strength level.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public CipherStrength? CipherStrength { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>Cipher</c> parameter specifies the list of acceptable cryptographic algorithms as a cipher string.</para>
        /// <para>If you specify this parameter without also specifying the <c>CipherStrength</c> parameter with a valid value, 
        /// the cipher-strength level is changed to <c>Custom</c>.</para>
        /// <para>By default, if you don't specify this parameter, the existing cipher string is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateLength(0, 255)]
        public string Cipher { get; set; } = null;

        /// <summary>
        /// <para type="description">
        /// <para>The <c>CipherPreference</c> parameter specifies whether the SSL encryption protocol uses server ciphers instead of client ciphers. 
        /// $True uses server ciphers, $False uses client ciphers.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? CipherPreference { get; set; }

        /// <summary>
        /// <para type="description">
        /// <para>The <c>CertificateId</c> parameter specifies the identifier of the digital signing certificate used by the RAS Connection Broker REST API.</para>
        /// <para>By default, if you don't specify this parameter, the existing value is kept unchanged.</para>
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateRange(0, uint.MaxValue)]
        public uint? CertificateId { get; set; }

        /// <summary>
        /// <para type="description">
        /// The APIToken parameter specifies the token used to secure communication with the REST API.
        /// </para>
        /// </summary>
        [Parameter(Mandatory = false), ValidateLength(1, 40)]
        public string APIToken { get; set; }

        /// <summary>
        /// With no selector given, the Server parameter set is assumed.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return "Server";
        }

        // Updates object according to input parameters from the application layer.
        public override bool UpdateObject(ConnectionBroker model)
        {
            // All broker-specific fields are validated and applied only inside this block. The API
            // settings that follow are assigned after it.
            if (model != null)
            {
                // A broker marked for deletion rejects the whole update before any field is
                // changed.
                if (model.MarkedForDeletion)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_CANNOT_UPDATE_CONNECTION_BROKER_MARKEDFORDELETION);

                // A priority 0 broker rejects -Enabled whenever it is given, even $true.
                if (Enabled != null)
                {
                    if (model.Priority == 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_DISABLE_PRIMARY_CONNECTION_BROKER);

                    model.Enabled = (bool)Enabled;
                }

                // Likewise, a priority 0 broker rejects -Standby whenever it is given, including
                // $false.
                if (Standby != null)
                {
                    if (model.Priority == 0)
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidOperation, ResourceName.IDS_CANNOT_SET_PRIMARY_CONNECTION_BROKER_ON_STANDBY);

                    model.Standby = (bool)Standby;
                }

                // Only null is treated as omitted, so an empty string clears the description.
                if (Description != null)
                    model.Description = Description;

                // The text is checked with IPAddress.TryParse, but the original text is stored,
                // not the parsed form. An empty string fails the parse, so IP cannot be cleared
                // here. Short forms that TryParse accepts, such as "1", are stored as typed.
                if (IP != null)
                {
                    IPAddress ipOut;
                    if (!IPAddress.TryParse(IP, out ipOut))
                        throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_IP_ADDRESS_VALIDATION_FAILED);

                    model.IP = IP;
                }

                if (!string.IsNullOrEmpty(AlternativeIPs))
                {
                    string[] ipArr = AlternativeIPs.Split(',');

                    foreach (string ip in ipArr)
                    {
                        IPAddress ipOut;
                        if (!IPAddress.TryParse(ip, out ipOut))
                            throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_IP_ADDRESS_VALIDATION_FAILED);
                    }

                    model.AlternativeIPs = String.Join(";", ipArr);
                }
            }

            // InheritAPISettings is only a flag. The API fields below are still written from any
            // supplied parameters whatever its value.
            model.InheritAPISettings = InheritAPISettings ?? model.InheritAPISettings;

            model.APISettings.EnableAPI = EnableAPI ?? model.APISettings.EnableAPI;

            model.APISettings.APIPort = APIPort ?? model.APISettings.APIPort;

            model.APISettings.MinSSLVersion = MinSSLVersion ?? model.APISettings.MinSSLVersion;

            model.APISettings.CipherPreference = CipherPreference ?? model.APISettings.CipherPreference;

            model.APISettings.CertificateId = CertificateId ?? model.APISettings.CertificateId;

            // Cipher text without CipherStrength forces Custom. Otherwise a supplied strength wins
            // and an omitted one keeps the stored strength. An empty Cipher counts as omitted.
            if (!string.IsNullOrEmpty(Cipher) && !CipherStrength.HasValue)
                model.APISettings.CipherStrength = RASAdminEngine.Core.OutputModels.CipherStrength.Custom;
            else
                model.APISettings.CipherStrength = CipherStrength ?? model.APISettings.CipherStrength;

            // The strength is already final here, so SetCipherStr rebuilds the string against it.
            // Cipher may be null when only the version or strength changed. On failure, earlier
            // assignments remain on the model object.
            if (MinSSLVersion.HasValue || CipherStrength.HasValue || !string.IsNullOrEmpty(Cipher))
            {
                if (!model.SetCipherStr(Cipher))
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_FAILED_TO_UPDATE_CIPHER_STRING);
            }

            // Only a non-empty token replaces the stored one. An omitted or empty token keeps the
            // current value.
            if (!string.IsNullOrEmpty(APIToken))
            {
                model.APISettings.APIToken = APIToken;
            }

            return true;
        }
    }
}

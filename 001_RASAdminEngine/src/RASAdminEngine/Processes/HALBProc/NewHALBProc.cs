/*
 * Validates and applies the parameters for creating a HALB instance; NewHALBProc is the process
 * that runs NewHALBProcModel against a new HALBSettings object. ValidateInputModel checks the IP
 * fields against IPVersion, each payload switch against its gateway list, the custom cipher, and
 * that something was set, and then defers to the base model; the first rule that fails throws.
 * UpdateObject then copies the values onto the model and keeps the model's own value wherever an
 * optional parameter was left out. Most of the values it reads, such as the timeouts and the VRRP
 * and SSL fields, are inherited.
 */
using Newtonsoft.Json;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Extensions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.HALBProc
{
    public class NewHALBProcModel : BaseHALBProcModel
    {
        [Parameter(Position = 0, Mandatory = true)]
        [ValidateLength(1, 127)]
        public string Name
        {
            get => m_Name;
            set => m_Name = value;
        }

        [Parameter(Position = 1)]
        [ValidateRange]
        public uint SiteId
        {
            get => m_SiteId;
            set => m_SiteId = value;
        }

        /// <summary>
        /// IPVersion is mandatory and decides which virtual address fields ValidateIPParameters
        /// requires or forbids.
        /// </summary>
        [Parameter(Position = 3, Mandatory = true)]
        public IPVersion IPVersion { get; set; }

        /// <summary>
        /// Each address is added to the model as a device in UpdateObject. A null or empty list
        /// adds none.
        /// </summary>
        [Parameter(Position = 8)]
        [ValidateIPV4Collection]
        public List<string> DeviceIPs { get; set; }

        [Parameter(Position = 9)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter EnableGatewayPayload { get; set; }

        [Parameter(Position = 12)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter EnableSSLPayload { get; set; }

        [Parameter(Position = 20)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public SwitchParameter EnableDeviceManagement { get; set; }

        [Parameter]
        [RASOptions(HiddenInREST = true)]
        [JsonConverter(typeof(SwitchParameterConverter))]
        public new SwitchParameter NoInstall
        {
            // Inverted: passing -NoInstall stores false in m_Install.
            get => !m_Install;
            set => m_Install = !value;
        }

        public override bool UpdateObject(HALBSettings model)
        {
            if (model == null)
                return false;

            // The three sub-configurations are read from the model once, and their properties are
            // set further down.
            var gatewaySettings = model.GatewayConfig;
            var sslSettings = model.SSLConfig;
            var cmSettings = model.ClientManagementConfig;

            if (!string.IsNullOrEmpty(Name))
            {
                model.Name = Name;
            }

            // A null value keeps the existing text, but an empty string is copied and clears it.
            if (Description != null) model.Description = Description;
            if (PublicAddress != null) model.PublicAddress = PublicAddress;
            model.EnableHALBInstance = true;
            // Using the model's current value as the fallback means an omitted nullable parameter
            // keeps what the model already holds. For example, a null ClientIdleTimeout leaves
            // model.ClientIdleTimeout unchanged, while 30 replaces it. The GetValueOrDefault lines
            // below follow the same rule.
            model.ClientIdleTimeout = ClientIdleTimeout.GetValueOrDefault(model.ClientIdleTimeout);
            model.ClientQueueTimeout = ClientQueueTimeout.GetValueOrDefault(model.ClientQueueTimeout);

            if (!DeviceIPs.IsNullOrEmpty())
            {
                foreach (var ip in DeviceIPs)
                {
                    model.AddDevice(ip);
                }
            }

            // Device management is written only when the switch is present, so if it is absent the
            // model keeps its value. The two payload switches below are always written, so an
            // absent one sets false.
            if (EnableDeviceManagement.IsPresent)
            {
                model.EnableDeviceManagement = EnableDeviceManagement;
            }

            model.EnableGatewayPayload = EnableGatewayPayload;
            model.EnableSSLPayload = EnableSSLPayload;
            model.EnableUDPTunneling = EnableTunneling.GetValueOrDefault(model.EnableUDPTunneling);
            model.GatewayIdleTimeout = GatewayIdleTimeout.GetValueOrDefault(model.GatewayIdleTimeout);
            model.GatewayConnectionTimeout = GatewayConnectionTimeout.GetValueOrDefault(model.GatewayConnectionTimeout);
            model.GatewayHealthCheckInterval = GatewayHealthCheckIntervals.GetValueOrDefault(model.GatewayHealthCheckInterval);
            model.KeepLBProxyConfig = KeepLBProxyConfig.GetValueOrDefault(model.KeepLBProxyConfig);
            model.KeepVRRPConfig = KeepVRRPConfig.GetValueOrDefault(model.KeepVRRPConfig);
            model.MaxTCPConnections = MaxTCPConnections.GetValueOrDefault(model.MaxTCPConnections);
            model.IPVersion = IPVersion;
            // The VRRP password is set only when one is given, and it is stored through the
            // current session instead of being assigned directly.
            if (VRRPAuthenticationPassword != null)
            {
                model.VrrpPassword.SetPassword(ParentProcess.GetSession(), VRRPAuthenticationPassword);
            }

            if (!string.IsNullOrEmpty(SubnetMask))
            {
                model.SubNetMask = SubnetMask;
            }

            if (!string.IsNullOrEmpty(VirtualIPv4))
            {
                model.VirtualIPV4 = VirtualIPv4;
            }

            if (!string.IsNullOrEmpty(VirtualIPv6))
            {
                model.VirtualIPV6 = VirtualIPv6;
            }

            model.PrefixIPV6 = PrefixIPV6.GetValueOrDefault(model.PrefixIPV6);
            // Without an explicit router ID, one is computed from m_SiteId. If one is given, that
            // value is used.
            if (!VRRPVirtualRouterID.HasValue)
            {
                model.VirtualRouterID = GetListsProcessHelper().ComputeVirtualRouterID(m_SiteId);
            }
            else
            {
                model.VirtualRouterID = VRRPVirtualRouterID.GetValueOrDefault(model.VirtualRouterID);
            }

            model.VrrpAdvertInterval = VRRPAdvertisementInterval.GetValueOrDefault(model.VrrpAdvertInterval);
            model.VrrpBroadcastInterval = VRRPBroadcastInterval.GetValueOrDefault(model.VrrpBroadcastInterval);
            model.VrrpHealthCheckInterval = VRRPHealthScriptCheckInterval.GetValueOrDefault(model.VrrpHealthCheckInterval);
            model.VrrpHealthCheckTimeout = VRRPHealthScriptCheckTimeout.GetValueOrDefault(model.VrrpHealthCheckTimeout);
            model.SessionsRate = SessionRate.GetValueOrDefault(model.SessionsRate);

            // The plain, SSL and device-management gateway lists are each filled from their own
            // parameter using model.SiteId.
            FillGatewaysFromRedundancy(model.SiteId, gatewaySettings, LBGateways);
            gatewaySettings.Port = LBGatewayPort.GetValueOrDefault(gatewaySettings.Port);

            sslSettings.CertID = CertificateID.GetValueOrDefault(sslSettings.CertID);
            sslSettings.SSLCipherStrength = CipherStrength.GetValueOrDefault(sslSettings.SSLCipherStrength);
            sslSettings.SSLCipherPreference = CipherPreference.GetValueOrDefault(sslSettings.SSLCipherPreference);
            sslSettings.MinSSLVersion = AcceptedSSLVersion.GetValueOrDefault(sslSettings.MinSSLVersion);
            sslSettings.SSLMode = SSLMode.GetValueOrDefault(sslSettings.SSLMode);

            // A custom cipher is copied only when it is non-empty.
            if (!string.IsNullOrEmpty(SSLCustomCipher))
            {
                sslSettings.SSLCustomCipher = SSLCustomCipher;
            }

            sslSettings.GatewayConfig.Port = LBSSLGatewayPort.GetValueOrDefault(sslSettings.GatewayConfig.Port);
            FillGatewaysFromRedundancy(model.SiteId, sslSettings.GatewayConfig, LBSSLGateways);
            FillGatewaysFromRedundancy(model.SiteId, cmSettings.Gateways, DeviceManagerGateways);

            return true;
        }

        /// <summary>
        /// Runs the checks in a fixed order, and the first one that fails throws, so each later
        /// check can assume the earlier ones passed. The base result is returned only when all of
        /// them pass.
        /// </summary>
        public override bool ValidateInputModel()
        {
            ValidateIPParameters();
            ValidatePayloadAndGatewayParameters();
            ValidatePresenceOfCustomCipherWhenCustomCipherStrengthIsSelected();
            ValidateAtLeastOneParameterIsSet();
            return base.ValidateInputModel();
        }

        private void ValidatePayloadAndGatewayParameters()
        {
            // At least one of the two payloads must be enabled. EnableDeviceManagement alone does
            // not meet this rule.
            if (!EnableGatewayPayload.IsPresent && !EnableSSLPayload.IsPresent)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidArgument,
                    ResourceName.IDS_MUST_SPECIFY_AT_LEAST_ONE, "EnableGatewayPayload", "EnableSSLPayload");
            }

            ValidateLBGatewaysParameters();

            ValidateLBSSLGatewaysParameters();

            ValidateClientManagementGateways();
        }

        /// <summary>
        /// Keeps LBGateways and EnableGatewayPayload consistent: a list given without the switch is
        /// rejected, and the switch needs a non-empty list. For example, the switch with an empty
        /// LBGateways fails the second check because Count is 0.
        /// </summary>
        private void ValidateLBGatewaysParameters()
        {
            var lbGatewaysPresent = LBGateways != null;
            if (!EnableGatewayPayload.IsPresent && lbGatewaysPresent)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_LIST_OF_LB_GATEWAYS_PARAMETER_NEEDS_TO_BE_PRESENT, "EnableGatewayPayload");
            }

            if (EnableGatewayPayload
                && (!lbGatewaysPresent || LBGateways.Count == 0))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_HAVE_ATLEAST_ONE_RAS_GATEWAY, "LBGateways", "EnableGatewayPayload",
                    EnableGatewayPayload);
            }
        }

        /// <summary>
        /// The same pairing rule, applied to LBSSLGateways and EnableSSLPayload.
        /// </summary>
        private void ValidateLBSSLGatewaysParameters()
        {
            var lbSSLGatewayPresent = LBSSLGateways != null;
            if (!EnableSSLPayload.IsPresent && lbSSLGatewayPresent)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_LIST_OF_LB_SSL_GATEWAYS_PARAMETER_NEEDS_TO_BE_PRESENT, "EnableSSLPayload");
            }

            if (EnableSSLPayload
                && (!lbSSLGatewayPresent || LBSSLGateways.Count == 0))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_HAVE_ATLEAST_ONE_RAS_GATEWAY, "LBSSLGateways",
                    "EnableSSLPayload", EnableSSLPayload);
            }
        }

        /// <summary>
        /// The same pairing rule, applied to DeviceManagerGateways and EnableDeviceManagement.
        /// </summary>
        private void ValidateClientManagementGateways()
        {
            var clientManagementGatewaysPresent = DeviceManagerGateways != null;
            if (!EnableDeviceManagement.IsPresent && clientManagementGatewaysPresent)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_LIST_OF_LB_GATEWAYS_PARAMETER_NEEDS_TO_BE_PRESENT, "EnableGatewayPayload");
            }

            if (EnableDeviceManagement
                && (!clientManagementGatewaysPresent || DeviceManagerGateways.Count == 0))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_HAVE_ATLEAST_ONE_RAS_GATEWAY, "DeviceManagerGateways",
                    "EnableDeviceManagement", EnableDeviceManagement);
            }
        }

        /// <summary>
        /// Version4 runs only the IPv4 checks, Version6 runs only the IPv6 checks, and BothVersions
        /// runs both. Any other value skips IP validation.
        /// </summary>
        private void ValidateIPParameters()
        {
            switch (IPVersion)
            {
                case IPVersion.Version4:
                    IsIPv4ParametersValid();
                    break;
                case IPVersion.Version6:
                    IsIPv6ParametersValid();
                    break;
                case IPVersion.BothVersions:
                    IsIPv4ParametersValid();
                    IsIPv6ParametersValid();
                    break;
            }
        }

        /// <summary>
        /// Requires the virtual IPv4 address and the subnet mask. The IPv6 fields are forbidden
        /// only when IPVersion is exactly Version4, so BothVersions passes that last check.
        /// </summary>
        private void IsIPv4ParametersValid()
        {
            if (string.IsNullOrEmpty(VirtualIPv4))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_BE_SPECIFIED, "VirtualIPv4", "IPVersion", IPVersion);
            }

            if (string.IsNullOrEmpty(SubnetMask))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_BE_SPECIFIED, "SubnetMask", "IPVersion", IPVersion);
            }

            if (IPVersion == IPVersion.Version4
                && (!string.IsNullOrEmpty(VirtualIPv6)
                    || PrefixIPV6.HasValue))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_CANNOT_SET_PARAMETER, "VirtualIPv6", "PrefixIPV6", "IPVersion", IPVersion);
            }
        }

        /// <summary>
        /// Requires the virtual IPv6 address and the prefix. The IPv4 fields are forbidden only
        /// when IPVersion is exactly Version6.
        /// </summary>
        private void IsIPv6ParametersValid()
        {
            if (string.IsNullOrEmpty(VirtualIPv6))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_BE_SPECIFIED, "VirtualIPv6", "IPVersion", IPVersion);
            }

            if (!PrefixIPV6.HasValue)
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_MUST_BE_SPECIFIED, "PrefixIPV6", "IPVersion", IPVersion);
            }

            if (IPVersion == IPVersion.Version6
                && (!string.IsNullOrEmpty(VirtualIPv4)
                    || !string.IsNullOrEmpty(SubnetMask)))
            {
                throw new RASOperationExceptionWithParams(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_CANNOT_SET_PARAMETER, "VirtualIPv4", "SubnetMask", "IPVersion", IPVersion);
            }
        }

        /// <summary>
        /// Throws only when all of these hold: base validation returned false, DeviceIPs is null,
        /// and none of the three switches is present. Any one switch, or a device list even if
        /// empty, avoids the error.
        /// </summary>
        private void ValidateAtLeastOneParameterIsSet()
        {
            if (!base.ValidateInputModel()
                && DeviceIPs == null
                && !EnableGatewayPayload.IsPresent
                && !EnableSSLPayload.IsPresent
                && !EnableDeviceManagement.IsPresent)
            {
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_MISSING_PARAMETERS);
            }
        }
    }

    [SignalRCommand("New", "HALB", typeof(NewHALBProc), typeof(NewHALBProcModel), APIVersion.v5)]
    public class NewHALBProc : NewListObjProc<NewHALBProcModel, HALBSettings>
    {
        /// <summary>
        /// Stores the supplied ListsProcessHelper in the inherited ListsProcessHelper property, and
        /// GetProcessHelper returns that same instance.
        /// </summary>
        public NewHALBProc(IContext context, ListsProcessHelper processHelper) : base(context,
            RASObject.HALB)
        {
            ListsProcessHelper = processHelper;
        }

        /// <summary>
        /// Does not set ListsProcessHelper itself, so it holds whatever the base constructor leaves
        /// there.
        /// </summary>
        public NewHALBProc(IContext context) : base(context, RASObject.HALB)
        {
        }

        public ListsProcessHelper GetProcessHelper()
        {
            return ListsProcessHelper;
        }
    }
}

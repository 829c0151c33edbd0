/*
 * Lets an administrator change an existing HALB entry. The model takes optional parameters, and
 * ValidateInputModel rejects conflicting combinations up front. UpdateObject then merges the
 * supplied values onto the stored HALBSettings, with one rule throughout: an absent value keeps
 * what is stored, so only the fields the caller names change. After merging, the virtual IP
 * settings and the payload gateway lists are checked against the merged object, and an invalid
 * result throws. SetHALBProc binds this model to the generic set process on the HALB table, which
 * selects the object by Id, name or input object.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes
{
    /// <summary>
    /// Many values applied in UpdateObject, such as ports, timeouts, SSL options, VRRP values and
    /// the gateway lists, come from the base model. This class adds the selectors, rename, enable
    /// and payload toggles.
    /// </summary>
    public class SetHALBProcModel : RASAdminEngine.Processes.HALBProc.BaseHALBProcModel
    {
        /// <summary>
        /// <para type="description">DB-ID - if none is provided, the request is broadcasted to all candidates</para>
        /// </summary>
        [Parameter(Position = 0, ParameterSetName = "Id")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get { return m_Id; } set { m_Id = value; } }

        /// <summary>
        /// <para type="description">name to search for</para>
        /// </summary>
        [Parameter(Position = 0, Mandatory = true, ParameterSetName = "Name")]
        [Core.Attributes.ValidateLength(1, 127)]
        [RASOptions(ObjectSelector = true, AlternativeNameFor = "NewName")]
        public string Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// <para type="description">DB-ID - if none is provided, the request is broadcasted to all candidates</para>
        /// </summary>
        [Parameter(Position = 1, ParameterSetName = "Name")]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get { return m_SiteId; } set { m_SiteId = value; } }

        /// <summary>
        /// <para type="description">a new name for this entry</para>
        /// </summary>
        [Parameter(Position = 2)]
        [Core.Attributes.ValidateLength(1, 127)]
        public string NewName { get; set; }

        /// <summary>
        /// <para type="description">enable (only partially supported)</para>
        /// </summary>
        [Parameter]
        public bool? Enabled { get; set; }

        /// <summary>
        /// <para type="description">which IPs to use if ResourceType is 'any interface'</para>
        /// </summary>
        [Parameter(Position = 3)]
        public IPVersion? IPVersion { get; set; }

        /// <summary>
        /// <para type="description">enable or disable LB Gateway payload</para>
        /// </summary>
        [Parameter(Position = 9)]
        public bool? EnableGatewayPayload { get; set; }

        /// <summary>
        /// <para type="description">enable or disable LB SSL Gateway payload</para>
        /// </summary>
        [Parameter(Position = 12)]
        public bool? EnableSSLPayload { get; set; }

        /// <summary>
        /// <para type="description">enable or disable LB Device Manager payload</para>
        /// </summary>
        [Parameter(Position = 20)]
        public bool? EnableDeviceManagement { get; set; }

        /// <summary>
        /// Specifies an input object
        /// </summary>
        [Parameter(
            Mandatory = true,
            ValueFromPipeline = true,
            Position = 0,
            ParameterSetName = "InputObject")]
        [RASOptions(ObjectSelector = true)]
        public HALBSettings InputObject
        {
            // The explicit cast throws if the stored input object is not a HALBSettings.
            get { return (HALBSettings)this.m_InputObject; }
            set { this.m_InputObject = value; }
        }

        /// <summary>
        /// Supplies the codec used to store the VRRP password. Because it is virtual, an override
        /// can return something other than the session.
        /// </summary>
        protected virtual IStringCODEC GetStringCODEC()
        {
            return ParentProcess.GetSession();
        }

        /// <summary>
        /// Mutates the passed model in place. If a validation step throws partway through, the
        /// assignments made before it remain on the model.
        /// </summary>
        public override bool UpdateObject(HALBSettings model)
        {
            if (model == null)
            {
                return false;
            }

            // model.SSLConfig must be non-null, because its GatewayConfig is read straight away.
            // Later steps read and write through these four locals.
            HALBGatewayConfigSettings gatewaySettings = model.GatewayConfig;
            HALBSSLConfigSettings lbSslSettings = model.SSLConfig;
            HALBGatewayConfigSettings gatewaySSLSettings = lbSslSettings.GatewayConfig;
            HALBClientManagerConfigSettings clientManSettings = model.ClientManagementConfig;

            // Enabled is nullable, so false disables the instance while leaving it out changes
            // nothing.
            if (this.Enabled != null)
            {
                model.EnableHALBInstance = this.Enabled.Value;
            }

            // NewName ignores both null and empty strings, whereas Description and PublicAddress
            // below check only for null, so an empty string is applied to them.
            if (!string.IsNullOrEmpty(this.NewName))
            {
                model.Name = this.NewName;
            }
            if (this.Description != null)
                model.Description = this.Description;

            if (this.PublicAddress != null)
                model.PublicAddress = this.PublicAddress;

            // Runs before the payload and gateway steps, so an invalid virtual IP combination
            // throws before any payload fields change.
            UpdateDeviceVirtualIPAndValidateMissingSettings(model);

            // GetValueOrDefault with the stored value as fallback keeps the current setting when a
            // parameter is absent. For example, if EnableSSLPayload is null,
            // model.EnableSSLPayload stays as it was; if it is false, it is overwritten.
            model.EnableGatewayPayload = EnableGatewayPayload.GetValueOrDefault(model.EnableGatewayPayload);
            model.EnableSSLPayload = EnableSSLPayload.GetValueOrDefault(model.EnableSSLPayload);
            model.EnableDeviceManagement = EnableDeviceManagement.GetValueOrDefault(model.EnableDeviceManagement);

            // Ports are written before the gateway lists are filled and validated in the next
            // call.
            gatewaySettings.Port = LBGatewayPort.GetValueOrDefault(gatewaySettings.Port);
            gatewaySSLSettings.Port = LBSSLGatewayPort.GetValueOrDefault(gatewaySSLSettings.Port);
            // Uses the model's own SiteId, not the SiteId selector parameter, when filling the
            // gateway lists.
            UpdateLBGatewaysAndValidateMissingSettings(model.SiteId, gatewaySettings, gatewaySSLSettings, clientManSettings);

            lbSslSettings.MinSSLVersion = AcceptedSSLVersion.GetValueOrDefault(lbSslSettings.MinSSLVersion);
            lbSslSettings.SSLCipherStrength = CipherStrength.GetValueOrDefault(lbSslSettings.SSLCipherStrength);
            lbSslSettings.SSLCipherPreference = CipherPreference.GetValueOrDefault(lbSslSettings.SSLCipherPreference);
            lbSslSettings.SSLMode = SSLMode.GetValueOrDefault(lbSslSettings.SSLMode);
            // An empty custom cipher is treated the same as an absent one and keeps the stored
            // cipher.
            if (!string.IsNullOrEmpty(SSLCustomCipher))
                lbSslSettings.SSLCustomCipher = SSLCustomCipher;
            lbSslSettings.CertID = CertificateID.GetValueOrDefault(lbSslSettings.CertID);

            model.EnableUDPTunneling = EnableTunneling.GetValueOrDefault(model.EnableUDPTunneling);
            model.MaxTCPConnections = MaxTCPConnections.GetValueOrDefault(model.MaxTCPConnections);
            model.ClientIdleTimeout = ClientIdleTimeout.GetValueOrDefault(model.ClientIdleTimeout);
            model.GatewayConnectionTimeout = GatewayConnectionTimeout.GetValueOrDefault(model.GatewayConnectionTimeout);
            model.ClientQueueTimeout = ClientQueueTimeout.GetValueOrDefault(model.ClientQueueTimeout);
            model.GatewayIdleTimeout = GatewayIdleTimeout.GetValueOrDefault(model.GatewayIdleTimeout);
            model.SessionsRate = SessionRate.GetValueOrDefault(model.SessionsRate);
            model.GatewayHealthCheckInterval = GatewayHealthCheckIntervals.GetValueOrDefault(model.GatewayHealthCheckInterval);
            model.VirtualRouterID = VRRPVirtualRouterID.GetValueOrDefault(model.VirtualRouterID);
            // The password is replaced only when supplied, and it is encoded through the codec
            // from GetStringCODEC rather than assigned directly.
            if (VRRPAuthenticationPassword != null)
                model.VrrpPassword.SetPassword(GetStringCODEC(), VRRPAuthenticationPassword);
            model.VrrpBroadcastInterval = VRRPBroadcastInterval.GetValueOrDefault(model.VrrpBroadcastInterval);
            model.VrrpHealthCheckInterval = VRRPHealthScriptCheckInterval.GetValueOrDefault(model.VrrpHealthCheckInterval);
            model.VrrpHealthCheckTimeout = VRRPHealthScriptCheckTimeout.GetValueOrDefault(model.VrrpHealthCheckTimeout);
            model.VrrpAdvertInterval = VRRPAdvertisementInterval.GetValueOrDefault(model.VrrpAdvertInterval);

            // Both Keep flags follow the same rule: a missing value keeps the stored setting.
            model.KeepLBProxyConfig = KeepLBProxyConfig.GetValueOrDefault(model.KeepLBProxyConfig);
            model.KeepVRRPConfig = KeepVRRPConfig.GetValueOrDefault(model.KeepVRRPConfig);

            // Reaching this point means every check passed; failures surface as exceptions, not as
            // false.
            return true;
        }

        /// <summary>
        /// Fills each of the three gateway targets from its matching user list, using the site id,
        /// and then checks that enabled payloads ended up with gateways.
        /// </summary>
        private void UpdateLBGatewaysAndValidateMissingSettings(uint siteId, HALBGatewayConfigSettings gatewaySettings, HALBGatewayConfigSettings gatewaySSLSettings, HALBClientManagerConfigSettings clientManSettings)
        {
            FillGatewaysFromRedundancy(siteId, gatewaySettings, LBGateways);
            FillGatewaysFromRedundancy(siteId, gatewaySSLSettings, LBSSLGateways);
            // Device management gateways live on the Gateways member of the client management
            // settings, unlike the other two, which are gateway settings objects themselves.
            FillGatewaysFromRedundancy(siteId, clientManSettings.Gateways, DeviceManagerGateways);

            // Validation runs after all three fills, so it sees the resulting lists rather than
            // only the raw parameters.
            ValidateUpdatedPayloadSettings(gatewaySettings, gatewaySSLSettings, clientManSettings);
        }

        /// <summary>
        /// Each check fires only when its toggle was explicitly set to true in this call. A stored
        /// enabled payload with no gateways is not rejected here.
        /// </summary>
        private void ValidateUpdatedPayloadSettings(HALBGatewayConfigSettings gatewaySettings, HALBGatewayConfigSettings gatewaySSLSettings, HALBClientManagerConfigSettings clientManSettings)
        {
            // For example, passing EnableGatewayPayload true while the filled gateway settings
            // report no gateways throws, naming LBGateways.
            if (this.EnableGatewayPayload.GetValueOrDefault() && !gatewaySettings.HasGateways())
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_GW_PAYLOAD,
                    nameof(LBGateways));
            }

            if (this.EnableSSLPayload.GetValueOrDefault() && !gatewaySSLSettings.HasGateways())
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_GW_PAYLOAD,
                    nameof(LBSSLGateways));
            }

            if (this.EnableDeviceManagement.GetValueOrDefault() && !clientManSettings.HasGateways())
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_GW_PAYLOAD,
                    nameof(DeviceManagerGateways));
            }
        }

        /// <summary>
        /// Merges the IP version and virtual address fields onto the stored settings using the same
        /// keep-if-absent rule, then validates the merged result.
        /// </summary>
        private void UpdateDeviceVirtualIPAndValidateMissingSettings(HALBSettings halbSettings)
        {
            halbSettings.IPVersion = IPVersion.GetValueOrDefault(halbSettings.IPVersion);
            // The null-coalescing operator keeps the stored address only for null, so an empty
            // string from the caller is applied and then counts as missing in the validation
            // below.
            halbSettings.VirtualIPV4 = VirtualIPv4 ?? halbSettings.VirtualIPV4;
            halbSettings.SubNetMask = SubnetMask ?? halbSettings.SubNetMask;
            halbSettings.VirtualIPV6 = VirtualIPv6 ?? halbSettings.VirtualIPV6;
            // A prefix of zero is treated as unset by the validation that follows.
            halbSettings.PrefixIPV6 = PrefixIPV6.GetValueOrDefault(halbSettings.PrefixIPV6);

            ValidateUpdatedVirtualIPSettings(halbSettings);
        }

        /// <summary>
        /// Checks the merged settings, not the raw parameters, so values already stored count as
        /// present.
        /// </summary>
        private void ValidateUpdatedVirtualIPSettings(HALBSettings halbSettings)
        {
            bool hasVirtualIPv4 = !string.IsNullOrEmpty(halbSettings.VirtualIPV4);
            // An IPv4 address is required when the version is Version4 or BothVersions.
            if ((halbSettings.IPVersion == RASAdminEngine.Core.IPVersion.BothVersions || halbSettings.IPVersion == RASAdminEngine.Core.IPVersion.Version4) && !hasVirtualIPv4)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_VIRTUAL_IP_SETTINGS,
                    halbSettings.IPVersion,
                    nameof(VirtualIPv4));
            }

            // A subnet mask is required whenever an IPv4 address is present, whatever the IP
            // version.
            bool hasVirtualIPv4SubnetMask = !string.IsNullOrEmpty(halbSettings.SubNetMask);
            if (hasVirtualIPv4 && !hasVirtualIPv4SubnetMask)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_VIRTUAL_IP_SETTINGS,
                    halbSettings.IPVersion,
                    nameof(SubnetMask));
            }

            bool hasVirtualIPv6 = !string.IsNullOrEmpty(halbSettings.VirtualIPV6);
            // An IPv6 address is required when the version is Version6 or BothVersions.
            if ((halbSettings.IPVersion == RASAdminEngine.Core.IPVersion.BothVersions || halbSettings.IPVersion == RASAdminEngine.Core.IPVersion.Version6) && !hasVirtualIPv6)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_VIRTUAL_IP_SETTINGS,
                    halbSettings.IPVersion,
                    nameof(VirtualIPv6));
            }

            // For example, with BothVersions, a stored IPv6 address and a stored prefix of 0 when
            // no prefix parameter is given, this check throws and names PrefixIPV6.
            bool hasVirtualIPv6Prefix = halbSettings.PrefixIPV6 != 0;
            if (hasVirtualIPv6 && !hasVirtualIPv6Prefix)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_FAILED_TO_UPDATE_VIRTUAL_IP_SETTINGS,
                    halbSettings.IPVersion,
                    nameof(RASAdminEngine.Core.OutputModels.HALBSettings.PrefixIPV6));
            }
        }

        /// <summary>
        /// Error used by the parameter conflict checks. For instance, VirtualIPv4 with IPVersion
        /// Version6 yields the message: Cannot set 'VirtualIPv4' when 'IPVersion' is set to
        /// 'Version6'.
        /// </summary>
        private class InternalConflictingParametersException : RASAdminEngine.Core.Exceptions.RASOperationException
        {
            public InternalConflictingParametersException(string paramName, string conflictingParameter, object value)
                : base($"Cannot set '{paramName}' when '{conflictingParameter}' is set to '{value}'.", ErrorCode.AdminEngine_InvalidArgument)
            {
            }
        }

        /// <summary>
        /// Looks only at the parameters given in this call. Each check throws on its first
        /// conflict, so the method either returns true or throws, and the order of the calls
        /// decides which error is reported.
        /// </summary>
        public override bool ValidateInputModel()
        {
            ValidateAbsenceOfIPv4ParametersWhenIPVersion6IsSelected();
            ValidateAbsenceOfIPv6ParametersWhenIPVersion4IsSelected();
            ValidateAbsenceOfSSLOffloadingParametersWhenSSLPassthroughModeIsSelected();
            ValidatePresenceOfCustomCipherWhenCustomCipherStrengthIsSelected();
            ValidateAtLeastOneLBPayloadIsEnabled();
            ValidateLBGatewayPayloadParameters();
            ValidateLBSSLGatewayPayloadParameters();
            ValidateClientManagementGatewayPayloadParameters();

            return true;
        }

        /// <summary>
        /// Applies only when IPVersion is passed as Version6 in this call; the stored version is
        /// not consulted.
        /// </summary>
        private void ValidateAbsenceOfIPv4ParametersWhenIPVersion6IsSelected()
        {
            bool isIPv4VirtualIpSet = !string.IsNullOrEmpty(VirtualIPv4);
            if (this.IPVersion == RASAdminEngine.Core.IPVersion.Version6 && isIPv4VirtualIpSet)
            {
                throw new InternalConflictingParametersException(
                    nameof(VirtualIPv4),
                    nameof(IPVersion),
                    IPVersion);
            }

            bool isIPv4SubnetMaskSet = !string.IsNullOrEmpty(SubnetMask);
            if (this.IPVersion == RASAdminEngine.Core.IPVersion.Version6 && isIPv4SubnetMaskSet)
            {
                throw new InternalConflictingParametersException(
                    nameof(SubnetMask),
                    nameof(IPVersion),
                    IPVersion);
            }
        }

        private void ValidateAbsenceOfIPv6ParametersWhenIPVersion4IsSelected()
        {
            bool isIPv6VirtualIpSet = !string.IsNullOrEmpty(VirtualIPv6);
            if (this.IPVersion == RASAdminEngine.Core.IPVersion.Version4 && isIPv6VirtualIpSet)
            {
                throw new InternalConflictingParametersException(
                    nameof(VirtualIPv6),
                    nameof(IPVersion),
                    IPVersion);
            }

            // Tests for null rather than zero, so even an explicit prefix of 0 conflicts with
            // Version4.
            bool isIPv6PrefixSet = this.PrefixIPV6 != null;
            if (this.IPVersion == RASAdminEngine.Core.IPVersion.Version4 && isIPv6PrefixSet)
            {
                throw new InternalConflictingParametersException(
                    nameof(PrefixIPV6),
                    nameof(IPVersion),
                    IPVersion);
            }
        }

        /// <summary>
        /// When SSLMode is passed as SSLPassthrough, the minimum SSL version, cipher strength and
        /// certificate id cannot be set. SSLCustomCipher and CipherPreference are not checked here.
        /// </summary>
        private void ValidateAbsenceOfSSLOffloadingParametersWhenSSLPassthroughModeIsSelected()
        {
            if (this.SSLMode == LoadBalancingSSLMode.SSLPassthrough && this.AcceptedSSLVersion != null)
            {
                throw new InternalConflictingParametersException(
                    nameof(AcceptedSSLVersion),
                    nameof(SSLMode),
                    SSLMode);
            }

            if (this.SSLMode == LoadBalancingSSLMode.SSLPassthrough && this.CipherStrength != null)
            {
                throw new InternalConflictingParametersException(
                    nameof(CipherStrength),
                    nameof(SSLMode),
                    SSLMode);
            }

            if (this.SSLMode == LoadBalancingSSLMode.SSLPassthrough && this.CertificateID != null)
            {
                throw new InternalConflictingParametersException(
                    nameof(CertificateID),
                    nameof(SSLMode),
                    SSLMode);
            }
        }

        private void ValidateAtLeastOneLBPayloadIsEnabled()
        {
            // Each flag is true only when that parameter was given as false. The check therefore
            // fails only when all three payloads are explicitly disabled, and leaving any one
            // unset passes.
            bool isGatewayPayloadEnabled = EnableGatewayPayload.HasValue && !EnableGatewayPayload.Value;
            bool isSSLPayloadEnabled = EnableSSLPayload.HasValue && !EnableSSLPayload.Value;
            bool isDeviceManagementPayloadEnabled = EnableDeviceManagement.HasValue && !EnableDeviceManagement.Value;

            if (isGatewayPayloadEnabled && isSSLPayloadEnabled && isDeviceManagementPayloadEnabled)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_ONE_OF_THE_PARAMETERS_MUST_BE_SET_TO_TRUE,
                    EnableGatewayPayload,
                    EnableSSLPayload,
                    true);
            }
        }

        /// <summary>
        /// Supplying LBGateways requires EnableGatewayPayload to be true in the same call. Leaving
        /// it unset counts as false, even if the stored entry already has the payload enabled.
        /// </summary>
        private void ValidateLBGatewayPayloadParameters()
        {
            if (LBGateways != null && !EnableGatewayPayload.GetValueOrDefault())
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidOperation,
                    ResourceName.IDS_PARAMETER_MUST_BE_SET_TO_TRUE,
                    nameof(LBGateways),
                    nameof(EnableGatewayPayload),
                    true);
            }
        }

        /// <summary>
        /// The same rule applies to the SSL gateway list and EnableSSLPayload.
        /// </summary>
        private void ValidateLBSSLGatewayPayloadParameters()
        {
            if (LBSSLGateways != null && !EnableSSLPayload.GetValueOrDefault())
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidOperation,
                    ResourceName.IDS_PARAMETER_MUST_BE_SET_TO_TRUE,
                    nameof(LBSSLGateways),
                    nameof(EnableSSLPayload),
                    true);
            }
        }

        private void ValidateClientManagementGatewayPayloadParameters()
        {
            // The same rule applies to the device manager gateway list and EnableDeviceManagement.
            if (DeviceManagerGateways != null && !EnableDeviceManagement.GetValueOrDefault())
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidOperation,
                    ResourceName.IDS_PARAMETER_MUST_BE_SET_TO_TRUE,
                    nameof(DeviceManagerGateways),
                    nameof(EnableDeviceManagement),
                    true);
            }
        }
    }

    /// <summary>
    /// Registers the Set HALB command for the v5 API, pairing this process with SetHALBProcModel.
    /// </summary>
    [SignalRCommand("Set", "HALB", typeof(SetHALBProc), typeof(SetHALBProcModel), APIVersion.v5)]
    public class SetHALBProc : SetListObjProc<SetHALBProcModel, HALBSettings>
    {
        /// <summary>
        /// Fixes the table to HALB, so the inherited set logic looks up and updates HALB entries.
        /// </summary>
        public SetHALBProc(IContext context) : base(context, Core.RASObject.HALB) { }
    }
}

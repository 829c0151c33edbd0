/*
 * Holds the optional HALB settings shared by HALB input models, plus helpers that check them and
 * resolve gateway addresses. Every setting is nullable or a reference, so an unset parameter stays
 * null and is told apart from one given a value. ValidateInputModel uses this to reject a request
 * that sets nothing. FillGatewaysFromRedundancy turns a list of gateway IP addresses into an
 * IP-to-gateway-Id dictionary by reading the site's gateways through a ListsProcessHelper and
 * matching their IPs case-insensitively. It throws when an IP matches no gateway or one gateway is
 * matched twice. ValidatePresenceOfCustomCipherWhenCustomCipherStrengthIsSelected keeps
 * SSLCustomCipher and a Custom CipherStrength together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Security;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.HALBProc
{
    public class BaseHALBProcModel : ListObjInputModel<HALBSettings>
    {
        /// <summary>
        /// Description
        /// </summary>
        [Parameter(Position = 2)]
        [ValidateLength(1, 127)]
        public string Description { get; set; }

        /// <summary>
        /// Public address name
        /// </summary>
        [Parameter]
        [ValidateServer(Min = 0)]
        public string PublicAddress { get; set; }

        /// <summary>
        /// HALB automatic IPv4 / virtual IP address
        /// </summary>
        [Parameter(Position = 4)]
        [ValidateIPV4]
        public string VirtualIPv4 { get; set; }

        /// <summary>
        /// HALB automatic IPv4 / mask
        /// </summary>
        [Parameter(Position = 5)]
        [ValidateIPV4]
        public string SubnetMask { get; set; }

        /// <summary>
        /// HALB automatic IPv6 / virtual IP address
        /// </summary>
        [Parameter(Position = 6)]
        [ValidateIPV6]
        public string VirtualIPv6 { get; set; }

        /// <summary>
        /// HALB automatic IPv6 / prefix
        /// </summary>
        [Parameter(Position = 7)]
        [ValidateRange(1, 64)]
        public uint? PrefixIPV6 { get; set; }

        /// <summary>
        /// Enable RDP tunneling
        /// </summary>
        [Parameter]
        public bool? EnableTunneling { get; set; }

        /// <summary>
        /// Maximum connections per TCP connection
        /// </summary>
        [Parameter]
        [ValidateRange(100, 20000)]
        public uint? MaxTCPConnections { get; set; }

        /// <summary>
        /// VRRP authentication password for VRRP router
        /// </summary>
        [Parameter]
        [ValidatePassword(0, 8)]
        public SecureString VRRPAuthenticationPassword { get; set; }

        /// <summary>
        /// Client-Side Idle Timeout
        /// </summary>
        [Parameter]
        [ValidateRange(20, 172800)]
        public uint? ClientIdleTimeout { get; set; }

        /// <summary>
        /// Gateway Connection Timeout
        /// </summary>
        [Parameter]
        [ValidateRange(1, 999)]
        public uint? GatewayConnectionTimeout { get; set; }

        /// <summary>
        /// Client-Side Queue Timeout
        /// </summary>
        [Parameter]
        [ValidateRange(5, 999)]
        public uint? ClientQueueTimeout { get; set; }

        /// <summary>
        /// Gateway Idle Timeout
        /// </summary>
        [Parameter]
        [ValidateRange(5, 172800)]
        public uint? GatewayIdleTimeout { get; set; }

        /// <summary>
        /// Accepted sessions per second
        /// </summary>
        [Parameter]
        [ValidateRange(10, 100000)]
        public uint? SessionRate { get; set; }

        /// <summary>
        /// Gateway Health check intervals
        /// </summary>
        [Parameter]
        [ValidateRange(1, 999)]
        public uint? GatewayHealthCheckIntervals { get; set; }

        /// <summary>
        /// Virtual Router ID for VRRP
        /// </summary>
        [Parameter]
        [ValidateRange(1, 255)]
        public uint? VRRPVirtualRouterID { get; set; }

        /// <summary>
        /// Broadcast Interval for VRRP
        /// </summary>
        [Parameter]
        [ValidateRange(1, 999)]
        public uint? VRRPBroadcastInterval { get; set; }

        /// <summary>
        /// Health script check interval for VRRP
        /// </summary>
        [Parameter]
        [ValidateRange(1, 999)]
        public uint? VRRPHealthScriptCheckInterval { get; set; }

        /// <summary>
        /// Health script timeout interval for VRRP
        /// </summary>
        [Parameter]
        [ValidateRange(5, 999)]
        public uint? VRRPHealthScriptCheckTimeout { get; set; }

        /// <summary>
        /// Advertisement Interval for VRRP
        /// </summary>
        [Parameter]
        [ValidateRange(1, 999)]
        public uint? VRRPAdvertisementInterval { get; set; }

        [Parameter]
        public bool? KeepLBProxyConfig { get; set; }

        [Parameter]
        public bool? KeepVRRPConfig { get; set; }

        /// <summary>
        /// List of LB gateways that this new HALB connects to in non-SSL mode
        /// </summary>
        [Parameter(Position = 10)]
        public List<string> LBGateways { get; set; }

        /// <summary>
        /// Gateway port where the gateways listen for non-SSL connections
        /// </summary>
        [Parameter(Position = 11)]
        [ValidateRange(1, ushort.MaxValue)]
        public uint? LBGatewayPort { get; set; }

        /// <summary>
        /// Choose Offloaded or Passthrough SSL mode or No-SSL mode
        /// </summary>
        [Parameter(Position = 13)]
        public LoadBalancingSSLMode? SSLMode { get; set; }

        [Parameter(Position = 14)]
        public List<string> LBSSLGateways { get; set; }

        /// <summary>
        /// Limited like LBGatewayPort to 1 through ushort.MaxValue, that is 65535, the range of a
        /// TCP port number.
        /// </summary>
        [Parameter(Position = 15)]
        [ValidateRange(1, ushort.MaxValue)]
        public uint? LBSSLGatewayPort { get; set; }

        /// <summary>
        /// Choose accepted SSL version
        /// </summary>
        [Parameter(Position = 16)]
        public AcceptedSSLVersion? AcceptedSSLVersion { get; set; }

        /// <summary>
        /// Choose cipher strength for offloaded SSL connections
        /// </summary>
        [Parameter(Position = 17)]
        public CipherStrength? CipherStrength { get; set; }

        /// <summary>
        /// Choose cipher preference
        /// </summary>
        [Parameter(Mandatory = false)]
        public bool? CipherPreference { get; set; }

        /// <summary>
        /// Choose custom ssl cipher
        /// </summary>
        [Parameter(Position = 18)]
        [ValidateLength(1, 512)]
        public string SSLCustomCipher { get; set; }

        /// <summary>
        /// Certificate Id
        /// </summary>
        [Parameter(Position = 19)]
        public uint? CertificateID { get; set; }

        /// <summary>
        /// List of Device Manager gateways that this new HALB connects to. 
        /// </summary>
        [Parameter(Position = 21)]
        public List<string> DeviceManagerGateways { get; set; }

        /// <summary>
        /// Returns false when every parameter is unset, and otherwise defers to the base
        /// validation. Description and PublicAddress are checked with is null, so an empty string
        /// counts as set. VirtualIPv4, SubnetMask, VirtualIPv6 and SSLCustomCipher use
        /// IsNullOrEmpty, so an empty string counts as unset. The gateway lists count as set even
        /// when empty.
        /// </summary>
        public override bool ValidateInputModel()
        {
            if (Description is null 
                && PublicAddress is null
                && string.IsNullOrEmpty(VirtualIPv4)
                && string.IsNullOrEmpty(SubnetMask)
                && string.IsNullOrEmpty(VirtualIPv6)
                && !PrefixIPV6.HasValue
                && !EnableTunneling.HasValue
                && !MaxTCPConnections.HasValue
                && VRRPAuthenticationPassword is null
                && !ClientIdleTimeout.HasValue
                && !GatewayConnectionTimeout.HasValue
                && !ClientQueueTimeout.HasValue
                && !GatewayIdleTimeout.HasValue
                && !SessionRate.HasValue
                && !GatewayHealthCheckIntervals.HasValue
                && !VRRPVirtualRouterID.HasValue
                && !VRRPBroadcastInterval.HasValue
                && !VRRPHealthScriptCheckInterval.HasValue
                && !VRRPHealthScriptCheckTimeout.HasValue
                && !VRRPAdvertisementInterval.HasValue
                && !KeepLBProxyConfig.HasValue
                && !KeepVRRPConfig.HasValue
                && LBGateways is null
                && !LBGatewayPort.HasValue
                && SSLMode is null
                && LBSSLGateways is null
                && !LBSSLGatewayPort.HasValue
                && !AcceptedSSLVersion.HasValue
                && !CipherStrength.HasValue
                && !CipherPreference.HasValue
                && string.IsNullOrEmpty(SSLCustomCipher)
                && !CertificateID.HasValue
                && DeviceManagerGateways == null)
                return false;
            return base.ValidateInputModel();
        }

        protected virtual ListsProcessHelper GetListsProcessHelper()
        {
            // Builds a new helper on the parent's session on every call; being virtual, it can be
            // overridden to supply another helper.
            return new ListsProcessHelper(ParentProcess.GetSession());
        }

        protected void FillGatewaysFromRedundancy(
            uint siteId,
            HALBGatewayConfigSettings gatewayConfig,
            List<string> gatewayList)
        {
            // A null gateway config is skipped; otherwise its Gateways dictionary is refilled in
            // place.
            if (gatewayConfig is null) return;
            FillGatewaysFromRedundancy(siteId, gatewayConfig.Gateways, gatewayList);
        }

        protected void FillGatewaysFromRedundancy(
            uint siteId,
            Dictionary<string, uint> gatewayDict,
            List<string> gatewayList)
        {
            // A null list means no gateways were given, so the dictionary keeps its entries. An
            // empty list passes this check, empties the dictionary and adds nothing.
            if (gatewayDict is null || gatewayList is null) return;
            // The dictionary is cleared before the lookup, so if the lookup throws it stays empty
            // rather than keeping its old entries.
            gatewayDict.Clear();
            var foundGateways = FindGatewaysThatMatchExactlyOneGatewayIP(gatewayList, siteId);
            foreach (var gateway in foundGateways)
                gatewayDict.Add(gateway.Key, gateway.Value);
        }


        private Dictionary<string, uint> FindGatewaysThatMatchExactlyOneGatewayIP(List<string> gatewayIPList, uint siteId)
        {
            Dictionary<string, uint> resList = new();
            // Starts with every requested IP and drops each one as a gateway matches it; whatever
            // remains at the end is reported as not found.
            HashSet<string> IPsNotFound = new(gatewayIPList);
            ForAllGateways(siteId, gateway =>
            {
                var ipsOfGateway = gateway.GetIPsAsList();
                // Intersect keeps the caller's spelling of each IP and, with the case-insensitive
                // comparer, yields each distinct IP once per gateway.
                var matchedIPs = gatewayIPList.Intersect(ipsOfGateway, StringComparer.CurrentCultureIgnoreCase);
                foreach (var matchedIP in matchedIPs)
                {
                    // Checked by gateway Id, so a second requested IP belonging to the same
                    // gateway is rejected instead of being mapped to that Id again.
                    if (resList.ContainsValue(gateway.Id))
                    {
                        throw new RASOperationExceptionWithParams(
                            ErrorCode.AdminEngine_InvalidData,
                            ResourceName.IDS_ONE_IP_PER_GATEWAY,
                            matchedIP,
                            gateway.Id);
                    }
                    // resList compares keys with the default case-sensitive comparer; an IP
                    // already added for another gateway makes Add throw ArgumentException.
                    resList.Add(matchedIP, gateway.Id);
                    // Matched case-insensitively because IPsNotFound itself compares
                    // case-sensitively, so a spelling that differs only in case is also cleared.
                    IPsNotFound.RemoveWhere(x => x.Equals(matchedIP, StringComparison.CurrentCultureIgnoreCase));
                }
            });

            // Checked only after all gateways were visited, so the error lists every unmatched IP
            // at once.
            if (IPsNotFound.Count != 0)
            {
                ThrowGatewaysNotFoundException(IPsNotFound);
            }

            return resList;
        }

        private void ForAllGateways(uint siteId, Action<Gateway> action)
        {
            // Gateways are read fresh for the given site through a new ListsProcessHelper and cast
            // to Gateway; the action then runs on each one in list order.
            List<Gateway> gatewayList = GetListsProcessHelper()
                .GetListOfListObj(RASObject.Gateway, siteId)
                .ConvertAll(x => (Gateway)x);

            foreach (var gateway in gatewayList)
            {
                action(gateway);
            }
        }

        private static void ThrowGatewaysNotFoundException(HashSet<string> IPsNotFound)
        {
            var IPsNotFoundStr = string.Join(", ", IPsNotFound);
            throw new RASOperationExceptionWithParams(
                ErrorCode.AdminEngine_ObjectNotFound,
                ResourceName.IDS_NO_GATEWAYS_WITH_THE_FOLLOWING_IP_WERE_FOUND,
                IPsNotFoundStr);
        }

        /// <summary>
        /// Requires SSLCustomCipher to be set exactly when CipherStrength is Custom. Custom without
        /// a cipher fails the first check. A null CipherStrength is not Custom, so supplying only
        /// SSLCustomCipher fails the second check.
        /// </summary>
        protected void ValidatePresenceOfCustomCipherWhenCustomCipherStrengthIsSelected()
        {
            bool sslCustomCipherSelected = !string.IsNullOrEmpty(SSLCustomCipher);
            if (CipherStrength == RASAdminEngine.Core.OutputModels.CipherStrength.Custom && !sslCustomCipherSelected)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_CUSTOMCIPHER_MUST_BE_SET,
                    nameof(SSLCustomCipher));
            }

            if (CipherStrength != RASAdminEngine.Core.OutputModels.CipherStrength.Custom && sslCustomCipherSelected)
            {
                throw new RASOperationExceptionWithParams(
                    ErrorCode.AdminEngine_InvalidData,
                    ResourceName.IDS_PARAMETER_CAN_ONLY_BE_SET,
                    nameof(SSLCustomCipher),
                    nameof(CipherStrength),
                    RASAdminEngine.Core.OutputModels.CipherStrength.Custom);
            }
        }

    }
}

/*
 * IP address range with a required start and an optional end, serialized as "From" and "To"
 * elements through RASSerialize.Property_IP. The IPv4 and IPv6 subclasses supply empty address
 * objects for serialization to fill, and pick the address family that Validate enforces. Validate
 * parses the text forms, checks the family of each end, and rejects a start above the end by
 * comparing the address bytes in order.
 */
using System.Linq;
using RASAdminEngine.Core.Exceptions;
using System.Net;
using System.Net.Sockets;
using RASSerializeLib.Interfaces;
using System;

namespace RASAdminEngine.Core.OutputModels
{
    public abstract class RASGenericIPRange : RASBaseGenericObj
    {
        public string From
        {
            get
            {
                // A missing address object reads as "", the same as an unset address.
                return IPFrom == null ? "" : IPFrom.GetValue();
            }
        }

        public string To
        {
            get
            {
                return IPTo == null ? "" : IPTo.GetValue();
            }
        }

        internal IP IPFrom { get; set; }

        internal IP IPTo { get; set; }

        public RASGenericIPRange()
        {
        }

        public RASGenericIPRange(IP from, IP to)
        {
            this.IPFrom = from;
            this.IPTo = to;
        }

        public abstract void Validate();

        protected void Validate(AddressFamily addressFamily)
        {
            IPAddress from;
            if (!IPAddress.TryParse(From, out from) || from == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_IP_ADDRESS_NOT_VALID);

            if (from.AddressFamily != addressFamily)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_ADDRESS_FAMILY);

            // An empty To is allowed and skips all checks on the end of the range.
            if (!string.IsNullOrEmpty(To))
            {
                IPAddress to;
                if (!IPAddress.TryParse(To, out to) || to == null)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_IP_ADDRESS_NOT_VALID);

                if (to.AddressFamily != addressFamily)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INVALID_ADDRESS_FAMILY);

                if (to != from && CompareAddressBytes(from.GetAddressBytes(), to.GetAddressBytes()) > 0)
                    throw new RASOperationException(ErrorCode.AdminEngine_InvalidArgument, ResourceName.IDS_INVALID_IP_ADDRESS_RANGE);
            }
        }

        private static int CompareAddressBytes(byte[] left, byte[] right)
        {
            // Compares only up to the shorter array, and an equal shared prefix counts as equal.
            for (int i = 0; i < left.Length && i < right.Length; i++)
            {
                if (left[i] != right[i])
                    return left[i].CompareTo(right[i]);
            }

            return 0;
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            RASSerialize.Property_IP(this.IPFrom, bLoad, ref parentNode, "From");
            RASSerialize.Property_IP(this.IPTo, bLoad, ref parentNode, "To");
        }
        
        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }
    }

    public class IP4Range : RASGenericIPRange
    {
        /// <summary>
        /// an Ip4 range on which RAS could operate
        /// </summary>
        public IP4Range()
        {
            // Empty IPv4 objects give Property_IP targets to fill on load.
            IPFrom = new IPv4();
            IPTo = new IPv4();
        }

        public IP4Range(IPv4 from, IPv4 to) : base(from, to)
        {
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
        }

        public override void Validate()
        {
            Validate(AddressFamily.InterNetwork);
        }
    }

    public class IP6Range : RASGenericIPRange
    {
        /// <summary>
        /// an Ip6 range on which RAS could operate
        /// </summary>
        public IP6Range()
        {
            // Empty IPv6 objects give Property_IP targets to fill on load.
            IPFrom = new IPv6();
            IPTo = new IPv6();
        }

        public IP6Range(IPv6 from, IPv6 to) : base(from, to)
        {
        }

        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
        }

        public override void Validate()
        {
            Validate(AddressFamily.InterNetworkV6);
        }
    }
}

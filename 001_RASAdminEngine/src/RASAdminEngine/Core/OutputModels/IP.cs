using RASAdminEngine.Core.Exceptions;
using RASSerializeLib.Interfaces;
using System;
using System.Globalization;
using System.Net;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public abstract class IP : IComparable
    {
        private string value = "";

        public IP()
        {
        }

        public string GetValue()
        {
            return (value.Equals("0.0.0.0", StringComparison.CurrentCultureIgnoreCase)) ? "" : value;
        }

        public virtual void SetValue(string value)
        {
            // Null or unparsable input leaves the previous value in place. Parsable input is
            // stored in canonical form, for example "::0001" becomes "::1".
            if (value == null)
                return;

            if (IPAddress.TryParse(value, out IPAddress ip))
                this.value = ip.ToString();
        }

        public static IPAddress IsValid(string ip)
        {
            try
            {
                // Any parse failure, including null input, gives null instead of an exception.
                return IPAddress.Parse(ip);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static long ToLong(string ipStr)
        {
            // Null or empty text gives 0, but other bad text still throws from IPAddress.Parse.
            if (string.IsNullOrEmpty(ipStr))
                return 0;

            IPAddress ip = IPAddress.Parse(ipStr);
            return ToLong(ip);
        }

        public static long ToLong(IPAddress ip)
        {
            if (ip == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            var num = BitConverter.ToInt32(ip.GetAddressBytes(), 0);
            return num;
        }

        internal static string FromHex(string value, bool ntoh = false)
        {
            var number = Convert.ToInt32(value, 16);
            if (ntoh)
                number = IPAddress.NetworkToHostOrder(number);

            // Casting to uint keeps high addresses non-negative, and IPAddress.Parse reads a
            // single decimal number as one 32-bit address.
            var ipAddress = IPAddress.Parse(((uint)number).ToString(CultureInfo.CurrentCulture));
            return ipAddress.ToString();
        }

        public static string ToHex(string ip, bool hton = false)
        {
            int number = (int)ToLong(ip);
            if (hton)
                number = System.Net.IPAddress.HostToNetworkOrder(number);

            return String.Format("0x{0:x6}", number);
        }

        public static string ToHex(System.Net.IPAddress ip, bool hton = false)
        {
            int number = (int)ToLong(ip);
            if (hton)
                number = System.Net.IPAddress.HostToNetworkOrder(number);

            return String.Format("0x{0:x6}", number);
        }

        internal bool IsNullOrEmpty()
        {
            return string.IsNullOrEmpty(GetValue());
        }

        public int CompareTo(object obj)
        {
            // Non-IP objects are ordered by type name. Null and IP instances go on to
            // CompareToValues, where null sorts below this instance.
            if (obj != null && !(obj is IP))
                return String.Compare(this.GetType().Name, obj.GetType().Name, StringComparison.CurrentCultureIgnoreCase);

            return CompareTo(obj as IP);
        }

        internal int CompareTo(IP other)
        {
            return CompareToValues(other);
        }

        protected virtual int CompareToValues(IP other)
        {
            if (other == null)
                return 1;

            return String.Compare(this.value, other.value, StringComparison.CurrentCultureIgnoreCase);
        }

        protected int CompareTypes(IP other)
        {
            if (other == null)
                throw new RASOperationException(ErrorCode.AdminEngine_InvalidData, ResourceName.IDS_INTERNAL_PARAMETER_FAILURE);

            int retVal = 0;
            var thisType = this.GetType();
            var otherType = other.GetType();
            // A more derived type sorts after its base, and unrelated types sort by full name.
            if (otherType.IsSubclassOf(thisType))
                retVal = -1;
            else if (thisType.IsSubclassOf(otherType))
                retVal = 1;
            else if (thisType != otherType)
                retVal = String.Compare(thisType.FullName, otherType.FullName, StringComparison.CurrentCultureIgnoreCase);

            return retVal;
        }

        public override bool Equals(object obj)
        {
            // Equality follows CompareTo, so two addresses with equal text but different families
            // can still be unequal through CompareTypes.
            return this.CompareTo(obj) == 0;
        }

        public override int GetHashCode()
        {
            // Null is replaced with empty text so that hashing agrees with the case-insensitive
            // comparison.
            this.value = this.value ?? String.Empty;
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(this.value);
        }

        internal abstract void Serialize(XmlNode parentNode, string XMLName);

        internal abstract string PrepareFromXML(string strIP);
    }

    public class IPv4 : IP, System.IComparable<IPv4>
    {
        /// <summary>
        /// Numeric form of the address, refreshed only when Serialize runs.
        /// </summary>
        internal uint ip4 { get; set; }

        public IPv4()
        {
        }

        public IPv4(string ip)
        {
            SetValue(ip);
        }

        internal override void Serialize(XmlNode parentNode, string XMLName)
        {
            // An empty value becomes 0. Passing false as the load flag makes this call a write.
            ip4 = (uint)ToLong(GetValue());
            ip4 = RASSerialize.Property<uint>(ip4, false, ref parentNode, XMLName);
        }

        internal override string PrepareFromXML(string strIP)
        {
            return IP.ToHex(strIP, false);
        }

        public override int GetHashCode()
        {
            // ip4 holds whatever the last Serialize set.
            return base.GetHashCode() ^ ip4.GetHashCode();
        }

        protected override int CompareToValues(IP other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            // The text matches but other is not IPv4, for example when both are empty, so the
            // runtime types decide the order.
            if (!(other is IPv4))
                return CompareTypes(other);

            return retVal;
        }

        public int CompareTo(IPv4 other)
        {
            return base.CompareTo(other);
        }
    }

    public class IPv6 : IP, System.IComparable<IPv6>
    {
        internal string ip6 { get; set; }

        public IPv6()
        {
        }

        public IPv6(string ip)
        {
            SetValue(ip);
        }

        internal override void Serialize(XmlNode parentNode, string XMLName)
        {
            string strIP = GetValue();
            // An empty address is written as "", and any other address is reparsed into canonical
            // form.
            if (string.IsNullOrEmpty(strIP))
            {
                ip6 = "";
            }
            else
            {
                System.Net.IPAddress ip = System.Net.IPAddress.Parse(strIP);
                ip6 = ip.ToString();
            }
            ip6 = RASSerialize.Property<string>(ip6, false, ref parentNode, XMLName);
        }

        public override int GetHashCode()
        {
            this.ip6 = this.ip6 ?? String.Empty;
            return base.GetHashCode() ^ this.ip6.GetHashCode();
        }

        internal override string PrepareFromXML(string strIP)
        {
            return strIP;
        }

        protected override int CompareToValues(IP other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            if (!(other is IPv6))
                return CompareTypes(other);

            return retVal;
        }

        public int CompareTo(IPv6 other)
        {
            return base.CompareTo(other);
        }
    }
}

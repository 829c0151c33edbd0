using System;
using System.Xml;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Gateway web request URL and cookie, stored under table ID 3.
    /// </summary>
    public class GWDefaultWebSettings : RASBaseGenericObj, IComparable<GWDefaultWebSettings>
    {
        public String WebRequestsURL { get; internal set; }
        /// <summary>
        /// Unlike the other properties, the cookie has a public setter.
        /// </summary>
        public String WebCookie { get; set; }

        internal override UInt32 GetDBTableID()
        {
            return 3;
        }
        internal override string GetObjectTableDesc()
        {
            return "GW Web Settings";
        }

        /// <summary>
        /// Here the element names match the property names.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            WebRequestsURL = RASSerialize.Property(WebRequestsURL, bLoad, ref parentNode, "WebRequestsURL");
            WebCookie = RASSerialize.Property(WebCookie, bLoad, ref parentNode, "WebCookie");
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var cmp = base.CompareToValues(other);
            if (cmp != 0)
                return cmp;

            if (!(other is GWDefaultWebSettings)) { return CompareTypes(other); }
            var cOther = (GWDefaultWebSettings)other;

           
            // The URL decides before the cookie. Null and "" compare as equal for both values, and
            // GetHashCode maps null to empty the same way.
            string thisValueWRURL = WebRequestsURL ?? string.Empty;
            string otherValueWRURL = cOther.WebRequestsURL ?? string.Empty;
            cmp = thisValueWRURL.CompareTo(otherValueWRURL);
            if (cmp != 0)
                return cmp;
            string thisValueCK = WebCookie ?? string.Empty;
            string otherValueCK = cOther.WebCookie ?? string.Empty;
            cmp = thisValueCK.CompareTo(otherValueCK);
            return cmp;
        }

        public void CopyFrom(GWDefaultWebSettings other)
        {
            WebRequestsURL = other.WebRequestsURL;
            WebCookie = other.WebCookie;
        }

        public override int GetHashCode()
        {
            string thisValueWRURL = WebRequestsURL ?? string.Empty;
            string thisValueCK = WebCookie ?? string.Empty;
            return 
                thisValueWRURL.GetHashCode() ^
                thisValueCK.GetHashCode();
        }

        public int CompareTo(GWDefaultWebSettings other)
        {
            return base.CompareTo(other);
        }

      }
}

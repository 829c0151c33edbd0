using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// The Gateway Security web settings
    /// </summary>
    public class GatewayDefaultWebSettings : RASBaseGenericObj
    {
        #region Properties

        /// <summary>
        /// The URL to use to send requests to the gateway Web API
        /// </summary>
        public string WebRequestsURL { get; internal set; }

        /// <summary>
        /// If defined, the name of the cookie issued for successful login
        /// </summary>
        public string WebCookie { get; set; }

        /// <summary>
        /// Gets/Sets whether to use secure web cookie or not
        /// </summary>
        public bool UseSecureWebCookie { get; set; }
        #endregion
        #region Serialization

        /// <summary>
        /// Always serialize to xml to cache or publish
        /// </summary>
        /// <returns></returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Secure Gateway Web Settings";
        }

        /// <summary>
        /// Reads (bLoad true) or writes the three properties. UseSecureWebCookie is stored under
        /// "SecureWebCookie", not under its property name.
        /// </summary>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.WebRequestsURL = RASSerialize.Property<string>(this.WebRequestsURL, bLoad, ref parentNode, "WebRequestsURL");
            this.WebCookie = RASSerialize.Property<string>(this.WebCookie, bLoad, ref parentNode, "WebCookie");
            this.UseSecureWebCookie = RASSerialize.Property<bool>(this.UseSecureWebCookie, bLoad, ref parentNode, "SecureWebCookie");
        }
        #endregion

        /// <summary>
        /// Copies the fields from the other object
        /// </summary>
        /// <param name="other"></param>
        public void CopyFrom(GatewayDefaultWebSettings other)
        {
            // A null source is ignored and every field keeps its current value.
            if (other == null)
                return;
            this.WebRequestsURL = other.WebRequestsURL;
            this.WebCookie = other.WebCookie;
            this.UseSecureWebCookie = other.UseSecureWebCookie;
        }
    }
}

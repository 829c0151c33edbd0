/*
 * Reads or writes extra provider settings on the same XML node as the base server properties,
 * depending on bLoad. Serialize runs the base class first, then the FSLogix settings, the
 * optimization settings and five scalar values. Each scalar is passed with failOnError set to
 * false.
 */
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels.Provider;
using RASAdminEngine.Core.OutputModels.UserProfile;
using RASSerializeLib;
using System.Xml;
using System.Linq;

namespace RASAdminEngine.Core.OutputModels
{
    // Private properties of a provider that is hidden from user from GUI
    class RDPServerHiddenProperties : ServerHiddenProperties
    {
        internal FSLogixSettings FSLogixSettings { get; set; }
        internal Optimization Optimization { get; set; }
        internal bool UseDefAppPackageSett { get; set; }
        internal bool UseDefUPDSett { get; set; }
        internal uint UserProfilesTech { get; set; }
        internal uint ConnectionTimeout { get; set; }
        internal bool EnableZOrder { get; set; }

        /// <summary>
        /// Both nested objects are created here so Serialize can call them without null checks.
        /// </summary>
        internal RDPServerHiddenProperties() : base()
        {
            FSLogixSettings = new FSLogixSettings();
            Optimization = new Optimization();
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Provider - Hidden";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            // FSLogix settings are handled only when their child node already exists; otherwise,
            // on load, the constructor's defaults stay in place.
            if (parentNode.SelectSingleNode(XML_F.FSLogixSett) is XmlNode FSLogixNode) FSLogixSettings.Serialize(bLoad, ref FSLogixNode);
            // Optimization works on parentNode itself rather than on a child node.
            Optimization.Serialize(bLoad, ref parentNode);
            UseDefAppPackageSett = RASSerialize.Property(UseDefAppPackageSett, bLoad, ref parentNode, XML_F.UseDefAppPackageSett, false);
            UseDefUPDSett = RASSerialize.Property(UseDefUPDSett, bLoad, ref parentNode, XML_F.UseDefUPDSett, false);
            UserProfilesTech = RASSerialize.Property(UserProfilesTech, bLoad, ref parentNode, XML_F.UserProfilesTech, false);
            ConnectionTimeout = RASSerialize.Property(ConnectionTimeout, bLoad, ref parentNode, XML_F.ConnectionTimeout, false);
            EnableZOrder = RASSerialize.Property(EnableZOrder, bLoad, ref parentNode, XML_F.EnableZOrder, false);
        }
    }
}

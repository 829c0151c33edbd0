/*
 * One hop in a route flow, a hop type plus an IP. The same two properties use different keys per
 * format: Type and IP in XML, rfiType and rfiIP in JSON.
 */
using System;
using System.Xml;
using Newtonsoft.Json.Linq;
using RASAdminEngine.Core.OutputModels.Core;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Derives from RASBaseGenericObj rather than a list base, and overrides no table id in this
    /// class.
    /// </summary>
    public class RouteFlowInfoEntry : RASBaseGenericObj
    {
        public RouteFlowHopType Type { get; internal set; }

        public string IP { get; internal set; }

        internal override string GetObjectTableDesc()
        {
            return "Route Flow Info Entry";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Type = RASSerialize.Property(Type, bLoad, ref parentNode, "Type", true);
            IP = RASSerialize.Property(IP, bLoad, ref parentNode, "IP", true);
        }

        /// <summary>
        /// The JSON keys carry an rfi prefix that the XML element names do not.
        /// </summary>
        internal override void Serialize(bool bLoad, ref JToken parentNode)
        {
            Type = RASJsonSerialize.Property(Type, bLoad, ref parentNode, "rfiType", true);
            IP = RASJsonSerialize.Property(IP, bLoad, ref parentNode, "rfiIP", true);
        }
    }
}

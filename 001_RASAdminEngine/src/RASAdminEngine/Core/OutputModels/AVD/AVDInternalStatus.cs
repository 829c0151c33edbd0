/*
 * Holds the AVD agent status and broken reason, read from the WVDStatus and ErrorStatusReason
 * elements of a host pool node.
 */
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDInternalStatus : RASBaseGenericObj
    {
        /// <summary>
        /// The Unknown default makes AVDHostPoolStatus.AgentState fall back to the base agent state
        /// until a status is loaded.
        /// </summary>
        internal AgentState Status { get; set; } = AgentState.Unknown;
        internal AVDBrokenReason BrokenReason { get; set; } = AVDBrokenReason.Ignore;
        internal override string GetObjectTableDesc()
        {
            return "AVD Internal Status";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            Status = RASSerialize.Property(Status, bLoad, ref parentNode, "WVDStatus");
            BrokenReason = RASSerialize.Property(BrokenReason, bLoad, ref parentNode, "ErrorStatusReason");
        }
    }
}

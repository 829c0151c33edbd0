using System;
using System.Linq;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASSerializeLib;

namespace RASAdminEngine.Core.OutputModels.HostPool
{
    /// <summary>
    /// Represent the host pool action settings on session disconnection state 
    /// </summary>
    public class ActionSettings : RASBaseGenericObj
    {
        /// <summary>
        /// Implements a property for the action to perform on a session
        /// </summary>
        [FormatTableView(3, 18)]
        public SessionAction SessionAction { get; internal set; } = SessionAction.Disconnect;

        /// <summary>
        /// Implements a property for the action to perform when a session is disconnected, see <see cref="PerformAction"/>
        /// </summary>
        public PerformAction PerformAction { get; internal set; } = PerformAction.DoNothing;

        /// <summary>
        /// Implements a property for the time in seconds after which the action is performed on a disconnected session
        /// </summary>
        public uint PerformActionAfterSec { get; internal set; }

        /// <summary>
        /// Default Ctor. Handles the initialization
        /// </summary>
        public ActionSettings()
            : base()
        {
            // 7200 seconds is two hours.
            this.PerformActionAfterSec = 7200;
        }

        /// <summary>
        /// Returns the cmdlet table description
        /// </summary>
        /// <returns>the cmdlet table description</returns>
        internal override string GetObjectTableDesc()
        {
            return "Action Settings";
        }

        /// <summary>
        /// Serializes an object to / from an XML node
        /// </summary>
        /// <param name="bLoad">Load / Save</param>
        /// <param name="parentNode">the XML node to load from / save to</param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Read from parentNode itself, not from the VDIDefaultSettings child used for the
            // disconnect settings below.
            this.SessionAction = RASSerialize.Property<SessionAction>(this.SessionAction, bLoad, ref parentNode, "VDIOnSession", false);

            XmlNode o_parentNode = parentNode.SelectSingleNode("VDIDefaultSettings");

            // Without the child node, both disconnect settings fall back to parentNode, so either
            // XML layout loads; on save they go to the child only when it exists.
            if (o_parentNode == null)
            {
                o_parentNode = parentNode;
            }

            this.PerformAction = RASSerialize.Property<PerformAction>(this.PerformAction, bLoad, ref o_parentNode, "OnDisconnectMode", false);
            this.PerformActionAfterSec = RASSerialize.Property<uint>(this.PerformActionAfterSec, bLoad, ref o_parentNode, "OnDisconnectTimeout", false);
        }
    }
}

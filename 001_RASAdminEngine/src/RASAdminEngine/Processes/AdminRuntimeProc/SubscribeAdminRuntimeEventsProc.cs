/*
 * Input model for subscribing to admin runtime events. It takes an optional site ID and a
 * mandatory event group and agent type array. A channel name is held beside these and is not a
 * parameter.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using System.Management.Automation;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.AdminRuntimeProc
{
    public class SubscribeAdminRuntimeEventsProcModel : BaseInputModel
    {
        [Parameter(
            Mandatory = false)]
        public ulong SiteID { get; set; }

        [Parameter(
            Mandatory = true)]
        public EventGroups EventGroup { get; set; }

        [Parameter(
            Mandatory = true)]
        public RASServerType[] AgentTypes { get; set; }

        /// <summary>
        /// Not a parameter, so callers cannot bind it. It is written only by SetChannelName and
        /// read only through the internal GetChannelName, and it stays null until SetChannelName is
        /// called.
        /// </summary>
        private string channelName;

        internal string GetChannelName()
        {
            return channelName;
        }

        public void SetChannelName(string channelName)
        {
            this.channelName = channelName;
        }
    }
}

/*
 * Holds the multi-monitor group of a client session policy.
 */
using RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display;
using RASSerializeLib.Interfaces;
using System.Xml;


namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session.Display
{
    public class MultiMonitor : RASBaseGenericObj
    {

        public bool Enabled { get; internal set; }

        public DisplayConfig DisplayConfig { get; internal set; }

        internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
        {
            // PushFlg1 is shared with the other display groups, which are told apart by their
            // masks.
            Enabled = RASSerialize.PropertyFlag(Enabled, bLoad, ref RootNode, "PushFlg1", 536870912u, true);

            // The XML key is UseAllMonitors rather than the property name, so renaming the
            // property must keep this string.
            DisplayConfig = RASSerialize.Property(DisplayConfig, bLoad, ref parentNode, "UseAllMonitors");
        }

        internal override string GetObjectTableDesc()
            => "RAS Client Policy - Sessions - Multi-Monitor";
    }
}

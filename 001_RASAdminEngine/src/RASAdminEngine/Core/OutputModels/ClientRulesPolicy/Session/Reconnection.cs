/*
 * Loads or saves the reconnection section: an on/off switch, a retry count and a banner delay
 * under parentNode, with Enabled as bit 0x08000000 of PushFlg1 on the root node.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class Reconnection : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool EnableReconnection { get; internal set; }

    public uint ConnectionRetries { get; internal set; }

    public uint ConnectionBannerDelay { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 134217728 /* 0x08000000 */, true);
      this.EnableReconnection = RASSerialize.Property<bool>(this.EnableReconnection, bLoad, ref parentNode, "EnableReconnection", true);
      // ConnectionRetries is stored under the node Retries.
      this.ConnectionRetries = RASSerialize.Property<uint>(this.ConnectionRetries, bLoad, ref parentNode, "Retries", true);
      // Stored as ReCBanDelay, separate from the CBanDelay node that ConnectionAdvancedSettings
      // uses for its own ConnectionBannerDelay.
      this.ConnectionBannerDelay = RASSerialize.Property<uint>(this.ConnectionBannerDelay, bLoad, ref parentNode, "ReCBanDelay", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Reconnection";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

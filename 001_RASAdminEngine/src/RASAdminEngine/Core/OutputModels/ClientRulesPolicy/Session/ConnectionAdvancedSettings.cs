/*
 * Loads or saves three unsigned connection timing values and an Enabled bit, 0x20 of PushFlg1 on
 * the root node, in one call chosen by bLoad.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class ConnectionAdvancedSettings : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public uint ConnectionTimeout { get; internal set; }

    public uint ConnectionBannerDelay { get; internal set; }

    public uint ShowDesktopTimeout { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 32 /* 0x20 */, true);
      // The node names are abbreviated (ConnTimeout, CBanDelay, SWTimeout). This banner delay node
      // is distinct from Reconnection's ReCBanDelay, so the two delays are stored apart.
      this.ConnectionTimeout = RASSerialize.Property<uint>(this.ConnectionTimeout, bLoad, ref parentNode, "ConnTimeout", true);
      this.ConnectionBannerDelay = RASSerialize.Property<uint>(this.ConnectionBannerDelay, bLoad, ref parentNode, "CBanDelay", true);
      this.ShowDesktopTimeout = RASSerialize.Property<uint>(this.ShowDesktopTimeout, bLoad, ref parentNode, "SWTimeout", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Connection Advanced Settings";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

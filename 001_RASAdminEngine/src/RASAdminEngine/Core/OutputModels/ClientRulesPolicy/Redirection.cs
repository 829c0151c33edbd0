/*
 * Loads or saves the redirection section: gateway, connection mode, port, alternate gateway and an
 * internal theme string under parentNode. Enabled is held in bit 0x2000 of PushFlg2 on the root
 * node, and one call serves both directions, chosen by bLoad.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy
{
  public class Redirection : RASBaseGenericObj
  {
    /// <summary>
    /// Internal, so it stays off the public surface; it is serialized last, under the Theme node.
    /// </summary>
    internal string Theme { get; set; }

    public bool Enabled { get; internal set; }

    public string Gateway { get; internal set; }

    public ConnectionMode Mode { get; internal set; }
    public uint ServerPort { get; internal set; }

    public string AltGateway { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 8192 /* 0x2000 */, true);
      this.Gateway = RASSerialize.Property<string>(this.Gateway, bLoad, ref parentNode, "Gateway", true);
      this.Mode = RASSerialize.Property<ConnectionMode>(this.Mode, bLoad, ref parentNode, "Mode", true);
      this.ServerPort = RASSerialize.Property<uint>(this.ServerPort, bLoad, ref parentNode, "ServerPort", true);
      this.AltGateway = RASSerialize.Property<string>(this.AltGateway, bLoad, ref parentNode, "AltGateway", true);
      this.Theme = RASSerialize.Property<string>(this.Theme, bLoad, ref parentNode, "Theme", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Redirection";
    }

    /// <summary>
    /// Empty; the overload taking the root node carries the data.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

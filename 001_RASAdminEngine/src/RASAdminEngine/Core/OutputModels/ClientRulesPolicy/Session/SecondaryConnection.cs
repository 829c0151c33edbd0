/*
 * Loads or saves the secondary connection's mode, server and port through the single-node
 * override, with no Enabled bit and no root node. Two internal port values, starting at 80 and
 * 443, travel under tmpgw and tmpssl.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class SecondaryConnection : RASBaseGenericObj
  {
    public Mode Mode { get; internal set; }

    public string Server { get; internal set; }

    public uint ServerPort { get; internal set; }

    /// <summary>
    /// The initializer sets this before any Serialize call, so a save on a fresh object passes 80.
    /// </summary>
    internal uint TmpGatewayPort { get; set; } = 80;

    internal uint TmpGatewaySSLPort { get; set; } = 443;

    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Secondary Connection";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
      this.Mode = RASSerialize.Property<Mode>(this.Mode, bLoad, ref parentNode, "Mode", true);
      this.Server = RASSerialize.Property<string>(this.Server, bLoad, ref parentNode, "Server", true);
      this.ServerPort = RASSerialize.Property<uint>(this.ServerPort, bLoad, ref parentNode, "ServerPort", true);
      this.TmpGatewayPort = RASSerialize.Property<uint>(this.TmpGatewayPort, bLoad, ref parentNode, "tmpgw", false);
      this.TmpGatewaySSLPort = RASSerialize.Property<uint>(this.TmpGatewaySSLPort, bLoad, ref parentNode, "tmpssl", false);
    }
  }
}

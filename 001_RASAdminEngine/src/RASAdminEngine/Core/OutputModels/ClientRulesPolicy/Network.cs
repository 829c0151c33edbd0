/*
 * Holds the proxy section of a client policy and moves it to or from XML in a single Serialize
 * call. Enabled is one bit of PushFlg1 on the root node. Host, port, type, credential options and
 * user name are public nodes under parentNode. Two internal password strings follow the same path
 * but pass false as the last argument.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy
{
  public class Network : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool UseProxyServer { get; internal set; }

    public string ProxyHost { get; internal set; }

    public uint ProxyPort { get; internal set; }

    public bool ProxyAuthentication { get; internal set; }

    public bool ProxyUseLogonCredentials { get; internal set; }

    public string ProxyUsername { get; internal set; }

    public ProxyType ProxyType { get; internal set; }

    /// <summary>
    /// Internal, so it can only be set from inside the assembly. It is filled from the
    /// Password_Proxy node, whose name differs from the property's.
    /// </summary>
    internal string PasswordProxy { get; set; }

    internal string TmpProxyPwd { get; set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 16777216 /* 0x01000000 */, true);
      this.UseProxyServer = RASSerialize.Property<bool>(this.UseProxyServer, bLoad, ref parentNode, "UseProxyServer", true);
      this.ProxyType = RASSerialize.Property<ProxyType>(this.ProxyType, bLoad, ref parentNode, "ProxyType", true);
      this.ProxyHost = RASSerialize.Property<string>(this.ProxyHost, bLoad, ref parentNode, "ProxyHost", true);
      this.ProxyPort = RASSerialize.Property<uint>(this.ProxyPort, bLoad, ref parentNode, "ProxyPort", true);
      this.ProxyAuthentication = RASSerialize.Property<bool>(this.ProxyAuthentication, bLoad, ref parentNode, "ProxyAuthentication", true);
      this.ProxyUseLogonCredentials = RASSerialize.Property<bool>(this.ProxyUseLogonCredentials, bLoad, ref parentNode, "ProxyUseLogonCredentials", true);
      this.ProxyUsername = RASSerialize.Property<string>(this.ProxyUsername, bLoad, ref parentNode, "ProxyUsername", true);
      // These two calls let the generic argument be inferred as string and pass false as the last
      // argument, unlike the public settings above.
      this.PasswordProxy = RASSerialize.Property(this.PasswordProxy, bLoad, ref parentNode, "Password_Proxy", false);
      this.TmpProxyPwd = RASSerialize.Property(this.TmpProxyPwd, bLoad, ref parentNode, "TmpProxyPwd", false);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Network";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

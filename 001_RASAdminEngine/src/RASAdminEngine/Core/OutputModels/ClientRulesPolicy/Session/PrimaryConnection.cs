/*
 * Loads or saves the primary connection section: name, auto logon, authentication type, saved
 * password switch and domain under parentNode, and an Enabled bit on the root node.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class PrimaryConnection : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }
    public string Name { get; internal set; }
    public bool AutoLogin { get; internal set; }
    public AuthType AuthenticationType { get; internal set; }
    public bool SavePassword { get; internal set; }
    public string Domain { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // Mask 8 is bit 3 of PushFlg1 on the root node.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 8, true);
      // Several node names differ from the properties: Name is stored as Alias, AutoLogin as
      // EnableAutoLogon and AuthenticationType as SSO.
      this.Name = RASSerialize.Property<string>(this.Name, bLoad, ref parentNode, "Alias", true);
      this.AutoLogin = RASSerialize.Property<bool>(this.AutoLogin, bLoad, ref parentNode, "EnableAutoLogon", true);
      this.AuthenticationType = RASSerialize.Property<AuthType>(this.AuthenticationType, bLoad, ref parentNode, "SSO", true);
      this.SavePassword = RASSerialize.Property<bool>(this.SavePassword, bLoad, ref parentNode, "SavePassword", true);
      this.Domain = RASSerialize.Property<string>(this.Domain, bLoad, ref parentNode, "Domain", true);
    }
    internal override string GetObjectTableDesc() => "RAS Client Policy - Sessions - Primary Connection";

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

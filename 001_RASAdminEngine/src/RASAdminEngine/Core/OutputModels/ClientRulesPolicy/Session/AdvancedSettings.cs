/*
 * Holds the advanced session settings, thirteen on/off switches plus an Enabled flag, and loads or
 * saves them together in one Serialize call chosen by bLoad. Enabled is stored as bit 0x04000000
 * of PushFlg1 on the root node, apart from the switches, which are nodes under parentNode. Each
 * switch uses a node named exactly like its property. Renaming a property leaves the XML
 * unchanged, but editing a name string stops earlier saved values from being read.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class AdvancedSettings : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool UseClientColors { get; internal set; }

    public bool UseClientSettings { get; internal set; }

    public bool CreateShrtCut { get; internal set; }

    public bool RegisterExt { get; internal set; }

    public bool UrlRedirection { get; internal set; }

    public bool MailRedirection { get; internal set; }

    public bool CredAlwaysAsk { get; internal set; }

    public bool AllowSrvCmd { get; internal set; }

    public bool PromptSrvCmd { get; internal set; }

    public bool CredSSP { get; internal set; }

    public bool RedirPOS { get; internal set; }

    public bool Pre2000Cred { get; internal set; }

    public bool DisableRUDP { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // Serialize reads and writes every switch whatever Enabled is; nothing here skips them when
      // the bit is clear.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 67108864 /* 0x04000000 */, true);
      // Each call passes the current value and bLoad and assigns the returned value back, so one
      // line serves both load and save. Adding a switch means adding one such line.
      this.UseClientColors = RASSerialize.Property<bool>(this.UseClientColors, bLoad, ref parentNode, "UseClientColors", true);
      this.UseClientSettings = RASSerialize.Property<bool>(this.UseClientSettings, bLoad, ref parentNode, "UseClientSettings", true);
      this.CreateShrtCut = RASSerialize.Property<bool>(this.CreateShrtCut, bLoad, ref parentNode, "CreateShrtCut", true);
      this.RegisterExt = RASSerialize.Property<bool>(this.RegisterExt, bLoad, ref parentNode, "RegisterExt", true);
      this.UrlRedirection = RASSerialize.Property<bool>(this.UrlRedirection, bLoad, ref parentNode, "UrlRedirection", true);
      this.MailRedirection = RASSerialize.Property<bool>(this.MailRedirection, bLoad, ref parentNode, "MailRedirection", true);
      this.CredAlwaysAsk = RASSerialize.Property<bool>(this.CredAlwaysAsk, bLoad, ref parentNode, "CredAlwaysAsk", true);
      this.AllowSrvCmd = RASSerialize.Property<bool>(this.AllowSrvCmd, bLoad, ref parentNode, "AllowSrvCmd", true);
      this.PromptSrvCmd = RASSerialize.Property<bool>(this.PromptSrvCmd, bLoad, ref parentNode, "PromptSrvCmd", true);
      this.CredSSP = RASSerialize.Property<bool>(this.CredSSP, bLoad, ref parentNode, "CredSSP", true);
      this.RedirPOS = RASSerialize.Property<bool>(this.RedirPOS, bLoad, ref parentNode, "RedirPOS", true);
      this.Pre2000Cred = RASSerialize.Property<bool>(this.Pre2000Cred, bLoad, ref parentNode, "Pre2000Cred", true);
      this.DisableRUDP = RASSerialize.Property<bool>(this.DisableRUDP, bLoad, ref parentNode, "DisableRUDP", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Advanced Settings";
    }

    /// <summary>
    /// Empty; only the root-node overload moves data.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

/*
 * Loads or saves whether the client uses a localhost proxy IP. Enabled is held as a bit of
 * PushFlg2 on the root node, and the switch is stored under parentNode.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class LocalProxyAddress : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool UseLocalHostProxyIP { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // 0x400000 here is read in PushFlg2, so it is separate from Performance's identical mask in
      // PushFlg1.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 4194304 /* 0x400000 */, true);
      this.UseLocalHostProxyIP = RASSerialize.Property<bool>(this.UseLocalHostProxyIP, bLoad, ref parentNode, "UseLocalHostProxyIP", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Local Proxy Address";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

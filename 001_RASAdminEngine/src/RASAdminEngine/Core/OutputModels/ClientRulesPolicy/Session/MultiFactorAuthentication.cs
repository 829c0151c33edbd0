/*
 * Loads or saves the multi-factor setting that remembers the last used method, plus an Enabled bit
 * in PushFlg2 on the root node, in one call whose direction bLoad selects.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class MultiFactorAuthentication : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool RememberLastUsedMethod { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // Mask 0x010000 sits in PushFlg2, so it does not collide with the same mask that DiskDrives
      // uses in PushFlg1.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 65536 /* 0x010000 */, true);
      this.RememberLastUsedMethod = RASSerialize.Property<bool>(this.RememberLastUsedMethod, bLoad, ref parentNode, "MFAAuthRemLastMeth", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Multi Factor Authentication";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

/*
 * Loads or saves the smart card redirection section in one call chosen by bLoad. Enabled is a bit
 * of PushFlg1 on the root node, and RedirectSmartCards is a node under parentNode.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class SmartCards : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool RedirectSmartCards { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 524288 /* 0x080000 */, true);
      this.RedirectSmartCards = RASSerialize.Property<bool>(this.RedirectSmartCards, bLoad, ref parentNode, "RedirectSmartCards", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Smart Cards";
    }

    /// <summary>
    /// Empty; data moves only through the two-node overload.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

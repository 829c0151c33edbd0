/*
 * Loads or saves the computer name override: an Enabled bit of PushFlg1 on the root node and a
 * string under parentNode.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class ComputerName : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public string OverrideComputerName { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 268435456 /* 0x10000000 */, true);
      // Stored under ComputerName, not under the property's own name, OverrideComputerName.
      this.OverrideComputerName = RASSerialize.Property<string>(this.OverrideComputerName, bLoad, ref parentNode, "ComputerName", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Computer Name";
    }

    /// <summary>
    /// Empty; data moves through the overload taking the root node.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

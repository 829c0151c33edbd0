/*
 * Loads or saves the COM port redirection section, an Enabled bit in PushFlg1 on the root node
 * plus one switch under parentNode, in a single call whose direction bLoad selects.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class Ports : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool RedirectCOMPorts { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 262144 /* 0x040000 */, true);
      this.RedirectCOMPorts = RASSerialize.Property<bool>(this.RedirectCOMPorts, bLoad, ref parentNode, "RedirectCOMPorts", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Ports";
    }

    /// <summary>
    /// Empty; the overload taking the root node does the work.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

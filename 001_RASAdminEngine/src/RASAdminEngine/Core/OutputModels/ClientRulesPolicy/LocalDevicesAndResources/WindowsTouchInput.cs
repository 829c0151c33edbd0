/*
 * Loads or saves the touch input section: Enabled as a bit of PushFlg1 on the root node and
 * TouchInput as a node under parentNode.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class WindowsTouchInput : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool TouchInput { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // The mask is the top bit of a 32-bit value, 2^31, which is larger than int.MaxValue.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 2147483648u /* 0x80000000 */, true);
      this.TouchInput = RASSerialize.Property<bool>(this.TouchInput, bLoad, ref parentNode, "TouchInput", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Windows Touch Input";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

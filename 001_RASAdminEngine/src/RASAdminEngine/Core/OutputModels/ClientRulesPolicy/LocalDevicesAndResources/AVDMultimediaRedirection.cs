/*
 * Loads or saves the AVD multimedia redirection section: an Enabled bit on the root node and one
 * switch stored under parentNode as AvdMmrPlugin.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class AVDMultimediaRedirection : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool AVDMultimediaRedir { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // Mask 0x800000 is read in PushFlg2, so it does not clash with the same mask that
      // Compression uses in PushFlg1.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg2", 8388608 /* 0x800000 */, true);
      this.AVDMultimediaRedir = RASSerialize.Property<bool>(this.AVDMultimediaRedir, bLoad, ref parentNode, "AvdMmrPlugin", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Multimedia Redirection for AVD";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

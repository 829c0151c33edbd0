/*
 * Loads or saves the audio section: mode, quality and a recording switch under parentNode, with
 * Enabled held in bit 0x1000 of PushFlg1 on the root node.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Session
{
  public class Audio : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public AudioMode AudioModes { get; internal set; }

    public AudioQuality AudioQuality { get; internal set; }

    public bool AudioRec { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 4096 /* 0x1000 */, true);
      // The property is AudioModes but the node is AudioMode; the string, not the property name,
      // must match saved data.
      this.AudioModes = RASSerialize.Property<AudioMode>(this.AudioModes, bLoad, ref parentNode, "AudioMode", true);
      this.AudioQuality = RASSerialize.Property<AudioQuality>(this.AudioQuality, bLoad, ref parentNode, "AudioQuality", true);
      this.AudioRec = RASSerialize.Property<bool>(this.AudioRec, bLoad, ref parentNode, "AudioRec", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Audio";
    }

    /// <summary>
    /// Empty; the two-node overload does the work.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

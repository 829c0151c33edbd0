/*
 * Carries the performance section of a client policy, a network type plus eight visual feature
 * switches, and exchanges it with XML through one Serialize call that serves both load and save.
 * Enabled lives as one bit of PushFlg1 on the root node. Every other value is its own node under
 * parentNode, named exactly like its property.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Experience
{
  public class Performance : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public NetworkType NetType { get; internal set; }

    public bool DesktopBackground { get; internal set; }

    public bool FontSmoothing { get; internal set; }

    public bool WindowMenuAnimation { get; internal set; }

    public bool DesktopComposition { get; internal set; }

    public bool Themes { get; internal set; }

    public bool BitmapCaching { get; internal set; }

    public bool MoveSizeFullDrag { get; internal set; }

    public bool ShowContent { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      // Sections keep separate bits of PushFlg1: this one uses 0x400000, next to Compression's
      // 0x800000. Reusing a mask would tie two sections to one Enabled state.
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 4194304 /* 0x0400000 */, true);
      // Each call passes the current value with bLoad and assigns the result back, so the same
      // line serves both load and save.
      this.NetType = RASSerialize.Property<NetworkType>(this.NetType, bLoad, ref parentNode, "NetType", true);
      this.DesktopBackground = RASSerialize.Property<bool>(this.DesktopBackground, bLoad, ref parentNode, "DesktopBackground", true);
      this.FontSmoothing = RASSerialize.Property<bool>(this.FontSmoothing, bLoad, ref parentNode, "FontSmoothing", true);
      this.WindowMenuAnimation = RASSerialize.Property<bool>(this.WindowMenuAnimation, bLoad, ref parentNode, "WindowMenuAnimation", true);
      this.DesktopComposition = RASSerialize.Property<bool>(this.DesktopComposition, bLoad, ref parentNode, "DesktopComposition", true);
      this.Themes = RASSerialize.Property<bool>(this.Themes, bLoad, ref parentNode, "Themes", true);
      this.BitmapCaching = RASSerialize.Property<bool>(this.BitmapCaching, bLoad, ref parentNode, "BitmapCaching", true);
      this.MoveSizeFullDrag = RASSerialize.Property<bool>(this.MoveSizeFullDrag, bLoad, ref parentNode, "MoveSizeFullDrag", true);
      this.ShowContent = RASSerialize.Property<bool>(this.ShowContent, bLoad, ref parentNode, "ShowContent", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Performance";
    }

    /// <summary>
    /// Empty, so callers must use the overload that also takes the root node.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

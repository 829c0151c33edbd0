/*
 * Maps the clipboard section of a client policy to XML. Enabled is a bit of PushFlg1 on the root
 * node, and the rest sit under parentNode. Three internal settings are always passed true in the
 * load position, while the public format and history settings follow bLoad.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class Clipboard : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    /// <summary>
    /// Internal, so it stays off the public surface; Serialize fills it from the RedirectClipboard
    /// node.
    /// </summary>
    internal bool RedirectClipboard { get; set; }

    internal ClipboardDirections ClipboardDirection { get; set; }

    internal LimitClipboardToTextOnlyMode LimitClipboardToTextOnly { get; set; }

    public ClipboardFormats AllowClipboardClientToServerRedirection { get; internal set; }

    public ClipboardFormats AllowClipboardServerToClientRedirection { get; internal set; }

    public bool AllowClipboardHistory { get; internal set; }

    public bool AllowSyncClipboardContent { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 32768 /* 0x8000 */, true);
      // These three calls hard-code true where the others pass bLoad, so they are handled as loads
      // even during a save. Their last argument is false, unlike the public settings below.
      this.RedirectClipboard = RASSerialize.Property<bool>(this.RedirectClipboard, true, ref parentNode, "RedirectClipboard", false);
      this.ClipboardDirection = RASSerialize.Property<ClipboardDirections>(this.ClipboardDirection, true, ref parentNode, "ClipboardDirection", false);
      this.LimitClipboardToTextOnly = RASSerialize.Property<LimitClipboardToTextOnlyMode>(this.LimitClipboardToTextOnly, true, ref parentNode, "LimitClipboardToTextOnly", false);
      // The node names are shortened (AllowClpbrdFmtClientServer, AllowClpbrdFmtServerClient) and
      // differ from the property names. Renaming the property is therefore harmless to stored
      // data, but changing these strings is not.
      this.AllowClipboardClientToServerRedirection = RASSerialize.Property<ClipboardFormats>(this.AllowClipboardClientToServerRedirection, bLoad, ref parentNode, "AllowClpbrdFmtClientServer", true);
      this.AllowClipboardServerToClientRedirection = RASSerialize.Property<ClipboardFormats>(this.AllowClipboardServerToClientRedirection, bLoad, ref parentNode, "AllowClpbrdFmtServerClient", true);
      this.AllowClipboardHistory = RASSerialize.Property<bool>(this.AllowClipboardHistory, bLoad, ref parentNode, "ClipboardHistory", true);
      this.AllowSyncClipboardContent = RASSerialize.Property<bool>(this.AllowSyncClipboardContent, bLoad, ref parentNode, "SyncClipboardContent", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Clipboard";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

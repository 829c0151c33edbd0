/*
 * Maps the file transfer section, where an on/off switch and a direction mode describe one
 * setting. The switch has no storage of its own and reads and writes FileTransferMode, so the
 * order in which the two XML values are handled decides which one wins.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class FileTransfer : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    internal bool RedirectFileTrans
    {
      // Returns false only for Disabled. Setting true picks Bidirectional and setting false picks
      // Disabled.
      get => this.FileTransferMode != FileTransferControlMode.Disabled;
      set => this.FileTransferMode = value ? FileTransferControlMode.Bidirectional : FileTransferControlMode.Disabled;
    }

    public FileTransferControlMode FileTransferMode { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 1048576 /* 0x100000 */, true);
      if (bLoad)
      {
        this.RedirectFileTrans = RASSerialize.Property<bool>(this.RedirectFileTrans, bLoad, ref parentNode, "RedirectFileTrans", false);
        // Read second, so its result replaces the mode set from RedirectFileTrans just above.
        this.FileTransferMode = RASSerialize.Property<FileTransferControlMode>(this.FileTransferMode, true, ref parentNode, "FTDirection", false);
      }
      else
      {
        // Creates the FTDirection node under parentNode before the mode is written into it.
        RASSerialize.CreateNode("FTDirection", ref parentNode, false);
        this.FileTransferMode = RASSerialize.Property<FileTransferControlMode>(this.FileTransferMode, false, ref parentNode, "FTDirection", true);
        RASSerialize.CreateNode("RedirectClipboard", ref parentNode, false);
        this.RedirectFileTrans = RASSerialize.Property<bool>(this.RedirectFileTrans, bLoad, ref parentNode, "RedirectFileTrans", true);
      }
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - File Transfer";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

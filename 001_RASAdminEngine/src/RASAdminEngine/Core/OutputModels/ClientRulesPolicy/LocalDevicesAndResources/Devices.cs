/*
 * Holds the device redirection section and its list of target devices, read from or written to a
 * semicolon-separated Devices node. UseAllDevices is derived from that list at the end of each
 * load or save.
 */
using RASAdminEngine.Core.OutputModels;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class Devices : RASBaseGenericObj
  {

    public bool Enabled { get; internal set; }

    public bool RedirectDevices { get; internal set; }

    public bool DynamicDevices { get; internal set; }

    public bool UseAllDevices { get; internal set; }

    public List<string> RedirectToDevices { get; internal set; }

    /// <summary>
    /// Starts the list empty, so it is not null before the first Serialize call.
    /// </summary>
    public Devices()
    {
      this.RedirectToDevices = new List<string>();
    }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 131072 /* 0x020000 */, true);
      this.RedirectDevices = RASSerialize.Property<bool>(this.RedirectDevices, bLoad, ref parentNode, "RedirectDevices", true);
      this.DynamicDevices = RASSerialize.Property<bool>(this.DynamicDevices, bLoad, ref parentNode, "DynDevices", true);
      this.RedirectToDevices = RASSerialize.CSVList(this.RedirectToDevices, bLoad, ref parentNode, "Devices", ';');
      // UseAllDevices is not stored; it is true exactly when the list is empty. Example: a Devices
      // value that yields no entries gives Count 0 and true, while one entry gives false.
      if (this.RedirectToDevices.Count == 0)
        this.UseAllDevices = true;
      else
        this.UseAllDevices = false;
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Devices";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

/*
 * Holds the disk drive redirection section. Enabled is a bit of PushFlg1 on the root node. The
 * other settings are nodes under parentNode, with the drive list stored as one Drives value split
 * on semicolons. UseAllDrives is not stored but is recomputed from the list at the end of every
 * Serialize call.
 */
using RASAdminEngine.Core.OutputModels;
using System;
using System.Collections.Generic;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.LocalDevicesAndResources
{
  public class DiskDrives : RASBaseGenericObj
  {

    public bool Enabled { get; internal set; }

    public bool RedirectDrives { get; internal set; }

    public bool DynamicDrives { get; internal set; }

    public List<string> RedirectToDrives { get; internal set; }

    public bool RedirectReadonlyDrives { get; internal set; }

    public bool UseAllDrives { get; internal set; }

    public DriveCacheMode DriveCacheMode { get; internal set; }

    public DiskDrives()
    {
      // Starts empty, so a save before any load passes a list rather than null.
      this.RedirectToDrives = new List<string>();
    }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 65536 /* 0x010000 */, true);
      this.RedirectDrives = RASSerialize.Property<bool>(this.RedirectDrives, bLoad, ref parentNode, "RedirectDrives", true);
      this.DynamicDrives = RASSerialize.Property<bool>(this.DynamicDrives, bLoad, ref parentNode, "DynDrives", true);
      this.RedirectToDrives = RASSerialize.CSVList(this.RedirectToDrives, bLoad, ref parentNode, "Drives", ';');
      this.RedirectReadonlyDrives = RASSerialize.Property<bool>(this.RedirectReadonlyDrives, bLoad, ref parentNode, "RedirectReadonlyDrives", true);
      this.DriveCacheMode = RASSerialize.Property<DriveCacheMode>(this.DriveCacheMode, bLoad, ref parentNode, "DriveCacheMode", true);
      // Only the first entry counts, compared ignoring case under the current culture. ["(*:)",
      // "C:"] gives true and ["C:", "(*:)"] gives false. An empty list gives false because the
      // Count test runs before the index.
      if (this.RedirectToDrives.Count > 0 && String.Equals(this.RedirectToDrives[0], "(*:)", StringComparison.CurrentCultureIgnoreCase))
        this.UseAllDrives = true;
      else
        this.UseAllDrives = false;
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Disk Drives";
    }

    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

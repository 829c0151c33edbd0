/*
 * Holds the compression section of a client policy and moves it to or from XML in one method, with
 * bLoad choosing the direction. Enabled is kept as one bit of the PushFlg1 value on the root node,
 * while the three settings are separate nodes under parentNode.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.ClientRulesPolicy.Experience
{
  public class Compression : RASBaseGenericObj
  {
    public bool Enabled { get; internal set; }

    public bool Compress { get; internal set; }

    public CompressionType ScanningCompression { get; internal set; }

    public CompressionType PrintingCompression { get; internal set; }

    internal void Serialize(bool bLoad, ref XmlNode RootNode, ref XmlNode parentNode)
    {
      this.Enabled = RASSerialize.PropertyFlag(this.Enabled, bLoad, ref RootNode, "PushFlg1", 8388608 /* 0x800000 */, true);
      this.Compress = RASSerialize.Property<bool>(this.Compress, bLoad, ref parentNode, "Compress", true);
      this.ScanningCompression = RASSerialize.Property<CompressionType>(this.ScanningCompression, bLoad, ref parentNode, "ScanningCompression", true);
      this.PrintingCompression = RASSerialize.Property<CompressionType>(this.PrintingCompression, bLoad, ref parentNode, "PrintingCompression", true);
    }
    internal override string GetObjectTableDesc()
    {
      return "RAS Client Policy - Sessions - Compression";
    }

    /// <summary>
    /// Empty, so the four-argument overload does all the work and a caller must pass both the root
    /// node and the parent node.
    /// </summary>
    internal override void Serialize(bool bLoad, ref XmlNode parentNode)
    {
    }
  }
}

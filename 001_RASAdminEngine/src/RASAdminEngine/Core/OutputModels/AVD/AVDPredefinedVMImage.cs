/*
 * Describes one built-in VM image choice, its publisher, offer and SKU, plus its session type,
 * serialized to and from XML.
 */
using System.Xml;
using Newtonsoft.Json;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class AVDPredefinedVMImage : RASBaseGenericObj
    {
        /// <summary>
        /// Filled from the "MultiSession" element, not from an element named after the property.
        /// </summary>
        [FormatTableView(1, 18)]
        public HostSessionType ImageSessionType { get; internal set; }
        [FormatTableView(0, 18)]
        public string DisplayName { get; internal set; }
        [FormatTableView(2, 18)]
        public string Publisher { get; internal set; }
        [FormatTableView(3, 18)]
        public string Offer { get; internal set; }
        [FormatTableView(4, 18)]
        public string Sku { get; internal set; }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Elements are processed in a different order from the display columns; this order
            // sets only the sequence of reads and writes.
            DisplayName = RASSerialize.Property(DisplayName, bLoad, ref parentNode, "DisplayName", true);
            ImageSessionType = RASSerialize.Property(ImageSessionType, bLoad, ref parentNode, "MultiSession", true);
            Offer = RASSerialize.Property(Offer, bLoad, ref parentNode, "Offer", true);
            Publisher = RASSerialize.Property(Publisher, bLoad, ref parentNode, "Publisher", true);
            Sku = RASSerialize.Property(Sku, bLoad, ref parentNode, "Sku", true);
        }

        internal override string GetObjectTableDesc()
        {
            return "AVD Predefined VM Image";
        }
    }
}

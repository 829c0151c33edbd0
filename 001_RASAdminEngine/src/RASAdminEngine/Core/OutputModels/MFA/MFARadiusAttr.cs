/*
 * Holds one RADIUS attribute: vendor and attribute IDs, a type, names and a value kept in hex
 * form. Value converts between that stored hex text and a readable form, using a converter built
 * from AttributeType on every access.
 */
using System;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;


namespace RASAdminEngine.Core.OutputModels.MFA
{
    public class MFARadiusAttr : RASBaseGenericObj
    {
        RadiusAttr attrType;

        [FormatTableView((uint)ColAttrOrder.RwHdrOrder, 8)]
        public uint VendorID { get; internal set; }
        public uint AttributeID { get; internal set; }
        public RadiusAttrType AttributeType { get; internal set; }
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 1, 18)]
        public string RadiusAttrName { get; internal set; }
        [FormatTableView((uint)ColAttrOrder.RwHdrOrder + 2, 18)]
        public string Vendor { get; set; }
        /// <summary>
        /// Only this encoded form is serialized, under "value"; Value is a view over it.
        /// </summary>
        internal string HEXValue { get; set; }
        public string Value
        {
            get { return GetHRValue(); }
            // The setter encodes with the current AttributeType, so set AttributeType before
            // Value, or the text is encoded for the wrong type.
            internal set { HEXValue = SetHRValue(value); }
        }

        public MFARadiusAttr() {; }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            VendorID  = RASSerialize.Property(VendorID, bLoad, ref parentNode, "Vid");
            AttributeID = RASSerialize.Property(AttributeID, bLoad, ref parentNode, "id");
            AttributeType = RASSerialize.Property<RadiusAttrType>(AttributeType, bLoad, ref parentNode, "Type");
            HEXValue = RASSerialize.Property(HEXValue, bLoad, ref parentNode, "value");
            RadiusAttrName = RASSerialize.Property(RadiusAttrName, bLoad, ref parentNode, "name");
            Vendor = RASSerialize.Property(Vendor, bLoad, ref parentNode, "Vname");
        }

        protected virtual string GetHRValue()
        {
            // The converter is rebuilt on each call, so a changed AttributeType takes effect at
            // once; the attrType field only keeps the last one built. Both conversion methods are
            // virtual, so a subclass can replace them.
            attrType = RadiusAttrFactory.Create(AttributeType);
            return attrType.GetHRValue(HEXValue);
        }
        protected virtual string SetHRValue(string inputValue)
        {
            attrType = RadiusAttrFactory.Create(AttributeType);
            return attrType.SetHRValue(inputValue);
        }

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }
    }
}

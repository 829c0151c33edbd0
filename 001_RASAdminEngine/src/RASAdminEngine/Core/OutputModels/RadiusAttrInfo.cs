/*
 * Holds one RADIUS attribute entry as stored in XML: vendor and attribute ids, a type, two names,
 * and a hex-encoded value. Only the hex text is serialized. The readable Value is converted on
 * every get and set by a handler that RadiusAttrFactory builds from AttributeType, and that
 * handler is also kept in attrType. Serialize moves each field through one RASSerialize call per
 * XML tag. Hashing and ordering cover all of these fields, so entries can be matched and sorted
 * inside lists such as RadiusSettings.AttributeInfoList.
 */
using System;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Radius attribute info
    /// </summary>
    public class RadiusAttrInfo : RASBaseGenericObj, IComparable<RadiusAttrInfo>
    {
        /// <summary>
        /// Holds the last handler built from AttributeType. It is replaced on each Value read or
        /// write, so it stays null until one of those runs.
        /// </summary>
        private RadiusAttr attrType;

        public uint VendorID { get; internal set; }
        /// <summary>
        /// RFC 2138/2139 version
        /// </summary>
        public uint AttributeID { get; internal set; }
        /// <summary>
        /// Attribute type
        /// </summary>
        public RadiusAttrType AttributeType { get; internal set; }

        public string Name { get; internal set; }
        public string Vendor { get; set; }

        /// <summary>
        /// Attribute HEX value - generated from human radable value
        /// </summary>
        internal string HEXValue { get; set; }

        /// <summary>
        /// Gets or sets human readable form of HEX value stored in values property
        /// </summary>
        public string Value { get { return GetHRValue(); } internal set { HEXValue = SetHRValue(value); } }

        public RadiusAttrInfo() : base() { }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Each call passes the current value in and stores what comes back, so one statement
            // serves both load (bLoad true) and save. The last argument is the XML tag, for
            // example "Vid" for VendorID.
            VendorID = RASSerialize.Property(VendorID, bLoad, ref parentNode, "Vid");
            AttributeID = RASSerialize.Property(AttributeID, bLoad, ref parentNode, "id");
            AttributeType = RASSerialize.Property(AttributeType, bLoad, ref parentNode, "Type");
            // The value travels only in hex form. Value is not serialized and is rebuilt from this
            // text whenever it is read.
            HEXValue = RASSerialize.Property(HEXValue, bLoad, ref parentNode, "value");
            Name = RASSerialize.Property(Name, bLoad, ref parentNode, "name");
            Vendor = RASSerialize.Property(Vendor, bLoad, ref parentNode, "Vname");
        }

        /// <summary>
        /// Builds a fresh handler for the current AttributeType on every call. Changing
        /// AttributeType therefore changes how the same HEXValue reads back.
        /// </summary>
        protected virtual string GetHRValue()
        {
            attrType = RadiusAttrFactory.Create(AttributeType);
            return attrType.GetHRValue(HEXValue);
        }

        /// <summary>
        /// Uses the same handler choice as GetHRValue, and the Value setter stores the result as
        /// HEXValue. AttributeType must be set before Value, or the text is encoded under the old
        /// type.
        /// </summary>
        protected virtual string SetHRValue(string inputValue)
        {
            attrType = RadiusAttrFactory.Create(AttributeType);
            return attrType.SetHRValue(inputValue);
        }

        public override int GetHashCode()
        {
            string name = Name ?? string.Empty;
            string vendor = Vendor ?? string.Empty;
            // Reading Value here runs GetHRValue, which also assigns attrType before it is hashed
            // below.
            string value = Value ?? string.Empty;
            // Writes back into the property, so after hashing a null HEXValue has become an empty
            // string on the object.
            HEXValue = HEXValue ?? string.Empty;

            return base.GetHashCode() ^ name.GetHashCode() ^ vendor.GetHashCode() ^ value.GetHashCode() ^ AttributeType.GetHashCode()
                ^ AttributeID.GetHashCode() ^ VendorID.GetHashCode() ^ HEXValue.GetHashCode() ^ attrType.GetHashCode();
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is RadiusAttrInfo)) return CompareTypes(other);

            RadiusAttrInfo cast = (RadiusAttrInfo)other;
         
            result = VendorID.CompareTo(cast.VendorID);
            if (result != 0) return result;
            result = AttributeID.CompareTo(cast.AttributeID);
            if (result != 0) return result;
            result = AttributeType.CompareTo(cast.AttributeType);
            if (result != 0) return result;
            result = string.Compare(Name, cast.Name);
            if (result != 0) return result;
            result = string.Compare(Vendor, cast.Vendor);
            if (result != 0) return result;
            // The names and Value use culture-sensitive string.Compare, where null sorts before
            // any text.
            result = string.Compare(Value, cast.Value);
            if (result != 0) return result;

            // The final tiebreak is on the hex text ignoring case, so "0A" and "0a" compare equal
            // here.
            return string.Compare(HEXValue, cast.HEXValue, StringComparison.OrdinalIgnoreCase);
        }

        public int CompareTo(RadiusAttrInfo other)
        {
            return base.CompareTo(other);
        }

        /// <summary>
        /// Uses table id 0 and the base NoTableDesc text, unlike the settings classes in this
        /// document, which use 23.
        /// </summary>
        internal override uint GetDBTableID() { return 0u; }

        internal override string GetObjectTableDesc() { return NoTableDesc(); }
    }
}

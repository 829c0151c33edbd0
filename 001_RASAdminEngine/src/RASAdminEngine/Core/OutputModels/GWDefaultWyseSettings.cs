using System;
using System.Xml;
using RASAdminEngine.Core.Exceptions;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// A single Wyse support flag, stored under table ID 3.
    /// </summary>
    public class GWDefaultWyseSettings : RASBaseGenericObj, IComparable<GWDefaultWyseSettings>
    {
        public bool EnableWyseSupport { get; internal set; }

        internal override UInt32 GetDBTableID()
        {
            return 3;
        }
        internal override string GetObjectTableDesc()
        {
            return "GW Wyse Settings";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The XML element is "SupportWyse", not the property name. Keep the string if the
            // property is renamed.
            EnableWyseSupport = RASSerialize.Property(EnableWyseSupport, bLoad, ref parentNode, "SupportWyse");
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            var cmp = base.CompareToValues(other);
            if (cmp != 0)
                return cmp;

            if (!(other is GWDefaultWyseSettings)) { return CompareTypes(other); }
            var cOther = (GWDefaultWyseSettings)other;

            // After the base values, only the flag orders the objects, with false before true.
            cmp = EnableWyseSupport.CompareTo(cOther.EnableWyseSupport);
            return cmp;
        }

        public void CopyFrom(GWDefaultWyseSettings other)
        {
            EnableWyseSupport = other.EnableWyseSupport;
        }

        public override int GetHashCode()
        {
            return EnableWyseSupport.GetHashCode();
        }

        public int CompareTo(GWDefaultWyseSettings other)
        {
            return base.CompareTo(other);
        }

    }
}

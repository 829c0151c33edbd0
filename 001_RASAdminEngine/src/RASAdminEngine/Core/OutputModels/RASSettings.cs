/*
 * Carries the farm GUID setting as a RASBaseGenericObj. Serialize maps it to the FarmGUID element,
 * and ordering and hashing use the base values plus that GUID.
 */
using System;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Has no access modifier, so it is internal to this assembly.
    /// </summary>
    class RASSettings: RASBaseGenericObj, IComparable<RASSettings>
    {
        public string FarmGUID { get; internal set; }

        // nle table ID
        internal override uint GetDBTableID()
        {
            // Fixed table ID for this type.
            return 10;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS  Settings";
        }

        /// <summary>
        /// xml serialization
        /// </summary>
        /// <param name="bLoad"></param>
        /// <param name="parentNode"></param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.FarmGUID =
                    RASSerialize.Property(this.FarmGUID, bLoad, ref parentNode, "FarmGUID");
        }

        /// <summary>
        /// Other types go to CompareTypes. Otherwise the GUIDs decide as culture-sensitive text,
        /// not as GUID values, with null counting as empty.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);
            if (iResult != 0) return iResult;
            if (!(other is RASSettings)) return CompareTypes(other);

            RASSettings rasOther = (RASSettings)other;
            var a_this = FarmGUID ?? (string.Empty);
            var a_other = rasOther.FarmGUID ?? (string.Empty);
            iResult = a_this.CompareTo(a_other);

            return iResult;
        }

        /// <summary>
        /// XORs the GUID string's hash, with null taken as empty, into the base hash.
        /// </summary>
        public override int GetHashCode()
        {
            var a_this = FarmGUID ?? (string.Empty);
            return (base.GetHashCode()) ^ a_this.GetHashCode()
                ;
        }

        #region IComparable<RASSettings> Members

        /// <summary>
        /// Delegates to the RASBaseGenericObj comparison.
        /// </summary>
        public int CompareTo(RASSettings other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }
}

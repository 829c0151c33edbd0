/*
 * Carries the single turbo on/off flag as a RASBaseGenericObj, mapped to the Turbo XML element.
 * Ordering and hashing are built from the base values plus that flag.
 */
using System;
using System.Management.Automation;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASTurboSettings: RASBaseGenericObj, IComparable<RASTurboSettings>
    {
        /// <summary>
        /// Flag indicating if "turbo"
        /// </summary>
        public bool Enabled
        {
            get;
            internal set;
        }

        // nle table ID
        internal override uint GetDBTableID()
        {
            // Fixed table ID for this type.
            return 26;
        }

        internal override string GetObjectTableDesc()
        {
            return "RAS Turbo Settings";
        }

        /// <summary>
        /// xml serialization
        /// </summary>
        /// <param name="bLoad"></param>
        /// <param name="parentNode"></param>
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.Enabled = 
                    RASSerialize.Property(this.Enabled, bLoad, ref parentNode, "Turbo");
        }

        /// <summary>
        /// Once the base values tie and the types match, a disabled instance sorts before an
        /// enabled one, because false compares below true.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int iResult = base.CompareToValues(other);
            if (iResult != 0) return iResult;
            if (!(other is RASTurboSettings)) return CompareTypes(other);

            RASTurboSettings rasOther = (RASTurboSettings)other;
            iResult = this.Enabled.CompareTo(rasOther.Enabled);

            return iResult;
        }

        /// <summary>
        /// XORs the flag's hash into the base hash, matching the value compared above.
        /// </summary>
        public override int GetHashCode()
        {

            return (base.GetHashCode()) ^ Enabled.GetHashCode()
                ;
        }

        #region IComparable<RASSettings> Members

        /// <summary>
        /// Delegates to the RASBaseGenericObj comparison.
        /// </summary>
        public int CompareTo(RASTurboSettings other)
        {
            return base.CompareTo(other);
        }

        #endregion
    }
}

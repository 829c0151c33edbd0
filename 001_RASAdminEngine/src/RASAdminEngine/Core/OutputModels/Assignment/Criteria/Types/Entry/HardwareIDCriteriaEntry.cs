/*
 * Criteria entry holding one hardware ID as text, kept under the XML name "Flt_MAC".
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry
{
    public class HardwareIDCriteriaEntry : RASBaseGenericObj
    {
        public string HardwareID
        {
            get;
            internal set;
        }

        #region constructor
        public HardwareIDCriteriaEntry()
        {

        }
        public HardwareIDCriteriaEntry(string hardwareID)
        {
            this.HardwareID = hardwareID;
        }
        #endregion

        internal override string GetObjectTableDesc()
        {
            return "Hardware ID Criteria Entry";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // The ID is written and read back exactly as stored, with no change to case or
            // separators.
            this.HardwareID = RASSerialize.Property(this.HardwareID, bLoad, ref parentNode, "Flt_MAC", true);
        }
    }
}

/*
 * Criteria entry holding one gateway address as text, saved and loaded under "Flt_GW".
 */
using RASAdminEngine.Core.Services;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry
{
    public class GatewayCriteriaEntry : RASBaseGenericObj
    {
        public string GatewayIP
        {
            get;
            internal set;
        }

        #region constructor
        public GatewayCriteriaEntry()
        {

        }
        /// <summary>
        /// The text is stored as given; this constructor does not check its format.
        /// </summary>
        public GatewayCriteriaEntry(string gatewayIP)
        {
            this.GatewayIP = gatewayIP;
        }
        #endregion

        internal override string GetObjectTableDesc()
        {
            return "Gateway Criteria Entry";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.GatewayIP = RASSerialize.Property(this.GatewayIP, bLoad, ref parentNode, "Flt_GW", true);
        }
    }
}

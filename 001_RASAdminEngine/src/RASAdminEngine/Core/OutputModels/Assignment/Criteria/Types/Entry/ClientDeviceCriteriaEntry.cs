/*
 * Criteria entry that names one client device; Serialize reads and writes the name under the XML
 * name "Name".
 */
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry
{
    public class ClientDeviceCriteriaEntry : RASBaseGenericObj
    {
        public string Client
        {
            get;
            internal set;
        }

        #region constructor
        /// <summary>
        /// Leaves Client null until Serialize loads it or the internal setter assigns it.
        /// </summary>
        public ClientDeviceCriteriaEntry()
        {

        }
        public ClientDeviceCriteriaEntry(string client)
        {
            this.Client = client;
        }
        #endregion

        internal override string GetObjectTableDesc()
        {
            return "Client Device Criteria Entry";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            this.Client = RASSerialize.Property(this.Client, bLoad, ref parentNode, "Name", true);
        }
    }
}

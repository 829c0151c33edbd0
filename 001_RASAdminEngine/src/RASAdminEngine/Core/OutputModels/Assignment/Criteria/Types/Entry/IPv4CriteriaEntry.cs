/*
 * IPv4 range criteria entry in which a single address is stored in XML as a range that starts and
 * ends at that address.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry
{
    public class IPv4CriteriaEntry : IP4Range
    {
        #region constructor
        public IPv4CriteriaEntry()
        {
        }

        public IPv4CriteriaEntry(string from, string to)
            : base(new IPv4(from), new IPv4(to))
        {
            this.Validate();
        }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            if (bLoad == false && (this.IPTo == null || this.IPTo.IsNullOrEmpty()))
            {
                this.IPTo = this.IPFrom;
            }
            base.Serialize(bLoad, ref parentNode);

            // On load, a start and end that are equal under == collapse back to a single address
            // by clearing IPTo.
            if (bLoad == true && this.From == this.To)
            {
                this.IPTo = null;
            }
        }
    }
}

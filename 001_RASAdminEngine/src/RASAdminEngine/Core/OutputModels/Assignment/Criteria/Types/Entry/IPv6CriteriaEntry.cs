/*
 * IPv6 range criteria entry in which a single address is stored in XML as a range that starts and
 * ends at that address.
 */
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry
{
    public class IPv6CriteriaEntry : IP6Range
    {
        #region constructor
        public IPv6CriteriaEntry()
        {
        }
        public IPv6CriteriaEntry(string from, string to)
            : base(new IPv6(from), new IPv6(to))
        {
            this.Validate();
        }
        #endregion

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // On save, an empty end is filled with the start, and the object keeps that end after
            // saving.
            if (bLoad == false && (this.IPTo == null || this.IPTo.IsNullOrEmpty()))
            {
                this.IPTo = this.IPFrom;
            }
            base.Serialize(bLoad, ref parentNode);

            // On load, a start and end that are equal under == become a single address again by
            // clearing IPTo.
            if (bLoad == true && this.From == this.To)
            {
                this.IPTo = null;
            }
        }
    }
}

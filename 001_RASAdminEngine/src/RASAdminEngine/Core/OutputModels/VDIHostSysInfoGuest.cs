/*
 * Adds the list of guests to a host's system information. Serialize fills the base part, then the
 * guest list, then links each guest's session back to this host and guest. Comparison treats the
 * guest lists as sets.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostSysInfoGuest : VDIHostSysInfo, IComparable<VDIHostSysInfoGuest>
    {
        public List<VDIHostGuest> Guests { get; internal set; }

        public VDIHostSysInfoGuest() : base()
        {
            Guests = new List<VDIHostGuest>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);

            RASSerialize.List(Guests, bLoad, ref parentNode, "Guest0", 0, false, null);
            // Skips guests without a session, which VDIHostGuest.Serialize sets to null when there
            // is no Session node. The others get ServerID from m_IdInt and the guest's own
            // VDIGuestID.
            foreach (var vmInfo in Guests)
            {
                if (vmInfo.Session != null)
                {
                    vmInfo.Session.ServerID = m_IdInt;
                    vmInfo.Session.VDIGuestId = vmInfo.VDIGuestID;
                }
            }
        }

        /// <summary>
        /// Except yields a distinct set difference using the guests' default equality, so order and
        /// duplicates are ignored. A guest present here but not there gives -1; otherwise a guest
        /// present there but not here gives 1; otherwise the base result, 0, is returned.
        /// </summary>
        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int result = base.CompareToValues(other);
            if (result != 0) return result;
            if (!(other is VDIHostSysInfoGuest)) return CompareTypes(other);
            VDIHostSysInfoGuest otherGuest = (VDIHostSysInfoGuest)other;
            IEnumerable<VDIHostGuest> diff;

            diff = Guests.Except(otherGuest.Guests);
            if (diff.Count() > 0) return -1;
            if (otherGuest.Guests.Except(Guests).Any()) return 1;

            return result;

        }
        public override int GetHashCode()
        {
            return
               base.GetHashCode() ^ Guests.GetHashCode();
        }

        new public int CompareTo(VDIHostSysInfoGuest other)
        {
            return base.CompareTo(other);
        }
    }
}

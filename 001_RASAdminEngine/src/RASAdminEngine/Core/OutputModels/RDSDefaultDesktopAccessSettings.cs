/*
 * Holds the desktop-access restriction for RDS hosts as a flag and a list of restricted users.
 * Serialize reads both from a settings node or writes both to it, and CopyFrom takes over another
 * instance's values when a host pool inherits defaults.
 */
using System.Collections.Generic;

namespace RASAdminEngine.Core.OutputModels
{
    public class RDSDefaultDesktopAccessSettings : RASBaseGenericObj
    {
        public bool RestrictDesktopAccess { get; internal set; }

        public List<string> RestrictedUsers { get; internal set; }

        internal string ProhibitDesktopLst { get; set; }

        public RDSDefaultDesktopAccessSettings()
            : base()
        {
            RestrictedUsers = new List<string>();
        }

        internal override string GetObjectTableDesc()
        {
            return "RDS Desktop Access Settings";
        }
        internal override void Serialize(bool bLoad, ref System.Xml.XmlNode parentNode)
        {
            RestrictDesktopAccess = RASSerialize.Property(RestrictDesktopAccess, bLoad, ref parentNode, "ProhibitDesktop", true);
            // The user list travels as one ';'-separated value under ProhibitDesktopLst; the
            // internal ProhibitDesktopLst property plays no part in this.
            RestrictedUsers = RASSerialize.CSVList(RestrictedUsers, bLoad, ref parentNode, "ProhibitDesktopLst", ';');
        }

        public void CopyFrom(RDSDefaultDesktopAccessSettings other)
        {
            if (other == null) return;

            RestrictDesktopAccess = other.RestrictDesktopAccess;
            // The other object's list itself is assigned, so both instances then share one List
            // and a change made through either shows in both.
            RestrictedUsers = other.RestrictedUsers;
            ProhibitDesktopLst = other.ProhibitDesktopLst;
        }
    }
}

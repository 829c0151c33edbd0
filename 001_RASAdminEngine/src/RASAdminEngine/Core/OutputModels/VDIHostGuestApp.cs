/*
 * Extends a VDI guest with the list of applications reported for it. Serialize runs the guest
 * serialization first, then the application list. It finally stamps each application with this
 * guest's VDIGuestID, so every entry carries its owner.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RASAdminEngine.Core.OutputModels
{
    public class VDIHostGuestApp : VDIHostGuest, IComparable<VDIHostGuestApp>
    {
        #region Public Properties

        public List<VDIServerAppInfo> Applications { get; set; }

        #endregion

        public VDIHostGuestApp()
        {
            Applications = new List<VDIServerAppInfo>();
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            RASSerialize.List(Applications, bLoad, ref parentNode, "App0", 0, false, null);

            // This runs after the list call, so it also overwrites VDIGuestId on entries loaded
            // from XML with the guest's own ID.
            foreach (var app in Applications)
            {
                app.VDIGuestId = VDIGuestID;
            }
        }

        /// <summary>
        /// Hashes a subset of the guest fields plus the Applications list object. Comparison is
        /// inherited unchanged from VDIHostGuest.
        /// </summary>
        public override int GetHashCode()
        {
            string user = User ?? string.Empty;
            string ip = IP ?? string.Empty;
            string name = Name ?? string.Empty;
            string templName = TemplateName ?? string.Empty;
            return
                name.GetHashCode() ^
                 State.GetHashCode() ^ Connection.GetHashCode() ^ user.GetHashCode() ^
                ip.GetHashCode() ^ templName.GetHashCode() ^ Applications.GetHashCode();
        }

        new public int CompareTo(VDIHostGuestApp other)
        {
            return base.CompareTo(other);
        }
    }
}

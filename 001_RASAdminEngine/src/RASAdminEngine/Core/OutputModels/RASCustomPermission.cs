/*
 * Collects an administrator's custom rights as one GlobalPermissions object plus a list of
 * per-site SitePermission entries, which GetSite finds or creates by site id. The object is not
 * serialized: Serialize always throws. Comparison treats the site list as a set and uses
 * RASObjectComparer, so entries match through their own Equals.
 */
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels
{
    public class RASCustomPermission : RASBaseGenericObj, IComparable<RASCustomPermission>
    {
        public List<SitePermission> SitePermissions { get; internal set; }
        public GlobalPermissions GlobalPermissions { get; internal set; }

        public RASCustomPermission()
            : base()
        {
            SitePermissions = new List<SitePermission>();
            GlobalPermissions = new GlobalPermissions();
        }

        /// <summary>
        /// Returns the first entry whose SiteId matches. If none exists, it adds a new
        /// SitePermission for that id, so repeated calls with the same id return the same object.
        /// </summary>
        internal SitePermission GetSite(uint siteId)
        {
            foreach (var sitePerm in SitePermissions)
            {
                if (sitePerm.SiteId == siteId)
                    return sitePerm;
            }

            var newSitePerm = new SitePermission(siteId);
            SitePermissions.Add(newSitePerm);
            return newSitePerm;
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            throw new NotImplementedException("The CustomAdminPermission class is not being serialized.");
        }


        internal override uint GetDBTableID()
        {
            return 0;
        }

        internal override string GetObjectTableDesc()
        {
            return "CustomAdminPermissions";
        }

        protected override int CompareToValues(RASBaseGenericObj other)
        {
            int retVal = base.CompareToValues(other);
            if (retVal != 0)
                return retVal;

            if (!(other is RASCustomPermission))
                return CompareTypes(other);

            var o = other as RASCustomPermission;
            // Except ignores order and duplicates. If this list has any entry missing from the
            // other, the result is -1; if the other list has an extra entry, the result is 1. Only
            // equal sets go on to compare GlobalPermissions.
            var sitePermsExcept = SitePermissions.Except(o.SitePermissions, new RASObjectComparer<SitePermission>());
            if (sitePermsExcept.Count() > 0)
                return -1;
            if (o.SitePermissions.Except(SitePermissions, new RASObjectComparer<SitePermission>()).Count() > 0)
                return 1;


            retVal = GlobalPermissions.CompareTo(o.GlobalPermissions);
            return retVal;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SitePermissions.GetHashCode() ^ GlobalPermissions.GetHashCode();
        }

        public new int CompareTo(RASCustomPermission other)
        {
            return base.CompareTo(other);
        }


    }
}

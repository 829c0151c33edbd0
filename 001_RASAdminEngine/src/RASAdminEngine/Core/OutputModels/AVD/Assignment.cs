/*
 * Extends the user filter with Azure Active Directory details: a display name, an id and a sync
 * flag, read after the base filter fields in Serialize. Remove reuses UserFilter's removal logic
 * for a list of assignments.
 */
using RASAdminEngine.Core.Attributes;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace RASAdminEngine.Core.OutputModels.AVD
{
    public class Assignment : UserFilter
    {
        [FormatTableView(3, 12)]
        public string AzureActiveDirectory { get; internal set; }
        [FormatTableView(4, 12)]
        public string AzureActiveDirectoryId { get; internal set; }
        internal bool SyncEnabled { get; set; }
        /// <summary>
        /// Copies the assignments into a new UserFilter list, lets RemoveUserFilter work on that
        /// copy, then casts the survivors back into another new list. The list passed in is not the
        /// one changed, so callers must use the returned list.
        /// </summary>
        internal static List<Assignment> Remove(IRemoteSettings session, List<Assignment> assignments, string account, string sid)
        {
            List<UserFilter> userFilters = assignments.Cast<UserFilter>().ToList();
            UserFilter.RemoveUserFilter(session, userFilters, account, sid);
            return userFilters.Cast<Assignment>().ToList();
        }
        internal override string GetObjectTableDesc()
        {
            return "AVD Host Pool Assignment";
        }
        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            base.Serialize(bLoad, ref parentNode);
            AzureActiveDirectory = RASSerialize.Property(AzureActiveDirectory, bLoad, ref parentNode, "displayName");
            AzureActiveDirectoryId = RASSerialize.Property(AzureActiveDirectoryId, bLoad, ref parentNode, "id");
            SyncEnabled = RASSerialize.Property(SyncEnabled, bLoad, ref parentNode, "onPremisesSyncEnabled");
        }
    }
}

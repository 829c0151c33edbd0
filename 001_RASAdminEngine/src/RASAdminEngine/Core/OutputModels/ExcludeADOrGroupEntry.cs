/*
 * An AD group entry for the exclusion list, built on UserFilter with the user type fixed to Group,
 * plus a list-removal helper and a two-field serializer.
 */
namespace RASAdminEngine.Core.OutputModels
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;
    using RASAdminEngine.Core.Interfaces;

    public class ExcludeADGroupEntry : UserFilter
    {
        public ExcludeADGroupEntry()
            : base()
        {
            this.Type = UserType.Group;
        }

        public ExcludeADGroupEntry(IRemoteSettings session, string account, string sid, bool skipADObjValidation = false)
            : base(session, account, sid, false, skipADObjValidation, false)
        {
        }

        override internal UserType GetDefaultUserType()
        {
            return UserType.Group;
        }

        internal static List<ExcludeADGroupEntry> Remove(IRemoteSettings session, List<ExcludeADGroupEntry> userCriteria, string account, string sid)
        {
            // Cast and ToList build a new List<UserFilter>, so the removal below acts on that copy
            // and the caller's list keeps its entries; callers must use the returned list.
            List<UserFilter> filters = userCriteria.Cast<UserFilter>().ToList<UserFilter>();
            UserFilter.RemoveUserFilter(session, filters, account, sid);

            return filters.Cast<ExcludeADGroupEntry>().ToList<ExcludeADGroupEntry>();
        }

        override internal void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Only Name and SID are serialized; base.Serialize is not called here.
            this.Account = RASSerialize.Property<string>(this.Account, bLoad, ref parentNode, "Name", true);
            this.Sid = RASSerialize.Property<string>(this.Sid, bLoad, ref parentNode, "SID", true);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Xml;
using RASAdminEngine.Core.Attributes;
using RASSerializeLib;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// A group filter determines what users that belongs to the listed groups are authorized
    /// to use this module.
    /// 
    /// Both filter groups and user info list can be defined.
    /// </summary>
    public class GroupFilter : RASBaseGenericObj
    {
        /// <summary>
        /// Gets/Sets the name of the group
        /// </summary>
        [FormatTableView(1,18)]
        public string Name
        { 
            // Name and SID hold no state of their own. They read and write the wrapped UserFilter,
            // so both views always stay in step.
            get { return m_userFilter.Account; } 
            internal set { m_userFilter.Account = value; }
        }
        /// <summary>
        /// Gets/Sets the sid of the group
        /// </summary>
        [FormatTableView(2,18)]
        public string SID
        {
            get { return m_userFilter.Sid; }
            internal set { m_userFilter.Sid = value; }
        }
        /// <summary>
        /// The underlying user filter class
        /// </summary>
        internal UserFilter m_userFilter { get; set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        public GroupFilter()
        {
            // Created with UserType.Group, so a deserialized instance represents a group.
            m_userFilter = new UserFilter(UserType.Group);
        }

        /// <summary>
        /// Constructor with optional name and sid
        /// </summary>
        public GroupFilter(IRemoteSettings session, string name, string sid)
        {
            m_userFilter = new UserFilter(session, name, sid, true, false,false);
        }

        /// <summary>
        /// Gets the translated account
        /// </summary>
        /// <returns></returns>
        internal string GetTranslatedAccount()
        {
            return m_userFilter.GetTranslatedAccount();
        }

        /// <summary>
        /// Removes a possible duplicate and single GroupFilter from the used list.
        /// </summary>
        /// <param name="groupFilterList">the group filter list</param>
        /// <param name="name"> used name when removing </param>
        /// <param name="sid"> used sid when removing, not needed if name is defined </param>
        /// <returns></returns>
        internal static bool RemoveGroupFilter(IRemoteSettings session, List<GroupFilter> groupFilterList, string name, string sid)
        {
            // An empty list throws instead of returning false. A missing entry also throws, so the
            // method only ever returns true.
            if (groupFilterList.Count == 0)
                throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_LIST_ALREADY_EMPTY);

            // When only a name is given it is translated to a SID. Matching below is by SID alone,
            // compared case-insensitively.
            if (String.IsNullOrEmpty(sid))
                sid = ProcessHelpers.TranslateAccountToSid(session, name, "", false);

            foreach (GroupFilter groupFilter in groupFilterList)
            {
                if (groupFilter.SID.Equals(sid, StringComparison.OrdinalIgnoreCase) == true)
                {
                    // Returning right after Remove ends the enumeration, so the changed list is
                    // never iterated again. Only the first match is removed.
                    groupFilterList.Remove(groupFilter);
                    return true;
                }
            }

            throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
        }

        #region Serialize

        /// <summary>
        /// Always serialize to xml to cache or publish
        /// </summary>
        /// <returns></returns>
        internal override string GetObjectTableDesc()
        {
            return "RAS Group Filter";
        }

        internal override void Serialize(bool bLoad, ref XmlNode parentNode)
        {
            // Stored as "GroupName" and "GroupSid"; both write through to the wrapped UserFilter.
            Name = RASSerialize.Property<string>(Name, bLoad, ref parentNode, "GroupName");
            SID = RASSerialize.Property<string>(SID, bLoad, ref parentNode, "GroupSid");
        }
        #endregion
    }
}

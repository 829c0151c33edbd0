/*
 * An account filter entry holding an account name, a user type and an optional SID. Entries can be
 * built directly or by translating an account through the session. The static helpers remove one
 * entry from a list by SID. Serialize writes the type as its enum name with a lowercase first
 * letter and parses it back on load.
 */
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Attributes;
using System;
using System.Xml;
using System.Collections.Generic;
using RASSerializeLib.Interfaces;

namespace RASAdminEngine.Core.OutputModels
{
	public class UserFilter : RASBaseGenericObj
	{
		#region Custom Properties

		[FormatTableView((uint)TableViewProperties.Account, 12)]
		public string Account { get; internal set; }


        [FormatTableView((uint)TableViewProperties.UserType, 30)]
        public UserType Type { get; internal set; }

        // Optional properties
        [FormatTableView((uint)TableViewProperties.Sid, 12)]
		public string Sid { get; internal set; }

        #endregion

        #region Constructor

        public UserFilter() : base()
		{ }

		public UserFilter(UserType type) : base()
		{
			Type = type;
		}

		public UserFilter(string account, UserType type)
		{
			Account = account;
			Type = type;
		}

		internal virtual UserType GetDefaultUserType()
		{
			return UserType.User;
		}

		/// <summary>
		/// Unless skipADObjValidation is set, TranslateAccount may rewrite the type, account and
		/// SID through its ref arguments, and the results are stored as returned.
		/// </summary>
		public UserFilter(IRemoteSettings session, string account, string sid, bool addSIDPrefix = true, bool skipADObjValidation = false, bool addComputerFilterFlag = false)
		{
			UserType filterType = GetDefaultUserType();

			if (!skipADObjValidation)
				ProcessHelpers.TranslateAccount(session, ref filterType, ref account, ref sid, addSIDPrefix, addComputerFilterFlag);

			Account = account;
			Sid = sid;
			Type = filterType;
		}

		internal string GetTranslatedAccount()
        {
			return Account.Replace("SID://", "");
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Never returns false: an empty list or an unmatched SID throws instead. A missing SID is
        /// first resolved from the account through the session.
        /// </summary>
        internal static bool RemoveUserFilter(IRemoteSettings session, List<UserFilter> userFilterList, string account, string sid)
		{
			if (userFilterList.Count == 0)
				throw new RASOperationException(ErrorCode.AdminEngine_LimitsExceeded, ResourceName.IDS_LIST_ALREADY_EMPTY);

			if (string.IsNullOrEmpty(sid))
			{
				sid = ProcessHelpers.TranslateAccountToSid(session, account, "", false);
			}

			foreach (var item in userFilterList)
			{
				if (IsUserFilterEqual(item, sid))
				{
					// Returning right after the removal stops the enumeration before it would
					// resume over the changed list.
					userFilterList.Remove(item);
					return true;
				}
			}

			throw new RASOperationException(ErrorCode.AdminEngine_ObjectNotFound, ResourceName.IDS_ENTRY_NOT_IN_LIST);
		}

		internal static bool IsUserFilterEqual(UserFilter userFilter, string sid)
		{
			// An empty or null sid never matches; otherwise the comparison ignores case.
			if (!string.IsNullOrEmpty(sid) && userFilter.Sid.Equals(sid, StringComparison.CurrentCultureIgnoreCase))
				return true;

			return false;
		}

		internal override void Serialize(bool bLoad, ref XmlNode parentNode)
		{
			string t = Type.ToString();

			// For example, User becomes user; a one-letter name is left as it is.
			if (!string.IsNullOrEmpty(t) && t.Length > 1)
				t = char.ToLowerInvariant(t[0]) + t.Substring(1);

			Account = RASSerialize.Property(Account, bLoad, ref parentNode, "Name");
			t = RASSerialize.Property(t, bLoad, ref parentNode, "TYPE", false);
			Sid = RASSerialize.Property(Sid, bLoad, ref parentNode, "User");

			if (bLoad)
			{
				try
				{
					Type = (UserType)Enum.Parse(typeof(UserType), t, true);
				}
				catch
				{
					throw new RASSerializationException(false, ResourceName.IDS_SERIALIZATION_ERROR_FAILED_TO_PARSE_USERTYPE);
				}

				// Enum.Parse accepts numeric text such as "99" even when no member has that value,
				// so this check rejects values outside the enum.
				if (!Enum.IsDefined(typeof(UserType), Type))
					throw new RASSerializationException(false, ResourceName.IDS_SERIALIZATION_ERROR_USERTYPE_NOT_DEFINED);
			}
		}

        internal override string GetObjectTableDesc()
        {
            return NoTableDesc();
        }

        #endregion
    }
}

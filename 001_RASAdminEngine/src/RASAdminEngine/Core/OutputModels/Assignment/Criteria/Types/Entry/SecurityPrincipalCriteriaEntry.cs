/*
 * Criteria entry for a security principal that builds on UserFilter and passes the session,
 * account and SID to its constructor.
 */
using System.Linq;
using System.Collections.Generic;

using RASAdminEngine.Core.Services;

namespace RASAdminEngine.Core.OutputModels.Assignment.Criteria.Types.Entry
{
    public class SecurityPrincipalCriteriaEntry : UserFilter
    {
        #region constructor
        public SecurityPrincipalCriteriaEntry()
        {

        }
        public SecurityPrincipalCriteriaEntry(
            IRemoteSettings session,
            string account,
            string sid,
            bool skipADObjValidation = true)
            : base(
                session,
                account,
                sid,
                true,
                skipADObjValidation,
                true)
        {
        }
        #endregion
        /// <summary>
        /// Copies the list into a list of UserFilter, removes the match there with
        /// RemoveUserFilter, then casts back to a new list. The list passed in is never given to
        /// RemoveUserFilter, so callers must use the returned list.
        /// </summary>
        internal static List<SecurityPrincipalCriteriaEntry> Remove(
            IRemoteSettings session,
            List<SecurityPrincipalCriteriaEntry> userCriteria,
            string account,
            string sid)
        {
            var lstUserFilters = userCriteria.Cast<UserFilter>().ToList();
            RemoveUserFilter(session, lstUserFilters, account, sid);
            return lstUserFilters.Cast<SecurityPrincipalCriteriaEntry>().ToList();
        }
    }
}

using System;

namespace RASAdminEngine.Core.OutputModels
{
    /// <summary>
    /// Sessions returned by RAS functions
    /// </summary>
    public sealed class RASSession: IComparable, IComparable<RASSession>
    {
        /// <summary>
        /// Authorization token of the session
        /// </summary>
        public readonly string AuthToken;


        private RASSession(){}


        /// <summary>
        /// constructor for creating session instances
        /// </summary>
        /// <param name="authToken">authorization token of the session</param>
        public RASSession(string authToken)
        {
            AuthToken = authToken;
        }

        public int CompareTo(RASSession other)
        {
            // Tokens are ordered by culture-sensitive string comparison.
            return AuthToken.CompareTo(other.AuthToken);
        }

        public int CompareTo(object obj)
        {
            // An object of another type is ordered by its type name instead of being rejected.
            if (obj != null && !(obj is RASSession))
                return GetType().Name.CompareTo(obj.GetType().Name);

            return CompareTo(obj as RASSession);
        }
    }
}

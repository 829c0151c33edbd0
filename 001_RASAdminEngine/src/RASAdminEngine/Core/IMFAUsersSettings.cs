using RASAdminEngine.Core.Exceptions;
using System.Xml;

namespace RASAdminEngine.Core
{
    /// <summary>
    /// This interface defines methods to reset or import authentication status to users
    /// </summary>
    public interface IMFAUsersSettings : ITranslateError
    {
        /// <summary>
        /// This method resets the authentication status of specific user(s)
        /// </summary>
        /// <param name="dwSiteID">Site ID for which users' authentication status need to be reset</param>
        /// <param name="Users">Users whose authentication status will be reset</param>
        /// <param name="mfaId">MFA ID for which the authentication needs to be reset</param>
        /// <param name="mfaType">type of MFA</param>
        /// <param name="errorMessage">message indicating success or failure</param>
        /// <returns></returns>
        uint ResetUsers(ulong dwSiteID, string[] Users, uint mfaId, uint mfaType, ref string errorMessage);

        /// <summary>
        /// This method resets the authentication status of all users
        /// </summary>
        /// <param name="dwSiteID">Site ID for which users' authentication status need to be reset</param>
        /// <param name="mfaId">MFA ID for which the authentication needs to be reset</param>
        /// <param name="mfaType">type of MFA</param>
        /// <param name="errorMessage">message indicating success or failure</param>
        /// <returns></returns>
        uint ResetAllUsers(ulong dwSiteID, uint mfaId, uint mfaType, ref string errorMessage);

        /// <summary>
        /// Imports the authenticated users with authentication status
        /// </summary>
        /// <param name="dwSiteID">Site ID for which users with authentication status have to be imported</param>
        /// <param name="doc">xml document containing the users to be imported</param>
        /// <param name="mfaId">MFA ID for which the users have to be imported</param>
        /// <param name="mfaType">type of MFA</param>
        /// <param name="errorMessage">message indicating success or failure</param>
        /// <returns></returns>
        uint ImportUsers(ulong dwSiteID, XmlDocument doc, uint mfaId, uint mfaType, ref string errorMessage);


        /// <summary>
        /// Find authenticated users with authentication status
        /// </summary>
        /// <param name="dwSiteId">Site ID for which users with authentication status have to be found</param>
        /// <param name="userPattern">pattern of the users to find</param>
        /// <param name="xmlDoc">xml document for the users found</param>
        /// <param name="mfaId">MFA ID for which the users have to be found</param>
        /// <param name="mfaType">type of MFA</param>
        /// <param name="errorMessage">message indicating success or failure</param>
        /// <returns></returns>
        uint FindUsers(ulong dwSiteId, string userPattern, XmlDocument xmlDoc, uint mfaId, uint mfaType, ref string errorMessage);

    }
}

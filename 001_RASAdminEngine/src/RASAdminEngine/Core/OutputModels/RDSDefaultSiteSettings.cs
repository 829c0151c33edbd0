/*
 * Restricts RDS default settings to one site: SiteId reads and writes the inherited m_SiteId
 * field, and all other members, including Serialize, come from RDSDefaultSettings.
 */
namespace RASAdminEngine.Core.OutputModels
{
    public class RDSDefaultSiteSettings : RDSDefaultSettings
   {
       #region Properties

       public uint SiteId
       {
           get { return this.m_SiteId; }
           internal set { this.m_SiteId = value; }
       }

       #endregion

       #region Internal Methods

       internal override string GetObjectTableDesc()
       {
           return "RDS Default Settings";
       }

       #endregion
    }
}

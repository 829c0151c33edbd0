/*
 * Input model for reading a site's default RDS settings, taking only an optional SiteId; with no
 * named parameter set it defaults to AllParameterSets, and neither validation nor object update
 * does any work.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.OutputModels;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSDefaultsSiteProcModel:BaseInputModel<RDSDefaultSiteSettings>
    {
        #region Parameter Set

        [Parameter(Mandatory = false)]
        public uint SiteId { get; set; }
        #endregion

        #region Methods

        public override string DefaultParameterSetName()
        {
            return AllParameterSets;
        }
        #endregion

        #region Base Methods

        public override bool UpdateObject(RDSDefaultSiteSettings model)
        {
            return true;
        }

        public override bool Validate()
        {
            return true;
        }

        #endregion
    }
}

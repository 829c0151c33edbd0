/*
 * Input model for listing the members of an RDS group. It offers three mutually exclusive ways to
 * name the group: by name with an optional SiteId, by a group object taken from the pipeline, or
 * by Id. Validation and object update are no-ops that return true.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class GetRDSGroupMemberProcModel : BaseInputModel<RDSGroup>
    {
        [Parameter(ParameterSetName = ParameterSets.GroupName, Mandatory = true, Position = 0)]
        public string GroupName { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupName, Mandatory = false)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public RDSGroup GroupObject { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupId, Mandatory = true, Position = 0)]
        public uint GroupId { get; set; }

        #region Methods

        /// <summary>
        /// With no parameter set chosen, a bare positional argument is taken as the group name.
        /// </summary>
        public override string DefaultParameterSetName()
        {
            return ParameterSets.GroupName;
        }
         
        #endregion

        #region Base Methods

        public override bool UpdateObject(RDSGroup model)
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

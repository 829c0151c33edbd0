/*
 * Input model for adding RDS servers to an RDS group, with five parameter sets that pair a group
 * given by name, object or Id with servers given by name, objects or Ids. The process fills
 * m_ValidRDSIds after it validates the servers. UpdateObject then narrows the group's RDSIds down
 * to the accepted servers the group does not already hold.
 */
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System;
using System.Collections.Generic;
using System.Management.Automation;

namespace RASAdminEngine.Processes.RDSProc
{
    public class AddRDSGroupMemberProcModel : BaseInputModel<RDSGroup>
    {
        public AddRDSGroupMemberProcModel():base()
        {
            m_ValidRDSIds = new List<uint>();
        }

        /// <summary>
        /// Starts empty from the constructor and is internal, so only engine code such as the
        /// process fills it.
        /// </summary>
        internal List<uint> m_ValidRDSIds;

        #region ParameterSet GroupNameWithRDSServer

        [Parameter(ParameterSetName = ParameterSets.GroupNameWithRDSServer, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = ParameterSets.GroupNameWithRDSObject, Mandatory = true, Position = 0)]
        [ValidateLength(1, 255)]
        public String GroupName { get; set; }

        /// <summary>
        /// Optional; when omitted it keeps the uint default 0, which ValidateRange would reject if
        /// it were passed explicitly.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSets.GroupNameWithRDSServer, Mandatory = false)]
        [Parameter(ParameterSetName = ParameterSets.GroupNameWithRDSObject, Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupObjectWithRDSServer, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        [Parameter(ParameterSetName = ParameterSets.GroupObjectWithRDSObject, Mandatory = true, ValueFromPipeline = true, Position = 0)]
        public RDSGroup GroupObject { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupNameWithRDSServer, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSets.GroupObjectWithRDSServer, Mandatory = true)]
        [ValidateLength(1, 255)]
        public String RDSServer { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupNameWithRDSObject, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSets.GroupObjectWithRDSObject, Mandatory = true)]
        public RDS[] RDSObject { get; set; }
        #endregion

        #region ParameterSet GroupIDWithRDSIDs

        [Parameter(ParameterSetName = ParameterSets.GroupIDWithRDSID, Mandatory = true, Position = 0)]
        [HiddenInREST]
        public uint GroupId { get; set; }

        [Parameter(ParameterSetName = ParameterSets.GroupIDWithRDSID, Mandatory = true, Position = 1)]
        public List<uint> RDSIds { get; set; }
        #endregion

        #region Methods

        #region Base
        /// <summary>
        /// Replaces the group's RDSIds with only the new Ids rather than adding to them. Example: a
        /// group with RDSIds {3, 5} and m_ValidRDSIds {5, 7} ends with RDSIds {7}. A null model
        /// leaves everything unchanged, and true is returned either way.
        /// </summary>
        public override bool UpdateObject(RDSGroup model)
        {
			//Make sure that we do not add an invalid RDS Id to this group (in case there is a duplicate find in given RDS names)
			//We need to also make sure that there are no duplicate RDS while keeping in mind the exinsting RDS assignment of the group
			if(model != null && m_ValidRDSIds != null)
			{
				List<uint> l_TempRDSIds = new List<uint>();
				foreach (uint l_RDSId in m_ValidRDSIds)
				{
					if(!model.RDSIds.Contains(l_RDSId))
						l_TempRDSIds.Add(l_RDSId);
				}
				model.RDSIds = l_TempRDSIds;
			}

            return true;
        }

        /// <summary>
        /// A call that names no parameter set is treated as group name plus server name.
        /// </summary>
        public override String DefaultParameterSetName()
        {
            return ParameterSets.GroupNameWithRDSServer;
        }

        /// <summary>
        /// Always passes; the server checks happen in the process.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
        #endregion
        #endregion
    }
}

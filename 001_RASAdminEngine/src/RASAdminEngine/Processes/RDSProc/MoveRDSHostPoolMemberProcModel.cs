/*
 * Input model for moving RDS hosts into a host pool. Five parameter sets pair a way of picking the
 * pool (name with optional site, id, or piped object) with a way of picking the hosts (server
 * name, host objects, or ids). UpdateObject replaces the pool's member list with the ids from
 * m_ValidRDSIds that the pool does not already contain. m_ValidRDSIds starts empty, so calling
 * UpdateObject before it is filled sets RDSIds to an empty list. The derived model changes only
 * the default parameter set.
 */
using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using System.Management.Automation;


namespace RASAdminEngine.Processes.RDSProc
{
    public class MoveRDSHostPoolMemberProcModel : BaseInputModel<RDSHostPool>
    {
        /// <summary>
        /// Internal, so code in the same assembly can fill it with resolved host ids; the
        /// constructor gives it an empty list.
        /// </summary>
        internal List<uint> m_ValidRDSIds;

        public MoveRDSHostPoolMemberProcModel()
        {
            m_ValidRDSIds = new List<uint>();
        }

        [Parameter(ParameterSetName = ParameterSet.HostPoolNameWithRDSServer, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolNameWithRDSObject, Mandatory = true, Position = 0)]
        [ValidateLength]
        [RASOptions(ObjectSelector = true)]
        public string HostPoolName { set; get; }

        [Parameter(ParameterSetName = ParameterSet.HostPoolNameWithRDSServer)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolNameWithRDSObject)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { set; get; }

        [Parameter(ParameterSetName = ParameterSet.HostPoolIDWithRDSServer, Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolIDWithRDSID, Mandatory = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public uint HostPoolId { set; get; }

        [Parameter(ParameterSetName = ParameterSet.HostPoolObjectWithRDSServer, Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolObjectWithRDSObject, Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [RASOptions(ObjectSelector = true)]
        public RDSHostPool HostPoolObject { set; get; }

        [Parameter(ParameterSetName = ParameterSet.HostPoolNameWithRDSServer, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolObjectWithRDSServer, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolIDWithRDSServer, Mandatory = true)]
        [ValidateServer]
        public string RDSServer { set; get; }

        /// <summary>
        /// Host objects pair only with the name-based and object-based pool sets; no set combines a
        /// pool id with host objects.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.HostPoolNameWithRDSObject, Mandatory = true)]
        [Parameter(ParameterSetName = ParameterSet.HostPoolObjectWithRDSObject, Mandatory = true)]
        public RDSHost[] RDSObject { set; get; }

        /// <summary>
        /// Host ids pair only with a pool id and take position 1, after HostPoolId.
        /// </summary>
        [Parameter(ParameterSetName = ParameterSet.HostPoolIDWithRDSID, Mandatory = true, Position = 1)]
        public uint[] RDSIds { set; get; }

        public override bool UpdateObject(RDSHostPool model)
        {
            if (model != null && m_ValidRDSIds != null)
            {
                List<uint> RDSIdsList = new List<uint>();
                // Create new list with new RDSIds from the given m_ValidRDSIds
                foreach (uint RDSId in m_ValidRDSIds)
                {
                    // Ids the pool already holds are dropped, and the result replaces the old
                    // list. For example, a pool with [1, 2] and valid ids [2, 3] ends with RDSIds
                    // = [3].
                    if (!model.RDSIds.Contains(RDSId))
                        RDSIdsList.Add(RDSId);
                }
                model.RDSIds = RDSIdsList;
            }
            // Returns true even when model is null and nothing was changed.
            return true;
        }

        public override string DefaultParameterSetName()
        {
            return ParameterSet.HostPoolNameWithRDSServer;
        }
    }

    public class MoveRDSHostPoolMemberWithIdProcModel : MoveRDSHostPoolMemberProcModel
    {
        public override string DefaultParameterSetName()
        {
            // The id-based set becomes the default, written here as a literal string instead of a
            // ParameterSet constant.
            return "HostPoolIDWithRDSId";
        }
    }
}

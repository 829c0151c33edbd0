/*
 * Defines the input model for removing RDS servers from an existing RDS group. The group can be
 * identified by name (optionally with a site), by a pipeline RDSGroup object, or by id, and the
 * members by host name, RDS objects or id. UpdateObject narrows the group's RDSIds to the
 * requested ids that are actually members, and it throws when none of them are.
 */
using System;
using System.Linq;
using System.Management.Automation;
using RASAdminEngine.Core;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Process;
using System.Collections.Generic;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.OutputModels;

namespace RASAdminEngine.Processes.RDSProc
{
    [Proc(ProcActions.Remove, RASObjects.RDSGroupMember, Summary = "The Remove-RASDSRDSGroupMember cmdlet removes an RDS from an existing RDS Group.",
        Description =
                     "The Remove-RASDSRDSGroupMember cmdlet removes a RDS from an existing RDS Group.\r\n" +
                     "This cmdlet has 4 parameter sets:\r\n" +
                     "The first parameter set, 'GroupNameWithRDSServer', uses RDS Group name to get\r\n" +
                     "the group and RDS (RDS host) name to remove the RDS from the Group.\r\n" +
                     "The second parameter set, 'GroupObjectWithRDSObject', uses RDSGroup HashTable object,\r\n" +
                     "and an array of RDS HashTable objects that represents the RDSs.\r\n" +
                     "The third parameter set, 'GroupObjectWithRDSServer', uses RDSGroup HashTable object,\r\n" +
                     "and RDS names.\r\n" +
                     "The fourth parameter set, 'GroupIDWithRDSID', uses RDS Group Id and RDS Id to remove an\r\n" +
                     "RDS from RDS Group.", Notes = 
                      ".REST\r\n" +
                     "Five types of parameter sets are available.\r\n" +
                     "The main parameter sets uses names and objects.\r\n\r\n" +
                     "1st REST parameter set: GroupNameWithRDSServer(default)\r\n\r\n" +
                     "GroupName=[string], Site=[uint] - optional\r\n\r\n" +
                     "RDSServer=[string]\r\n\r\n" +
                     "2nd REST parameter set: GroupNameWithRDSObject\r\n\r\n" +
                     "GroupName=[string], Site=[uint] - optional\r\n\r\n" +
                     "RDSObject=[RASAdminEngine.Core.OutputModels.RDS[]]\r\n\r\n" +
                     "3rd REST parameter set: GroupObjectWithRDSServer\r\n\r\n" +
                     "GroupObject=[RDSGroup]\r\n\r\n" +
                     "RDSServer=[string]\r\n\r\n" +
                     "4th REST parameter set: GroupObjectWithRDSObject\r\n\r\n" +
                     "GroupObject=[RDSGroup]\r\n\r\n" +
                     "RDSObject=[RASAdminEngine.Core.OutputModels.RDS[]]\r\n\r\n" +
                     "5th REST parameter set: GroupIDWithRDSID\r\n\r\n" +
                     "GroupID=[uint]\r\n\r\n" +
                     "RDSID=[uint]\r\n\r\n" +
                     "Examples:\r\n" +

                     "Example 1:\r\n" +

                     "Test-Rest-RASRDSGroup DELETE \"/RDSGroup(name='My RDS Group', RDSHost='My RDS Host')\" http/1.1 \"\"\r\n" +

                     "Example 2:\r\n" +

                     "Test-Rest-RASRDSGroup DELETE \"/RDSGroupMember(RDSGroup=46,RDS=3)\" http/1.1 \"\"\r\n\r\n")]
    public class RemoveRDSGroupMemberProcModel : BaseInputModel<RDSGroup>
    {
        // Holds the ids of the RDS servers requested for removal. UpdateObject matches them
        // against the group's current RDSIds.
        internal List<uint> m_ValidRDSIds;

        // The list starts empty rather than null, so code that adds ids or loops over it needs no
        // null check.
        public RemoveRDSGroupMemberProcModel() : base()
        {
            m_ValidRDSIds = new List<uint>();
        }

        // GroupName is the positional first argument in both name-based sets. It pairs with either
        // a host name or RDS objects.
        [Parameter(ParameterSetName = "GroupNameWithRDSServer", Mandatory = true, Position = 0)]
        [Parameter(ParameterSetName = "GroupNameWithRDSObject", Mandatory = true, Position = 0)]
        [HiddenInREST]
        public string GroupName { get; set; }

        // SiteId is optional and exists only in the name-based sets. A group given as an object or
        // by id carries no separate site.
        [Parameter(ParameterSetName = "GroupNameWithRDSServer", Mandatory = false)]
        [Parameter(ParameterSetName = "GroupNameWithRDSObject", Mandatory = false)]
        [HiddenInREST]
        public UInt32 SiteId { get; set; }

        // GroupObject accepts a piped RDSGroup. Piping a group therefore selects one of the two
        // object-based sets.
        [Parameter(ParameterSetName = "GroupObjectWithRDSServer", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [Parameter(ParameterSetName = "GroupObjectWithRDSObject", Mandatory = true, Position = 0, ValueFromPipeline = true)]
        [HiddenInREST]
        public RDSGroup GroupObject { get; set; }

        // RDSServer names a single host, while RDSObject below takes an array of RDS objects.
        [Parameter(ParameterSetName = "GroupNameWithRDSServer", Mandatory = true)]
        [Parameter(ParameterSetName = "GroupObjectWithRDSServer", Mandatory = true)]
        [HiddenInREST]
        public string RDSServer { get; set; }

        [Parameter(ParameterSetName = "GroupNameWithRDSObject", Mandatory = true)]
        [Parameter(ParameterSetName = "GroupObjectWithRDSObject", Mandatory = true)]
        [HiddenInREST]
        public RDS[] RDSObject { get; set; }

        // GroupId and RDSId are both mandatory and positional in GroupIDWithRDSID, so that set
        // takes exactly two numbers in order.
        [Parameter(ParameterSetName = "GroupIDWithRDSID", Mandatory = true, Position = 0)]
        [HiddenInREST]
        public uint GroupId { get; set; }

        [Parameter(ParameterSetName = "GroupIDWithRDSID", Mandatory = true, Position = 1)]
        [HiddenInREST]
        public uint RDSId { get; set; }

        public override string DefaultParameterSetName()
        {
            return "GroupNameWithRDSServer";
        }
        
        // Keeps only the requested ids that are currently members. For example, a group with
        // RDSIds [1, 2, 3] and requested ids [2, 5] ends with RDSIds set to [2]. The original
        // member list is replaced, not filtered in place.
        public override bool UpdateObject(RDSGroup model)
        {
            // With a null model or a null id list nothing is changed and true is still returned.
            if(model != null && m_ValidRDSIds != null)
            {
                List<uint> validIdsInModel = new List<uint>();

                foreach(var rdsId in m_ValidRDSIds)
                {
                    if (model.RDSIds.Contains(rdsId))
                        validIdsInModel.Add(rdsId);
                }

                // When none of the requested ids is a member, the call fails instead of continuing
                // with an empty list.
                if (validIdsInModel.Count == 0)
                    throw new RASOperationException("RDS Group does not contain specified member(s)", RASErrorCategory.InvalidOperation);

                // The new list holds the requested ids in their requested order. A duplicate in
                // m_ValidRDSIds that is a member appears twice, because no Contains check is made
                // on validIdsInModel.
                model.RDSIds = validIdsInModel;
            }
            return true;
        }

        public override bool Validate()
        {
            return true;
        }
    }
}

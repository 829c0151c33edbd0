/*
 * Declares the PowerShell parameters for removing RDS group members in five parameter sets. Each
 * set pairs a group given by name, object or id with servers given by name, objects or id. The set
 * names match the cases that the removal process switches on, so a new set needs a matching case
 * in both of its switches.
 */
using System;

using Newtonsoft.Json;

using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Parsing;
using System.Management.Automation;
using RASAdminEngine.Core.Process;

namespace RASAdminEngine.Processes.RDSProc
{
    public class RemoveRDSGroupMemberProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName="GroupNameWithRDSServer",Mandatory = true,Position = 0)]
        [Parameter(ParameterSetName="GroupObjectWithRDSServer",Mandatory = true,Position = 0)]
        [ValidateLength(1,255)]
        [HiddenInREST]
        public String RDSServer { get; set; }

        /// <summary>
        /// Nullable, so an omitted site reaches the name lookup as null instead of 0.
        /// </summary>
        [Parameter(ParameterSetName="GroupNameWithRDSServer",Mandatory = false,Position = 1)]
        [Parameter(ParameterSetName="GroupObjectWithRDSServer",Mandatory = false,Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint? SiteId { get; set; }

        [Parameter(ParameterSetName="GroupNameWithRDSServer",Mandatory = true,Position = 2)]
        [Parameter(ParameterSetName="GroupNameWithRDSObject",Mandatory = true,Position = 2)]
        [ValidateNotNullOrEmpty]
        [ValidateLength(1,255)]
        [HiddenInREST]
        public String GroupName { get; set; }

        [Parameter(ParameterSetName = "GroupObjectWithRDSServer",Position = 2,Mandatory = true)]
        [Parameter(ParameterSetName = "GroupObjectWithRDSObject",Position = 2,Mandatory = true)]
        public RDSGroup GroupObject { get; set; }

        /// <summary>
        /// An array, so several servers can be removed from the group in one call; each one is
        /// checked separately.
        /// </summary>
        [Parameter(ParameterSetName = "GroupNameWithRDSObject",Mandatory = true,Position = 0)]
        [Parameter(ParameterSetName = "GroupObjectWithRDSObject",Mandatory = true,Position = 0)]
        public RDS[] RDSObject { get; set; }

        /// <summary>
        /// The upper bound 4294967295 equals UInt32.MaxValue, so the only value this range excludes
        /// is 0.
        /// </summary>
        [Parameter(ParameterSetName="GroupIDWithRDSID",Mandatory = true,Position = 0)]
        [ValidateRange(1, 4294967295)]
        [HiddenInREST]
        public uint GroupId { get; set; }

        [Parameter(ParameterSetName = "GroupIDWithRDSID", Mandatory = false, Position = 1)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint RDSId { get; set; }
     
    }
}

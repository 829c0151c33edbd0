/*
 * Declares the parameters for deleting an RDS group in three parameter sets: by name with an
 * optional site, by id, or by a group object taken from the pipeline.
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
    public class RemoveRDSGroupProcModel : BaseInputModel
    {
        [Parameter(ParameterSetName = "Name",Position = 0,Mandatory = true)]
        [ValidateLength(1,255)]
        [HiddenInREST]
        public String Name { get; set; }

        /// <summary>
        /// Holds 0 when omitted; the minimum of 1 only applies when the parameter is bound.
        /// </summary>
        [Parameter(ParameterSetName = "Name",Position = 1,Mandatory = false)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint SiteId { get; set; }

        [Parameter(ParameterSetName = "Id",Position = 0,Mandatory = true)]
        [ValidateRange(1, UInt32.MaxValue)]
        [HiddenInREST]
        public uint Id { get; set; }

        [Parameter(ParameterSetName = "InputObject", ValueFromPipeline = true,Position = 0,Mandatory = true)]
        public RDSGroup InputObject { get; set; }

        /// <summary>
        /// Id is the set used when the bound parameters do not pick one.
        /// </summary>
        public override string DefaultParameterSetName() { return "Id"; }


        /// <summary>
        /// Adds no checks of its own; the input rules come from the attributes above.
        /// </summary>
        public override bool Validate()
        {
            return true;
        }
    }

}

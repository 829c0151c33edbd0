using RASAdminEngine.Core;
using RASAdminEngine.Core.Attributes;
using RASAdminEngine.Core.Exceptions;
using RASAdminEngine.Core.Interfaces;
using RASAdminEngine.Core.OutputModels;
using RASAdminEngine.Core.Process;
using RASAdminEngine.Core.Services;
using ParameterAttribute = System.Management.Automation.ParameterAttribute;

namespace RASAdminEngine.Processes.VDIHostPoolProc
{
    /// <summary>
    /// The model has three mutually exclusive parameter sets. A pool is chosen by Name with an
    /// optional SiteId, by Id, or by a VDIHostPool piped in as InputObject.
    /// </summary>
    public class GetVDIHostPoolStatusProcModel : BaseInputModel
    {
        /// <summary>
        /// get or set name
        /// </summary>
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 0)]
        [ValidateLength]
        public string Name { get; set; }

        /// <summary>
        /// get or set site Id
        /// </summary>
        [ValidateRange]
        [Parameter(ParameterSetName = "Name", Mandatory = false, Position = 1)]
        [RASOptions(ObjectSelector = true)]
        public uint SiteId { get; set; }

        /// <summary>
        /// get or set Id
        /// </summary>
        [Parameter(ParameterSetName = "Id", Mandatory = false, Position = 0)]
        [ValidateRange]
        [RASOptions(ObjectSelector = true)]
        public uint Id { get; set; }

        /// <summary>
        /// get or set input object
        /// </summary>
        [Parameter(ParameterSetName = "InputObject", Mandatory = false, ValueFromPipeline = true, Position = 0)]
        [RASOptions(ObjectSelector = true)]
        public VDIHostPool InputObject { get; set; }

        /// <summary>
        /// Returns Default set name
        /// </summary>
        /// <returns></returns>
        public override string DefaultParameterSetName()
        {
            // This string must match the literal "Name" used in the attributes above. Otherwise a
            // call with no parameters binds to no set.
            return "Name";
        }
    }
}
